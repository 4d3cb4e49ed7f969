/*
 * Writes the same 100 header, 200 rows and 999 trailer as GenericCSVExport20, but with a narrower
 * row. Each row holds the booking date, the two sides from GenericCsvHelperRecon without an
 * account type, the signed formatted amount, currency, text and a two-column VAT block, with no
 * value date or reference columns. Data flows from run through exportBooking into the field sb,
 * which is saved only when saveFile is true.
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
    [ExportInfo(true, "Generic CSV 2.0 Recon",
                      "fbe54d9b-4d22-49a5-9d26-0ede7ce7ad08",
                      ".csv",
                      ExportGroup.Generic,
                      VATExportType.Single)]
    [MandatoryElements(1, "S231")]
    [OptionalElements(new int[] { 2, 3 },
                      new string[] { "S232", "S944" })]
    [FreeElements(4, 5)]
    [ExportSpeciality(ExpSpecType.LoaderRequired)]
    #endregion
    public class GenericCSVExport20Recon : Export, IDebitorExport
    {
        public DebitorExportType Type { get { return DebitorExportType.Generic; } }

        // Buffer for the whole file; run recreates it and exportBooking appends to it.
        StringBuilder sb;

        public GenericCSVExport20Recon()
        {
        }
        // -------------------------------------------------------------------------
        public override void run(string filename, bool saveFile, List<MessageObject> resultMessages)
        {
            sb = new StringBuilder();

            // The header version is 2.1, the same as in GenericCSVExport20.
            sb.Append("100;");
            sb.Append("2.1");
            sb.Append(';');
            sb.Append(DateTime.Now.ToString("yyyyMMdd"));
            sb.Append(';');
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
                // The one-argument constructor writes UTF-8.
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

            // One row per detail booking; the info message below is also added once per detail.
            foreach (DetailBooking detailBooking in booking.DetailBookings)
            {
                sb.Append("200;");
                sb.Append(booking.BookingDate.ToString("yyyyMMdd"));
                sb.Append(';');
                // Debit booking with a negative detail amount, or non-debit booking with a zero or
                // positive detail amount, counts as inverse.
                var isInverse = GenericCsvHelperRecon.IsInverseBooking(booking, detailBooking);

                if (isInverse)
                {
                    // Each side is five cells: account number and elements 2 to 5, with no account
                    // type column.
                    GenericCsvHelperRecon.ApplyElements(sb, detailBooking);
                    GenericCsvHelperRecon.ApplyElements(sb, booking);
                }
                else
                {
                    GenericCsvHelperRecon.ApplyElements(sb, booking);
                    GenericCsvHelperRecon.ApplyElements(sb, detailBooking);
                }

                // Unlike GenericCSVExport20 the amount keeps its sign as formatted; only
                // apostrophes are removed, so -1'200.00 becomes -1200.00.
                sb.Append(detailBooking.FormattedAmount.Replace("'", ""));
                sb.Append(';');
                sb.Append(booking.Currency.ToString());
                sb.Append(';');

                // Text is cut to 90 characters; a ';' inside it is written as ',' so the
                // following columns keep their position.
                string bookingText = detailBooking.BookingText.Replace(';', ',');
                if (bookingText.Length > 90)
                    bookingText = bookingText.Substring(0, 90);
                sb.Append(bookingText);
                sb.Append(';');

                // Flag 1 or 2 depends on whether the first-written side needs VAT; 0 below means
                // neither side does.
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

                    // The code comes from the booking when it needs VAT, otherwise from the
                    // detail; rate and coefficient are not written.
                    sb.Append(booking.VATRequired ? booking.VATCode.Code : detailBooking.VATCode.Code);
                    sb.Append(';');
                }
                else
                {
                    // 0 and an empty code cell keep the two VAT columns aligned.
                    sb.Append('0');
                    sb.Append(';');
                    sb.Append(';');
                }
                sb.AppendLine();

                // The message text only describes the booking, so every detail row of a compound
                // booking repeats it.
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
    }
    // -------------------------------------------------------------------------
}
