/*
 * Defines the session end message: a response wrapping one sessend container with the SCID,
 * terminal ID, local date and local time, all mandatory, plus an optional msgnum attribute.
 * LocalDate is checked against the yyyyMMdd format, and LocalTime against a 24-hour HHmmss
 * pattern: 235959 matches, while 240000 fails on the hour and 236000 fails on the minutes. The
 * time pattern's whole group is optional, so an empty string also matches it.
 */
#region
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Common;
#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SICONFIG
{
	[Ep2ResponseMessage]
	public class SessionEndMessage : Message
	{
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[ValidateEp2Container]
		public SessionEnd SessionEnd { get; set; }
	}

	[Ep2XmlItem(Name = "sessend")]
	public class SessionEnd : Ep2Container
	{
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "msgnum", NamespaceString = "", NamespacePrefix = "", NodeType = XmlNodeType.Attribute)]
		[Range(0, 9999)]
		public short MessageNumber { get; set; }

		/// <summary>
		/// The bound 99999999999 allows at most eleven digits, and a negative value fails the lower
		/// bound of 0.
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "SCID")]
		[Range(0, 99999999999)]
		public long SCId { get; set; }

		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrmID")]
		[RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
		public string TerminalId { get; set; }

		/// <summary>
		///     Mandatory Check Value
		///     Tag for Locdate: SICS: Session End
		/// </summary>
		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "LocDate")]
		public string LocalDate { get; set; }

		/// <summary>
		///     Mandatory Check Value
		///     Tag for Loctime: SICS: Session End
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "LocTime")]
		[RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
		public string LocalTime { get; set; }
	}
}
