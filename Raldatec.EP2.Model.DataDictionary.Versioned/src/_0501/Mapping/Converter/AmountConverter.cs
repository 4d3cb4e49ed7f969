/*
 * Builds an unversioned Amount from a nullable value, currency code and exponent: a missing value
 * yields null, while a value lacking either currency part throws ArgumentNullException.
 */
using System;
using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Converter
{
	public class AmountConverter
	{
		public static Unversioned.Amount Convert(long? amount, short? currencyCode, byte? exponent)
		{
			if (amount == null)
			{
				//// If there is no amount, the other values are meaningless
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

			return new Unversioned.Amount
			{
				CurrencyCode = currencyCode.Value,
				CurrencyExponent = exponent.Value,
				Value = amount.Value
			};
		}

		public static Unversioned.Amount Convert(long? amount, short currencyCode, byte? exponent)
		{
			// Casting to short? selects the nullable overload; without it this overload would call
			// itself.
			return Convert(amount, (short?)currencyCode, exponent);
		}
	}
}
