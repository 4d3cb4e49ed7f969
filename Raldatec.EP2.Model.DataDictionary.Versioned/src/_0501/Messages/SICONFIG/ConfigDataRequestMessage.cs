/*
 * Declares a response message that wraps a mandatory cfgdatareq container. ConfDataObj is
 * mandatory and names the kind of configuration data. AcqID, AID and RID are each mandatory only
 * when a nested IWhen class finds that ConfDataObj matches one of its ConfigDataObject names. Each
 * IWhen class compares the upper-cased ConfDataObj with enum member names, so the condition
 * attributes depend on ConfigDataObject being set first.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SICONFIG
{
    [Ep2ResponseMessage]
    public class ConfigDataRequestMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ConfigDataRequest ConfigDataRequest { get; set; }
    }

    [Ep2XmlItem(Name = "cfgdatareq")]
    public class ConfigDataRequest : Ep2Container
    {
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        [Ep2XmlItem(Name = "AcqID")]
        [Ep2ConditionCode(typeof(WhenAcqCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99999999999)]
        public long? AcquirerId { get; set; }

        [Ep2XmlItem(Name = "AID")]
        [Ep2ConditionCode(typeof(WhenAidCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(16)]
        public byte[] AID { get; set; }

        [Ep2XmlItem(Name = "ConfDataObj")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [StringLength(8)]
        [RegularExpression("^[A-Za-z]*$")]
        public string ConfigDataObject { get; set; }

        [Ep2XmlItem(Name = "RID")]
        [Ep2ConditionCode(typeof(WhenRidCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(5)]
        public byte[] RID { get; set; }

        [Ep2XmlItem(Name = "SCID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99999999999)]
        public long SCId { get; set; }

        [Ep2XmlItem(Name = "TrmID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Makes AcqID mandatory when the object is ACD or AISD. For example, "aisd" becomes AISD,
        /// which equals ConfigDataObject.AISD.ToString(), so the method returns true.
        /// </summary>
        public class WhenAcqCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (instance is ConfigDataRequest cdr)
                {
                    // Upper-cased so that, for example, "acd" matches ACD; a null ConfigDataObject
                    // reads as empty and does not match.
                    var cf = (cdr.ConfigDataObject ?? string.Empty).ToUpper();
                    return cf.Equals(Unversioned.DataElements.ConfigDataObject.ACD.ToString()) ||
                        cf.Equals(Unversioned.DataElements.ConfigDataObject.AISD.ToString());
                }

                // For any other container type the condition does not apply.
                return false;
            }
        }

        /// <summary>
        /// Makes AID mandatory when ConfDataObj is TACD, TCACD or CPTD, in any letter case. For
        /// example, "tcacd" returns true and "CAD" returns false.
        /// </summary>
        public class WhenAidCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (instance is ConfigDataRequest cdr)
                {
                    var cf = (cdr.ConfigDataObject ?? string.Empty).ToUpper();
                    return cf.Equals(Unversioned.DataElements.ConfigDataObject.TACD.ToString()) ||
                        cf.Equals(Unversioned.DataElements.ConfigDataObject.TCACD.ToString()) ||
                        cf.Equals(Unversioned.DataElements.ConfigDataObject.CPTD.ToString());
                }

                return false;
            }
        }

        /// <summary>
        /// Makes RID mandatory only when ConfDataObj is CAD, in any letter case.
        /// </summary>
        public class WhenRidCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (instance is ConfigDataRequest cdr)
                {
                    var cf = (cdr.ConfigDataObject ?? string.Empty).ToUpper();
                    return cf.Equals(Unversioned.DataElements.ConfigDataObject.CAD.ToString());
                }

                return false;
            }
        }
    }
}
