/*
 * Models the acknowledgement for a configuration-data notification as a MAC-encoded request
 * Message that is not processed as a stream. Its only content is a mandatory cfgdataack container
 * with an optional msgnum attribute and mandatory SCID and TrmID elements.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SICONFIG
{
    using System.ComponentModel.DataAnnotations;
    using Common;
    using Common.Attributes;
    using Common.Enums;
    using System.Xml;

    /// <summary>
    ///    This message needs a MAC to secure the whole message.
    /// 
    ///    ||--------------||       SICONFIG/CfgDataAck       ||-------------||
    ///    ||    POS-SC    || ------------------------------&gt; ||   Acquirer  ||
    ///    ||              || &lt;------------------------------ ||    Host     ||
    ///    ||--------------||      SICONFIG/CfgDataAckResp    ||-------------||
    /// </summary>
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac,
        ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ConfigDataAckMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ConfigDataAck ConfigDataAck { get; set; }
    }

    [Ep2XmlItem(Name = "cfgdataack")]
    public class ConfigDataAck : Ep2Container
    {

        /// <summary>
        /// msgnum is serialized as an XML attribute with an empty namespace and prefix; the range 0
        /// to 9999 lies well inside short's maximum of 32767.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// The pattern is anchored at both ends, so a nine-character ID such as ABCD12345 fails
        /// even though its first eight characters fit.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
