/*
 * Models the configuration-data notification as a response Message that wraps a mandatory
 * cfgdatantf container. Beside msgnum, SCID and TrmID, the container can nest an
 * AcquirerInitServerData and a TerminalConfigData, whose types come from the imported
 * _0730.Container namespace. Both nested blocks are optional, so the model accepts either one,
 * both or neither.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SICONFIG
{
    using System.ComponentModel.DataAnnotations;
    using Common;
    using Common.Attributes;
    using Common.Enums;
    using System.Xml;

    /// <summary>
    /// 
    /// Used to push configuration data (acquirer init server data and
    /// terminal configuration data) to the POS-SC.
    /// 
    /// This messages has to be acknowledged with SICONFIG/CfgDataAck.
    /// 
    /// &lt;cfgdatantf msgnum='message_number'&gt;
    ///   &lt;SCID&gt;SCID_value&lt;/SCID&gt;
    ///   &lt;TrmID&gt;TrmID_value&lt;/TrmID&gt;
    /// &lt;/cfgdatantf&gt;
    /// </summary>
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

        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// This property carries the same ValidateEp2Container marker as the message's own
        /// container, but its condition code is optional, so it may be left null.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public AcquirerInitServerData AcquirerInitServerData { get; set; }

        /// <summary>
        /// SCID ranges from 0 to 99999999999, which is up to 11 digits, so it is stored as a long
        /// rather than an int.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId  { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public TerminalConfigData TerminalConfigData { get; set; }

        /// <summary>
        /// Example: Z9Z91234 matches the pattern, while Z9Z9123 is one digit short and fails.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
