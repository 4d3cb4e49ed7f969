/*
 * Writes SelectLine semicolon-separated text with exactly one line for each booking that is not
 * ignored. run lets CreateBookings reset the shared builder, check each booking and add its info
 * message, and createPosting writes the line. Only the first detail booking is read. It supplies
 * the counter account, the text, and the fallback cost center and VAT code. The file is saved only
 * when saveFile is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

using FIBUExport.Common;
using FIBUExport.Configuration;
using FIBUExport.Resources;

namespace FIBUExport.Transformation.Export.SelectLineExport
{
	/// <summary>
	/// Exportklasse fuer das SelectLine-Textformat
	/// </summary>
	[ExportInfo(true, "SelectLine Text", "1723E65D-6584-411C-812C-518806648258",
	".txt", ExportGroup.SelectLine, VATExportType.Single)]
	[MandatoryElements(1, "S231")]
	[OptionalElements(2, "S232")]
	[ExportSpeciality(
		ExpSpecType.SingelCurrRequired)]

	public class SelectLineExport : Export
	{
		const char SEP = ';';
		private StringBuilder sb = new StringBuilder();

		#region Constructors

		public SelectLineExport()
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
			// The booking needs at least one detail booking. Any further details are ignored, so
			// split postings appear only as their first part.
			DetailBooking detailBooking = booking.DetailBookings[0];
			// ExportHelper.GetDebit and GetCredit receive both account numbers together with the
			// amount and the DC flag, and their results fill the debit and credit columns.
			string debitAccount = ExportHelper.GetDebit(booking.Element1.AccountNo, detailBooking.Element1.AccountNo,
				booking.Amount, booking.DCFlag);
			string creditAccount = ExportHelper.GetCredit(booking.Element1.AccountNo, detailBooking.Element1.AccountNo,
				booking.Amount, booking.DCFlag);

			// Buchung einfuegen
			sb.Append(booking.BookingDate.ToString("yyyy"));
			// Every field is followed by a separator, the last one included, and each comment
			// names the field that the separator closes. Empty fields are written as adjacent
			// separators.
			sb.Append(SEP); // GJAHR
			sb.Append(booking.VoucherNumberString);
			sb.Append(SEP); // BELNR
			sb.Append(booking.BookingDate.ToString("yyyyMMdd"));
			sb.Append(SEP); // BLDAT
			sb.Append(debitAccount);
			sb.Append(SEP); // DEBITOR
			sb.Append(creditAccount);
			sb.Append(SEP); // CREDITOR
			// The text is cut to 40 characters, and semicolons in it become commas so that they
			// cannot shift the following fields.
			sb.Append(detailBooking.BookingText.Substring(0, Math.Min(detailBooking.BookingText.Length, 40)).Replace(SEP, ','));
			sb.Append(SEP); // TXT
			// The amount is written without its sign.
			sb.Append(ExportHelper.FormatAmount(Math.Abs(booking.Amount)));
			sb.Append(SEP); // NETTO
			// The booking's cost center comes first, with the detail's as a fallback. The VAT code
			// below follows the same order, and either field stays empty when neither applies.
			if (booking.RequiresCostCenter)
			{
				sb.Append(booking.Element2);
			}
			else if (detailBooking.RequiresCostCenter)
			{
				sb.Append(detailBooking.Element2);
			}
			sb.Append(SEP); // KST
			sb.Append(SEP); // KOST2
			if (booking.VATRequired)
			{
				sb.Append(booking.VATCode.Code);
			}
			else if (detailBooking.VATRequired)
			{
				sb.Append(detailBooking.VATCode.Code);
			}
			sb.Append(SEP); // MWST
			sb.Append(SEP); // MENGE
			// The booking currency fills W1, and the remaining currency and rate fields stay
			// empty.
			sb.Append(booking.Currency);
			sb.Append(SEP); // W1
			sb.Append(SEP); // W2
			sb.Append(SEP); // KURS
			sb.Append(SEP); // ZZ
			sb.Append(SEP); // ZAHL
			sb.Append(SEP); // VORZ
			sb.Append(SEP); // KOKRS
			sb.Append(SEP); // KTOSL
			sb.AppendLine();
		}

		#endregion
	}
}
