/*
 * Defines the session start message: a request wrapping one sessstart container with the SCID,
 * terminal ID and config download mode, all mandatory, plus an optional msgnum attribute.
 * ConfigDownloadMode declares two ranges: 0 to 1 as the base range, and 0 to 10 tied to the
 * ConfigDownloadModeTransmitLog deviation.
 */
#region
using System;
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
	/// Flagged as the first message of a session. Unlike the MAC-encoded acknowledgements, it uses
	/// SecurityExtensionMac encoding, and neither the request nor the response is processed as a
	/// stream.
	/// </summary>
	[Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac,
		ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
	public class SessionStartMessage : Message
	{
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[ValidateEp2Container]
		public SessionStart SessionStart { get; set; }
	}

	[Ep2XmlItem(Name = "sessstart")]
	public class SessionStart : Ep2Container
	{
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "msgnum", NamespaceString = "", NamespacePrefix = "", NodeType = XmlNodeType.Attribute)]
		[Range(0, 9999)]
		public short MessageNumber { get; set; }

		/// <summary>
		///     Mandatory Check Value
		///     Tag for ConfigDownloadMode: SICS: Session Start
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "ConfDlMode")]
		[RangeDeviation(0, 1)]
		[RangeDeviation(0, 10, Deviations.ConfigDownloadModeTransmitLog)]
		public short ConfigDownloadMode { get; set; }

		/// <summary>
		/// Mandatory, with values from 0 up to the eleven-digit bound; because the bound exceeds
		/// int, the double overload of Range applies.
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "SCID")]
		[Range(0, 99999999999)]
		public long SCId { get; set; }

		/// <summary>
		///     Mandatory Check Value
		///     Tag for TerminalId: SICS: Session Start
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrmID")]
		[RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
		public string TerminalId { get; set; }
	}
}
