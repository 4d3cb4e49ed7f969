/*
 * Builds an Amount from optional amount, currency code and exponent, returning null when no amount
 * is given and throwing when an amount lacks either currency field.
 */
using System;
using Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Converter
{
    public class AmountConverter
    {
        public static Amount Convert(long? amount, short? currencyCode, byte? exponent)
        {
            if (!amount.HasValue)
                return null;

            if (!currencyCode.HasValue)
                throw new ArgumentNullException(nameof(currencyCode), "If an amount is present, a currency code must also be present");

            if (!exponent.HasValue)
                throw new ArgumentNullException(nameof(exponent), "If an amount is present, a currency exponent must also be present");

            return new Amount { CurrencyCode = currencyCode.Value, CurrencyExponent = exponent.Value, Value = amount.Value };
        }

        public static Amount Convert(long? amount, short currencyCode, byte? exponent)
        {
            // The cast matters: without it the call would bind to this same overload again and
            // recurse.
            return Convert(amount, (short?)currencyCode, exponent);
        }
    }
}
