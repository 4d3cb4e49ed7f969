/*
 * Describes the cashback limits for one currency: the smallest and largest cashback amount, and
 * the smallest purchase that allows cashback. Every member carries a Mandatory condition code and
 * a DataAnnotations range, so a value set outside its declared bounds fails validation.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// The three amounts are nullable longs, and RangeAttribute treats null as valid, so a missing
    /// amount passes the range check even though its condition code is Mandatory. Amounts run from
    /// 0 to 999999999999 (twelve nines), so 1000000000000 and any negative value fail. The currency
    /// code must lie in 0..999, so 1000 fails.
    /// </summary>
    [Ep2XmlItem(Name = "CBRng")]
    public class CashbackAmountRange : Ep2Container
    {
        /// <summary>Length 3 digits.
        /// <para/>
        /// DataDictionary 8.0 Table 018, Variable CurrCode
        /// </summary>
        [Ep2XmlItem(Name = "CurrCode")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        public short CurrencyCode { get; set; }

        /// <summary>Min 0, max 10^12-1
        /// <para/>
        /// DataDictionary 8.0 Table 136, Variable MaxCBAmt
        /// </summary>
        [Ep2XmlItem(Name = "MaxCBAmt")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999999999999)]
        public long? MaxCashbackAmount { get; set; }

        /// <summary>Min 0, max 10^12-1
        /// <para/>
        /// DataDictionary 8.0 Table 136, Variable MinCBAmt.
        /// </summary>
        [Ep2XmlItem(Name = "MinCBAmt")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999999999999)]
        public long? MinCashbackAmount { get; set; }

        /// <summary>Min 0, max 10^12-1
        /// <para/>
        /// DataDictionary 8.0 Table 136, Variable MinPurchaseAmtCB.
        /// </summary>
        [Ep2XmlItem(Name = "MinPurchaseAmtCB")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999999999999)]
        public long? MinPurchaseAmountForCashback { get; set; }
    }
}
