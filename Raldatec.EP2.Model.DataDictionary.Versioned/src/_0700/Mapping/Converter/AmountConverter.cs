/*
 * Builds an unversioned Amount from separate nullable value, currency code and exponent fields. It
 * returns null when no value is given.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Converter
{
	public class AmountConverter
	{
		public static Amount Convert(long? amount, short? currencyCode, byte? exponent)
		{
			if (!amount.HasValue)
				return null;

			// A value without its currency code or exponent throws ArgumentNullException instead
			// of giving a partial Amount.
			if (!currencyCode.HasValue)
				throw new System.ArgumentNullException(nameof(currencyCode), "If an amount is present, a currency code must also be present");

			if (!exponent.HasValue)
				throw new System.ArgumentNullException(nameof(exponent), "If an amount is present, a currency exponent must also be present");

			return new Amount
			{
				CurrencyCode = currencyCode.Value,
				CurrencyExponent = exponent.Value,
				Value = amount.Value,
			};
		}

		/// <summary>
		/// Wraps the non-nullable currency code and goes through the same checks.
		/// </summary>
		public static Amount Convert(long? amount, short currencyCode, byte? exponent) =>
			Convert(amount, new short?(currencyCode), exponent);
	}
}
