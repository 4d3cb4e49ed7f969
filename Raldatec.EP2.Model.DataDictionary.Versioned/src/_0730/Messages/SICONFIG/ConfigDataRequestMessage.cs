/*
 * Models the configuration-data request as a response-attributed Message wrapping a mandatory
 * cfgdatareq container, which names the wanted object in ConfDataObj. Four nested IWhen classes
 * upper-case ConfigDataObject and compare it with the ToString of ConfigDataObject members. This
 * makes AcqID, AID, CtlessKnlID and RID mandatory only for the objects that use them. A null or
 * unmatched ConfigDataObject leaves all four fields optional.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SICONFIG
{
    using System.ComponentModel.DataAnnotations;
    using Common;
    using Common.Attributes;
    using Common.Enums;
    using ConfigDataObjectType = DataDictionary.Unversioned.DataElements.ConfigDataObject;
    using System.Xml;

    /// <summary>
    /// 
    /// This message may be used to request configuration information.
    /// 
    /// AcqID is mandatory when ConfDataObj is ACD or AISD, AID when it is
    /// TACD, TCACD or CPTD, CtlessKnlID when it is TCACD and RID when it is CAD.
    /// 
    /// &lt;cfgdatareq msgnum='message_number'&gt;
    ///   &lt;AcqID&gt;Acq_Id&lt;/AcqID&gt;
    ///   &lt;AID&gt;AID&lt;/AID&gt;
    ///   &lt;ConfDataObj&gt;config_data_obj&lt;/ConfDataObj&gt;
    ///   &lt;CtlessKnlID&gt;kernel_id&lt;/CtlessKnlID&gt;
    ///   &lt;RID&gt;rid&lt;/RID&gt;
    ///   &lt;SCID&gt;SCID_value&lt;/SCID&gt;
    ///   &lt;TrmID&gt;TrmID_value&lt;/TrmID&gt;
    /// &lt;/cfgdatareq&gt;
    /// </summary>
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

        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Mandatory only when WhenAcqCnfData applies, that is, for ACD or AISD; it uses the same
        /// 11-digit range as SCID.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(typeof(WhenAcqCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Holds up to 16 raw bytes and becomes mandatory through WhenAidCnfData for TACD, TCACD or
        /// CPTD.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(typeof(WhenAidCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] AID { get; set; }

        public class WhenAcqCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // For any other container type the condition does not apply, and the cast below is
                // never reached.
                if (!(instance is ConfigDataRequest))
                    return false;

                // ToUpper lets "acd" match ACD. A null ConfigDataObject reads as empty, so the
                // field's own mandatory rule reports it.
                string cdo = (((ConfigDataRequest)instance).ConfigDataObject ?? string.Empty).ToUpper();
                // Example: "aisd" becomes "AISD" and matches the second comparison, so AcqID is
                // required, while "TACD" matches neither comparison.
                return (cdo.Equals(ConfigDataObjectType.ACD.ToString()) || cdo.Equals(ConfigDataObjectType.AISD.ToString()));
            }
        }

        public class WhenAidCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ConfigDataRequest))
                    return false;

                // The same case folding as in WhenAcqCnfData; a null ConfigDataObject reads as
                // empty here too.
                string cdo = (((ConfigDataRequest)instance).ConfigDataObject ?? string.Empty).ToUpper();
                // TCACD is also tested by WhenTcacd, so a TCACD request needs both AID and
                // CtlessKnlID.
                return (cdo.Equals(ConfigDataObjectType.TACD.ToString()) || cdo.Equals(ConfigDataObjectType.TCACD.ToString()) || cdo.Equals(ConfigDataObjectType.CPTD.ToString()));
            }
        }

        /// <summary>
        /// Letters only and at most 8 characters: ACD1 or T ACD fail the pattern, while lowercase
        /// input passes here and is upper-cased by the conditions.
        /// </summary>
        [StringLength(8)]
        [RegularExpression(@"^[A-Za-z]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "ConfDataObj")]
        public string ConfigDataObject { get; set; }

        /// <summary>
        /// Holds at most 3 bytes and is mandatory only for TCACD.
        /// </summary>
        [MaxLength(3)]
        [Ep2ConditionCode(typeof(WhenTcacd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        public byte[] ContactlessKernelId { get; set; }

        public class WhenTcacd : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // The double negation is just the type test; if it fails, && short-circuits and
                // the cast is never evaluated.
                return !(!(instance is ConfigDataRequest)) && (((ConfigDataRequest) instance).ConfigDataObject ?? string.Empty).ToUpper()
                           .Equals(ConfigDataObjectType.TCACD.ToString());
            }
        }

        /// <summary>
        /// RID is a string capped at 5 characters.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenRidCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "RID")]
        public string RID { get; set; }

        public class WhenRidCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // Equals compares the whole upper-cased string, so "cad" makes RID mandatory but
                // "CADX" does not.
                return !(!(instance is ConfigDataRequest)) && (((ConfigDataRequest) instance).ConfigDataObject ?? string.Empty).ToUpper()
                           .Equals(ConfigDataObjectType.CAD.ToString());
            }
        }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId  { get; set; }

        /// <summary>
        /// Example: WXYZ0001 passes, while WXYZ00A1 fails in the digit half.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
