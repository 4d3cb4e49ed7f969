/*
 * Holds the fields of a sessend XML item: an optional msgnum attribute, mandatory AcqID and TrmID,
 * and an optional TrxSeqCnt, each bounded by a DataAnnotations range or pattern.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SIINIT
{
	[Ep2XmlItem(Name = "sessend")]
	public class SessionEnd : Ep2Container
	{
		[Range(0, 9999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
		public short MessageNumber { get; set; }

		[Range(0, 99999999999.0)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "AcqID")]
		public long AcquirerId { get; set; }

		[RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "TrmID")]
		public string TerminalId { get; set; }

		/// <summary>
		/// The counter is optional and limited to eight digits, from 0 to 99999999. As an int it
		/// defaults to 0, which passes the range, so an unset counter is not rejected by this
		/// check.
		/// </summary>
		[Range(0, 99999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "TrxSeqCnt")]
		public int TransactionSequenceCounter { get; set; }
	}
}
