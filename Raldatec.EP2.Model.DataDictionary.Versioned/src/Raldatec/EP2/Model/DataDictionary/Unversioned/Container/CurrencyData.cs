namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    /// <summary>
    /// Contains currency data.
    /// </summary>
    public class CurrencyData
    {
        /// <summary>
        /// Gets or sets the transaction currency code (ISO 4217).
        /// </summary>
        public short TrxCurrency { get; set; }

        /// <summary>
        /// Transaction currency exponent / the number of decimal places.
        /// </summary>
        public byte TrxCurrencyExponent { get; set; }

        /// <summary>
        /// Returns a <see cref="string" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="string" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // The code and exponent are joined with no separator, so a code of 978 with exponent 2
            // gives "9782". Because codes can have fewer than three digits, this text cannot
            // always be split back into its two values.
            return this.TrxCurrency + this.TrxCurrencyExponent.ToString();
        }
    }
}
