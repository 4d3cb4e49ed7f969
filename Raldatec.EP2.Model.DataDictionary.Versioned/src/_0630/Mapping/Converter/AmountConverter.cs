/*
 * Builds the unversioned domain amount from three nullable wire fields. A missing amount yields
 * null. An amount without a currency code or an exponent throws ArgumentNullException naming the
 * absent field.
 */
using System;
using DomainAmount = Raldatec.EP2.Model.DataDictionary.Unversioned.Amount;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Converter
{
    public class AmountConverter
    {
        public static DomainAmount Convert(long? amount, short? currencyCode, byte? exponent)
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

            return new DomainAmount
            {
                CurrencyCode = currencyCode.Value,
                CurrencyExponent = exponent.Value,
                Value = amount.Value
            };
        }

        /// <summary>
        /// Overload for a non-nullable currency code; it widens the code to short? and delegates,
        /// so the same null and exception rules apply.
        /// </summary>
        public static DomainAmount Convert(long? amount, short currencyCode, byte? exponent)
        {
            return Convert(amount, (short?) currencyCode, exponent);
        }
    }
}
