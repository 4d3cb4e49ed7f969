/*
 * Splits an Amount into one of its parts for AutoMapper, chosen by the destination type: long
 * takes the value, short the currency code and byte the currency exponent. Each nullable overload
 * passes null through, while each non-nullable one throws ArgumentNullException when the Amount is
 * null, since no part can be read. The three private helpers hold the null check that both forms
 * share.
 */
using System;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter
{
    public class AmountAndCurrencyConverter : ITypeConverter<Amount, long>, ITypeConverter<Amount, long?>, ITypeConverter<Amount, short>, ITypeConverter<Amount, short?>, ITypeConverter<Amount, byte>, ITypeConverter<Amount, byte?>
    {
        /// <summary>
        /// Gives null for a null Amount so callers can tell missing input apart from a zero value.
        /// </summary>
        private static long? ConvertValue(Amount amount)
        {
            return amount == null ? null : (long?)amount.Value;
        }

        private static short? ConvertCurrency(Amount amount)
        {
            return amount == null ? null : (short?)amount.CurrencyCode;
        }

        private static byte? ConvertExponent(Amount amount)
        {
            return amount == null ? null : (byte?)amount.CurrencyExponent;
        }

        public long Convert(Amount source, long destination, ResolutionContext context)
        {
            var value = ConvertValue(source);
            if (!value.HasValue)
            {
                throw new ArgumentNullException("amount", "Cannot map amount to long as amount is NULL.");
            }
            return value.Value;
        }

        public long? Convert(Amount source, long? destination, ResolutionContext context)
        {
            return ConvertValue(source);
        }

        /// <summary>
        /// A short destination yields the currency code, not the amount: an Amount with value 1250,
        /// code 756 and exponent 2 maps to 756 here, to 1250 as long and to 2 as byte.
        /// </summary>
        public short Convert(Amount source, short destination, ResolutionContext context)
        {
            var currency = ConvertCurrency(source);
            if (!currency.HasValue)
            {
                throw new ArgumentNullException("amount", "Cannot map amount to short as amount is NULL.");
            }
            return currency.Value;
        }

        public short? Convert(Amount source, short? destination, ResolutionContext context)
        {
            return ConvertCurrency(source);
        }

        public byte Convert(Amount source, byte destination, ResolutionContext context)
        {
            var exponent = ConvertExponent(source);
            if (!exponent.HasValue)
            {
                throw new ArgumentNullException("amount", "Cannot map amount to byte as amount is NULL.");
            }
            return exponent.Value;
        }

        public byte? Convert(Amount source, byte? destination, ResolutionContext context)
        {
            return ConvertExponent(source);
        }
    }
}
