namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    /// <summary>
    /// The allowed cashback amount range.
    /// </summary>
    public class CashbackAmountRange
    {
        /// <summary>
        /// The transaction currency code (ISO 4217).
        /// </summary>
        public short CurrencyCode { get; set; }

        /// <summary>
        /// The maximum cashback amount for the specified currency
        /// </summary>
        public long MaxCashbackAmount { get; set; }

        /// <summary>
        /// The minimum amount of cashback that can be requested for a given transaction for the specified currency
        /// </summary>
        public long MinCashbackAmount { get; set; }

        /// <summary>
        /// The minimum amount for the purchase component of a transaction with a cashback amount that is requested for the specified currency
        /// </summary>
        public long MinPurchaseAmountForCashback { get; set; }
    }
}
