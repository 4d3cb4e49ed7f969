using System;
using Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Converter
{
    /// <summary>
    /// AmountConverter 
    /// </summary>
    public class AmountConverter
    {
        /// <summary>
        /// Converts the specified amount.
        /// </summary>
        /// <param name="amount">The amount.</param>
        /// <param name="currencyCode">The currency code.</param>
        /// <param name="exponent">The exponent.</param>
        /// <returns>Amount.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// currencyCode - If an amount is present, a currency code must also be present
        /// or
        /// exponent - If an amount is present, a currency exponent must also be present
        /// </exception>
        public static Amount Convert(long? amount, short? currencyCode, byte? exponent)
        {
            // No amount means no Amount object, whatever the currency fields hold.
            if (amount == null)
            {
                return null;
            }

            // An amount without its currency cannot be interpreted, so the pair is enforced here
            // rather than producing a half-filled Amount.
            if (currencyCode == null)
            {
                throw new ArgumentNullException("currencyCode", "If an amount is present, a currency code must also be present");
            }

            // The exponent fixes the decimal scale, for example a value of 1250 with exponent 2
            // reads as 12.50, so it is required as well.
            if (exponent == null)
            {
                throw new ArgumentNullException("exponent", "If an amount is present, a currency exponent must also be present");
            }

            // The value is stored in minor units exactly as given; no scaling is applied.
            return new Amount
            {
                CurrencyCode = currencyCode.Value,
                CurrencyExponent = exponent.Value,
                Value = amount.Value
            };
        }

        /// <summary>
        /// Converts the specified amount.
        /// </summary>
        /// <param name="amount">The amount.</param>
        /// <param name="currencyCode">The currency code.</param>
        /// <param name="exponent">The exponent.</param>
        /// <returns>Amount.</returns>
        public static Amount Convert(long? amount, short currencyCode, byte? exponent) => Convert(amount, (short?)currencyCode, exponent);
    }
}
