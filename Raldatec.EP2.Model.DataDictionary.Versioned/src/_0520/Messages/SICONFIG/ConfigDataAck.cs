/*
 * Declares the acknowledgement for configuration data. A MAC-encoded request message wraps one
 * mandatory "cfgdataack" container. The container carries an optional message number, a mandatory
 * SCID and a terminal id, each bounded by a range or pattern rule.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SICONFIG
{
    /// <summary>
    /// Message: Config Data Ack
    /// </summary>
    [Ep2RequestMessage(EncodingInformation = Enums.Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ConfigDataAckMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        public ConfigDataAck ConfigDataAck
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Config Data Ack
    /// </summary>
    [Ep2XmlItem(Name = "cfgdataack")]
    public class ConfigDataAck : Ep2Container
    {
        /// <summary>
        /// The default value 0 lies inside 0–9999, so an unassigned message number passes
        /// validation.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber
        {
            get;
            set;
        }

        /// <summary>
        /// The upper bound needs a long literal, so RangeAttribute binds its double overload. A
        /// value such as -1 fails because the lower bound is 0.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId
        {
            get;
            set;
        }

        /// <summary>
        /// Four characters from A–Z or 0–9 come first, then four digits, with no other length
        /// allowed. For example, "Z9X80001" is valid.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId
        {
            get;
            set;
        }
    }
}
