namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    /// <summary>
    /// Contains an amount of all corrections reported in Financial Capture File or other data of original transactions.
    /// </summary>
    public class OriginalTransactionData
    {
        /// <summary>
        /// The Application Identifier of the original transaction.
        /// </summary>
        public string Aid { get; set; }

        /// <summary>
        /// The truncated application primary account number of the original transaction.
        /// </summary>
        public string ApplicationPanTruncated { get; set; }

        /// <summary>
        /// The domestic brand.
        /// </summary>
        public string BrandDomestic { get; set; }

        /// <summary>
        /// The brand.
        /// </summary>
        public string Brand { get; set; }

        /// <summary>
        /// The issuer country code.
        /// </summary>
        public short? IssuerCountryCode { get; set; }

        /// <summary>
        /// The original transaction reference number.
        /// </summary>
        public long OriginalTransactionReferenceNumber { get; set; }

        /// <summary>
        /// The tender name.
        /// </summary>
        public string TenderName { get; set; }
    }
}
