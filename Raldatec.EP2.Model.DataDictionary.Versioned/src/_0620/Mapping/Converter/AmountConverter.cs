/*
 * Builds an Amount from three nullable parts: a missing amount means there is no amount and
 * returns null, while a present amount without a currency code or exponent throws
 * ArgumentNullException.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using System;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Converter
{
    public class AmountConverter
    {
        public static Amount Convert(long? amount, short? currencyCode, byte? exponent)
        {
            if (!amount.HasValue)
            {
                return null;
            }
            if (!currencyCode.HasValue)
            {
                throw new ArgumentNullException(nameof(currencyCode), "If an amount is present, a currency code must also be present");
            }
            if (!exponent.HasValue)
            {
                throw new ArgumentNullException(nameof(exponent), "If an amount is present, a currency exponent must also be present");
            }

            return new Amount
            {
                CurrencyCode = currencyCode.Value,
                CurrencyExponent = exponent.Value,
                Value = amount.Value
            };
        }

        /// <summary>
        /// Overload for a non-nullable currency code; it widens the code to short? and delegates,
        /// so the null rules stay the same but the currency-code check can never fail.
        /// </summary>
        public static Amount Convert(long? amount, short currencyCode, byte? exponent)
        {
            return Convert(amount, (short?)currencyCode, exponent);
        }
    }
}
