/*
 * Pairs a currency code (0 to 999) with a floor limit that is held as raw bytes rather than as a
 * number. MaxLength caps the byte array at 4, and both elements are marked Mandatory.
 */
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
	/// <summary>
	/// CurrCode has the same name and range here as in the other currency-keyed containers.
	/// </summary>
	[Ep2XmlItem(Name = "TrmFLCurr")]
	public class TerminalFloorLimit : Ep2Container
	{
		/// <summary>
		///     Element:  CurrCode 
		/// </summary>
		[Range(0, 999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CurrCode")]
		public short CurrencyCode { get; set; }

		/// <summary>
		///     Field:  TerminalFloorLimit 
		/// </summary>
		[MaxLength(4)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrmFL")]
		public byte[] FloorLimit { get; set; }
	}
}
