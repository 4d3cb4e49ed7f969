/*
 * Describes cashback limits for one currency: a currency code plus maximum, minimum and
 * minimum-purchase amounts, all marked mandatory.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    /// <summary>
    /// container for cashback limits
    /// </summary>
    [Ep2XmlItem(Name = "CBRng")]
    public class CashbackAmountRange : Ep2Container
    {
        /// <summary>
        /// Non-nullable, so an unset code is 0, which still lies inside the 0 to 999 range.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// The amounts are nullable yet marked Mandatory; Range lets null through, so a missing
        /// amount is left to the condition-code rule, and a present one must be between 0 and
        /// 999,999,999,999.
        /// </summary>
        [Range(0, 9.99999999999e11)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MaxCBAmt")]
        public long? MaxCashbackAmount { get; set; }

        [Range(0, 9.99999999999e11)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MinCBAmt")]
        public long? MinCashbackAmount { get; set; }

        /// <summary>
        /// Shares the same bounds as the two cashback amounts above.
        /// </summary>
        [Range(0, 9.99999999999e11)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MinPurchaseAmtCB")]
        public long? MinPurchaseAmountForCashback { get; set; }
    }
}
