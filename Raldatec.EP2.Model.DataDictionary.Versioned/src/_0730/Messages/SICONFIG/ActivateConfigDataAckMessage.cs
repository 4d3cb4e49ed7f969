/*
 * Models the acknowledgement for an activate-config-data notification as a Message wrapper around
 * one mandatory actcfgdataack container. The request attribute marks it for MAC encoding, with
 * neither the request nor the response processed as a stream. The container carries an optional
 * msgnum attribute and mandatory SCID and TrmID elements, each limited by a data-annotation rule.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SICONFIG
{
    using System.ComponentModel.DataAnnotations;
    using Common;
    using Common.Attributes;
    using Common.Enums;
    using System.Xml;

    /// <summary>
    /// 
    ///    This message needs a MAC to secure the whole message.
    ///    
    ///    ||--------------||       SICONFIG/ActCfgDataAck    ||-------------||
    ///    ||    POS-SC    || ------------------------------&gt; ||   Acquirer  ||
    ///    ||              || &lt;------------------------------ ||    Host     ||
    ///    ||--------------||      SICONFIG/ActCfgDataAckResp ||-------------||
    ///    
    ///    [ACTIVATE CONFIG DATA]
    /// </summary>
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac,
        ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ActivateConfigDataAckMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ActivateConfigDataAck ActivateConfigDataAck { get; set; }

    }

    [Ep2XmlItem(Name = "actcfgdataack")]
    public class ActivateConfigDataAck : Ep2Container
    {

        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// SCID allows up to 11 digits, from 0 to 99999999999, which is beyond the range of int and
        /// is why the property is a long.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId  { get; set; }

        /// <summary>
        /// TrmID needs four uppercase letters or digits followed by four digits: AB121234 passes,
        /// but ab121234 fails.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

    }
}
