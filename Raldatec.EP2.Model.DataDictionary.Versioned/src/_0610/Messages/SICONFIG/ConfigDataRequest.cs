/*
 * Defines the "cfgdatareq" container, in which the ConfigDataObject string decides which of AcqID,
 * AID and RID are mandatory. Each of those three fields names a nested IWhen class in its
 * condition code. Each class uppercases the string and compares it with member names from the
 * unversioned ConfigDataObject enum. The remaining fields keep fixed condition codes.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SICONFIG
{
    [Ep2XmlItem(Name = "cfgdatareq")]
    public class ConfigDataRequest : Ep2Container
    {
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// The type is nullable so that an absent AcqID can be told apart from 0; WhenAcqCnfData
        /// makes it mandatory only when ConfigDataObject is ACD or AISD.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(typeof(WhenAcqCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long? AcquirerId { get; set; }

        /// <summary>
        /// Here MaxLength counts array elements, so at most 16 bytes; the field is mandatory only
        /// when ConfigDataObject is TACD, TCACD or CPTD.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(typeof(WhenAidCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] AID { get; set; }

        /// <summary>
        /// Up to eight letters only. The When classes read a null value as empty, so leaving it
        /// null makes them return false.
        /// </summary>
        [StringLength(8)]
        [RegularExpression(@"^[A-Za-z]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "ConfDataObj")]
        public string ConfigDataObject { get; set; }

        /// <summary>
        /// At most 5 bytes; the field is mandatory only when ConfigDataObject is CAD.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenRidCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "RID")]
        public byte[] RID { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        public class WhenAcqCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // For any other container type the condition does not apply, so the field stays
                // optional.
                if (!(instance is ConfigDataRequest))
                {
                    return false;
                }

                // The comparison is case-insensitive in effect: "aisd" becomes "AISD" and equals
                // AISD.ToString(), which is the enum member name. Because only the input is
                // uppercased, an enum member whose name contained lowercase letters could never
                // match.
                var cds = (((ConfigDataRequest)instance).ConfigDataObject ?? string.Empty).ToUpper();

                return cds.Equals(Unversioned.DataElements.ConfigDataObject.ACD.ToString()) ||
                       cds.Equals(Unversioned.DataElements.ConfigDataObject.AISD.ToString());
            }
        }

        public class WhenAidCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ConfigDataRequest))
                {
                    return false;
                }

                var cds = (((ConfigDataRequest)instance).ConfigDataObject ?? string.Empty).ToUpper();

                // A value such as "CAD" matches none of these three names, so AID stays optional,
                // while WhenRidCnfData makes RID mandatory.
                return cds.Equals(Unversioned.DataElements.ConfigDataObject.TACD.ToString()) ||
                       cds.Equals(Unversioned.DataElements.ConfigDataObject.TCACD.ToString()) ||
                       cds.Equals(Unversioned.DataElements.ConfigDataObject.CPTD.ToString());
            }
        }

        public class WhenRidCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// A value that matches none of the listed names, such as "XYZ", leaves AcqID, AID and
            /// RID all optional.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ConfigDataRequest))
                {
                    return false;
                }

                return (((ConfigDataRequest)instance).ConfigDataObject ?? string.Empty).ToUpper().Equals(Unversioned.DataElements.ConfigDataObject.CAD.ToString());
            }
        }
    }
}
