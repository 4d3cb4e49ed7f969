/*
 * Shared building blocks for the CSV exports. AppendCsv writes one cut, quoted and
 * separator-terminated cell; IsInverseBooking decides from the booking's debit flag and the
 * detail's sign which side is written first. The ApplyElements overloads write the six side
 * columns used by GenericCSVExport20, and SafeAppend replaces semicolons before appending. Each
 * method appends to a builder the caller owns and keeps no state of its own.
 */
using System;
using System.Linq;
using System.Text;
using FIBUExport.Resources;
using FIBUExport.Common;
using FIBUExport.Configuration;

namespace FIBUExport.Transformation.Export.GenericCSVExport
{
    public static class GenericCsvHelper
    {
        /// <summary>
        /// Every cell ends with the separator. A null value throws. Example: maxLength 5 with
        /// "a;b\"cdef" gives "\"a;b\"\"c\"" (cut, then doubled and quoted).
        /// </summary>
        public static StringBuilder AppendCsv(this StringBuilder sb, object value, int maxLength = 50, char separator = ';')
        {
            var cell = value.ToString();

            if (cell.Length > maxLength)
            {
                cell = cell.Substring(0, maxLength);
            }

            // Quoting only happens when the separator occurs, so a cell with quotes but no
            // separator is written unchanged.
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
        public static bool IsInverseBooking(Booking booking, DetailBooking detailBooking)
        {
            var inversedBooking = false;

            // A detail amount of zero makes the row inverse only when the booking is not a debit.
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

        public static void ApplyElements(StringBuilder sb, Booking booking)
        {
            // Six cells: integer account type, account number, then elements 2 to 5.
            sb.Append((int)booking.Element1.AccountType);
            sb.Append(';');
            sb.SafeAppend(booking.Element1.AccountNo);
            sb.Append(';');
            sb.SafeAppend(booking.Element2);
            sb.Append(';');
            sb.SafeAppend(booking.Element3);
            sb.Append(';');
            sb.SafeAppend(booking.Element4);
            sb.Append(';');
            sb.SafeAppend(booking.Element5);
            sb.Append(';');
        }
        public static void ApplyElements(StringBuilder sb, DetailBooking detailBooking)
        {
            sb.Append((int)detailBooking.Element1.AccountType);
            sb.Append(';');
            sb.SafeAppend(detailBooking.Element1.AccountNo);
            sb.Append(';');
            sb.SafeAppend(detailBooking.Element2);
            sb.Append(';');
            sb.SafeAppend(detailBooking.Element3);
            sb.Append(';');
            sb.SafeAppend(detailBooking.Element4);
            sb.Append(';');
            sb.SafeAppend(detailBooking.Element5);
            sb.Append(';');
        }

        /// <summary>
        /// Each ';' becomes ',' so a value never opens an extra column; a null value appends
        /// nothing.
        /// </summary>
        public static void SafeAppend(this StringBuilder sb, string value)
        {
            if (value != null && value.Contains(";"))
            {
                value = value.Replace(";", ",");
            }

            sb.Append(value);
        }
    }
    // -------------------------------------------------------------------------
}
