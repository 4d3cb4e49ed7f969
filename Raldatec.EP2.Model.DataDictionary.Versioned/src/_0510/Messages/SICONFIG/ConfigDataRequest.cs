/*
 * Describes the "cfgdatareq" container, where the ConfigDataObject string decides which further
 * identifiers are required. Each of the three nested IWhen classes reads that string, uppercases
 * it and compares it with names from the ConfigDataObject enum. The condition-code attributes on
 * AcquirerId, AID and RID are given these classes alongside Mandatory, which ties each of those
 * fields to a set of object names. SCId, TerminalId and ConfigDataObject are Mandatory with no
 * condition class.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SICONFIG
{
    [Ep2XmlItem(Name = "cfgdatareq")]
    public class ConfigDataRequest : Ep2Container
    {
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Nullable, so it can stay unset when ConfigDataObject is neither ACD nor AISD.
        /// </summary>
        [Range(0, 99999999999L)]
        [Ep2ConditionCode(typeof(WhenAcqCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long? AcquirerId { get; set; }

        /// <summary>
        /// A byte array of at most 16 bytes, tied to the TACD, TCACD and CPTD object names.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(typeof(WhenAidCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] AID { get; set; }

        /// <summary>
        /// At most eight letters in either case; the empty string also satisfies the regex, and
        /// none of the condition classes matches it.
        /// </summary>
        [StringLength(8)]
        [RegularExpression("^[A-Za-z]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ConfDataObj")]
        public string ConfigDataObject { get; set; }

        /// <summary>
        /// At most five bytes, tied only to the CAD object name.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenRidCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "RID")]
        public byte[] RID { get; set; }

        [Range(0, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Returns true for ACD and AISD: "Aisd" becomes "AISD" and matches, while "CAD" returns
        /// false.
        /// </summary>
        public class WhenAcqCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // This is also false for a null instance, because the is test fails on null.
                if (!(instance is ConfigDataRequest))
                {
                    return false;
                }

                // ToUpper lets a lowercase object name match the enum names; a null
                // ConfigDataObject reads as empty and does not match.
                var test = ((instance as ConfigDataRequest).ConfigDataObject ?? string.Empty).ToUpper();

                return test.Equals(Unversioned.DataElements.ConfigDataObject.ACD.ToString()) || test.Equals(Unversioned.DataElements.ConfigDataObject.AISD.ToString());
            }
        }

        /// <summary>
        /// Returns true for TACD, TCACD or CPTD: "tcacd" becomes "TCACD" and matches, while "TAC"
        /// matches none of them.
        /// </summary>
        public class WhenAidCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ConfigDataRequest))
                {
                    return false;
                }

                // A null ConfigDataObject becomes "" here, so ToUpper has a string to work on and
                // nothing matches.
                var test = ((instance as ConfigDataRequest).ConfigDataObject ?? string.Empty).ToUpper();

                return test.Equals(Unversioned.DataElements.ConfigDataObject.TACD.ToString()) || test.Equals(Unversioned.DataElements.ConfigDataObject.TCACD.ToString()) || test.Equals(Unversioned.DataElements.ConfigDataObject.CPTD.ToString());
            }
        }

        /// <summary>
        /// Returns true only when the uppercased object equals CAD, for example "cad"; "CADX" fails
        /// because Equals compares the whole string.
        /// </summary>
        public class WhenRidCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ConfigDataRequest))
                {
                    return false;
                }

                var test = ((instance as ConfigDataRequest).ConfigDataObject ?? string.Empty).ToUpper();

                return test.Equals(Unversioned.DataElements.ConfigDataObject.CAD.ToString());
            }
        }
    }
}
