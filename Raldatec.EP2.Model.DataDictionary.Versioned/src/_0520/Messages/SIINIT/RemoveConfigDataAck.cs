/*
 * Declares the acknowledgement for removing configuration data. A MAC-encoded request message
 * wraps one mandatory container, and that container identifies the acquirer and the terminal
 * through an eleven-digit id and an eight-character terminal id.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT
{
    /// <summary>
    /// Message: Remove Config Data Ack
    /// </summary>
    [Ep2RequestMessage(EncodingInformation = Enums.Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class RemoveConfigDataAckMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        public RemoveConfigDataAck RemoveConfigDataAck
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Remove Config Data Ack
    /// </summary>
    [Ep2XmlItem(Name = "remcfgdataack")]
    public class RemoveConfigDataAck : Ep2Container
    {
        /// <summary>
        /// The attribute is named "msgnum" with an empty namespace. Valid values are 0 through
        /// 9999, and an unassigned value stays 0 and passes.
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
        /// This id uses the name "AcqID" where the SICONFIG acks use "SCID". The literal exceeds
        /// int, so RangeAttribute's double overload checks 0 to 99999999999.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId
        {
            get;
            set;
        }

        /// <summary>
        /// For example, "TERM0001" matches, while "TERM001" fails on length and "term0001" fails on
        /// case. Null or empty is not rejected by this attribute.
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
