/*
 * Defines the acknowledgement of a configuration removal: a message wrapper holding one
 * remcfgdataack container that carries the SCID and terminal ID, with an optional message number.
 */
#region
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;

using Raldatec.EP2.Model.Common;
#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SICONFIG
{
	/// <summary>
	/// Marked as a request message with MAC encoding information, and with both request and
	/// response processing set to non-stream.
	/// </summary>
	[Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false,
		ProcessResponseAsStream = false)]
	public class RemoveConfigDataAckMessage : Message
	{
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[ValidateEp2Container]
		public RemoveConfigDataAck RemoveConfigDataAck { get; set; }
	}

	[Ep2XmlItem(Name = "remcfgdataack")]
	public class RemoveConfigDataAck : Ep2Container
	{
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

		/// <summary>
		/// The regular expression only rejects a non-empty value, since DataAnnotations treats null
		/// and empty strings as valid. Presence is left to the Mandatory condition code.
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrmID")]
		[RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
		public string TerminalId { get; set; }
	}
}
