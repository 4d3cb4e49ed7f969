/*
 * Writes Pro-Concept fixed-width text in which every detail booking becomes a group of three
 * lines. The group is a 01 header line, then a 03 entry line for the booking's own account, then a
 * 03 contra-entry line for the detail's account. run keeps a running counter that numbers each
 * group and is repeated in all three of its lines. appendBooking03Part1 and appendBooking03Part2
 * mirror each other and swap the debit and credit columns. stringFormer pads every field, with
 * blanks on the right for text and zeros on the left for numbers. An info message is added for
 * each detail booking rather than for each booking, and the file is written as ASCII only when
 * saveFile is set.
 */
using FIBUExport.Common;
using FIBUExport.Configuration;
using FIBUExport.Resources;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace FIBUExport.Transformation.Export.ProConceptTXTExport
{
	/// <summary>
	/// Transforms the booking data of FIBU into fixed-width text data
	/// </summary>
	[ExportInfo(true, "Pro-Concept TXT", "54941B17-3CA0-4ae2-A7B5-5DEDA74C83C9",
	".txt", ExportGroup.ProConcept, VATExportType.Single)]
	[MandatoryElements(1, "S231")]
	[OptionalElements(new int[] { 2, 4, 5 }, new string[] { "S232", "S944", "S139" })]
	[ExportSpeciality()]

	public class ProConceptTXTExport : Export
	{
		#region enums

		private enum entryType
		{
			entry = 1,
			contraEntry = 0
		}

		private enum stringType
		{
			alphanumeric = 0,
			numeric = 1
		}

		#endregion

		#region Constructors

		public ProConceptTXTExport()
		{
		}
		#endregion

		#region Export-Methods

		public override void run(string filename, bool saveFile, List<MessageObject> resultMessages)
		{
			StringBuilder sb = new StringBuilder(5000); //atleast enough space for 10 lines...
			// Starts at 1 and goes up once for each detail booking, not once for each booking, so
			// a booking with three details uses the numbers 1, 2 and 3.
			int lineCounter = 1;

			foreach (Booking booking in strategy.Bookings)
			{
				if (!booking.Ignore)
				{
					ExportHelper.SanityChecks(booking, this);
					foreach (DetailBooking detailBooking in booking.DetailBookings)
					{
						//booking header-line (1)
						sb.Append("01");
						sb.Append(stringFormer(lineCounter.ToString(), 30, stringType.alphanumeric));
						sb.Append(stringFormer(booking.Element5, 10, stringType.alphanumeric));
						// The header carries the date of the export run, while the two dates at
						// the end of the line are the detail's booking date.
						sb.Append(DateTime.Now.ToString("yyyyMMdd"));
						sb.Append(booking.Element1.Currency);
						// Subtracts the booking's VAT on this detail's amount, as the 03 part 1 line does.
						long netAmount = detailBooking.Amount - ExportHelper.GeAmountVAT(detailBooking.Amount, booking.VATCode, booking.VATExclusive);
						sb.Append(stringFormer(netAmount.ToString(), 18, stringType.numeric));
						// The business year identifier is looked up from the detail's booking date
						// and fitted into 5 characters.
						sb.Append(stringFormer(FibuSyncConfiguration.Instance.BusinessYearPool.GetBusinessYearIdentifier(
							detailBooking.BookingDate), 5, stringType.alphanumeric));
						sb.Append(' ', 20); //no GUID
						sb.Append(' ', 30);
						sb.Append(' ', 30);
						sb.Append(' ', 30);
						// The fixed flags and the zero block keep the header at its full width
						// even though they carry no booking data.
						sb.Append('0'); //always clickbooking
						sb.Append('0', 27);
						sb.Append(detailBooking.BookingDate.ToString("yyyyMMdd"));
						sb.Append(detailBooking.BookingDate.ToString("yyyyMMdd"));
						sb.Append("\r\n");

						//booking entry/counterentry (03) consist of two lines
						appendBooking03Part1(sb, booking, detailBooking, lineCounter, 1);
						// The literal entry-type flags 1 and 0 go into the single character after
						// the group number. This marks the first line as the entry and the second
						// as the contra-entry.
						appendBooking03Part2(sb, booking, detailBooking, lineCounter, 0);
						lineCounter++;

						//write summary to resultMessages
						StringBuilder sbMessage = new StringBuilder();
						// The summary describes the whole booking but is built inside the detail
						// loop, so a booking with n details adds n identical messages.
						sbMessage.Append(Resource.GetString("S133") + ": "); // Buchungsart
						sbMessage.Append(string.Format("{0,-18} ", (booking.Posting == PostingType.Compound ? Resource.GetString("S770") : Resource.GetString("S769"))));
						sbMessage.Append(", " + string.Format(Resource.GetString("S767"), booking.DetailBookings.Count)); // Anzahl der Positionen
						sbMessage.Append(", " + string.Format(Resource.GetString("S768"), booking.FormattedAmount)); // Summe der Positionen

						resultMessages.Add(new InfoMessage(
							Classification.INFORMATION, Resource.GetString("S043"), sbMessage.ToString()));
					}
				}
			}

			//save datastream
			//--------------------------------------
			if (saveFile)
			{
				// With ASCII encoding, characters outside 7-bit ASCII, such as umlauts in booking
				// texts, are written as question marks.
				StreamWriter fileForExport = new StreamWriter(filename, false, System.Text.Encoding.ASCII);
				fileForExport.Write(sb.ToString());
				fileForExport.Flush();
				fileForExport.Close();
			}
		}


		#endregion // Export-Methods

		#region Private Methods

		// Writes the entry line from the booking's own account, Element4, VAT code and Element2,
		// using the detail's text and amount. A debit puts the amount in the first 18-digit column
		// and zeros in the second, and a credit does the reverse.
		private void appendBooking03Part1(StringBuilder sb, Booking booking, DetailBooking detailBooking, int i, short entryType)
		{
			sb.Append("03");
			sb.Append(stringFormer(i.ToString(), 30, stringType.alphanumeric));
			sb.Append(entryType.ToString());
			sb.Append(stringFormer(booking.Element1.AccountNo, 10, stringType.alphanumeric));
			sb.Append(stringFormer(booking.Element4, 10, stringType.alphanumeric));
			if (booking.VATRequired)
			{
				sb.Append(stringFormer(booking.VATCode.Code, 10, stringType.alphanumeric));
			}
			else
			{
				sb.Append(' ', 10);
			}

			sb.Append(' ', 10); //no multi taxes supported

			sb.Append(stringFormer(booking.Element2, 10, stringType.alphanumeric));
			sb.Append(' ', 10);
			sb.Append(' ', 10);
			sb.Append(' ', 10);
			sb.Append(stringFormer(detailBooking.BookingText, 100, stringType.alphanumeric));
			sb.Append(booking.Element1.Currency);
			// VAT is derived from the detail amount using the booking's code and its exclusive
			// flag. The net amount is what remains and is written only when VAT applies.
			long amountVAT = ExportHelper.GeAmountVAT(detailBooking.Amount, booking.VATCode, booking.VATExclusive);
			long netAmount = detailBooking.Amount - amountVAT;
			if (booking.DCFlag == DCFlagType.Debet) // debit
			{
				sb.Append(stringFormer(detailBooking.Amount.ToString(), 18, stringType.numeric));
				sb.Append('0', 18);
			}
			else //credit
			{
				sb.Append('0', 18);
				sb.Append(stringFormer(detailBooking.Amount.ToString(), 18, stringType.numeric));
			}
			sb.Append('0', 18); //subAmount not implemented yet
			sb.Append('0', 18); //subAmount not implemented yet
			sb.Append('0', 18); //subAmount not implemented yet
			sb.Append('0', 18); //subAmount not implemented yet
			sb.Append('0', 12); //foreign currency not implemented yet
			sb.Append('0', 5); //exchange rate not implemented yet
			sb.Append('0'); //consolidation indiecator not implemented yet
			// Without VAT, all 45 tax digits are zero so that the line keeps its width.
			if (booking.VATRequired)
			{
				sb.Append(stringFormer(netAmount.ToString(), 18, stringType.numeric));
				sb.Append("100");
				// Dots are dropped from the rate's text before zero-padding. For example, a rate
				// text of 7.7 becomes 77 and then 000077.
				sb.Append(stringFormer(booking.VATCode.Rate.ToString().Replace(".", ""), 6, stringType.numeric));
				sb.Append(stringFormer(amountVAT.ToString(), 18, stringType.numeric));
			}
			else
			{
				sb.Append('0', 18);
				sb.Append('0', 3);
				sb.Append('0', 6);
				sb.Append('0', 18);
			}
			sb.Append("\r\n");
		}

		// Writes the contra-entry line from the detail's own account, Element4, VAT code and
		// Element2. Its amount goes in the opposite column to the entry line, so the two lines
		// balance.
		private void appendBooking03Part2(StringBuilder sb, Booking booking, DetailBooking detailBooking, int i, short entryType)
		{
			sb.Append("03");
			sb.Append(stringFormer(i.ToString(), 30, stringType.alphanumeric));
			sb.Append(entryType.ToString());
			sb.Append(stringFormer(detailBooking.Element1.AccountNo, 10, stringType.alphanumeric));
			sb.Append(stringFormer(detailBooking.Element4, 10, stringType.alphanumeric));
			if (detailBooking.VATRequired)
			{
				sb.Append(stringFormer(detailBooking.VATCode.Code, 10, stringType.alphanumeric));
			}
			else
			{
				sb.Append(' ', 10);
			}

			sb.Append(' ', 10); //no multi taxes supported

			sb.Append(stringFormer(detailBooking.Element2, 10, stringType.alphanumeric));
			sb.Append(' ', 10);
			sb.Append(' ', 10);
			sb.Append(' ', 10);
			sb.Append(stringFormer(detailBooking.BookingText, 100, stringType.alphanumeric));
			sb.Append(detailBooking.Element1.Currency);
			// Unlike the entry line, VAT here comes from the detail booking's own code through
			// GetAmountVAT(false).
			long netAmount = detailBooking.Amount - detailBooking.GetAmountVAT(false);
			if (booking.DCFlag == DCFlagType.Debet) // debit -> contraentry has to be credit
			{
				sb.Append('0', 18);
				sb.Append(stringFormer(detailBooking.Amount.ToString(), 18, stringType.numeric));
			}
			else //credit -> contraentry has to be debit
			{
				sb.Append(stringFormer(detailBooking.Amount.ToString(), 18, stringType.numeric));
				sb.Append('0', 18);
			}
			sb.Append('0', 18); //subAmount not implemented yet
			sb.Append('0', 18); //subAmount not implemented yet
			sb.Append('0', 18); //subAmount not implemented yet
			sb.Append('0', 18); //subAmount not implemented yet
			sb.Append('0', 12); //foreign currency not implemented yet
			sb.Append('0', 5); //exchange rate not implemented yet
			sb.Append('0'); //consolidation indiecator not implemented yet
			if (detailBooking.VATRequired)
			{
				sb.Append(stringFormer(netAmount.ToString(), 18, stringType.numeric));
				sb.Append("100");
				sb.Append(stringFormer(detailBooking.VATCode.Rate.ToString().Replace(".", ""), 6, stringType.numeric));
				sb.Append(stringFormer(detailBooking.GetAmountVAT(false).ToString(), 18, stringType.numeric));
			}
			else
			{
				sb.Append('0', 18);
				sb.Append('0', 3);
				sb.Append('0', 6);
				sb.Append('0', 18);
			}
			sb.Append("\r\n");
		}

		// The text is cut to length before any padding, so a numeric string longer than the field
		// loses its trailing digits before it is parsed.
		private string stringFormer(string text, int length, stringType type)
		{
			StringBuilder sb = new StringBuilder(length);

			if (text.Length > length)
			{
				text = text.Substring(0, length);
			}

			//alphanumeric -> right filled with blanks, numeric -> left filled with zeros
			if (type == stringType.alphanumeric)
			{
				// Alphanumeric example: "AB" with length 5 becomes "AB" followed by three blanks.
				sb.Append(text);
				sb.Append(' ', length - text.Length);
			}
			else
			{
				// Numeric examples: "123" with length 6 becomes 000123, and "-42" becomes -00042,
				// with the minus sign taking the first place.
				int numvalue = 0;
				if (Int32.TryParse(text, out numvalue))
				{
					if (numvalue < 0)
					{
						sb.Append("-");
						sb.Append('0', length - (Math.Abs(numvalue).ToString().Length + 1));
					}
					else
					{
						sb.Append('0', length - Math.Abs(numvalue).ToString().Length);
					}
					sb.Append(Math.Abs(numvalue).ToString());
				}
				else
				{
					//numeric values have to be left zero filled: "this should never happen" case
					sb.Append(text);
					// Text that does not parse as Int32 is padded with blanks instead. This
					// includes long amounts beyond the Int32 range and decimal text.
					sb.Append(' ', length - text.Length);
				}
			}

			return sb.ToString();
		}

		#endregion
	}
}
