/*
 * Builds an Amount from three nullable parts. An absent amount gives null. An amount without a
 * currency code or an exponent throws ArgumentNullException. The second overload takes a
 * non-nullable currency code and forwards to the first.
 */
using System;
using Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Converter
{
    public class AmountConverter
    {
        public static Amount Convert(Int64? amount, Int16? currencyCode, Byte? exponent)
        {
            if (!amount.HasValue)
            {
                // Amount is optional
                return null;
            }

            // The currency code is checked before the exponent, so when both are missing the
            // exception names currencyCode.
            if (!currencyCode.HasValue)
            {
                throw new ArgumentNullException(nameof(currencyCode), "If an amount is present, a currency code must also be present");
            }

            if (!exponent.HasValue)
            {
                throw new ArgumentNullException(nameof(exponent), "If an amount is present, a currency exponent must also be present");
            }

            // The values are copied as given with no scaling, so amount 1050 with exponent 2 stays
            // Value 1050 and CurrencyExponent 2.
            return new Amount
            {
                CurrencyCode = currencyCode.Value,
                CurrencyExponent = exponent.Value,
                Value = amount.Value
            };
        }

        public static Amount Convert(Int64? amount, Int16 currencyCode, Byte? exponent)
        {
            return Convert(amount, (Int16?) currencyCode, exponent);
        }
    }
}
