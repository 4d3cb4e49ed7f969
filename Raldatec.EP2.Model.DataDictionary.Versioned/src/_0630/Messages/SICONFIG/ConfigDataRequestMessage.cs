/*
 * Describes a configuration-data request whose container makes some fields mandatory only for
 * certain values of ConfigDataObject. Three nested IWhen predicates each return false unless they
 * get a ConfigDataRequest with a non-null ConfigDataObject. They then uppercase that value and
 * compare it with string forms of members of Unversioned.DataElements.ConfigDataObject. The
 * condition-code attributes name these predicates by type to tie AcquirerId, AID and RID to them.
 * SCID, terminal ID and ConfigDataObject itself carry an unconditional Mandatory code.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SICONFIG
{
    [Ep2ResponseMessage()]
    public class ConfigDataRequestMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ConfigDataRequest ConfigDataRequest { get; set; }
    }

    [Ep2XmlItem(Name = "cfgdatareq")]
    public class ConfigDataRequest : Versioned.Common.Ep2Container
    {
        /// <summary>
        /// Applies when the data object is ACD or AISD and governs AcquirerId. As a nullable long,
        /// AcquirerId can be left null when this predicate does not apply.
        /// </summary>
        public class WhenAcqCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if(!(instance is ConfigDataRequest))
                {
                    // Any other container type never makes AcquirerId mandatory.
                    return false;
                }
                // A null ConfigDataObject is reported as not applying; that property is itself
                // mandatory. ToUpper uses the current culture.
                if (((ConfigDataRequest)instance).ConfigDataObject == null)
                {
                    return false;
                }
                // ConfigDataObject's own pattern allows lowercase letters, so uppercasing makes
                // "Acd" and "ACD" select the same rule.
                string cfgDataObject = ((ConfigDataRequest)instance).ConfigDataObject.ToUpper();
                // string.Equals compares ordinally, so after uppercasing, "aisd" becomes "AISD"
                // and is compared character by character with each member's string form.
                return cfgDataObject.Equals(Unversioned.DataElements.ConfigDataObject.ACD.ToString()) || cfgDataObject.Equals(Unversioned.DataElements.ConfigDataObject.AISD.ToString());
            }
        }

        /// <summary>
        /// Applies for TACD, TCACD or CPTD and governs AID, which holds at most 16 bytes.
        /// </summary>
        public class WhenAidCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ConfigDataRequest))
                {
                    return false;
                }
                if (((ConfigDataRequest)instance).ConfigDataObject == null)
                {
                    return false;
                }
                string cfgDataObject = ((ConfigDataRequest)instance).ConfigDataObject.ToUpper();
                // The three checks are joined with ||, so evaluation stops at the first match. Any
                // other value, such as "CAD", returns false and leaves AID optional.
                return cfgDataObject.Equals(Unversioned.DataElements.ConfigDataObject.TACD.ToString()) || cfgDataObject.Equals(Unversioned.DataElements.ConfigDataObject.TCACD.ToString()) || cfgDataObject.Equals(Unversioned.DataElements.ConfigDataObject.CPTD.ToString());
            }
        }

        /// <summary>
        /// Applies only for CAD and governs RID.
        /// </summary>
        public class WhenRidCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ConfigDataRequest))
                {
                    return false;
                }
                // Reported as not applying when ConfigDataObject is unset.
                if (((ConfigDataRequest)instance).ConfigDataObject == null)
                {
                    return false;
                }
                return ((ConfigDataRequest)instance).ConfigDataObject.ToUpper().Equals(Unversioned.DataElements.ConfigDataObject.CAD.ToString());
            }
        }

        /// <summary>
        /// Optional, limited to 0..9999, and written as the unprefixed msgnum attribute.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Unambiguously identifies an Acquirer within a NoI. It is used in the binding of a
        /// Terminal to an Acquirer for communication purposes.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(typeof(WhenAcqCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long? AcquirerId { get; set; }

        /// <summary>
        /// MaxLength on a byte array limits its element count, so a 17-byte AID fails validation
        /// whatever the data object is.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(typeof(WhenAidCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] AID { get; set; }

        /// <summary>
        /// Identification of the terminal configuration data available.
        /// </summary>
        [StringLength(8)]
        [RegularExpression("^[A-Za-z]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "ConfDataObj")]
        public string ConfigDataObject { get; set; }

        /// <summary>
        /// At most five bytes. Required only when WhenRidCnfData sees CAD.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenRidCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "RID")]
        public byte[] RID { get; set; }

        /// <summary>
        /// In the current context this is the identification of the Configuration Data requested.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// Identifies a Terminal.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
