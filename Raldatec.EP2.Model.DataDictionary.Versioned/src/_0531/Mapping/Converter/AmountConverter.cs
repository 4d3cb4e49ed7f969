/*
 * Builds an unversioned Amount from nullable amount, currency code and exponent parts. It returns
 * null when no amount is given, and throws when an amount is present without its currency code or
 * exponent.
 */
using System;
using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Converter
{
    public class AmountConverter
    {
        public static Unversioned.Amount Convert(long? amount, short? currencyCode, byte? exponent)
        {
            if (!amount.HasValue)
            {
                return null;
            }

            if (!currencyCode.HasValue)
            {
                throw new ArgumentNullException("currencyCode", "If an amount is present, a currency code must also be present");
            }
            if (!exponent.HasValue)
            {
                throw new ArgumentNullException("exponent", "If an amount is present, a currency exponent must also be present");
            }

            return new Unversioned.Amount
            {
                CurrencyCode = currencyCode.Value,
                CurrencyExponent = exponent.Value,
                Value = amount.Value
            };
        }

        /// <summary>
        /// This overload takes a non-nullable currency code, lifts it to short? and delegates, so
        /// only the amount and exponent checks can still apply.
        /// </summary>
        public static Unversioned.Amount Convert(long? amount, short currencyCode, byte? exponent)
        {
            return Convert(amount, (short?)currencyCode, exponent);
        }
    }
}
