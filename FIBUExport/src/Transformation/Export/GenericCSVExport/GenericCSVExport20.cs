/*
 * Builds a version 2.1 CSV: a 100 header line with format version, current date and time, one 200
 * row per detail booking of every non-ignored booking and payment booking, and a closing 999 line.
 * Both sides of a posting go on the same row, ordered by GenericCsvHelper.IsInverseBooking,
 * followed by amount, currency, text, VAT data, value date and references. All rows collect in the
 * field sb and reach the file only when saveFile is true, and an info message is added for each
 * row.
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
    [ExportInfo(true, "Generic CSV 2.0",
                      "D903F5D7-0268-483b-9FEA-54371307DD9F",
                      ".csv",
                      ExportGroup.Generic,
                      VATExportType.Single)]
    [MandatoryElements(1, "S231")]
    [OptionalElements(new int[] { 2, 3 },
                      new string[] { "S232", "S944" })]
    [FreeElements(4, 5)]
    [ExportSpeciality(ExpSpecType.LoaderRequired)]
    #endregion
    public class GenericCSVExport20 : Export, IDebitorExport
    {
        #region Interface IDebitorExport
        public DebitorExportType Type { get { return DebitorExportType.Generic; } }
        #endregion

        // Output buffer shared by run and exportBooking; run replaces it on each call.
        StringBuilder sb;

        public GenericCSVExport20()
        {
        }
        // -------------------------------------------------------------------------

        #region Methoden
        public override void run(string filename, bool saveFile, List<MessageObject> resultMessages)
        {
            sb = new StringBuilder();

            // Header: record type 100, format version 2.1, then the export date and time.
            sb.Append("100;");
            sb.Append("2.1");
            sb.Append(';');

            sb.Append(DateTime.Now.ToString("yyyyMMdd"));
            sb.Append(';');
            // AppendLine closes the header, so no separator follows the time.
            sb.AppendLine(DateTime.Now.ToString("HHmmss"));

            // Buchungen exportieren
            foreach (Booking booking in strategy.Bookings.Cast<Booking>().Where(booking => !booking.Ignore))
            {
                exportBooking(booking, resultMessages);
            }
            // Zahlungen exportieren
            foreach (Booking booking in strategy.Payments.Cast<Payment>().Select(payment => payment.Booking).Where(booking => !booking.Ignore))
            {
                exportBooking(booking, resultMessages);
            }

            // Wichtig: Das Ende muss ohne feste Spaltenanzahl gemacht werden!
            sb.AppendLine("999");

            // Dateien erzeugen
            if (saveFile == true)
            {
                StreamWriter sw;
                // The one-argument StreamWriter writes UTF-8, unlike GefiCSVExport and
                // GenericCSVExport30 which pass Encoding.Default.
                sw = new StreamWriter(filename);
                sw.Write(sb.ToString());
                sw.Flush();
                sw.Close();
            }
        }
        // -------------------------------------------------------------------------
        private void exportBooking(Booking booking, ICollection<MessageObject> resultMessages)
        {
            ExportHelper.SanityChecks(booking, this);

            // One row per detail booking, so a compound booking with three details yields three
            // 200 rows.
            foreach (DetailBooking detailBooking in booking.DetailBookings)
            {
                sb.Append("200;");
                sb.Append(booking.BookingDate.ToString("yyyyMMdd"));
                sb.Append(';');
                // Decided per detail, so the rows of one compound booking can differ in side
                // order.
                var isInverse = GenericCsvHelper.IsInverseBooking(booking, detailBooking);

                // Inverse rows put the detail's six element columns before the booking's;
                // otherwise the booking comes first.
                if (isInverse)
                {
                    GenericCsvHelper.ApplyElements(sb, detailBooking);
                    GenericCsvHelper.ApplyElements(sb, booking);
                }
                else
                {
                    GenericCsvHelper.ApplyElements(sb, booking);
                    GenericCsvHelper.ApplyElements(sb, detailBooking);
                }
                // The sign is dropped here; the direction is carried by the side order instead.
                sb.Append(System.Math.Abs(detailBooking.Amount));
                sb.Append(';');
                sb.Append(booking.Currency.ToString());
                sb.Append(';');

                string bookingText = detailBooking.BookingText;
                // Cut to 90 characters before SafeAppend turns each ';' into ',', which does not
                // change the length.
                if (bookingText.Length > 90)
                    bookingText = bookingText.Substring(0, 90);
                sb.SafeAppend(bookingText);
                sb.Append(';');

                // VAT flag: 1 when the side written first needs VAT, 2 when only the other side
                // does, 0 when neither; an inverse row where only the booking needs VAT gets 2.
                if (booking.VATRequired || detailBooking.VATRequired)
                {
                    if (isInverse)
                    {
                        sb.Append(detailBooking.VATRequired ? '1' : '2');
                    }
                    else
                    {
                        sb.Append(booking.VATRequired ? '1' : '2');
                    }

                    sb.Append(';');

                    // Code, rate and coefficient come from the booking when it needs VAT,
                    // otherwise from the detail.
                    sb.Append(booking.VATRequired ? booking.VATCode.Code : detailBooking.VATCode.Code);
                    sb.Append(';');
                    sb.Append(booking.VATRequired ? booking.VATCode.Rate.ToString() : detailBooking.VATCode.Rate.ToString());
                    sb.Append(';');
                    sb.Append(booking.VATRequired ? booking.VATCode.Coefficient.ToString() : detailBooking.VATCode.Coefficient.ToString());
                    sb.Append(';');
                }
                else
                {
                    // Flag 0 plus three empty cells keep the same four VAT columns as the branch
                    // above.
                    sb.Append('0');
                    sb.Append(';');
                    sb.Append(';');
                    sb.Append(';');
                    sb.Append(';');
                }
                sb.Append(booking.ValutaDate.ToString("yyyyMMdd"));
                sb.Append(';');

                // SafeAppend writes nothing for a null value, so a missing reference, voucher
                // number or document id still leaves an empty column.
                sb.SafeAppend(booking.Reference);
                sb.Append(';');
                sb.SafeAppend(booking.VoucherNumberString);
                sb.Append(';');
                sb.SafeAppend(booking.DocumentId);
                sb.Append(';');

                sb.AppendLine();

                // Built inside the loop, so the same booking-level message is added once per
                // detail row.
                StringBuilder message = new StringBuilder();
                message.Append(Resource.GetString("S133") + ": ");
                message.Append(string.Format("{0,-18} ", booking.Posting == PostingType.Compound ? Resource.GetString("S770") : Resource.GetString("S769")));
                message.Append(", " + string.Format(Resource.GetString("S767"), booking.DetailBookings.Count));
                message.Append(", " + string.Format(Resource.GetString("S768"), booking.FormattedAmount));
                resultMessages.Add(new InfoMessage(Classification.INFORMATION,
                                                    Resource.GetString("S043"),
                                                    message.ToString()));
            }
        }
        #endregion
    }
}
