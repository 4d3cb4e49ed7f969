namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SICONFIG
{
    using System.ComponentModel.DataAnnotations;
    using Common;
    using Common.Attributes;
    using Common.Enums;
    using System.Xml;

    /// <summary>
    /// 
    /// This message is sent by the acquirer host to the POS-SC.
    ///
    /// The message has to be acknowledged by the terminal with an ActivateConfigDataAckMessage.
    /// 
    /// ||--------------||    SICONFIG/ActCfgDataNotification  ||-------------||
    /// ||   Acquirer   || -----------------------------------&gt; ||   POS-SC   ||
    /// ||    Host      ||  SICONFIG/ActCfgDataAck             ||             ||
    /// ||              || &lt;----------------------------------  ||             ||
    /// ||--------------||                                    ||-------------||
    /// 
    /// [ACTIVATE CONFIG DATA NOTIFICATION]
    /// &lt;actcfgdatantf msgnum='message_number'&gt;
    ///   &lt;SCID&gt;SCID_value&lt;/SCID&gt;
    ///   &lt;TrmID&gt;TrmID_value&lt;/TrmID&gt;
    /// &lt;/actcfgdatantf&gt;
    /// </summary>
    [Ep2ResponseMessage]
    public class ActivateConfigDataNotificationMessage : Message
    {
        /// <summary>
        /// Mandatory payload; it is marked as a response message even though the host starts this
        /// exchange.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ActivateConfigDataNotification ActivateConfigDataNotification { get; set; }
    }

    /// <summary>
    /// Serialised as actcfgdatantf; it is answered with actcfgdataack carrying the same SCID and
    /// TrmID.
    /// </summary>
    [Ep2XmlItem(Name = "actcfgdatantf")]
    public class ActivateConfigDataNotification : Ep2Container
    {

        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Eleven decimal digits at most, so it must stay a long.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId  { get; set; }

        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
