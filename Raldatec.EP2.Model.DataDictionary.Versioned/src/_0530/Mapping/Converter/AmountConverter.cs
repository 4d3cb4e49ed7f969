/*
 * Builds an unversioned Amount from three nullable fields, or returns null when no amount is
 * given. An amount without a currency code or exponent throws. The overload that takes a
 * non-nullable currency code wraps it and calls the nullable version.
 */
using domain = Raldatec.EP2.Model.DataDictionary.Unversioned;
using System;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Converter
{
    public class AmountConverter
    {
        public static domain.Amount Convert(long? amount, short? currencyCode, byte? exponent)
        {
            // An absent amount returns before the other fields are checked, so a null currency
            // code or exponent is accepted when there is no amount.
            if (amount == null)
            {
                return null;
            }

            if (currencyCode == null)
            {
                throw new ArgumentNullException(nameof(currencyCode), "If an amount is present, a currency code must also be present");
            }

            if (exponent == null)
            {
                throw new ArgumentNullException(nameof(exponent), "If an amount is present, a currency exponent must also be present");
            }

            return new domain.Amount
            {
                CurrencyCode = currencyCode.Value,
                CurrencyExponent = exponent.Value,
                Value = amount.Value,
            };
        }

        public static domain.Amount Convert(long? amount, short currencyCode, byte? exponent)
        {
            return Convert(amount, new short?(currencyCode), exponent);
        }
    }
}
