using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    /// <summary>
    /// CashbackAmountRange container
    /// </summary>
    [Ep2XmlItem(Name = "CBRng")]
    // External, required according to table
    // 8.5.16.4 - Container "CashbackAmountRange"
    // ConfigModule or GetParameters -> CashbackAmountRange
    public class CashbackAmountRange : Ep2Container
    {
        #region Properties
        /// <summary>
        /// ISO 4217 numeric currency code to identify the transaction currency (999 for non-currency amounts).
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// Max cashback amount
        /// </summary>
        [Range(0d, 999999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MaxCBAmt")]
        public long? MaxCashbackAmount { get; set; }

        /// <summary>
        /// Min cashback amount
        /// </summary>
        [Range(0d, 999999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MinCBAmt")]
        public long? MinCashbackAmount { get; set; }

        /// <summary>
        /// Min purchase amount for cashback
        /// </summary>
        [Range(0d, 999999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MinPurchaseAmtCB")]
        public long? MinPurchaseAmountForCashback { get; set; }
        #endregion Properties
    }
}
