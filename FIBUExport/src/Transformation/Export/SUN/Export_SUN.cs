/*
 * Builds a fixed-width text export of bookings and payments, and supplies string helpers that pad
 * or cut values to exact field widths. `run` keeps two buffers. The credit buffer starts with a
 * version header. For every detail booking, `exportBooking` appends one record to the credit
 * buffer and one to the debit buffer, with fields in the same order and widths. When saved, the
 * whole credit buffer is written ahead of the whole debit buffer, so the file holds the header,
 * then all credit records, then all debit records.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using FIBUExport.Common;
using FIBUExport.Configuration;
using FIBUExport.Resources;

namespace FIBUExport.Transformation.Export.SUN
{
    [ExportInfo(true, "SUN", "D903F5D7-0268-483b-9FEA-54371307FF9F", ".ndf", ExportGroup.SUN, VATExportType.Single),
    MandatoryElements(1, "S231"),
    OptionalElements(new int[] { 2, 3 }, "S232", "S944"),
    FreeElements(4, 5),
    ExportSpeciality(ExpSpecType.LoaderRequired)]
    public class SunExport : Export
    {
        // Holds the version header and every credit-side record; it is recreated on each run and
        // written to the file before the debit buffer.
        private StringBuilder sbcredit;
        // Holds every debit-side record; each record here pairs with the credit record appended
        // for the same detail booking.
        private StringBuilder sbdebit;

        /// <summary>
        /// Creates a new instance of type SUNExport.
        /// </summary>
        public SunExport()
            : base()
        { }

        public override void run(string filename, bool saveFile, List<MessageObject> resultMessages)
        {
            sbcredit = new StringBuilder();
            sbdebit = new StringBuilder();

            // The header goes only into the credit buffer, which is written first, so it becomes
            // the first line of the file.
            sbcredit.Append("VERSION                         42601");
            sbcredit.AppendLine();

            // Plain bookings are exported first, skipping those flagged `Ignore`.
            foreach (Booking booking in strategy.Bookings.Cast<Booking>().Where((booking) => !booking.Ignore))
                exportBooking(booking, resultMessages);

            // Each payment contributes its attached booking, again skipping ignored ones, so
            // payment records follow the booking records in both buffers.
            foreach (Booking booking in strategy.Payments.Cast<Payment>().Select((payment) => payment.Booking).Where((booking) => !booking.Ignore))
                exportBooking(booking, resultMessages);

            if (saveFile)
            {
                // Nothing is written when `saveFile` is false, but both buffers and the result
                // messages are still filled.
                StreamWriter sw = new StreamWriter(filename);
                sw.Write(sbcredit.ToString());
                sw.Write(sbdebit.ToString());
                sw.Flush();
                sw.Close();
            }
        }

        private void exportBooking(Booking booking, ICollection<MessageObject> resultMessages)
        {
            ExportHelper.SanityChecks(booking, this);

            foreach (DetailBooking db in booking.DetailBookings)
            {
                // Konto
                if (db.Amount > 0)
                {
                    // A positive detail amount puts the header's element-1 account on the debit
                    // line and the detail's on the credit line. A zero or negative amount swaps
                    // them. Both accounts are cut or space-padded to 10 characters.
                    sbdebit.Append((booking.Element1.AccountNo.FixedLength(10)));
                    sbcredit.Append((db.Element1.AccountNo.FixedLength(10)));
                }
                else
                {
                    sbcredit.Append((booking.Element1.AccountNo.FixedLength(10)));
                    sbdebit.Append((db.Element1.AccountNo.FixedLength(10)));
                }


                // Verarbeitungskreis
                sbdebit.Append((" ".FixedLength(5)));
                // The 5-character field after the account is left blank on both lines.
                sbcredit.Append((" ".FixedLength(5)));

                sbdebit.Append(((booking.BookingDate.ToString("yyyy") + "0" + booking.BookingDate.ToString("MM")).FixedLength(7)));
                // The period is the four-digit year, a literal 0 and the two-digit month, which is
                // always exactly 7 characters, so `FixedLength` neither pads nor cuts it.
                sbcredit.Append(((booking.BookingDate.ToString("yyyy") + "0" + booking.BookingDate.ToString("MM")).FixedLength(7)));

                // Datum
                sbdebit.Append((booking.BookingDate.ToString("yyyyMMdd").FixedLength(8)));
                // The booking date as `yyyyMMdd` already fills the 8-character field.
                sbcredit.Append((booking.BookingDate.ToString("yyyyMMdd").FixedLength(8)));

                sbdebit.Append(("  "));
                sbcredit.Append(("  "));

                // Buchungsart
                sbdebit.Append(("M"));
                // Both lines use the same one-character type `M`.
                sbcredit.Append(("M"));

                sbdebit.Append((" ".FixedLength(7)));
                sbcredit.Append((" ".FixedLength(7)));

                sbdebit.Append((" ".FixedLength(7)));
                sbcredit.Append((" ".FixedLength(7)));


                // Betrag
                sbdebit.Append(((Math.Abs(db.Amount)) + "0").FixedLength(18, '0', false));
                // Both lines carry the absolute detail amount, so the sign shows only in the D/C
                // marker. A literal "0" is appended to the amount text, which is then
                // right-aligned and zero-filled to 18 characters. For example, a value printed as
                // "125" becomes "1250" and then "000000000000001250". Longer text keeps its last
                // 18 characters.
                sbcredit.Append(((Math.Abs(db.Amount)) + "0").FixedLength(18, '0', false));

                // Art
                sbdebit.Append(("D"));
                // The debit line is marked "D" and the credit line "C", independent of the account
                // swap above.
                sbcredit.Append(("C"));

                // HWS
                sbdebit.Append((" "));
                sbcredit.Append((" "));

                sbdebit.Append(("GJ").FixedLength(5)); // mwstproz
                // Both lines carry the constant "GJ", space-padded to 5 characters.
                sbcredit.Append(("GJ").FixedLength(5)); // mwstproz

                // mwstbetrag eigene berechnung
                sbdebit.Append((" ").FixedLength(5));
                sbcredit.Append((" ").FixedLength(5));

                // Buchungstxt
                string desc = db.BookingText;
                // The detail's booking text is cut to 15 characters, and `FixedLength` then
                // space-pads shorter text so the field is always 15 wide.
                if (desc.Length > 15)
                {
                    desc = desc.Substring(0, 15);
                }
                sbdebit.Append((desc.FixedLength(15)));
                sbcredit.Append((desc.FixedLength(15)));

                // symbol langtext
                sbdebit.Append((" ".FixedLength(25)));
                // From here on, most fields are constant blanks or zero runs. Their literal
                // lengths set the column positions of every later field, so changing one string's
                // length shifts the rest of the record.
                sbcredit.Append((" ".FixedLength(25)));

                sbdebit.Append("00000000");
                sbcredit.Append("00000000");

                sbdebit.Append("0000000"); 
                sbcredit.Append("0000000"); 

                sbdebit.Append("00000000"); 
                sbcredit.Append("00000000");

                sbdebit.Append("      ");
                sbcredit.Append("      ");

                sbdebit.Append("         ");
                sbcredit.Append("         ");

                sbdebit.Append("        ");
                sbcredit.Append("        ");

                sbdebit.Append("       ");
                sbcredit.Append("       ");

                sbdebit.Append(" ");
                sbcredit.Append(" ");

                sbdebit.Append("          ");
                sbcredit.Append("          ");


                sbdebit.Append("     ");
                sbcredit.Append("     ");

                sbdebit.Append("     ");
                sbcredit.Append("     ");

                sbdebit.Append("000000000000000000"); // openikasso
                sbcredit.Append("000000000000000000"); // openikasso

                sbdebit.Append("000000000000000000"); // openfremdw
                sbcredit.Append("000000000000000000"); // openfremdw

                sbdebit.Append("2"); //ruft
                sbcredit.Append("2"); //ruft

                sbdebit.Append("     "); // mahnschl
                sbcredit.Append("     "); // mahnschl

                sbdebit.Append("    "); // zahlbed
                sbcredit.Append("    "); // zahlbed

                sbdebit.Append(" "); // mahnbesch
                sbcredit.Append(" "); // mahnbesch
                sbdebit.Append(" "); // mahnabte
                sbcredit.Append(" "); // mahnabte
                sbdebit.Append(" "); // status
                sbcredit.Append(" "); // status
                sbdebit.Append(" "); // status2
                sbcredit.Append(" "); // status2

                sbdebit.Append("               ");
                sbcredit.Append("               ");

                // The element-2 value follows the same sign rule as the accounts: for a positive
                // amount the header's value goes on the debit line and the detail's on the credit
                // line, otherwise they swap. A null value becomes 15 spaces through `FixedLength`.
                if (db.Amount > 0)
                {
                    sbdebit.Append((booking.Element2.FixedLength(15)));
                    sbcredit.Append((db.Element2.FixedLength(15)));

                }
                else
                {
                    sbcredit.Append((booking.Element2.FixedLength(15)));
                    sbdebit.Append((db.Element2.FixedLength(15)));
                }
                sbdebit.Append("               ");
                sbcredit.Append("               ");
                sbdebit.Append("               ");
                sbcredit.Append("               ");
                sbdebit.Append("               ");
                sbcredit.Append("               ");
                // A constant "999", left-aligned and space-padded to 15 characters, is written on
                // both lines.
                sbdebit.Append(("999").FixedLength(15));
                sbcredit.Append(("999").FixedLength(15));
                sbdebit.Append("               ");
                sbcredit.Append("               ");
                sbdebit.Append("               ");
                sbcredit.Append("               ");
                sbdebit.Append("               ");
                sbcredit.Append("               ");
                sbdebit.Append("               ");
                sbcredit.Append("               ");

                sbdebit.Append("        "); // zeichen 
                sbcredit.Append("        "); // zeichen

                sbdebit.Append(" "); // codeumsatzsteuer
                sbcredit.Append(" "); // codeumsatzsteuer

                // A run of 112 spaces is written through `FixedLength` instead of a literal.
                sbdebit.Append((" ".FixedLength(112))); // fillter
                sbcredit.Append((" ".FixedLength(112))); // fillter


                sbdebit.Append(" "); // devisenkurs
                sbcredit.Append(" "); // devisenkurs

                sbdebit.Append("     "); // kurztxt
                sbcredit.Append("     "); // kurztxt

                sbdebit.Append("   "); // ersatzkonto
                sbcredit.Append("   "); // ersatzkonto

                sbdebit.Append("               "); // fillter
                sbcredit.Append("               "); // filler

                sbdebit.Append("   "); // anlbschl
                sbcredit.Append("   "); // anlbschl

                sbdebit.Append("        "); // query
                sbcredit.Append("        "); // query

                sbdebit.Append((" ").FixedLength(77));
                sbcredit.Append((" ").FixedLength(77));

                // Each detail booking ends exactly one line in each buffer, which keeps the credit
                // and debit sections the same length.
                sbdebit.AppendLine();
                sbcredit.AppendLine();

                // The info message is added once per detail booking, so a booking with three
                // detail bookings yields three identical messages. Each states whether the posting
                // is compound, the detail count and the booking's formatted total.
                StringBuilder sbErr = new StringBuilder();
                sbErr.Append(Resource.GetString("S133") + ": ");
                sbErr.Append(String.Format("{0,-18} ", booking.Posting == PostingType.Compound ? Resource.GetString("S770") : Resource.GetString("S769"))); // Stammdaten oder zusammengesetzte Buchung
                sbErr.Append(", " + String.Format(Resource.GetString("S767"), booking.DetailBookings.Count));
                sbErr.Append(", " + String.Format(Resource.GetString("S768"), booking.FormattedAmount));
                resultMessages.Add(new InfoMessage(Classification.INFORMATION, Resource.GetString("S043"), sbErr.ToString()));
            }
        }
    }

    static class ExtensionMethods
    {
        /// <summary>
        /// Returns the substring from the end of the <paramref name="s"/>string.
        /// </summary>
        /// <param name="s">The string.</param>
        /// <param name="maxLength">The length.</param>
        /// <returns>The substring.</returns>
        public static string LimitLeft(this string s, int maxLength)
        {
            // Negative lengths are rejected. A null string, or one no longer than `maxLength`, is
            // returned unchanged.
            if (maxLength < 0) throw new ArgumentException("Negative length not allowed", "maxLength");
            if (s == null || s.Length <= maxLength) return s;
            // Keeps the last `maxLength` characters. For example, "12345" with length 3 gives
            // "345".
            return s.Substring(s.Length - maxLength, maxLength);
        }

        /// <summary>
        /// Returns the substring from the start of the <paramref name="s"/>string.
        /// </summary>
        /// <param name="s">The string.</param>
        /// <param name="maxLength">The length.</param>
        /// <returns>The substring.</returns>
        public static string LimitRight(this string s, int maxLength)
        {
            if (maxLength < 0) throw new ArgumentException("Negative length not allowed", "maxLength");
            if (s == null || s.Length <= maxLength) return s;
            // Keeps the first `maxLength` characters. For example, "12345" with length 3 gives
            // "123".
            return s.Substring(0, maxLength);
        }

        /// <summary>
        /// Creates a string with given length.
        /// </summary>
        /// <param name="s">The string.</param>
        /// <param name="maxLength">The length.</param>
        /// <param name="paddingChar">The padding character.</param>
        /// <param name="leftAligned">Aligned to the left (<c>true</c>) or right (<c>false</c>).</param>
        /// <returns>The padded string.</returns>
        public static string FixedLength(this string s, int maxLength, char paddingChar = ' ', bool leftAligned = true)
        {
            // Null is treated as empty, so the result is always exactly `maxLength` characters.
            // Left-aligned keeps the start and pads on the right; otherwise the end is kept and
            // padding goes on the left. For example, "7" with length 3, '0' and right alignment
            // gives "007".
            string sResult = (s ?? string.Empty);
            if (leftAligned) return sResult.LimitRight(maxLength).PadRight(maxLength, paddingChar);
            else return sResult.LimitLeft(maxLength).PadLeft(maxLength, paddingChar);
        }
    }
}
