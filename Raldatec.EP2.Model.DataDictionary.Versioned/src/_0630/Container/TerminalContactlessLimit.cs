/*
 * Holds one set of contactless terminal limits as an Ep2Container. Each property carries
 * DataAnnotations checks plus an Ep2XmlItem name and an Ep2ConditionCode marking. The four
 * elements marked Mandatory (currency code and the CVM, floor and transaction limits) are
 * non-nullable value types. Every element marked Optional is either nullable or a byte array, so
 * an absent optional value can be held as null.
 */
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
	/// <summary>
	/// Range and MaxLength set the value rules. Every amount runs from 0 to 999999999999, which is
	/// at most twelve decimal digits, so 1000000000000 falls outside the range even though it fits
	/// in a long. CurrCode allows 0 to 999, the two flags allow only 0 or 1, and CtlessAppPrgID
	/// allows up to 16 bytes.
	/// </summary>
	[Ep2XmlItem(Name = "SetTrmCtlessLim")]
	public class TerminalContactlessLimit : Ep2Container
	{
		/// <summary>
		///     Element:  CtlessAppPrgID 
		/// </summary>
		[MaxLength(16)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessAppPrgID")]
		public byte[] ContactlessApplicationPrgramId { get; set; }

		/// <summary>
		///     Element:  CtlessStatusCheckSupportFlag 
		/// </summary>
		[Range(0, 1)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessStatusCheckSupportFlag")]
		public short? ContactlessStatusCheckSupportFlag { get; set; }

		/// <summary>
		///     Element:  CurrCode 
		/// </summary>
		[Range(0, 999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CurrCode")]
		public short CurrencyCode { get; set; }

		/// <summary>
		///     Field:  Cardholder Verification Method (CVM) Limit 
		/// </summary>
		[Range(0, 999999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrmCtlessCVMLim")]
		public long TerminalContactlessCvmLimit { get; set; }

		/// <summary>
		///     Field:  Floor Limit 
		/// </summary>
		[Range(0, 999999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrmCtlessFL")]
		public long TerminalContactlessFloorLimit { get; set; }

		/// <summary>
		///     Field: Transaction Limit 
		/// </summary>
		[Range(0, 999999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrmCtlessTrxLim")]
		public long TerminalContactlessTrxLimit { get; set; }

		/// <summary>
		///     Element: CtlessTrxLimOnDevice
		/// </summary>
		[Range(0, 999999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessTrxLimOnDevice")]
		public long? ContactlessTrxLimitOnDevice { get; set; }

		/// <summary>
		///     Element: CtlessTrxLimNoOnDevice
		/// </summary>
		[Range(0, 999999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessTrxLimNoOnDevice")]
		public long? ContactlessTrxLimitNoOnDevice { get; set; }

		/// <summary>
		///     Element: ZeroAmountAllowedFlag
		/// </summary>
		[Range(0, 1)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "ZeroAmountAllowedFlag")]
		public short? ZeroAmountAllowedFlag { get; set; }

		/// <summary>
		///     Field: Cardholder Verification Method (CVM) Limit for Manual Cash
		/// </summary>
		[Range(0, 999999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "TrmCashAdvanceCtlessCVMLim")]
		public long? TerminalCashAdvanceCtlessCvmLimit { get; set; }
	}
}
