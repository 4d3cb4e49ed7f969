/*
 * A static pass-through to CurrencyTable lookups, so unknown or empty codes throw from there.
 */
using System.Collections.Generic;
using System.Linq;

namespace FIBUExport.Common
{
	public class CurrencyHelper
	{
		public static CurrencyInfo GetCurrencyInfo(string currencyCode)
		{
			return CurrencyTable.GetCurrencyInfo(currencyCode);
		}

		public static CurrencyInfo GetCurrencyInfo(int isoThreeDigitCode)
		{
			return CurrencyTable.GetCurrencyInfo(isoThreeDigitCode);
		}

		public static List<string> GetAllCurrencyCodes()
		{
			// Copies the table's codes into a new list, so callers may change it freely.
			return CurrencyTable.GetCurrencyCodes().ToList();
		}
	}
}
