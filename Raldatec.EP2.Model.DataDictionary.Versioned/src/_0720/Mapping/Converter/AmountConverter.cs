using Raldatec.EP2.Model.DataDictionary.Unversioned;
using System;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Converter
{
    /// <summary>
    /// Converter to transform any amount to amount type..
    /// </summary>
    public class AmountConverter
    {
        /// <summary>
        /// Converts the values to an <see cref="Amount"/> or <c>null</c> (if amount is not supplied).
        /// <para />
        /// <c>currencyCode</c> and <c>exponent</c> are mandatory values if an amount is given.
        /// </summary>
        /// <param name="amount">The amount value.</param>
        /// <param name="currencyCode">The currency code.</param>
        /// <param name="exponent">The currency exponent.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown if <paramref name="amount"/> is supplied but <paramref name="currencyCode"/> or <paramref name="exponent"/> are null.
        /// </exception>
        public static Unversioned.Amount Convert(long? amount, short? currencyCode, byte? exponent)
        {
            // A missing amount yields null regardless of currency details, so those checks apply
            // only when an amount exists.
            if (!amount.HasValue)
            {
                return null;
            }

            // Currency code is checked before exponent, so when both are missing the exception
            // names currencyCode.
            if (!currencyCode.HasValue)
            {
                throw new ArgumentNullException("currencyCode", "If an amount is present, a currency code must also be present");
            }

            if (!exponent.HasValue)
            {
                throw new ArgumentNullException("exponent", "If an amount is present, a currency exponent must also be present");
            }

            // Value is stored unscaled; for example 1250 with exponent 2 reads as 12.50 in the
            // given currency.
            return new Amount { CurrencyCode = currencyCode.Value, CurrencyExponent = exponent.Value, Value = amount.Value };
        }

        /// <summary>
        /// Converts the values to an <see cref="Amount"/> or <c>null</c> (if amount is not supplied).
        /// <para />
        /// <c>currencyCode</c> and <c>exponent</c> are mandatory values if an amount is given.
        /// </summary>
        /// <param name="amount">The amount value.</param>
        /// <param name="currencyCode">The currency code.</param>
        /// <param name="exponent">The currency exponent.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown if <paramref name="amount"/> is supplied but <c>exponent</c> is <c>null</c>.
        /// </exception>
        public static Unversioned.Amount Convert(long? amount, short currencyCode, byte? exponent)
        {
            // Lifts the non-nullable currency code so both overloads share one set of checks; only
            // a missing exponent can throw here.
            return Convert(amount, (short?)currencyCode, exponent);
        }
    }
}
