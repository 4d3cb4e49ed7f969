/*
 * Pairs a currency code (0 to 999) with a ThRandom value held as a byte array of at most 4 bytes.
 * Both elements are marked Mandatory for any Direction.
 */
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
	/// <summary>
	/// Same layout as TerminalFloorLimit; only the container name and the value element differ.
	/// </summary>
	[Ep2XmlItem(Name = "ThCurr")]
	public class ThresholdRandomSelection : Ep2Container
	{
		/// <summary>
		///     Element:  CurrencyCode 
		/// </summary>
		[Range(0,999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CurrCode")]
		public short CurrencyCode { get; set; }

		/// <summary>
		///     Field: ThresholdRandom
		/// </summary>
		[MaxLength(4)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "ThRandom")]
		public byte[] ThresholdRandom { get; set; }
	}
}
