using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using FIBUExport.Configuration;
using FIBUExport.Common;
using FIBUExport.Resources;

namespace FIBUExport.Transformation.Export.MesserliExport
{
    /// <summary>
    /// Class Receipt Data (RECHART) - Characteristic of the bookings
    /// </summary>
    public class RECHART
    {
        /// <summary>
        /// Booking is without VAT for on both sides credit and debet
        /// </summary>
        public const string VAT_WITHOUT = "0";

        /// <summary>
        /// Booking is VAT-Inclusive
        /// </summary>
        public const string VAT_INCLUSIVE = "1";

        /// <summary>
        /// Bookings is VAT-Exlusive
        /// </summary>
        public const string VAT_EXCLUSIVE = "2";

    }

    /// <summary>
    /// Class VAT forcast entry
    /// </summary>
    public class MUTCODE
    {
        /// <summary>
        /// VAT is not entered
        /// </summary>
        public const string NOT_BOOKED = "0";

        /// <summary>
        /// VAT is entered, used for VAT-Inclusive and VAT-Exkusive
        /// </summary>
        public const string BOOKED = "1";
    }

    /// <summary>
    /// Class Types - Types of receipt transactions.
    /// </summary>
    public class TYP
    {
        /// <summary>
        /// Expenses
        /// </summary>
        public const string EXPENSES = "1";

        /// <summary>
        /// Proceeds
        /// </summary>
        public const string PROCEEDS = "2";

    }


    /// <summary>
    /// Export class.
    /// </summary>
    [ExportInfo
        (true,
          "Messerli FIBU",
          "D5B3C795-9DD4-4efb-8BF2-6C45320854DF",
          ".txt",
          ExportGroup.Messerli,
          VATExportType.Single),
    MandatoryElements(1, "S231"),
    OptionalElements(2, "S232"),
    ExportSpeciality(Configuration.ExpSpecType.SingelCurrRequired)]
    public class MesserliExport : Export
    {
        /// <summary>
        /// Lines are built in this field, which is cleared at the start of each run.
        /// </summary>
        StringBuilder sb = new StringBuilder();
        /// <summary>
        /// Fields inside a line are split by this character; FormatText is applied to the free-text
        /// fields written below.
        /// </summary>
        private char seperator = ';';

        /// <summary>
        /// Constructor.
        /// </summary>
        public MesserliExport()
        {
        }

        /// <summary>
        /// Runs the transformation to Messerli-Export.
        /// </summary>
        /// <param name="filename">The target filename.</param>
        /// <param name="resultMessages">Result information object.</param>
        public override void run(string filename, bool saveFile, List<MessageObject> resultMessages)
        {
            // The data is built even when saveFile is false, so checks and info messages still
            // happen as a dry run.
            string data = CreateBookings(strategy.Bookings, resultMessages);
            if (saveFile)
            {
                // Encoding.Default writes in the machine's ANSI code page, not UTF-8; existing
                // files are overwritten.
                StreamWriter writer = new StreamWriter(filename, false, Encoding.Default);
                writer.Write(data);
                writer.Flush();
                writer.Close();
            }
        }

        /// <summary>
        /// Creates the bookings.
        /// </summary>
        /// <param name="bookings">Booking.</param>
        /// <param name="resultMessages">Result information object.</param>
        /// <returns>A string containing the resulting transformation.</returns>
        private string CreateBookings(System.Collections.ArrayList bookings, List<MessageObject> resultMessages)
        {
            sb.Length = 0;
            foreach (Booking booking in bookings)
            {
                if (booking.Ignore == false)
                {
                    ExportHelper.SanityChecks(booking, this);
                    createPosting(booking);
                    resultMessages.Add(ExportHelper.GetInfoMessage(booking));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Creates a booking line.
        /// </summary>
        /// <param name="booking">Booking.</param>
        private void createPosting(Booking booking)
        {
            // Only the first detail booking is exported; the sanity checks are expected to reject
            // bookings it cannot handle, and an empty detail list would throw here.
            DetailBooking detailBooking = booking.DetailBookings[0];
            string debit = ExportHelper.GetDebit(booking.Element1.AccountNo,
                                                detailBooking.Element1.AccountNo, booking.Amount, booking.DCFlag);
            string credit = ExportHelper.GetCredit(booking.Element1.AccountNo,
                                                detailBooking.Element1.AccountNo, booking.Amount, booking.DCFlag);

            string debit2 = ExportHelper.GetDebit(booking.Element2,
                                                detailBooking.Element2, booking.Amount, booking.DCFlag);
            string credit2 = ExportHelper.GetCredit(booking.Element2,
                                                detailBooking.Element2, booking.Amount, booking.DCFlag);

            string typ = TYP.EXPENSES;
            // Whether it counts as proceeds depends only on the cost element landing on the credit
            // side; otherwise it is treated as expenses.
            if (credit2.Length > 0)
            {
                typ = TYP.PROCEEDS;
            }

            string vatcode = string.Empty;
            decimal rate = 0;
            string rechvattyp = RECHART.VAT_WITHOUT;
            // The main booking's VAT takes precedence; the detail's VAT is used only when the main
            // booking has none.
            if (booking.VATRequired)
            {
                vatcode = booking.VATCode.Code;
                rate = booking.VATCode.Rate;
                rechvattyp = booking.VATExclusive ? RECHART.VAT_EXCLUSIVE : RECHART.VAT_INCLUSIVE;
            }
            else if (detailBooking.VATRequired)
            {
                vatcode = detailBooking.VATCode.Code;
                rate = detailBooking.VATCode.Rate;
                rechvattyp = detailBooking.VATExclusive ? RECHART.VAT_EXCLUSIVE : RECHART.VAT_INCLUSIVE;
            }


            sb.Append(typ);
            sb.Append(seperator);
            sb.Append(ExportHelper.FormatText(debit));
            sb.Append(seperator);
            sb.Append(ExportHelper.FormatText(credit));
            sb.Append(seperator);
            // Only one of debit2 or credit2 is expected to be non-empty, so concatenating them
            // yields the single cost element.
            sb.Append(ExportHelper.FormatText(debit2 + credit2)); // Kostenstelle bzw. Kostenträger
            sb.Append(seperator);
            sb.Append(booking.BookingDate.ToString("dd.MM.yyyy"));
            sb.Append(seperator);
            sb.Append(ExportHelper.FormatText(booking.VoucherNumberString));
            sb.Append(seperator);
            // The sign is dropped; direction is carried by the debit and credit account columns.
            sb.Append(ExportHelper.FormatAmount(Math.Abs(booking.Amount)));
            sb.Append(seperator);
            sb.Append(ExportHelper.FormatText(vatcode));
            sb.Append(seperator);
            // Three decimals are always written, e.g. a rate of 7.7 becomes "7.700", using the
            // current culture's decimal separator.
            sb.Append(string.Format("{0:0.000}", rate));
            sb.Append(seperator);
            sb.Append(rechvattyp);
            sb.Append(seperator);
            sb.Append(ExportHelper.FormatText(detailBooking.BookingText, 100)); // auf 100 Zeichen trunkiert
            sb.Append(seperator);
            sb.Append(RECHART.VAT_WITHOUT); // ohne weitere Daten
            sb.AppendLine();
        }


    }
}
