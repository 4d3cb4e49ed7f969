/*
 * Builds an Amount from nullable amount, currency code and exponent parts, returning null when no
 * amount is given and rejecting an amount that lacks either currency field.
 */
using System;
using Amount = Raldatec.EP2.Model.DataDictionary.Unversioned.Amount;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Converter
{
    public class AmountConverter
    {
        public static Amount Convert(long? amount, short? currencyCode, byte? exponent)
        {
            if (amount == null)
            {
                return null;
            }
            else
            {
                // Currency checks run only with an amount present, so (null, null, null) returns
                // null without throwing.
                if (currencyCode == null)
                {
                    throw new ArgumentNullException("currencyCode", "If an amount is present, a currency code must also be present");
                }

                if (exponent == null)
                {
                    throw new ArgumentNullException("exponent", "If an amount is present, a currency exponent must also be present");
                }

                return new Amount { CurrencyCode = (short)currencyCode, CurrencyExponent = (byte)exponent, Value = (long)amount };
            }
        }

        /// <summary>
        /// Widens a non-nullable currency code and reuses the nullable overload's checks.
        /// </summary>
        public static Amount Convert(long? amount, short currencyCode, byte? exponent)
        {
            return AmountConverter.Convert(amount, (short?)currencyCode, exponent);
        }
    }
}
