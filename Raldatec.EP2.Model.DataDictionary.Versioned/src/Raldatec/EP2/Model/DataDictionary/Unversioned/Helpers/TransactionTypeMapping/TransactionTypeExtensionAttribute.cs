using System;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Helpers.TransactionTypeMapping
{
    /// <summary>
    /// Transaction type extensions can either set flags in the transaction functions bitmap, or in the EMV transaction
    /// type tag.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    internal class TransactionTypeExtensionAttribute : Attribute
    {
        /// <summary>
        /// Read by the lookup's static constructor; enum members without this attribute get no
        /// definition, and looking them up throws.
        /// </summary>
        public TransactionTypeExtensionAttribute(long transactionFunctionsBit, byte emvTransactionType = MerchantTransactionType.Sale)
        {
            TransactionFunctionsBit = transactionFunctionsBit;
            EmvTransactionType = emvTransactionType;
        }

        public long TransactionFunctionsBit { get; }

        public byte EmvTransactionType { get; }
    }
}
