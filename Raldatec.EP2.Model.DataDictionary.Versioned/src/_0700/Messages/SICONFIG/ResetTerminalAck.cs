/*
 * Defines the acknowledgement of a terminal reset: a MAC-encoded request message wrapping one
 * resettrmack container with the SCID, the terminal ID and an optional msgnum attribute.
 */
#region
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

using Raldatec.EP2.Model.Common;
#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SICONFIG
{
	/// <summary>
	/// Same request settings as the configuration-removal acknowledgement: MAC encoding, and no
	/// stream processing for either the request or the response.
	/// </summary>
	[Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false,
		ProcessResponseAsStream = false)]
	public class ResetTerminalAckMessage : Message
	{
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[ValidateEp2Container]
		public ResetTerminalAck ResetTerminalAck { get; set; }
	}

	[Ep2XmlItem(Name = "resettrmack")]
	public class ResetTerminalAck : Ep2Container
	{
		/// <summary>
		/// Being a short, it cannot hold null, so an object whose msgnum was never set reads 0,
		/// which passes the 0 to 9999 range.
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "msgnum", NamespaceString = "", NamespacePrefix = "", NodeType = XmlNodeType.Attribute)]
		[Range(0, 9999)]
		public short MessageNumber { get; set; }

		/// <summary>
		///     Mandatory Check Value
		///     Tag for SCID
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "SCID")]
		[Range(0, 99999999999)]
		public long SCId { get; set; }

		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrmID")]
		[RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
		public string TerminalId { get; set; }
	}
}
