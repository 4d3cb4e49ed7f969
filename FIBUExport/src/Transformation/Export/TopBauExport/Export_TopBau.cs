/*
 * Writes a comma-separated export with one row per non-ignored booking from the strategy's
 * bookings. Payments are not included. `run` clears the shared buffer, and `CreateBookings` checks
 * each booking, appends its row via `createPosting` and records an info message. The finished text
 * is then written with the platform default encoding. Each row is built only from the booking
 * header and its first detail booking.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

using FIBUExport.Common;
using FIBUExport.Configuration;
using FIBUExport.Resources;

namespace FIBUExport.Transformation.Export.TopBauExport
{
	/// <summary>
	/// Holds the single-letter codes used in the rows. "H" serves both as the record type and as
	/// the credit code.
	/// </summary>
	public class TYP
	{
		public const string RECORDTYPE = "H";
		public const string DEBIT = "S";
		public const string CREDIT = "H";
	}

    [ExportInfo (true, "TopBau+", "0BDDC9AA-610C-4598-AE78-5F537FD278E9", ".csv", ExportGroup.TopBau, VATExportType.Single),
    MandatoryElements(1, "S231"),
    OptionalElements(new int[] { 2, 3}, "S232", "S1090"),
    ExportSpeciality(ExpSpecType.SingelCurrRequired)
    ]
	public class TopBauExport : Export
	{
		// Field-level buffer, reset at the start of each run.
		private StringBuilder sb = new StringBuilder();
		// The column separator is set to a comma in the constructor and is never changed
		// elsewhere.
		private Char seperator;

		public TopBauExport()
			: base()
		{
			this.seperator = ',';
		}

		public override void run(string filename, bool saveFile, List<MessageObject> resultMessages)
		{
			// The buffer is an instance field, so it must be emptied on every run; otherwise a
			// second run would repeat the earlier rows.
			sb.Length = 0;
			string text = CreateBookings(this.strategy.Bookings, resultMessages);

			if (saveFile)
			{
				StreamWriter sw = new StreamWriter(filename, false, Encoding.Default);
				sw.Write(text);
				sw.Flush();
				sw.Close();
			}
		}

		// Bookings flagged `Ignore` get no row, no sanity check and no info message. The returned
		// text is the whole buffer.
		private string CreateBookings(ArrayList bookings, List<MessageObject> resultMessages)
        {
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
            // Only the first detail booking is read. A booking with several details still produces
            // one row, whose text and counter accounts come from that first detail.
            DetailBooking d = booking.DetailBookings[0];

            // `ExportHelper` derives the debit and credit texts from header and detail values, the
            // amount and the debit/credit flag. Element 1 fills two separate columns, while
            // elements 3 and 2 are joined later.
            string debitText = ExportHelper.GetDebit(booking.Element1.AccountNo, d.Element1.AccountNo, booking.Amount, booking.DCFlag);
            string creditText = ExportHelper.GetCredit(booking.Element1.AccountNo, d.Element1.AccountNo, booking.Amount, booking.DCFlag);

			string debitText2 = ExportHelper.GetDebit(booking.Element2, d.Element2, booking.Amount, booking.DCFlag);
			string creditText2 = ExportHelper.GetCredit(booking.Element2, d.Element2, booking.Amount, booking.DCFlag);

            string debitText3 = ExportHelper.GetDebit(booking.Element3, d.Element3, booking.Amount, booking.DCFlag);
            string creditText3 = ExportHelper.GetCredit(booking.Element3, d.Element3, booking.Amount, booking.DCFlag);

            string typ = TYP.RECORDTYPE;

            Configuration.VATCodeFolder.VATCode vatCode = null;
            string vatDebitCode = string.Empty;
            double vatRate = 0;
            bool vatExclusive = false;

			// Header VAT wins over detail VAT. With header VAT, a debit booking gets "S" and any
			// other gets "H". With detail VAT only, the mapping is reversed, so a credit booking
			// gets "S". Without VAT, the code, amount and `#code` columns stay empty.
			if (booking.VATRequired)
			{
			    vatCode = booking.VATCode;
			    vatRate = (double)booking.VATCode.Rate;
			    vatDebitCode = booking.DCFlag == DCFlagType.Debit ? TYP.DEBIT : TYP.CREDIT;

			    vatExclusive = booking.VATExclusive;
			}
			else if (d.VATRequired)
			{
			    vatCode = d.VATCode;
			    vatRate = (double)d.VATCode.Rate;
			    vatDebitCode = booking.DCFlag == DCFlagType.Credit ? TYP.DEBIT : TYP.CREDIT;

			    vatExclusive = d.VATExclusive;
			}

			sb.Append(typ);
			sb.Append(seperator);
			sb.Append(string.Empty);
			sb.Append(seperator);
			sb.Append(booking.VoucherNumberString);
			sb.Append(seperator);
			sb.Append(booking.BookingDate.ToString("dd.MM.yyyy"));
			sb.Append(seperator);
			sb.Append(string.Empty);
			sb.Append(seperator);
			sb.Append(ExportHelper.FormatText(d.BookingText, 50));
			sb.Append(seperator);
			sb.Append(ExportHelper.FormatAmount(Math.Abs(booking.Amount)));
			sb.Append(seperator);
            // The VAT amount is computed from the absolute booking amount, so it carries no sign.
            sb.Append(vatCode == null ? string.Empty : ExportHelper.FormatAmount(ExportHelper.GeAmountVAT(Math.Abs(booking.Amount), vatCode, vatExclusive)));
			sb.Append(seperator);
            sb.Append(ExportHelper.FormatText(debitText));
			sb.Append(seperator);
            sb.Append(ExportHelper.FormatText(creditText));
			sb.Append(seperator);
			sb.Append(vatDebitCode);
			sb.Append(seperator);
			sb.Append(string.Empty);
			sb.Append(seperator);

			// kostenart
            sb.Append(vatCode == null ? string.Empty : ExportHelper.FormatText("#" + vatCode.Code));

			// kostenstelle
			sb.Append(seperator);

			// maschine
			sb.Append(string.Empty);
			sb.Append(seperator);

            // The last two columns hold element 3 followed by element 2, each as its debit and
            // credit texts joined without a separator.
            sb.Append(ExportHelper.FormatText(debitText3 + creditText3));
            sb.Append(seperator);
            sb.Append(ExportHelper.FormatText(debitText2 + creditText2));
            sb.AppendLine();
        }
    }
}
