/*
 * Builds Amount objects from separate amount, currency code and exponent values. Create uses only
 * what it is given, defaulting a missing currency code and exponent to zero. The Convert overloads
 * all funnel into the five-argument form, with failWithoutCurrencyCode true unless it is passed.
 * That form fills a missing currency code from the container through
 * Ep2ContainerTransactionCurrencyCodeConverter and a missing exponent from CurrencyTable. A null
 * amount gives null in every path.
 */
using System;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.Common.AmountLibrary.Resources;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter
{
    public class Ep2ContainerAmountConverter
    {
        public static Amount Create(long? amount, short? currencyCode, short? exponent)
        {
            if (!amount.HasValue)
            {
                return null;
            }
            // Example: Create(500, null, null) gives Value 500, CurrencyCode 0 and
            // CurrencyExponent 0, with no currency lookup.
            return new Amount
            {
                Value = amount.Value,
                CurrencyExponent = exponent != null ? (byte)exponent.Value : (byte)0,
                CurrencyCode = currencyCode.GetValueOrDefault()
            };
        }

        public static Amount Convert(Ep2Container ep2Container, long? amount, short? currencyCode, short? exponent)
        {
            return Convert(ep2Container, amount, currencyCode, exponent, true);
        }

        public static Amount Convert(Ep2Container ep2Container, long? amount, short? currencyCode)
        {
            return Convert(ep2Container, amount, currencyCode, null, true);
        }

        public static Amount Convert(Ep2Container ep2Container, long? amount)
        {
            return Convert(ep2Container, amount, true);
        }

        public static Amount Convert(Ep2Container ep2Container, long? amount, bool failWithoutCurrencyCode)
        {
            return Convert(ep2Container, amount, null, null, failWithoutCurrencyCode);
        }

        public static Amount Convert(Ep2Container ep2Container, long? amount, short? currencyCode, short? exponent, bool failWithoutCurrencyCode)
        {
            if (amount.HasValue)
            {
                if (!currencyCode.HasValue)
                {
                    currencyCode = Ep2ContainerTransactionCurrencyCodeConverter.Convert(ep2Container, failWithoutCurrencyCode);
                    // If the container yields no currency code, the amount cannot be built, so
                    // null is returned rather than an Amount without a currency.
                    if (!currencyCode.HasValue)
                    {
                        return null;
                    }
                }
                if (!exponent.HasValue)
                {
                    // The exponent follows the currency's decimal digits, so a currency with two
                    // decimal digits gives exponent 2 when none was passed.
                    exponent = (short)CurrencyTable.GetCurrency(currencyCode.Value).DecimalDigits;
                }
                return new Amount
                {
                    CurrencyCode = currencyCode.Value,
                    Value = amount.Value,
                    CurrencyExponent = (byte)exponent.Value
                };
            }
            return null;
        }
    }
}
