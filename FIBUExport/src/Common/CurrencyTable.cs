/*
 * Loads the currency definitions from currencytable.xml next to the assembly once, in the static
 * constructor. They go into two dictionaries that share the same CurrencyInfo objects, one keyed
 * by code and one by ISO numeric code. The lookup methods only read those dictionaries and throw
 * ApplicationException for an unknown key, so callers never get null back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;
using FIBUExport.Configuration;

namespace FIBUExport.Common
{
	public class CurrencyTable
	{
		private static readonly Dictionary<int, CurrencyInfo> currenciesByISOThreeDigitCode;
		private static readonly Dictionary<string, CurrencyInfo> currenciesByCurrencyCode;
		/// <summary>
		/// Runs once before first use; any exception thrown here reaches callers as a
		/// TypeInitializationException, and the type stays unusable for the rest of the process.
		/// </summary>
		static CurrencyTable()
		{
			currenciesByISOThreeDigitCode = new Dictionary<int, CurrencyInfo>();
			currenciesByCurrencyCode = new Dictionary<string, CurrencyInfo>();

			string fileName = Path.Combine(Constants.ASSEMBLY_PATH, "currencytable.xml");
			if(File.Exists(fileName) == false)
			{
				throw new Exception(string.Format("File {0} not found.", fileName));
			}
			XmlDocument document = new XmlDocument();
			document.Load(fileName);

			// Reads only currency elements directly under a root currencies element.
			var list = document.SelectNodes("currencies/currency");
			foreach (XmlElement item in list)
			{
                bool disabled = false;
                // A missing or non-boolean Disabled attribute leaves disabled false, so the entry
                // is loaded.
                bool.TryParse(item.GetAttribute("Disabled"), out disabled);
                if (disabled == false)
                {
                    string currencyCode = item.GetAttribute("CurrencyCode");
                    int isoThreeDigitCode;
                    bool hasIsoThreeDigitCode = int.TryParse(item.GetAttribute("ISOThreeDigitCode"), out isoThreeDigitCode);
                    int decimalDigits;
                    bool hasDecimalDigits = int.TryParse(item.GetAttribute("DecimalDigits"), out decimalDigits);

                    // An absent attribute reads as an empty string, so a missing code or number
                    // fails here; a number that fails to parse shows as 0 in the message.
                    if ((string.IsNullOrEmpty(currencyCode)) ||
                        (!hasDecimalDigits) ||
                        (!hasIsoThreeDigitCode))
                    {
                        string errorText = string.Format("Uncomplete CurrencyInfo Definition in CurrencyInfo Table. CurrencyCode: '{0}'. DecimalDigits:'{1}'. ISOThreeDigitCode: '{2}'.", currencyCode, decimalDigits, isoThreeDigitCode);
                        Trace.Write(errorText);
                        throw new ApplicationException(errorText);
                    }

                    CurrencyInfo currency = new CurrencyInfo(currencyCode, isoThreeDigitCode, decimalDigits);

                    // A duplicate code or numeric code makes Add throw, which stops the whole
                    // load.
                    currenciesByCurrencyCode.Add(currencyCode, currency);
                    currenciesByISOThreeDigitCode.Add(isoThreeDigitCode, currency);
                }
            }

		}


		public static CurrencyInfo GetCurrencyInfo(string currencyCode)
		{
			if (string.IsNullOrEmpty(currencyCode))
			{
				throw new ApplicationException("CurrencyCode cannot be null or empty");
			}
			CurrencyInfo currency;
			// The lookup is case-sensitive, so a code that differs only in letter case is reported
			// as unknown.
			if (currenciesByCurrencyCode.ContainsKey(currencyCode))
			{
				currency = currenciesByCurrencyCode[currencyCode];
			}
			else
			{
				throw new ApplicationException(string.Format("Unknown currency with CurrencyCode '{0}' found.", currencyCode));
			}
			return currency;
		}

		public static CurrencyInfo GetCurrencyInfo(int isoThreeDigitCode)
		{
			CurrencyInfo currency = null;
			if (currenciesByISOThreeDigitCode.ContainsKey(isoThreeDigitCode))
			{
				currency = currenciesByISOThreeDigitCode[isoThreeDigitCode];
			}
			else
			{
				throw new ApplicationException(string.Format("Unknown currency with ISOThreeDigitCode '{0}' found.", isoThreeDigitCode));
			}
			return currency;
		}

		public static ICollection<string> GetCurrencyCodes()
		{
			// Returns the dictionary's live key collection, not a copy.
			return currenciesByCurrencyCode.Keys;
		}

	} ;

}
