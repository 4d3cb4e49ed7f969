/*
 * Writes a fixed-width text file. For each non-ignored booking it writes a header line, one detail
 * line for the booking's own account, and one more per detail booking. run parses the numeric
 * client id from configuration and resets the counters, CreateBookings loops over the bookings,
 * and createPosting writes the lines into the shared StringBuilder field. itemNumber runs across
 * the whole file, lineNumber restarts at 1 for each booking, and voucherIndex numbers bookings
 * that have no voucher number. Fields are space-padded or zero-padded so each column sits at a
 * fixed position.
 */
using System;
using System.Text;
using System.IO;
using FIBUExport.Common;
using System.Collections;
using FIBUExport.Configuration;
using FIBUExport.Configuration.VATCodeFolder;
using System.Collections.Generic;

namespace FIBUExport.Transformation.Export.SorecoXpert
{
    /// <summary>
    /// Implementierung des Soreco Xpertline Export.
    /// </summary>
    [ExportInfo(true, "Soreco Xpertline", "F049B6BD-9F1F-4B76-9CF1-5E15BE374676", ".txt", ExportGroup.Soreco, VATExportType.Dual)]
    [MandatoryElements(new int[] { 1, 5 }, new string[] { "S231", "S148" })]
    [OptionalElements(new int[] { 2, 3, 4 }, new string[] { "S232", "S1009", "S145" })]
    [ExportSpeciality(new ExpSpecType[] { ExpSpecType.FCurrRateRequired, ExpSpecType.ClientIdSupport })]
    public class SorecoXpert : Export
    {
        // Per-run state. run recreates or resets all of these except lineNumber, which
        // createPosting resets for each booking.
        private StringBuilder sb;
        private int clientId;
        private int voucherIndex;
        private int lineNumber;
        private long itemNumber;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public SorecoXpert()
            : base()
        {
        }

        /// <summary>
        /// Ausfuehrung des Dokument-Transformation
        /// </summary>
        public override void run(string filename, bool saveFile, System.Collections.Generic.List<MessageObject> resultMessages)
        {
            sb = new StringBuilder();

            // A non-numeric client id stops the run before anything is built. The parsed value is
            // zero-padded to five digits on every line, so 42 becomes 00042.
            if (!int.TryParse(FibuSyncConfiguration.Instance.Settings.ClientId, out clientId))
            {
                throw new System.Exception("Please setup a numeric client Id under Configuration > Settings");
            }

            voucherIndex = 1;
            itemNumber = 1;

            var fileContent = CreateBookings(strategy.Bookings, resultMessages);

            if (saveFile)
            {
                var fw = new System.IO.StreamWriter(filename, false, System.Text.Encoding.Default);
                fw.Write(fileContent);
                fw.Flush();
                fw.Close();
            }
        }

        /// <summary>
        /// Creates bookings for the soreco file
        /// </summary>
        /// <param name="bookings">bookings from fibu sync</param>
        /// <returns>the content for soreco</returns>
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

            return this.sb.ToString();
        }

        /// <summary>
        /// Erzeugt eine Buchung
        /// </summary>
        private void createPosting(Booking booking)
        {
            // Restarts for each booking, so the first detail line of every booking is numbered
            // 00001.
            lineNumber = 1;

            appendHeader(booking);

            // Passing null writes the booking's own account line; each detail booking then gets a
            // counterpart line. A booking with two details therefore writes three detail lines.
            appendBooking(booking, null);

            foreach (DetailBooking detailBooking in booking.DetailBookings)
            {
                appendBooking(booking, detailBooking);
            }
        }

        private void appendHeader(Booking booking)
        {
            // Header fields: Element5 must fit in 5 characters or formatText throws. The voucher
            // number is left-aligned in 15 characters but not cut. The booking date is followed by
            // the valuta date twice, and trailing spaces pad the line.
            sb.Append("IIH02");
            sb.AppendFormat("{0:d5}", clientId);
            sb.Append(this.formatText(booking.Element5, 5, false));
            sb.AppendFormat("{0,-10}", "");
            sb.AppendFormat("{0,-15}", getVoucherNumber(booking));
            sb.AppendFormat("{0,-30}", "");
            sb.Append(this.formatDate(booking.BookingDate));
            sb.Append(this.formatDate(booking.ValutaDate));
            sb.Append(this.formatDate(booking.ValutaDate));
            sb.AppendFormat("{0,-555}", "");
            sb.AppendLine();
        }

        private void appendBooking(Booking booking, DetailBooking counterpart)
        {
            // null selects the booking's own values; a detail booking selects its own values as
            // the counterpart side.
            bool isCounterpart = counterpart != null;

            Configuration.AccountFolder.Account account = isCounterpart ? counterpart.Element1 : booking.Element1;
            VATCode vatCode = isCounterpart ? counterpart.VATCode : booking.VATCode;
            string element2 = isCounterpart ? counterpart.Element2 : booking.Element2;
            string element3 = isCounterpart ? counterpart.Element3 : booking.Element3;
            string element4 = isCounterpart ? counterpart.Element4 : booking.Element4;

            // Defined the dc flag
            int dcFlag = isCounterpart ? -1 : 1;
            // Three conditions each negate the flag: counterpart line, credit booking, negative
            // booking amount. For a credit booking with a positive amount, the own line gives
            // 1·-1·1 = -1 and writes '-', while the counterpart gives -1·-1·1 = +1 and writes '+'.
            dcFlag *= booking.DCFlag == DCFlagType.Credit ? -1 : 1;
            dcFlag *= booking.Amount < 0 ? -1 : 1;

            // XE Soreco always has amounts as absolute - sign is given with debit/credit flag
            long absoluteCurrAmount = Math.Abs(isCounterpart ? counterpart.Amount : booking.Amount);
            // The absolute amount is converted to the key currency by the helper. Both amounts are
            // zero-padded to 17 digits below.
            long absoluteCHFAmount = ExportHelper.AmountToKeyCurrency(absoluteCurrAmount, booking.Currency);

            sb.Append("IID02");
            sb.AppendFormat("{0:d5}", clientId);
            // Both counters are post-incremented, so this line gets the current values and the
            // next line gets the following ones.
            sb.AppendFormat("{0:d11}", itemNumber++);
            sb.AppendFormat("{0:d5}", lineNumber++);
            sb.Append(this.formatText(account.AccountNo, 15, false));
            sb.AppendFormat("{0,-20}", "");
            sb.Append(booking.Currency);
            sb.AppendFormat("{0:d17}", absoluteCurrAmount);
            sb.AppendFormat("{0:d17}", absoluteCHFAmount);
            sb.AppendFormat("{0,-17}", "");
            sb.Append(dcFlag > 0 ? "+" : "-");
            sb.AppendFormat("{0,-12}", "");
            sb.AppendFormat("{0,-12}", "");
            // Only the booking text may be cut to fit 50 characters; account, element2, element3
            // and element4 make formatText throw when too long.
            sb.Append(this.formatText(booking.BookingText, 50, true));
            sb.AppendFormat("{0,-11}", "");
            sb.AppendFormat("{0,-11}", "");
            sb.AppendFormat("{0,-10}", "");
            sb.Append(this.formatText(element3, 50, false));
            sb.AppendFormat("{0,-11}", "");
            sb.Append(this.formatText(element2, 10, false));
            sb.AppendFormat("{0,-11}", "");
            sb.AppendFormat("{0,-10}", "");
            sb.AppendFormat("{0,-11}", "");
            sb.AppendFormat("{0,-11}", "");
            sb.AppendFormat("{0,-12}", "");
            sb.AppendFormat("{0,-12}", "");
            sb.AppendFormat("{0,-11}", "");
            sb.AppendFormat("{0,-20}", "");
            sb.AppendFormat("{0,-11}", "");
            sb.Append(this.formatText(element4, 10, false));
            sb.AppendFormat("{0,-10}", "");
            sb.AppendFormat("{0,-10}", "");
            sb.AppendFormat("{0,-11}", "");
            sb.AppendFormat("{0,-10}", "");
            sb.AppendFormat("{0,-11}", "");
            sb.AppendFormat("{0,-10}", "");

            // The VAT block is 74 characters either way: 2+10+11+5+14+7+8+17 when a code exists
            // (as long as the code fits in five characters), or 74 spaces otherwise. This keeps
            // the trailing padding starting at the same column.
            if (vatCode != null)
            {
                // calculate vat amount from given absolute currency amount
                long absoluteVATAmount = ExportHelper.GeAmountVAT(absoluteCurrAmount, vatCode, false);

                // Input VAT codes write 10; any other type writes 20.
                sb.Append(vatCode.VATType == VATType.Input ? "10" : "20");
                sb.AppendFormat("{0,-10}", "");
                sb.AppendFormat("{0,-11}", "");
                sb.AppendFormat("{0,-5}", vatCode.Code);
                sb.AppendFormat("{0,-14}", "");
                sb.AppendFormat("{0,-7}", "");
                sb.AppendFormat("{0,-8}", "");
                sb.AppendFormat("{0:d17}", absoluteVATAmount);
            }
            else
            {
                sb.AppendFormat("{0,-74}", "");
            }

            sb.AppendFormat("{0,-465}", "");
            sb.AppendLine();
        }

        #region Util methods

        private string formatDate(DateTime date)
        {
            return date.ToString("yyyyMMdd");
        }

        // Pads with spaces to exactly maxLength. Longer values are cut only when allowCut is set;
        // otherwise the exception names the value and the limit.
        private string formatText(string value, int maxLength, bool allowCut)
        {
            if (value.Length > maxLength)
            {
                if (allowCut)
                {
                    return value.Substring(0, maxLength);
                }
                else
                {
                    throw new Exception(string.Format("Value '{0}' has to many characters. Allowed are only {1} characters.", value, maxLength));
                }
            }
            else
            {
                return value.PadRight(maxLength, ' ');
            }
        }

        // Uses the booking's voucher number when it is set. An empty one takes the next running
        // index, so the first two bookings without a number get 1 and 2, and bookings that have a
        // number do not advance it.
        private String getVoucherNumber(Booking booking)
        {
            String result = booking.VoucherNumberString;
            if (result == String.Empty)
            {
                result = (voucherIndex++).ToString();
            }

            return result;
        }

        #endregion
    }

}
