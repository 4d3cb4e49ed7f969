/*
 * Declares a response message that wraps a mandatory cfgdatantf container. Besides the optional
 * msgnum and the mandatory SCID and TrmID, the container can hold two optional nested containers,
 * acquirer init server data and terminal config data. These nested containers are marked for
 * container validation in the same way as the top-level payload.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SICONFIG
{
    [Ep2ResponseMessage]
    public class ConfigDataNotificationMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ConfigDataNotification ConfigDataNotification { get; set; }
    }

    [Ep2XmlItem(Name = "cfgdatantf")]
    public class ConfigDataNotification : Ep2Container
    {
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Optional, so a notification may carry neither nested block, one of them or both.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public AcquirerInitServerData AcquirerInitServerData { get; set; }

        [Ep2XmlItem(Name = "SCID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99999999999)]
        public long SCId { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public TerminalConfigData TerminalConfigData { get; set; }

        [Ep2XmlItem(Name = "TrmID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }
    }
}
