/*
 * Builds a domain Amount from nullable parts. A missing amount yields null, but once an amount is
 * present, a currency code and exponent must both be present as well.
 */
using System;
using Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Converter
{
    public class AmountConverter
    {
        public static Unversioned.Amount Convert(long? amount, short? currencyCode, byte? exponent)
        {
            if (!amount.HasValue)
                return null;

            if (!currencyCode.HasValue)
                throw new ArgumentNullException(nameof(currencyCode), "If an amount is present, a currency code must also be present");

            if (!exponent.HasValue)
                throw new ArgumentNullException(nameof(exponent), "If an amount is present, a currency exponent must also be present");

            return new Unversioned.Amount
            {
                CurrencyCode = currencyCode.Value,
                CurrencyExponent = exponent.Value,
                Value = amount.Value
            };
        }

        /// <summary>
        /// This overload takes a currency code that cannot be null and forwards to the nullable
        /// overload, so only a missing exponent can make it throw.
        /// </summary>
        public static Unversioned.Amount Convert(long? amount, short currencyCode, byte? exponent)
        {
            return Convert(amount, (short?) currencyCode, exponent);
        }
    }
}
