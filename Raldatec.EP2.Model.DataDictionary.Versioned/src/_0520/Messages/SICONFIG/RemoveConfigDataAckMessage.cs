/*
 * Declares the acknowledgement for removing config data: a Message wrapper, set for MAC encoding
 * and non-streamed processing, around the "remcfgdataack" container, which holds only the message
 * number, SCID and terminal ID.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SICONFIG
{
    [Ep2RequestMessage(ProcessRequestAsStream = false, ProcessResponseAsStream = false, EncodingInformation = Ep2EncodingInformation.Mac)]
    public class RemoveConfigDataAckMessage : Message
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public RemoveConfigDataAck RemoveConfigDataAck { get; set; }
    }

    [Ep2XmlItem(Name = "remcfgdataack")]
    public class RemoveConfigDataAck : Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
	    [Ep2XmlItem(Name = "SCID")]
        [Range(0, 99999999999)]
        public long SCId { get; set; }

        /// <summary>
        /// Eight characters: four uppercase letters or digits, then four digits, so "AB120034"
        /// matches and "ab120034" does not. Null and empty values pass the regex check itself.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
	    [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }
    }
}
