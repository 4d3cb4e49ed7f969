/*
 * Holds the config-data request serialized as cfgdatareq, where ConfigDataObject selects which
 * identifier must accompany it. Three nested IWhen classes read that string, upper-cased with null
 * treated as empty, and each returns true for its own set of object names. The condition-code
 * attributes on AcquirerId, AID and RID pair Mandatory with one of those classes, while
 * MessageNumber, SCID and TerminalId are unconditional.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Ep2ResponseMessage = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ResponseMessageAttribute;
using Ep2XmlAttribute = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItemAttribute;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG
{
    [Ep2XmlAttribute(Name = "cfgdatareq")]
    public class ConfigDataRequest : Ep2Container
    {

        [Range(0, 9999), Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any, Model.Common.Deviations.None), Ep2XmlAttribute(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Nullable, so the identifier can be left out when WhenAcqCnfData does not apply.
        /// </summary>
        [Range(0, 99999999999), Ep2ConditionCode(typeof(WhenAcqCnfData), Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any), Ep2XmlAttribute(Name = "AcqID")]
        public long? AcquirerId { get; set; }

        /// <summary>
        /// MaxLength(16) counts array bytes: a 16-byte AID passes, 17 bytes fail.
        /// </summary>
        [MaxLength(16), Ep2ConditionCode(typeof(WhenAidCnfData), Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any), Ep2XmlAttribute(Name = "AID")]
        public byte[] AID { get; set; }

        /// <summary>
        /// Letters only and at most eight characters: tacd passes both rules, TACD1 fails the
        /// pattern and a nine-letter value fails StringLength; the When classes compare it
        /// case-insensitively.
        /// </summary>
        [StringLength(8), RegularExpression("^[A-Za-z]*$"), Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any, Model.Common.Deviations.None), Ep2XmlAttribute(Name = "ConfDataObj")]
        public string ConfigDataObject { get; set; }

        /// <summary>
        /// At most five bytes; Mandatory only when WhenRidCnfData applies.
        /// </summary>
        [MaxLength(5), Ep2ConditionCode(typeof(WhenRidCnfData), Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any), Ep2XmlAttribute(Name = "RID")]
        public byte[] RID { get; set; }

        [Range(0, 99999999999), Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any, Model.Common.Deviations.None), Ep2XmlAttribute(Name = "SCID")]
        public long SCId { get; set; }

        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$"), Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any, Model.Common.Deviations.None), Ep2XmlAttribute(Name = "TrmID")]
        public string TerminalId { get; set; }


        public class WhenAcqCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            #region IWhen Members

            public bool DoesApply(Ep2Container instance)
            {
                // Any other container type never triggers the condition.
                if (instance is ConfigDataRequest == false) return false;

                // Null becomes empty, so an absent object name matches none of the names below and
                // DoesApply returns false instead of throwing.
                var confDataObj = (((ConfigDataRequest)instance).ConfigDataObject ?? string.Empty).ToUpper();

                // True when the upper-cased value equals the string form of the ACD or AISD
                // member, so a differently cased spelling of either still matches.
                if (confDataObj.Equals(Unversioned.DataElements.ConfigDataObject.ACD.ToString()) || confDataObj.Equals(Unversioned.DataElements.ConfigDataObject.AISD.ToString())) return true;

                return false;
            }

            #endregion
        }

        public class WhenAidCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            #region IWhen Members

            public bool DoesApply(Ep2Container instance)
            {
                if (instance is ConfigDataRequest == false) return false;

                var confDataObj = (((ConfigDataRequest)instance).ConfigDataObject ?? string.Empty).ToUpper();

                // Three names count here, TACD, TCACD and CPTD, compared the same way.
                if (confDataObj.Equals(Unversioned.DataElements.ConfigDataObject.TACD.ToString()) || confDataObj.Equals(Unversioned.DataElements.ConfigDataObject.TCACD.ToString()) || confDataObj.Equals(Unversioned.DataElements.ConfigDataObject.CPTD.ToString())) return true;

                return false;
            }

            #endregion
        }

        public class WhenRidCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            #region IWhen Members

            public bool DoesApply(Ep2Container instance)
            {
                if (instance is ConfigDataRequest == false) return false;

                // One name only, CAD, checked in a single expression.
                return (((ConfigDataRequest)instance).ConfigDataObject ?? string.Empty).ToUpper().Equals(Unversioned.DataElements.ConfigDataObject.CAD.ToString());
            }

            #endregion
        }

    }
}
