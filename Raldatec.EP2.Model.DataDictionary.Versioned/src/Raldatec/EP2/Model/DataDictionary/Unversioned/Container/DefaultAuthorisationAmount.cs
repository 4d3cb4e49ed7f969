namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    /// <summary>
    /// CVM amount required for transactions in offline mode, where there is no IDLE period processing.
    /// This data element shall be terminal's authorisation amount limit if IDLE period processing is active or terminal's floor limit.
    /// </summary>
    public class DefaultAuthorisationAmount
    {
        /// <summary>
        /// The transaction currency code (ISO 4217).
        /// </summary>
        public short CurrencyCode { get; set; }

        /// <summary>
        /// Gets or sets the authorisation amount for the specified currency.
        /// </summary>
        public long AuthorisationAmount { get; set; }
    }
}
