/*
 * Writes a semicolon-separated export with one row per detail booking. Non-ignored bookings come
 * first, then the bookings attached to payments. Each row holds the date, voucher, booking text,
 * the header and detail element-1 accounts, and the detail amount, followed by a trailing
 * semicolon. Every row also adds an info message to the result list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using FIBUExport.Common;
using FIBUExport.Configuration;
using FIBUExport.Resources;

namespace FIBUExport.Transformation.Export.WinBiz
{
    [ExportInfo(true, "Winbiz", "D903F5D7-0268-483b-9FEA-54371307EE9F", ".csv", ExportGroup.Winbiz, VATExportType.Single),
    MandatoryElements(1, "S231"),
    OptionalElements(new int[] { 2, 3 }, "S232", "S944"),
    FreeElements(4, 5),
    ExportSpeciality(ExpSpecType.LoaderRequired)]
    public class WinbizExport : Export
    {
        // The buffer is recreated on every run, so earlier runs leave nothing behind.
        private StringBuilder sb;

        /// <summary>
        /// Creates a new instance of type WinbizExport.
        /// </summary>
        public WinbizExport()
            : base()
        { }

        public override void run(string filename, bool saveFile, List<MessageObject> resultMessages)
        {
            sb = new StringBuilder();

            foreach (Booking booking in strategy.Bookings.Cast<Booking>().Where((booking) => !booking.Ignore))
                exportBooking(booking, resultMessages);

            foreach (Booking booking in strategy.Payments.Cast<Payment>().Select((payment) => payment.Booking).Where((booking) => !booking.Ignore))
                exportBooking(booking, resultMessages);

            if (saveFile)
            {
                // Nothing is written when `saveFile` is false, but the buffer and result messages
                // are still filled.
                StreamWriter sw = new StreamWriter(filename);
                sw.Write(sb.ToString());
                sw.Flush();
                sw.Close();
            }
        }

        private void exportBooking(Booking booking, ICollection<MessageObject> resultMessages)
        {
            ExportHelper.SanityChecks(booking, this);

            foreach (DetailBooking db in booking.DetailBookings)
            {
                // Datum
                sb.Append(booking.BookingDate.ToString("dd.MM.yyyy"));
                sb.Append(';');

                // Beleg
                sb.Append(booking.VoucherNumberString);
                sb.Append(';');

                // Buchungstext
                string desc = db.BookingText.Replace(';', ',');
                // Semicolons in the text are turned into commas so the text cannot split its
                // column. The text is then cut to 100 characters.
                if (desc.Length > 100)
                {
                    desc = desc.Substring(0, 100);
                }
                sb.Append(desc);
                sb.Append(';');

                // Sollkonto
                sb.Append(booking.Element1.AccountNo);
                // The header's element-1 account always fills the debit column and the detail's
                // the credit column, whatever the sign of the detail amount.
                sb.Append(';');

                // Habenkonto
                sb.Append(db.Element1.AccountNo);
                sb.Append(';');

                // Betrag
                sb.Append(db.FormattedAmount.Replace("’", "")); // remove thousands separators in amounts
                // Only the ’ character is removed from the formatted detail amount. Any other
                // formatting it carries is kept.
                sb.Append(';');

                // Every row ends with a semicolon before the line break.
                sb.AppendLine();

                // The message is added once per detail row, so a booking with several details
                // yields that many identical messages.
                StringBuilder sbErr = new StringBuilder();
                sbErr.Append(Resource.GetString("S133") + ": ");
                sbErr.Append(String.Format("{0,-18} ", booking.Posting == PostingType.Compound ? Resource.GetString("S770") : Resource.GetString("S769"))); // Stammdaten oder zusammengesetzte Buchung
                sbErr.Append(", " + String.Format(Resource.GetString("S767"), booking.DetailBookings.Count));
                sbErr.Append(", " + String.Format(Resource.GetString("S768"), booking.FormattedAmount));
                resultMessages.Add(new InfoMessage(Classification.INFORMATION, Resource.GetString("S043"), sbErr.ToString()));
            }
        }
    }
}
