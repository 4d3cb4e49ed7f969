/*
 * Wraps one mandatory configuration-data notification container in a message type marked
 * Ep2ResponseMessage. Besides the message number, SCID and terminal ID, the container can carry
 * two optional nested containers, AcquirerInitServerData and TerminalConfigData. Each is marked
 * ValidateEp2Container like the outer payload, so the data sits two levels below the message.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SICONFIG
{
    [Ep2ResponseMessage()]
    public class ConfigDataNotificationMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ConfigDataNotification ConfigDataNotification { get; set; }
    }

    [Ep2XmlItem(Name = "cfgdatantf")]
    public class ConfigDataNotification : Versioned.Common.Ep2Container
    {
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Optional, so a notification may leave it out. When present it carries the same
        /// ValidateEp2Container marking as the outer payload.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public Container.AcquirerInitServerData AcquirerInitServerData { get; set; }

        /// <summary>
        /// Holds up to eleven decimal digits (0..99999999999), which needs a long rather than an
        /// int.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// Identification of the terminal configuration data available.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public Container.TerminalConfigData TerminalConfigData { get; set; }

        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
