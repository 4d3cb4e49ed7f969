using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SICONFIG
{
    // RemoveConfigData - CP SI START
    [Ep2XmlItem(Name = "remcfgdataack")]
    public class RemoveConfigDataAck : Ep2Container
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

    // RemoveConfigData - CP SI START
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class RemoveConfigDataAckMessage : Message
    {
        /// <summary>
        /// The single mandatory body of the acknowledgement. It is sent as a request with a plain
        /// Mac encoding, not the SecurityExtensionMac encoding used by SessionStartMessage. Both
        /// stream flags are false, so the request and the response are processed whole rather than
        /// as streams. The acknowledgement echoes TerminalId and SCID under the same rules as the
        /// notification: the eight-character ID pattern and an SCID of up to eleven digits.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public RemoveConfigDataAck RemoveConfigDataAck { get; set; }
    }

}
