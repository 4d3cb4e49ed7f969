using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml;
using CnfDataObj = Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.ConfigDataObject;
using Ep2CC = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode;
using Ep2Dir = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction;
using Ep2Dev = Raldatec.EP2.Model.Common.Deviations;
using Ep2ItemNS = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItemAttribute;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SICONFIG
{
    /// <summary>
    /// Typ: cfgdatareq, Id: 27.02
    /// </summary>
    [Ep2ResponseMessage]
    public class ConfigDataRequestMessage : Message
    {
        /// <summary>
        /// The cfgdatareq container is mandatory; its conditional fields AcqID, AID and RID become
        /// mandatory according to the ConfDataObj value, using the When classes below.
        /// </summary>
        [Ep2ConditionCode(Ep2CC.Mandatory, Ep2Dir.Any)]
        [ValidateEp2Container]
        public ConfigDataRequest ConfigDataRequest { get; set; }
    }

    /// <summary>
    /// Typ: cfgdatareq, Id: 27.02
    /// </summary>
    [Ep2XmlItem(Name = "cfgdatareq")]
    public class ConfigDataRequest : Ep2Container
    {
        /// <summary>
        /// [Optional] Felid msgnum, Typ: dataelement, Id: msgnum
        /// </summary>
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Ep2ConditionCode(Ep2CC.Optional, Ep2Dir.Any)]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// [Condition] Felid AcqID, Typ: dataelement, Id: acqid
        /// </summary>
        [Ep2XmlItem(Name = "AcqID")]
        [Ep2ConditionCode(typeof(WhenAcqCnfData), Ep2CC.Mandatory, Ep2Dir.Any)]
        [Range(0, 99999999999)]
        public long? AcquirerId { get; set; }

        /// <summary>
        /// [Condition] Felid AID, Typ: dataelement, Id: aid
        /// </summary>
        [Ep2XmlItem(Name = "AID")]
        [Ep2ConditionCode(typeof(WhenAidCnfData), Ep2CC.Mandatory, Ep2Dir.Any)]
        [MaxLength(16)]
        public byte[] AID { get; set; }

        /// <summary>
        /// [Required] Felid ConfDataObj, Typ: dataelement, Id: confdataobj
        /// </summary>
        [Ep2XmlItem(Name = "ConfDataObj")]
        [Ep2ConditionCode(Ep2CC.Mandatory, Ep2Dir.Any)]
        [StringLength(8)]
        [RegularExpression("^[A-Za-z]*$")]
        public string ConfigDataObject { get; set; }

        /// <summary>
        /// [Condition] Felid RID, Typ: dataelement, Id: rid
        /// </summary>
        [Ep2XmlItem(Name = "RID")]
        [Ep2ConditionCode(typeof(WhenRidCnfData), Ep2CC.Mandatory, Ep2Dir.Any)]
        [MaxLength(5)]
        public byte[] RID { get; set; }

        /// <summary>
        /// [Required] Felid SCID, Typ: dataelement, Id: scid
        /// </summary>
        [Ep2XmlItem(Name = "SCID")]
        [Ep2ConditionCode(Ep2CC.Mandatory, Ep2Dir.Any)]
        [Range(0, 99999999999)]
        public long SCId { get; set; }

        /// <summary>
        /// [Required] Felid TrmID, Typ: dataelement, Id: terid
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [Ep2ConditionCode(Ep2CC.Mandatory, Ep2Dir.Any)]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        #region condition implementation

        /// <summary>
        /// AcqID becomes mandatory when ConfDataObj, compared in upper case, names ACD or AISD; for
        /// example "acd" triggers it as well.
        /// </summary>
        public class WhenAcqCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Runs on any container; it returns false for anything that is not a
            /// ConfigDataRequest, so this condition never applies elsewhere.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ConfigDataRequest))
                {
                    return false;
                }
                var reqMsg = (ConfigDataRequest)instance;

                // ConfigDataObject is mandatory but may still be null at this point, so it is then
                // treated as empty; the upper-case comparison expects the enum names to be all
                // upper case.
                string value = (reqMsg.ConfigDataObject ?? string.Empty).ToUpper();

                return (value.Equals(CnfDataObj.ACD.ToString()) || value.Equals(CnfDataObj.AISD.ToString()));
            }
        }

        /// <summary>
        /// AID becomes mandatory when ConfDataObj names TACD, TCACD or CPTD; the field is limited
        /// to 16 bytes.
        /// </summary>
        public class WhenAidCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ConfigDataRequest))
                {
                    return false;
                }
                var reqMsg = (ConfigDataRequest)instance;

                string value = (reqMsg.ConfigDataObject ?? string.Empty).ToUpper();

                return (value.Equals(CnfDataObj.TACD.ToString()) || value.Equals(CnfDataObj.TCACD.ToString()) || value.Equals(CnfDataObj.CPTD.ToString()));
            }
        }

        /// <summary>
        /// RID becomes mandatory only when ConfDataObj is CAD, compared in upper case; the field is
        /// limited to 5 bytes.
        /// </summary>
        public class WhenRidCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ConfigDataRequest))
                {
                    return false;
                }
                var reqMsg = (ConfigDataRequest)instance;
                // Compares the whole string, so a value with extra characters, such as "CADX",
                // does not count as CAD.
                return (reqMsg.ConfigDataObject ?? string.Empty).ToUpper().Equals(CnfDataObj.CAD.ToString());
            }
        }
        #endregion
    }
}
