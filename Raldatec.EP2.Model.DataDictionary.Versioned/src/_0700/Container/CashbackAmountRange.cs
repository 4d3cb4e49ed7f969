/*
 * Describes cashback limits for one currency: a code from 0 to 999, plus minimum and maximum
 * cashback and the minimum purchase for cashback, all marked mandatory.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    [Ep2XmlItem(Name = "CBRng")]
    public class CashbackAmountRange : Ep2Container
    {
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// The three amounts are nullable despite being mandatory, so an unset value is null rather
        /// than 0. Each must lie in 0 to 999,999,999,999, and nothing in this class compares
        /// MinCBAmt with MaxCBAmt.
        /// </summary>
        [Range(0, 9.99999999999E+11)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MaxCBAmt")]
        public long? MaxCashbackAmount { get; set; }

        [Range(0, 9.99999999999E+11)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MinCBAmt")]
        public long? MinCashbackAmount { get; set; }

        [Range(0, 9.99999999999E+11)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MinPurchaseAmtCB")]
        public long? MinPurchaseAmountForCashback { get; set; }
    }
}
