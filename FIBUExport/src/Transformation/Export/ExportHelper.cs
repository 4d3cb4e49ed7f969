/*
 * Finds the export format classes by reflection, filters them by licence and group, and provides
 * the amount, currency, VAT and validation helpers used when bookings are written out. A lazily
 * created singleton holds two lists: every concrete class deriving directly from Export, and the
 * visible subset that is user-selectable, licensed and in the requested group, sorted. Each call
 * to getExportList rebuilds both lists with fresh instances, so Export objects fetched earlier are
 * not the ones held afterwards. Setting ReleaseInstance makes the next Instance access build a new
 * helper. Long amounts are treated as hundredths of a currency unit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

using FIBUExport.Common;
using FIBUExport.Configuration;
using FIBUExport.Configuration.AccountFolder;
using FIBUExport.Configuration.CurrencyFolder;
using FIBUExport.Configuration.VATCodeFolder;
using FIBUExport.Resources;

using FIBULicence;

namespace FIBUExport.Transformation.Export
{
	public class ExportHelper
	{
		/// <summary>
		/// Singleton instance; replaced when ReleaseInstance is set.
		/// </summary>
		private static ExportHelper instance;
		/// <summary>
		/// Every discovered export, whatever its licence or group, as left by the most recent
		/// rebuild.
		/// </summary>
		private ArrayList exportList;
		/// <summary>
		/// Licensed, user-selectable exports of the last requested group, sorted.
		/// </summary>
		private ArrayList visibleExportList;
		/// <summary>
		/// When true, the next Instance access discards the current helper and builds a new one.
		/// </summary>
		public static bool ReleaseInstance { get; set; }

		private ExportHelper()
		{
			// Fills both lists at construction, so lookups work before any explicit rebuild.
			getExportList();
		}

		/// <summary>
		/// Only non-abstract classes whose immediate base type is Export are picked up, so a class
		/// deriving from another export is skipped. Each one needs a parameterless constructor for
		/// Activator. The group only narrows the visible list; exportList always receives every
		/// export found.
		/// </summary>
		public ArrayList getExportList(ExportGroup group = ExportGroup.All)
		{
			// set up new list for all and visible exports
			exportList = new ArrayList();
			visibleExportList = new ArrayList();
			Type[] allTypes = Assembly.GetExecutingAssembly().GetTypes();
			foreach (Type type in allTypes)
			{
				if (type.IsClass && !type.IsAbstract && type.BaseType == typeof(Export))
				{
					Export exportInstance = Activator.CreateInstance(type) as Export;
					exportList.Add(exportInstance);
					if (IsShowFormatInList(exportInstance) && IsExportInGroup(exportInstance, group))
					{
						visibleExportList.Add(exportInstance);
					}
				}
			}
			// sort list of exports by display name
			visibleExportList.Sort();
			return visibleExportList;
		}

		protected static bool IsExportInGroup(Export export, ExportGroup group)
		{
			return group == ExportGroup.All || group == export.Group;
		}

		/// <summary>
		/// The licence value is either "ALL" or a comma-separated list of export GUIDs compared
		/// exactly, without trimming. With "g1, g2" only "g1" and " g2" match, so an export with
		/// GUID "g2" stays hidden. Exports that are not user-selectable are never shown.
		/// </summary>
		protected static bool IsShowFormatInList(Export export)
		{
			if (export.UserSelectable)
			{
				string formatList = Licence.Instance.SupportedExportFormats;
				if (formatList.Equals("ALL"))
					return true;
				string[] formats = formatList.Split(',');
				foreach (string format in formats)
				{
					if (format.Equals(export.Guid))
						return true;
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// Returns exports from the last rebuild, including those hidden by licence or group.
		/// </summary>
		public Export[] getSupportedExportImplementations()
		{
			return (Export[])exportList.ToArray(typeof(Export));
		}

		public Export[] getVisibleExportImplementations()
		{
			// Rebuilds with the All group, which replaces any group-filtered visible list built
			// before.
			getExportList();
			return (Export[])visibleExportList.ToArray(typeof(Export));
		}

		/// <summary>
		/// Matches on ToString, the same text that export error messages use as the export name.
		/// </summary>
		public Export getExportByName(string name)
		{
			foreach (Export export in exportList)
			{
				if (export.ToString().Equals(name))
				{
					return export;
				}
			}
			return null;
		}

		public Export getExportInstance(string exportId)
		{
			foreach (Export export in exportList)
			{
				if (export.Guid == exportId)
				{
					return export;
				}
			}
			return null;
		}

		/// <summary>
		/// Looks up the export whose GUID is the configured export format; returns null when none
		/// matches.
		/// </summary>
		public Export getExportInstance()
		{
			return getExportInstance(FibuSyncConfiguration.Instance.Settings.ExportFormat);
		}

		public bool IsKeyCurrenyAmountRequired
		{
			get
			{
				return getExportInstance().IsFCRateRequired;
			}
		}

		public bool IsVatAccountRequired
		{
			get
			{
				return getExportInstance().IsVatAccountRequired;
			}
		}

		public Dictionary<int, ElementInfo> getExportElements()
		{
			return getExportInstance().Elements;
		}

		public static ExportHelper Instance
		{
			get
			{
				// The flag is cleared before the new helper is built, so one request produces one
				// rebuild.
				if (instance == null || ReleaseInstance)
				{
					ReleaseInstance = false;
					instance = new ExportHelper();
				}
				return instance;
			}
		}

		public static string FormatText(string text)
		{
			return string.Format("{0}{1}{2}", '"', text, '"');
		}

		public static string FormatText(string text, int limit)
		{
			string result = text;
			// Truncation happens before the quotes are added, so the limit counts only the text:
			// "Hello" with limit 3 gives "\"Hel\"".
			if (result.Length > limit) result = result.Substring(0, limit);
			return FormatText(result);
		}

		public static decimal ConvertAmount(long amount)
		{
			// Converts hundredths to units: 12345 becomes 123.45.
			return ((decimal)amount) / 100.0m;
		}

		public static string FormatAmount(decimal amount)
		{
			// Always two decimals, with the current culture's separator: 2.5 gives "2.50".
			return String.Format("{0:0.00}", amount);
		}

		/// <summary>
		/// Missing currencies and currencies without a rate are treated alike. They throw when
		/// required is set and return 0 otherwise. inverted selects the rate direction passed to
		/// GetRate.
		/// </summary>
		public static double GetExchangeRate(string currencyCode, bool inverted, bool required)
		{
			Currency currency = FibuSyncConfiguration.Instance.CurrencyPool.getCurrency(currencyCode);
			if (currency == null || !currency.HasExchangeRate)
			{
				if (required)
					throw new Exception("No exchange rate available for foreign currency " + currencyCode);
				return 0;
			}
			return currency.GetRate(inverted);
		}

		public static string GetBookingCurrency(Booking booking, string accountCurrency)
		{
			// for Kaufmann special case:
			// Fremdwährungsbuchungen mit Rate 1 auf Kaufmann-Landeswährungsproxykonten
			// werden in der Landeswährung verbucht
			if (booking.Currency != accountCurrency && accountCurrency == FibuSyncConfiguration.Instance.Settings.LeadCurrency
				&& ExportHelper.GetExchangeRate(booking.Currency, false, false) == 1.0)
				return FibuSyncConfiguration.Instance.Settings.LeadCurrency;
			return booking.Currency;
		}

		public static long AmountToKeyCurrency(long amount, string currencyCode)
		{
			// Uses the inverted rate and throws if it is missing. With 1000 and a rate of 1.1, the
			// result is Math.Round(1100.0) = 1100. Amounts in the lead currency pass through
			// unchanged.
			if (Util.IsForeignCurrency(currencyCode))
			{
				amount = (long)Math.Round(((double)amount) * GetExchangeRate(currencyCode, true, true));
			}
			return amount;
		}

		public static long AmountFromKeyCurrency(long amount, string currencyCode)
		{
			if (Util.IsForeignCurrency(currencyCode))
			{
				// Uses the non-inverted rate, the opposite direction to AmountToKeyCurrency.
				amount = (long)Math.Round(((double)amount) * GetExchangeRate(currencyCode, false, true));
			}
			return amount;
		}

		public static string GetCurrencyAlias(string currencyCode)
		{
			Currency account = FibuSyncConfiguration.Instance.CurrencyPool.getCurrency(currencyCode);
			// Falls back to the raw code when the currency is unknown or its alias is empty.
			if (account != null && account.AliasName.Length > 0)
			{
				return account.AliasName;
			}
			return currencyCode.ToString();
		}

		public static string FormatAmount(decimal amount, string currencyCode)
		{
			if (Util.IsForeignCurrency(currencyCode))
			{
				// Converts through double with the inverted rate before formatting, so foreign
				// amounts print in the key currency.
				amount = (decimal)((double)amount * GetExchangeRate(currencyCode, true, true));
			}

			return FormatAmount(amount);
		}

		public static string FormatAmount(long amount)
		{
			return FormatAmount(ConvertAmount(amount));
		}

		public static string FormatAmount(long amount, string currencyCode)
		{
			return FormatAmount(ConvertAmount(amount), currencyCode);
		}

		public static InfoMessage GetInfoMessage(Booking booking)
		{
			string content = String.Empty;
			content += Resource.GetString("S133") + ": ";
			// The posting type label is padded to 18 characters so that summary lines line up.
			content += String.Format("{0,-18} ", booking.Posting == PostingType.Compound ? Resource.GetString("S770") : Resource.GetString("S769"));
			content += ", " + string.Format(Resource.GetString("S767"), booking.DetailBookings.Count);
			content += ", " + string.Format(Resource.GetString("S768"), ExportHelper.FormatAmount(booking.Amount));
			return new InfoMessage(Classification.INFORMATION, Resource.GetString("S043"), content);
		}

		public static void ThrowExportException(string export, string message)
		{
			throw new Exception(string.Format("{0}\n{1}", string.Format(Resource.GetString("S919"), export), message));
		}

		/// <summary>
		/// Returns 0 when vatCode is null. Example with Rate 19 and Coefficient 100: inclusive
		/// 11900 gives 19*11900*100/(100*119) = 1900. Exclusive 10000 gives
		/// 19*10000*100/(10000+1900-1900) = 1900.
		/// </summary>
		public static long GeAmountVAT(long amount, VATCode vatCode, bool VATExclusive)
		{
			long result = 0;
			if (vatCode != null)
			{
				if (VATExclusive)
				{
					result = (long)Math.Round(vatCode.Rate * amount * vatCode.Coefficient / (10000 + 100 * vatCode.Rate - vatCode.Rate * vatCode.Coefficient));
				}
				else
				{
					result = (long)Math.Round(vatCode.Rate * amount * vatCode.Coefficient / (100 * (100 + vatCode.Rate)));
				}
			}
			return result;
		}

		/// <summary>
		/// Only an inclusive amount changes: 11900 at 19% gives 10000. An exclusive amount is
		/// returned as given.
		/// </summary>
		public static long GetAmountVATExclusive(long amount, VATCode vatCode, bool VATExclusive)
		{
			long result = amount;
			if (!VATExclusive)
			{
				result -= GeAmountVAT(amount, vatCode, VATExclusive);
			}
			return result;
		}

		/// <summary>
		/// Only an exclusive amount changes: 10000 at 19% gives 11900.
		/// </summary>
		public static long GetAmountVATInclusive(long amount, VATCode vatCode, bool VATExclusive)
		{
			long result = amount;
			if (VATExclusive)
			{
				result += GeAmountVAT(amount, vatCode, VATExclusive);
			}
			return result;
		}

		/// <summary>
		/// The first pass finds voucher numbers that occur more than once among non-ignored single
		/// postings with a voucher number. The second pass gathers every non-ignored booking with
		/// that voucher and asks the first one to absorb the group. If it succeeds, the others are
		/// removed from the list in place. For vouchers A, B, A, A, the group of three A bookings
		/// merges, so compoundPostings is 1, the method returns 3 and the list shrinks by 2.
		/// </summary>
		public static int MergeSinglesToCompoundBooking(ref List<Booking> bookings, out int compoundPostings)
		{
			// combine all bookings with the same voucher number
			int numSinglesVirtual = 0;
			compoundPostings = 0;
			List<string> singles = new List<string>();
			List<string> compounds = new List<string>();
			foreach (Booking booking in bookings)
			{
				if (!booking.Ignore && booking.Posting == PostingType.Single && booking.VoucherNumberString != String.Empty)
				{
					if (singles.Contains(booking.VoucherNumberString))
					{
						if (!compounds.Contains(booking.VoucherNumberString))
							compounds.Add(booking.VoucherNumberString);
					}
					else
					{
						singles.Add(booking.VoucherNumberString);
					}
				}
			}
			foreach (string voucherNumber in compounds)
			{
				List<Booking> compoundList = new List<Booking>();
				foreach (Booking booking in bookings)
				{
					if (!booking.Ignore && voucherNumber == booking.VoucherNumberString)
					{
						compoundList.Add(booking);
					}
				}
				if (compoundList.Count > 1)
				{
					// If CompoundBooking refuses the group, the bookings stay separate and are not
					// counted.
					if (compoundList[0].CompoundBooking(compoundList))
					{
						compoundPostings++;
						foreach (Booking booking in compoundList)
						{
							numSinglesVirtual++;
							if (booking != compoundList[0])
							{
								bookings.Remove(booking);
							}
						}
					}
				}
			}
			return numSinglesVirtual;
		}

		/// <summary>
		/// A blank account number raises the localized export error. An account number that
		/// resolves to no account raises a plain exception.
		/// </summary>
		private static void VerifyVATAccount(VATCode vatCode, string export)
		{
			if (vatCode.AccountNo.Trim().Length == 0)
			{
				ExportHelper.ThrowExportException(export, string.Format(Resource.GetString("S920"), vatCode.Code));
			}
			if (vatCode.Account == null)
			{
				throw new Exception(string.Format("The account {0} was not found.", vatCode.AccountNo));
			}
		}

		private static void VerifyVATAccount(VATCode vatCode, string export, string singleCurrency)
		{
			VerifyVATAccount(vatCode, export);
			VerifyAccountCurrency(vatCode.Account, export, singleCurrency);
		}

		private static void VerifyAccountCurrency(Account account, string export, string singleCurrency)
		{
			// limit to singleCurrency (if specified)?
			if (singleCurrency != null && account.Currency != singleCurrency)
			{
				ExportHelper.ThrowExportException(export, string.Format("Unsupported currency {0} in account {1}. The export only supports {2}.",
							account.Currency.ToString(), account.AccountNo, singleCurrency.ToString()));
			}
		}

		/// <summary>
		/// Checks run only for user-selectable exports. Without VAT support, any VAT on the booking
		/// or a detail fails. With single VAT support, VAT on both the booking and a detail fails.
		/// The currency and VAT-account checks cover the whole booking but run once per detail
		/// booking, and a booking without details is not checked at all.
		/// </summary>
		public static void SanityChecks(Booking booking, Export export)
		{
			if (export.UserSelectable)
			{
				string singleCurrency = export.IsSingelCurrRequired ? FibuSyncConfiguration.Instance.Settings.LeadCurrency : null;

				foreach (DetailBooking detailBooking in booking.DetailBookings)
				{
					switch (export.VATSupportType)
					{
						case VATExportType.None:
							if (booking.VATRequired || detailBooking.VATRequired)
							{
								ThrowExportException(export.ToString(), Resource.GetString("S0278"));
							}
							break;
						case VATExportType.Single:
							if (booking.VATRequired && detailBooking.VATRequired)
							{
								ThrowExportException(export.ToString(), Resource.GetString("S0274"));
							}
							break;
						case VATExportType.Dual:
						default:
							break;
					};

					if (export.IsSingelCurrRequired)
					{
						VerifyAccountCurrencies(booking, export.ToString(), singleCurrency);
					};

					if (export.IsVatAccountRequired)
					{
						VerifyVATAccounts(booking, export.ToString(), singleCurrency);
					}
				}
			}
		}

		private static void VerifyVATAccounts(Booking booking, string exportName, string singleCurrency)
		{
			// main booking VAT
			if (booking.VATRequired)
			{
				VerifyVATAccount(booking.VATCode, exportName, singleCurrency);
			}
			// detail booking VATs
			foreach (DetailBooking detailBooking in booking.DetailBookings)
			{
				if (detailBooking.VATRequired)
				{
					VerifyVATAccount(detailBooking.VATCode, exportName, singleCurrency);
				}
			}
		}

		private static void VerifyAccountCurrencies(Booking booking, string exportName, string singleCurrency)
		{
			// main booking
			VerifyAccountCurrency(booking.Element1, exportName, singleCurrency);
			// limit detail bookings to singleCurrency (if specified)?
			foreach (DetailBooking detailBooking in booking.DetailBookings)
			{
				VerifyAccountCurrency(detailBooking.Element1, exportName, singleCurrency);
			}
		}

		/// <summary>
		/// With the standard flag, a non-negative amount keeps debit as the debit side and a
		/// negative amount swaps the sides. Any other flag reverses both cases.
		/// </summary>
		public static string GetDebit(string debit, string credit, long amount, DCFlagType dcFlag)
		{
			if (amount >= 0)
				return dcFlag == DCFlagType.Standard ? debit : credit;
			return dcFlag == DCFlagType.Standard ? credit : debit;
		}

		/// <summary>
		/// Mirror of GetDebit: for a given amount and flag, it always returns the account GetDebit
		/// did not.
		/// </summary>
		public static string GetCredit(string debit, string credit, long amount, DCFlagType dcFlag)
		{
			if (amount >= 0)
				return dcFlag == DCFlagType.Standard ? credit : debit;
			return dcFlag == DCFlagType.Standard ? debit : credit;
		}


	}
}
