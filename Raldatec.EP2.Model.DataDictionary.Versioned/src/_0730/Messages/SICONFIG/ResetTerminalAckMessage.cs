/*
 * Models the acknowledgement of a terminal reset. ResetTerminalAckMessage is declared a request
 * message with MAC encoding, with neither request nor response processed as a stream, and wraps
 * one mandatory resettrmack container holding the optional msgnum attribute, the SCID and the
 * terminal id.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SICONFIG
{
	[Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
	public class ResetTerminalAckMessage : Message
	{
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		public ResetTerminalAck ResetTerminalAck { get; set; }
	}

	[Ep2XmlItem(Name = "resettrmack")]
	public class ResetTerminalAck : Ep2Container
	{
		[Range(0, 9999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
		public short MessageNumber { get; set; }

		[Range(0, 99999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "SCID")]
		public long SCId { get; set; }

		/// <summary>
		/// Eight characters, four uppercase letters or digits then four digits; lowercase letters
		/// fail the pattern.
		/// </summary>
		[RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrmID")]
		public string TerminalId { get; set; }
	}

}
