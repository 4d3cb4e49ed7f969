/*
 * Declares the message and container types for exchanging configuration data in the 0620 data
 * dictionary. Each Message subclass wraps one Ep2Container through a single mandatory property
 * marked ValidateEp2Container. Each container maps its properties to XML names through Ep2XmlItem
 * and constrains them with DataAnnotations ranges and patterns. The request-marked messages all
 * carry MAC encoding with stream processing off, while the response-marked ones carry no settings.
 * ConfigDataRequest is the only container whose mandatory fields depend on another field: three
 * nested IWhen classes read its ConfigDataObject and decide whether AcquirerId, AID or RID is
 * required.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;
using System.Xml;
using Ep2ConditionCodeEnum = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SICONFIG
{
    /// <summary>
    /// Uses MAC encoding and turns off stream processing for both the request and the response; the
    /// other request-marked messages below use the same three settings.
    /// </summary>
    [Ep2RequestMessage(EncodingInformation=Ep2EncodingInformation.Mac, ProcessRequestAsStream=false, ProcessResponseAsStream = false)]
    public class ActivateConfigDataAckMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCodeEnum.Mandatory, Direction.Any)]
        public ActivateConfigDataAck ActivateConfigDataAck { get; set; }
    }

    /// <summary>
    /// Sets the root XML element name; msgnum, SCID and TrmID are mapped and validated the same way
    /// in every container of this file.
    /// </summary>
    [Ep2XmlItem(Name = "actcfgdataack")]
    public class ActivateConfigDataAck : Ep2Container
    {
        /// <summary>
        /// Written as the msgnum XML attribute with an empty namespace rather than as a child
        /// element; Range limits it to four digits, 0 to 9999, well within short.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCodeEnum.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// The upper bound is written as a double because 99999999999 (eleven nines) does not fit
        /// in int; the property itself is a long.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCodeEnum.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        [Range(0, 99999999999D)]
        public long SCId { get; set; }

        /// <summary>
        /// Requires four uppercase letters or digits followed by four digits: AB120034 passes,
        /// while ab120034 and AB12003X fail.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCodeEnum.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }
    }

    [Ep2ResponseMessage]
    public class ActivateConfigDataNotificationMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCodeEnum.Mandatory, Direction.Any)]
        public ActivateConfigDataNotification ActivateConfigDataNotification { get; set; }
    }

    [Ep2XmlItem(Name = "actcfgdatantf")]
    public class ActivateConfigDataNotification : Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCodeEnum.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCodeEnum.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        [Range(0, 99999999999D)]
        public long SCId { get; set; }

        [Ep2ConditionCode(Ep2ConditionCodeEnum.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }
    }

    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ConfigDataAckMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCodeEnum.Mandatory, Direction.Any)]
        public ConfigDataAck ConfigDataAck { get; set; }
    }

    [Ep2XmlItem(Name = "cfgdataack")]
    public class ConfigDataAck : Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCodeEnum.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCodeEnum.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        [Range(0, 99999999999D)]
        public long SCId { get; set; }

        [Ep2ConditionCode(Ep2ConditionCodeEnum.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }
    }

    [Ep2ResponseMessage]
    public class ConfigDataNotificationMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCodeEnum.Mandatory, Direction.Any)]
        public ConfigDataNotification ConfigDataNotification { get; set; }
    }

    /// <summary>
    /// Besides the identifiers, this container carries two optional nested containers, each marked
    /// ValidateEp2Container.
    /// </summary>
    [Ep2XmlItem(Name = "cfgdatantf")]
    public class ConfigDataNotification : Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCodeEnum.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCodeEnum.Optional, Direction.Any)]
        public AcquirerInitServerData AcquirerInitServerData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCodeEnum.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        [Range(0, 99999999999D)]
        public long SCId { get; set; }

        [Ep2ConditionCode(Ep2ConditionCodeEnum.Optional, Direction.Any)]
        [ValidateEp2Container]
        public TerminalConfigData TerminalConfigData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCodeEnum.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }
    }

    /// <summary>
    /// Marked as a response message and given no encoding settings, unlike the request-marked
    /// messages in this file.
    /// </summary>
    [Ep2ResponseMessage]
    public class ConfigDataRequestMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCodeEnum.Mandatory, Direction.Any)]
        public ConfigDataRequest ConfigDataRequest { get; set; }
    }

    [Ep2XmlItem(Name = "cfgdatareq")]
    public class ConfigDataRequest : Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCodeEnum.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Declared nullable so that an absent acquirer can be null; the condition type makes it
        /// mandatory only when WhenAcqCnfData.DoesApply returns true, that is, when
        /// ConfigDataObject is ACD or AISD.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenAcqCnfData), Ep2ConditionCodeEnum.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999D)]
        public long? AcquirerId { get; set; }

        /// <summary>
        /// Raw bytes, at most 16; mandatory only when WhenAidCnfData matches TACD, TCACD or CPTD.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenAidCnfData), Ep2ConditionCodeEnum.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        [MaxLength(16)]
        public byte[] AID { get; set; }

        /// <summary>
        /// Letters only, at most eight; the regex also accepts an empty string. The nested When
        /// classes read this value, so it decides which of AcquirerId, AID and RID are required.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCodeEnum.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "ConfDataObj")]
        [StringLength(8)]
        [RegularExpression("^[A-Za-z]*$")]
        public string ConfigDataObject { get; set; }

        /// <summary>
        /// At most five bytes; mandatory only when ConfigDataObject is CAD.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenRidCnfData), Ep2ConditionCodeEnum.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "RID")]
        [MaxLength(5)]
        public byte[] RID { get; set; }

        [Ep2ConditionCode(Ep2ConditionCodeEnum.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        [Range(0, 99999999999D)]
        public long SCId { get; set; }

        [Ep2ConditionCode(Ep2ConditionCodeEnum.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Condition type named on AcquirerId; it answers whether that field is mandatory for a
        /// given container.
        /// </summary>
        public class WhenAcqCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2Container instance)
            {
                // Any other container type never triggers the condition.
                if (!(instance is ConfigDataRequest))
                {
                    return false;
                }

                // Null is treated as empty and the value is upper-cased, so "aisd" becomes "AISD"
                // and matches the AISD member name; an empty value matches no name.
                string val = (((ConfigDataRequest)instance).ConfigDataObject ?? string.Empty).ToUpper();

                // Compares against enum member names through ToString, not against their numeric
                // values.
                if (val.Equals(Unversioned.DataElements.ConfigDataObject.ACD.ToString()) || val.Equals(Unversioned.DataElements.ConfigDataObject.AISD.ToString()))
                {
                    return true;
                }
                return false;
            }

        }

        public class WhenAidCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2Container instance)
            {
                if (!(instance is ConfigDataRequest))
                {
                    return false;
                }

                string val = (((ConfigDataRequest)instance).ConfigDataObject ?? string.Empty).ToUpper();

                // For example, "tcacd" upper-cases to "TCACD", this test returns true, and AID
                // becomes mandatory.
                if (val.Equals(Unversioned.DataElements.ConfigDataObject.TACD.ToString()) || val.Equals(Unversioned.DataElements.ConfigDataObject.TCACD.ToString()) || val.Equals(Unversioned.DataElements.ConfigDataObject.CPTD.ToString()))
                {
                    return true;
                }
                return false;
            }

        }

        public class WhenRidCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2Container instance)
            {
                if (!(instance is ConfigDataRequest))
                {
                    return false;
                }

                string val = (((ConfigDataRequest)instance).ConfigDataObject ?? string.Empty).ToUpper();

                // CAD is the only value that makes RID mandatory.
                if (val.Equals(Unversioned.DataElements.ConfigDataObject.CAD.ToString()))
                {
                    return true;
                }
                return false;
            }
        }
    }

    /// <summary>
    /// Sent with the same MAC and non-stream settings as the acknowledgement messages above.
    /// </summary>
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ConfigDataResponseMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCodeEnum.Mandatory, Direction.Any)]
        public ConfigDataResponse ConfigDataResponse { get; set; }
    }
}
