/*
 * Models the end of a session: SessionEndMessage, declared a response message, wraps one mandatory
 * sessend container. That container adds a local date and a local time to the msgnum, SCID and
 * terminal id fields, with the date checked against a yyyyMMdd format and the time against a
 * regular expression.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SICONFIG
{
	[Ep2ResponseMessage]
	public class SessionEndMessage : Message
	{
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		public SessionEnd SessionEnd { get; set; }
	}

	[Ep2XmlItem(Name = "sessend")]
	public class SessionEnd : Ep2Container
	{
		[Range(0, 9999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
		public short MessageNumber { get; set; }

		[Range(0, 99999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "SCID")]
		public long SCId { get; set; }

		[RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrmID")]
		public string TerminalId { get; set; }

		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "LocDate")]
		public string LocalDate { get; set; }

		/// <summary>
		/// The time is six digits as HHmmss with hours 00 to 23, so 235959 passes and 240000 fails.
		/// Because the whole group is optional, an empty string also matches.
		/// </summary>
		[RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "LocTime")]
		public string LocalTime { get; set; }
	}

}
