/*
 * Maps terminal configuration data status to the XML container "tcd", with two optional fields and
 * one mandatory terminal identifier, each checked by validation attributes.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
	[Ep2XmlItem(Name = "tcd")]
	public class TerminalConfigDataStatus : Ep2Container
	{
		/// <summary>
		/// Kept as a string rather than a date type, so ValidateDateTimeOffset checks its yyyyMMdd
		/// format.
		/// </summary>
		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "DataLastChDate")]
		public string DataLastChangeDate { get; set; }

		/// <summary>
		/// Nullable because it is optional; when set, Range admits only 0, 1 or 2.
		/// </summary>
		[Range(0, 2)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "DataStatus")]
		public short? DataStatus { get; set; }

		/// <summary>
		/// Requires exactly eight characters, four uppercase letters or digits then four digits:
		/// "AB120001" passes, "ab120001" fails.
		/// </summary>
		[RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "TrmID")]
		public string TerminalId { get; set; }
	}
}
