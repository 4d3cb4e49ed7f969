using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SICONFIG
{
    /// <summary>
    /// Wire element resettrmack. The reset acknowledgement carries only the identification fields
    /// and no further payload. TerminalId has to match the eight-character pattern, and SCID must
    /// lie between 0 and 99999999999. MessageNumber is optional, but because it is a short it
    /// always holds a value, and that value defaults to 0.
    /// </summary>
    [Ep2XmlItem(Name = "resettrmack")]
    public class ResetTerminalAck : Ep2Container
    {
        /// <summary>
        /// Number of the message
        /// </summary>
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// The terminal ID.  Globally unique
        /// counter which is independent of vendor or
        /// hardware type.  IDs are unique for Data
        /// Sets #1 and #2.  Note : XML DB schema
        /// accommodates 12 characters.
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public string TerminalId { get; set; }

        /// <summary>
        /// The Shared Configuration ID designates
        /// which configuration set the CP should use.
        /// </summary>
        [Ep2XmlItem(Name = "SCID")]
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public long SCId { get; set; }
    }

    // ResetTerminal - CP SI START
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ResetTerminalAckMessage : Message
    {
        /// <summary>
        /// Sent as a request with Mac encoding and with both stream flags off. This follows the
        /// same pattern as RemoveConfigDataAckMessage. The body is mandatory.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public ResetTerminalAck ResetTerminalAck { get; set; }
    }
}
