/*
 * Writes every non-ignored booking, then every non-ignored payment booking, as a pair of
 * semicolon-separated lines into the shared builder sb, and saves the text to a file only when
 * saveFile is true. run resets sb and numbers the bookings, exportBooking appends the pair through
 * ApplyDebitCreditLines and adds one info message per booking, and the two ApplyElements overloads
 * fill one side each. Both lines of a pair carry the same running booking number, and only the
 * first detail booking is paired with the booking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using FIBUExport.Resources;
using FIBUExport.Common;
using FIBUExport.Configuration;

namespace FIBUExport.Transformation.Export.GenericCSVExport
{
    #region ExportInfo
    [ExportInfo(true, "GEFI CSV",
                      "EFA35956-2061-4887-AB0A-FA9AC0E6AFB9",
                      ".csv",
                      ExportGroup.Gefi,
                      VATExportType.Dual)]
    [MandatoryElements(1, "S231")]
    [OptionalElements(new int[] { 2, 3 },
                      new string[] { "S232", "S944" })]
    [FreeElements(4, 5)]
    [ExportSpeciality(ExpSpecType.LoaderRequired)]
    #endregion
    public class GefiCSVExport : Export, IDebitorExport
    {
        // Limit for the booking text cells only; every other AppendCsv cell keeps the helper's
        // default of 50 characters.
        private const int maxTextLength = 500;
        public DebitorExportType Type { get { return DebitorExportType.Generic; } }
        // Output buffer shared by all methods; run creates it anew, so the private writers only
        // work after run has started.
        StringBuilder sb;
        public GefiCSVExport()
        {
        }
        // -------------------------------------------------------------------------
        public override void run(string filename, bool saveFile, List<MessageObject> resultMessages)
        {
            sb = new StringBuilder();

            // Running number written into both lines of a booking; it carries on from bookings
            // into payments, so two bookings and one payment get 1, 2 and 3.
            long count = 1;

            // Buchungen exportieren
            foreach (Booking booking in strategy.Bookings.Cast<Booking>().Where(booking => !booking.Ignore))
            {
                exportBooking(booking, resultMessages, count);
                count++;
            }
            // Zahlungen exportieren
            foreach (Booking booking in strategy.Payments.Cast<Payment>().Select(payment => payment.Booking).Where(booking => !booking.Ignore))
            {
                exportBooking(booking, resultMessages, count);
                count++;
            }

            // Dateien erzeugen
            if (saveFile == true)
            {
                StreamWriter sw;
                // Encoding.Default is passed here instead of relying on the UTF-8 default of the
                // one-argument StreamWriter constructor.
                sw = new StreamWriter(filename, false, Encoding.Default);
                sw.Write(sb.ToString());
                sw.Flush();
                sw.Close();
            }
        }
        // -------------------------------------------------------------------------
        private void exportBooking(Booking booking, ICollection<MessageObject> resultMessages, long count)
        {
            ExportHelper.SanityChecks(booking, this);

            ApplyDebitCreditLines(booking, count);

            // This local builder shadows the field from here on and only holds the info message
            // text, so the CSV lines must be written before this point.
            StringBuilder sb = new StringBuilder();
            sb.Append(Resource.GetString("S133") + ": ");
            sb.Append(string.Format("{0,-18} ", booking.Posting == PostingType.Compound ? Resource.GetString("S770") : Resource.GetString("S769")));
            sb.Append(", " + string.Format(Resource.GetString("S767"), booking.DetailBookings.Count));
            sb.Append(", " + string.Format(Resource.GetString("S768"), booking.FormattedAmount));
            resultMessages.Add(new InfoMessage(Classification.INFORMATION,
                                                Resource.GetString("S043"),
                                                sb.ToString()));
        }
        private void ApplyDebitCreditLines(Booking booking, long count)
        {
            // First throws when the booking has no detail bookings; details after the first are
            // not exported.
            var firstBooking = booking.DetailBookings.First();
            var inversedBooking = GenericCsvHelper.IsInverseBooking(booking, firstBooking);

            // Each line opens with three fixed cells: 1, the booking number, and 1 for the first
            // line or 2 for the second.
            sb.AppendCsv("1");
            sb.AppendCsv(count);
            sb.AppendCsv("1");
            
            if (inversedBooking)
            {
                ApplyElements(firstBooking);
            }
            else
            {
                this.ApplyElements(booking);
            }
            
            sb.AppendCsv("1");
            sb.AppendCsv(count);
            sb.AppendCsv("2");
            
            if (inversedBooking)
            {
                ApplyElements(booking);
            }
            else
            {
                ApplyElements(firstBooking);
            }
        }
        private void ApplyElements(Booking booking)
        {
            sb.AppendCsv(booking.Element1.AccountNo);
            // The booking date fills two consecutive columns in the same ddMMyyyy form.
            sb.AppendCsv(booking.BookingDate.ToString("ddMMyyyy"));
            sb.AppendCsv(booking.BookingDate.ToString("ddMMyyyy"));
            sb.AppendCsv(booking.BookingText, maxTextLength);
            // Empty column between the text and the debit/credit letter.
            sb.Append(";"); 
            // The letter follows the object type, not the line: a Booking always writes D and a
            // DetailBooking always writes C.
            sb.AppendCsv("D");
            // Apostrophes are removed from the formatted amount, so 1'234.50 becomes 1234.50.
            sb.AppendCsv(booking.FormattedAmount.Replace("'", ""));

            // Twenty-two extra separators pad every line to the same column count.
            sb.Append(";;;;;;;;;;;;;;;;;;;;;;");
            sb.AppendLine();
        }
        private void ApplyElements(DetailBooking detailBooking)
        {
            sb.AppendCsv(detailBooking.Element1.AccountNo);
            sb.AppendCsv(detailBooking.BookingDate.ToString("ddMMyyyy"));
            sb.AppendCsv(detailBooking.BookingDate.ToString("ddMMyyyy"));
            sb.AppendCsv(detailBooking.BookingText, maxTextLength);
            sb.Append(";");
            sb.AppendCsv("C");
            sb.AppendCsv(detailBooking.FormattedAmount.Replace("'", ""));

            sb.Append(";;;;;;;;;;;;;;;;;;;;;;");
            sb.AppendLine();
        }

    }
    // -------------------------------------------------------------------------
}
