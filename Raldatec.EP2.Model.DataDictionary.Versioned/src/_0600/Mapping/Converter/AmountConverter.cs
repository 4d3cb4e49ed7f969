/*
 * Builds an Amount from three nullable parts. A missing amount yields null, but an amount without
 * a currency code or an exponent throws ArgumentNullException. The second overload takes a
 * non-nullable currency code and forwards it to the first.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using AutoMapper;
using System;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Converter
{
    public class AmountConverter
    {
        public static Amount Convert(long? amount, short? currencyCode, byte? exponent)
        {
            // A null amount returns before the other checks, so a null currency code or exponent
            // is accepted when there is no amount.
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

        public static Amount Convert(long? amount, short currencyCode, byte? exponent)
        {
            return Convert(amount, (short?)currencyCode, exponent);
        }
    }
}
