/*
 * Holds the fields of a sessstart XML item: an optional msgnum attribute and mandatory AcqID,
 * ConfDlMode and TrmID. The terminal pattern and the acquirer bound match those of the sessend
 * item.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SIINIT
{
	[Ep2XmlItem(Name = "sessstart")]
	public class SessionStart : Ep2Container
	{
		[Range(0, 9999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
		public short MessageNumber { get; set; }

		[Range(0, 99999999999.0)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "AcqID")]
		public long AcquirerId { get; set; }

		/// <summary>
		/// Only 0 or 1 pass the range. An unset short reads as 0, so leaving the field unset still
		/// passes this check.
		/// </summary>
		[Range(0, 1)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "ConfDlMode")]
		public short ConfigDownloadMode { get; set; }

		[RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "TrmID")]
		public string TerminalId { get; set; }
	}
}
