/*
 * Writes a version 3.0 CSV in which each non-ignored booking and payment booking becomes three
 * lines: a 200 collective line with date, unsigned amount, currency, text, value date and
 * references, then 201 and 202 lines holding the two sides with account type, VAT data and
 * elements 2 to 5. Cells pass through AppendCsv, which cuts and quotes them, into the shared field
 * sb, and a 999 trailer carries the number of exported bookings. The file also declares
 * GenericCsvHelperRecon, the static helper used by GenericCSVExport20Recon.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.IO;
using FIBUExport.Resources;
using FIBUExport.Common;
using FIBUExport.Configuration;

namespace FIBUExport.Transformation.Export.GenericCSVExport
{
    #region ExportInfo
    [ExportInfo(true, "Generic CSV 3.0",
                      "ECA35956-2061-4887-AB0A-FA9AC0E6AFB9",
                      ".csv",
                      ExportGroup.Generic,
                      VATExportType.Dual)]
    [MandatoryElements(1, "S231")]
    [OptionalElements(new int[] { 2, 3 },
                      new string[] { "S232", "S944" })]
    [FreeElements(4, 5)]
    [ExportSpeciality(ExpSpecType.LoaderRequired)]
    #endregion
    public class GenericCSVExport30 : Export, IDebitorExport
    {
        // Limit for the booking text and reference cells; every other AppendCsv cell keeps the
        // default of 50 characters.
        private const int maxTextLength = 500;
        public DebitorExportType Type { get { return DebitorExportType.Generic; } }
        // Shared buffer; only set once run has created it.
        StringBuilder sb;
        public GenericCSVExport30()
        {
        }
        // -------------------------------------------------------------------------
        public override void run(string filename, bool saveFile, List<MessageObject> resultMessages)
        {
            sb = new StringBuilder();

            // Header 100;3.0;date; followed by the time, which AppendLine closes without a
            // trailing separator.
            sb.AppendCsv("100");
            sb.AppendCsv("3.0");
            sb.AppendCsv(DateTime.Now.ToString("yyyyMMdd"));
            sb.AppendLine(DateTime.Now.ToString("HHmmss"));

            // Counts bookings, not lines, so two bookings with three lines each give a trailer of
            // 999;2.
            long bookingCount = 0;

            // Buchungen exportieren
            foreach (Booking booking in strategy.Bookings.Cast<Booking>().Where(booking => !booking.Ignore))
            {
                exportBooking(booking, resultMessages);
                bookingCount++;
            }
            // Zahlungen exportieren
            foreach (Booking booking in strategy.Payments.Cast<Payment>().Select(payment => payment.Booking).Where(booking => !booking.Ignore))
            {
                exportBooking(booking, resultMessages);
                bookingCount++;
            }

            // Wichtig: Das Ende muss ohne feste Spaltenanzahl gemacht werden!
            sb.AppendCsv("999");
            sb.AppendLine(bookingCount.ToString());

            // Dateien erzeugen
            if (saveFile == true)
            {
                StreamWriter sw;
                // Encoding.Default is used, as in GefiCSVExport.
                sw = new StreamWriter(filename, false, Encoding.Default);
                sw.Write(sb.ToString());
                sw.Flush();
                sw.Close();
            }
        }
        // -------------------------------------------------------------------------
        private void exportBooking(Booking booking, ICollection<MessageObject> resultMessages)
        {
            ExportHelper.SanityChecks(booking, this);

            //Kollektivbuchungszeile
            ApplyCollectiveLine(booking);

            //Soll- und Haben-Buchungszeilen
            ApplyDebitCreditLines(booking);

            // This local builder shadows the field, so both Apply calls must come before it.
            StringBuilder sb = new StringBuilder();
            sb.Append(Resource.GetString("S133") + ": ");
            sb.Append(string.Format("{0,-18} ", booking.Posting == PostingType.Compound ? Resource.GetString("S770") : Resource.GetString("S769")));
            sb.Append(", " + string.Format(Resource.GetString("S767"), booking.DetailBookings.Count));
            sb.Append(", " + string.Format(Resource.GetString("S768"), booking.FormattedAmount));
            resultMessages.Add(new InfoMessage(Classification.INFORMATION,
                                                Resource.GetString("S043"),
                                                sb.ToString()));
        }
        private void ApplyCollectiveLine(Booking booking)
        {
            sb.AppendCsv("200");
            sb.AppendCsv(booking.BookingDate.ToString("yyyyMMdd"));
            // Removes the typographic apostrophe ’ and every minus sign, so -1’000.00 becomes
            // 1000.00; a plain ' is left in place.
            sb.AppendCsv(booking.FormattedAmount.Replace("’", "").Replace("-", ""));
            // Currency goes through AppendCsv, which writes its ToString text.
            sb.AppendCsv(booking.Currency);
            sb.AppendCsv(booking.BookingText, maxTextLength);
            sb.AppendCsv(booking.ValutaDate.ToString("yyyyMMdd"));
            sb.AppendCsv(booking.Reference, maxTextLength);
            sb.AppendCsv(booking.VoucherNumberString);
            // AppendCsv calls ToString on its value, so a null id is replaced with an empty string
            // on the booking itself, and the booking keeps that change after the export.
            if (booking.DocumentId == null)
            {
                booking.DocumentId = string.Empty;
            }
            sb.AppendCsv(booking.DocumentId);
            // Trailing empty cell, so the line ends with two separators.
            sb.AppendCsv(string.Empty);
            sb.AppendLine();
        }
        // The line order is the same as in GefiCSVExport: without inversion the booking goes on
        // 201 and the first detail on 202. Only the first detail booking is exported.
        private void ApplyDebitCreditLines(Booking booking)
        {
            // First throws when there are no detail bookings.
            var firstBooking = booking.DetailBookings.First();
            var inversedBooking = GenericCsvHelper.IsInverseBooking(booking, firstBooking);

            sb.AppendCsv("201");

            if (inversedBooking)
            {
                ApplyElements(firstBooking);
            }
            else
            {
                ApplyElements(booking);
            }

            sb.AppendCsv("202");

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
            // The account type is written as its integer value.
            sb.AppendCsv((int)booking.Element1.AccountType);
            sb.AppendCsv(booking.Element1.AccountNo);

            // Decided per side, so a booking line can carry VAT while its paired detail line has
            // three empty cells.
            if (booking.VATRequired)
            {
                sb.AppendCsv(booking.VATCode.Code);
                sb.AppendCsv(booking.VATCode.Rate);
                sb.AppendCsv(booking.VATCode.Coefficient);
            }
            else
            {
                sb.Append(";;;"); //immer drei Separatoren schreiben, wenn nichts drin steht weil eben Spaltenanzahl gleich bleiben muss
            }

            // AppendCsv calls ToString on each element, so elements 2 to 5 must not be null here;
            // each is cut to 50 characters.
            sb.AppendCsv(booking.Element2);
            sb.AppendCsv(booking.Element3);
            sb.AppendCsv(booking.Element4);
            sb.AppendCsv(booking.Element5);
            sb.AppendLine();
        }
        private void ApplyElements(DetailBooking detailBooking)
        {
            sb.AppendCsv((int)detailBooking.Element1.AccountType);
            sb.AppendCsv(detailBooking.Element1.AccountNo);

            if (detailBooking.VATRequired)
            {
                sb.AppendCsv(detailBooking.VATCode.Code);
                sb.AppendCsv(detailBooking.VATCode.Rate);
                sb.AppendCsv(detailBooking.VATCode.Coefficient);
            }
            else
                sb.Append(";;;"); //immer drei Separatoren schreiben, wenn nichts drin steht weil eben Spaltenanzahl gleich bleiben muss

            sb.AppendCsv(detailBooking.Element2);
            sb.AppendCsv(detailBooking.Element3);
            sb.AppendCsv(detailBooking.Element4);
            sb.AppendCsv(detailBooking.Element5);

            sb.AppendLine();
        }
    }

    /// <summary>
    /// Helper used by GenericCSVExport20Recon, with the same inverse rule as GenericCsvHelper and
    /// five-column sides.
    /// </summary>
    public static class GenericCsvHelperRecon
    {
        /// <summary>
        /// Quotes a cell only when it contains the separator, and doubles any quotes inside.
        /// Truncation comes before quoting, so a long quoted cell keeps its closing quote.
        /// </summary>
        public static StringBuilder AppendCsvRecon(this StringBuilder sb, object value, int maxLength = 50, char separator = ';')
        {
            // ToString throws for a null value, so callers must always pass one.
            var cell = value.ToString();

            if (cell.Length > maxLength)
            {
                cell = cell.Substring(0, maxLength);
            }

            if (cell.Contains(separator))
            {
                if (cell.Contains('"'))
                {
                    cell = cell.Replace("\"", "\"\"");
                }

                cell = "\"" + cell + "\"";
            }

            return sb.Append(cell + separator);
        }
        /// <summary>
        /// Debit with -10 gives true, Credit with 0 gives true, and Debit with 0 gives false.
        /// </summary>
        public static bool IsInverseBooking(Booking booking, DetailBooking detailBooking)
        {
            var inversedBooking = false;

            if (booking.DCFlag == DCFlagType.Debit)
            {
                if (detailBooking.Amount < 0)
                {
                    inversedBooking = true;
                }
            }
            else
            {
                if (detailBooking.Amount >= 0)
                {
                    inversedBooking = true;
                }
            }
            return inversedBooking;
        }

        /// <summary>
        /// The five cells are appended as they are, unlike GenericCsvHelper, which adds the account
        /// type and routes values through SafeAppend.
        /// </summary>
        public static void ApplyElements(StringBuilder sb, Booking booking)
        {
            sb.Append(booking.Element1.AccountNo);
            sb.Append(';');
            sb.Append(booking.Element2);
            sb.Append(';');
            sb.Append(booking.Element3);
            sb.Append(';');
            sb.Append(booking.Element4);
            sb.Append(';');
            sb.Append(booking.Element5);
            sb.Append(';');
        }
        public static void ApplyElements(StringBuilder sb, DetailBooking detailBooking)
        {
            sb.Append(detailBooking.Element1.AccountNo);
            sb.Append(';');
            sb.Append(detailBooking.Element2);
            sb.Append(';');
            sb.Append(detailBooking.Element3);
            sb.Append(';');
            sb.Append(detailBooking.Element4);
            sb.Append(';');
            sb.Append(detailBooking.Element5);
            sb.Append(';');
        }
    }
    // -------------------------------------------------------------------------
}
