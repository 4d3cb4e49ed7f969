/*
 * Bounds transaction amounts for one currency. It holds a mandatory currency code from 0 to 999
 * and mandatory minimum and maximum amounts, each a long that Range limits to 0 through
 * 999999999999.
 */
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
	/// <summary>
	/// The maximum is declared before the minimum. Each amount has its own Range check with the
	/// same limits.
	/// </summary>
	[Ep2XmlItem(Name = "TrxRng")]
	public class TransactionRange : Ep2Container
	{
		/// <summary>
		///     Element:  CurrCode.
		/// </summary>
		[Range(0, 999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CurrCode")]
		public short CurrencyCode { get; set; }

		/// <summary>
		///     Element:  Maximum Transaction Amount.
		/// </summary>
		[Range(0, 999999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "MaxTrxAmt")]
		public long MaxTrxAmount { get; set; }

		/// <summary>
		///     Element:  Minimum Transaction Amount.
		/// </summary>
		[Range(0, 999999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "MinTrxAmt")]
		public long MinTrxAmount { get; set; }
	}
}
