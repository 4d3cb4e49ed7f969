/*
 * Builds a pebe FINANCE booking file as fixed-width text lines, one line for each booking plus one
 * for each of its detail bookings. run asks CreateBookings to fill the shared builder.
 * CreateBookings walks the strategy's bookings, skips ignored ones, runs the sanity checks, and
 * lets createPosting write a main line followed by its counterpart lines through appendBooking.
 * Small helpers pad or cut each field to its fixed width, and formatField and formatAccounts throw
 * an export exception instead of cutting when a value is too long. The content and the info
 * messages are built even when saveFile is false.
 */
using FIBUExport.Common;
using FIBUExport.Configuration;
using VATCodeFolder = FIBUExport.Configuration.VATCodeFolder;
using FIBUExport.Resources;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;


namespace FIBUExport.Transformation.Export.PebeExport
{
	/// <summary>
	/// Exportformat fuer pebe FINANCE
	/// </summary>
	[ExportInfo(true, "pebe FINANCE", "A6F5CDF0-E230-4137-9E37-FCCD4D42772D",
	".chm", ExportGroup.Pebe, VATExportType.Single)]
	[MandatoryElements(1, "S231")]
	[OptionalElements(new int[] { 2, 3 }, new string[] { "S232", "S224" })]
	[ExportSpeciality(ExpSpecType.FCurrRateRequired)]

	public class PebeExport : Export
	{
		#region Private Vars

		// The builder is a field and is cleared at the start of each run.
		private StringBuilder sb = new StringBuilder();

		#endregion

		#region Constructors

		public PebeExport()
		{
		}
		#endregion

		#region Export-Methods

		public override void run(string filename, bool saveFile, List<MessageObject> resultMessages)
		{
			string content = CreateBookings(strategy.Bookings, resultMessages);

			if (saveFile)
			{
				StreamWriter sw = new StreamWriter(filename, false, Encoding.Default);
				sw.Write(content);
				sw.Flush();
				sw.Close();
			}
		}

		#endregion

		#region BaseExport Methods

		// Eight digits of the current month, day, hour and minute, followed by the extension, so a
		// default name stays within the 15-character limit that validateFilename checks unless the
		// extension is long.
		public override string FileName
		{
			get { return DateTime.Now.ToString("MMddHHmm") + FileNameExtension; }
		}

		public override bool validateFilename(string filename, out string message)
		{
			message = string.Empty;
			int fileNameMaxLength = 15;
			if (filename.Length > fileNameMaxLength)
			{ 
				message = string.Format(Resource.GetString("S170"), fileNameMaxLength);
				return false;
			}
			return true;
		}


		#endregion // BaseExport Methods

		#region Create Methods

		// Emptying the builder first keeps a reused export object from carrying lines over from an
		// earlier run.
		private string CreateBookings(ArrayList bookings, List<MessageObject> resultMessages)
		{
			sb.Length = 0;
			foreach (Booking booking in bookings)
			{
				if (!booking.Ignore)
				{
					ExportHelper.SanityChecks(booking, this);
					createPosting(booking);
					resultMessages.Add(ExportHelper.GetInfoMessage(booking));
				}
			}
			return sb.ToString();
		}

		private void createPosting(Booking booking)
		{
			appendBooking(booking, null); // Soll-Buchung

			foreach (DetailBooking detailBooking in booking.DetailBookings)
			{
				appendBooking(booking, detailBooking); // Haben-Buchung/Aufteilungsbuchung
			}
		}

		// Writes one record. The layout is a 1-character side flag, the booking date and today's
		// date (10 characters each), a 6-character voucher number, 70 characters of text, an
		// 18-character account, a 20-character gross amount, a 2-character VAT code, a
		// 20-character VAT amount, the currency alias and a 20-character FW amount.
		private void appendBooking(Booking booking, DetailBooking counterpart)
		{
			bool detailCounterpart = (counterpart != null); // Aufteilung?
			Configuration.AccountFolder.Account acc = (detailCounterpart ? counterpart.Element1 : booking.Element1);
			string e2 = (detailCounterpart ? counterpart.Element2 : booking.Element2); // Kostenstelle
			string e3 = (detailCounterpart ? counterpart.Element3 : booking.Element3); // UnterKto
			VATCodeFolder.VATCode vatCode = (detailCounterpart ? counterpart.VATCode : booking.VATCode);

			// The sign is +1 for the main line and -1 for counterpart lines, and a credit booking
			// flips both. For example, a debit of 100 split 60/40 gives +100, -60 and -40, while a
			// credit gives -100, +60 and +40.
			int dc = (detailCounterpart ? -1 : 1);
			dc *= (booking.DCFlag == DCFlagType.Credit ? -1 : 1);

			// Bei Aufteilung gibt es nur Fremdwährung, wenn auch Buchung in Fremdwährung ist.
			bool isFW = (booking.Currency != acc.Currency);

			// Counterpart lines take their own amount and VAT code, so each split line carries its
			// own share and tax.
			long grossBV = detailCounterpart
				? counterpart.GetAmountVATInclusive(isFW)  // Aufteilung
				: booking.GetAmountVATInclusive(isFW);     // Buchung

			long grossFW = grossBV;

			// The VAT amount is derived from the same gross figure, so the BV and VAT columns stay
			// consistent for each line.
			long vatAmount = ExportHelper.GeAmountVAT(grossBV, vatCode, false);

			// Soll/Haben
			sb.Append(detailCounterpart ? "1" : "0"); // Soll/Haben
			sb.Append(booking.BookingDate.ToString("dd.MM.yyyy"));
			sb.Append(DateTime.Today.ToString("dd.MM.yyyy"));
			// A voucher number longer than 6 characters stops the export. The booking text on the
			// next line is silently cut to 70 characters instead.
			sb.Append(formatField(booking.VoucherNumberString, 6, Resource.GetString("S038")));
			sb.Append(formatText(booking.BookingText, 70));
			sb.Append(formatAccounts(acc.AccountNo, e2, e3));
			sb.Append(formatAmount(dc * grossBV)); // BV
			sb.Append(formatVATCode(vatCode));
			sb.Append(formatAmount(dc * vatAmount));
			sb.Append(ExportHelper.GetCurrencyAlias(acc.Currency));
			sb.Append(formatAmount(dc * grossFW)); // FW
			sb.Append("\r\n");
		}

		private void throwException(string message)
		{
			ExportHelper.ThrowExportException(ToString(), message);
		}

		// The amount is right-aligned in 20 characters. A value whose formatted text is longer
		// than 20 is not cut.
		private string formatAmount(long amount)
		{
			return ExportHelper.FormatAmount(amount).PadLeft(20, ' ');
		}

		private void checkFieldLength(string value, int maxLength, string fieldname)
		{
			if (value.Length > maxLength)
			{
				throwException(string.Format("Value '{0}' of field '{1}' has too many digits. " +
					"Allowed are only {2} digits.", value, fieldname, maxLength));
			}
		}

		private string formatField(string value, int maxLength, string fieldname)
		{
			checkFieldLength(value, maxLength, fieldname);
			return formatText(value, maxLength);
		}

		private string formatText(string value, int maxLength)
		{
			if (value.Length > maxLength)
				return value.Substring(0, maxLength);
			else
				return value.PadRight(maxLength, ' ');
		}

		private string formatVATCode(VATCodeFolder.VATCode vatCode)
		{
			// A missing VAT code becomes two spaces. A code longer than 2 characters throws.
			return formatField((vatCode != null ? vatCode.Code : string.Empty), 2, Resource.GetString("S123"));
		}

		// Combines the parts as costcenter/account.sub, for example 100/4000.12, and leaves out
		// the slash or dot when that part is empty. The length checks run first so an error names
		// the element. The maximum widths 5+1+8+1+3 add up exactly to the 18-character field.
		private string formatAccounts(string accountNo, string costCenter, string subAccountNo)
		{
			// Laenge pruefen um verstaendliche Fehlermeldung zu erhalten.
			checkFieldLength(accountNo, 8, GetElementInfo(Element.E1).Name);
			checkFieldLength(costCenter, 5, GetElementInfo(Element.E2).Name);
			checkFieldLength(subAccountNo, 3, GetElementInfo(Element.E3).Name);

			string account = string.Empty;
			if (costCenter.Length > 0)
			{
				account += costCenter + "/";
			}
			account += accountNo;
			if (subAccountNo.Length > 0)
			{
				account += "." + subAccountNo;
			}

			return account.PadRight(18, ' ');
		}

		#endregion
	}
}
