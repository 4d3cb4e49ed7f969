namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Helpers.TransactionTypeMapping
{
    /// <summary>
    /// EMV transaction types (tag 9C) that the transaction type extensions map to.
    /// </summary>
    internal static class MerchantTransactionType
    {
        public const byte Sale = 0x00;
        public const byte CashAdvance = 0x01;
        public const byte SaleWithCashback = 0x09;
        public const byte Refund = 0x20;

        /// <summary>
        /// A reservation is authorised as goods and services.
        /// </summary>
        public const byte Reservation = 0x00;
    }
}
