/*
 * Holds one cashback limit set per currency, written as the XML element "CBRng". All four fields
 * are mandatory. The currency code is limited to 0 to 999, and each amount to 0 up to twelve
 * nines.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
    using System.ComponentModel.DataAnnotations;
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    [Ep2XmlItem(Name = "CBRng")]
    public class CashbackAmountRange : Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CurrCode")]
        [Range(0, 999)]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// The three amounts are nullable although marked Mandatory, so an unset amount stays null
        /// rather than reading as 0. Nothing here compares them with each other.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MaxCBAmt")]
        [Range(0d, 999999999999d)]
        public long? MaxCashbackAmount { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MinCBAmt")]
        [Range(0d, 999999999999d)]
        public long? MinCashbackAmount { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MinPurchaseAmtCB")]
        [Range(0d, 999999999999d)]
        public long? MinPurchaseAmountForCashback { get; set; }
    }
}
