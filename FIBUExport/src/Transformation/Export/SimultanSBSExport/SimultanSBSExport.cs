/*
 * Writes bookings as a line-based SBS text file. Each detail booking becomes one record: a header,
 * two account blocks, a pair of amount lines, two cost-center lines and the export date. run walks
 * the bookings that are not ignored and has addSourceAccountInfo and addDestinationAccountInfo
 * append the account blocks to the same StringBuilder. It also logs one info message per booking.
 * Parts of a line are joined with the brace-delimited separator constants, and the output is
 * written only when saveFile is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using FIBUExport.Common;
using FIBUExport.Configuration;
using FIBUExport.Configuration.VATCodeFolder;
using FIBUExport.Resources;
using FIBUExport.Transformation.Export.SesamExport;

namespace FIBUExport.Transformation.Export.SimultanSBSExport
{
	[ExportInfo(true, "Sage 200 / Simultan SBS", "2CE056E3-D880-480b-89FF-23961114A3FD", ".sbs", 
		ExportGroup.Sage, VATExportType.Dual)]
	[MandatoryElements(1, "S231")]
	[OptionalElements(2, "S232")]
	[ExportSpeciality(new ExpSpecType[] {ExpSpecType.LoaderRequired})]
	public class SimultanSBSExport : Export
	{
		public SimultanSBSExport()
		{
		}

		public override void run(string filename, bool saveFile, List<MessageObject> resultMessages)
		{
			// init StringBuilder 
			StringBuilder sb = new StringBuilder();

			// get the current date time
			DateTime dtNow = DateTime.Now;

			// The timestamp is taken once before the loop, so every record of a run ends with the
			// same date.
			foreach (Booking booking in strategy.Bookings) 
			{
				if (!booking.Ignore) 
				{
					ExportHelper.SanityChecks(booking, this);

					// Each detail booking gets its own record, so a booking with three detail
					// bookings yields three records, each repeating the booking's own account.
					foreach (DetailBooking subBooking in booking.DetailBookings) 
					{
						// header
						sb.Append("0");
						sb.AppendLine();
						// The voucher number comes from the detail booking, not from the parent
						// booking.
						sb.Append(subBooking.VoucherNumberString);
						sb.AppendLine();
						sb.Append(subBooking.BookingDate.ToString("yyyyMMdd"));
						sb.AppendLine();

						// link booking
						if (booking.DCFlag == DCFlagType.Credit) 
						{
							// For a credit booking the detail account block is written first; in
							// every other case the booking's own account block comes first.
							addDestinationAccountInfo(booking, subBooking, sb);
							addSourceAccountInfo(booking, subBooking, sb);
						}
						else 
						{
							addSourceAccountInfo(booking, subBooking, sb);
							addDestinationAccountInfo(booking, subBooking, sb);
						}
						// Adds a blank line after the two account blocks, each of which already
						// ends its own last line.
						sb.AppendLine();
	

						// linked bookings
						sb.Append("1");
						sb.AppendLine();

						// Both amount lines carry the same net value. VAT on the booking takes
						// precedence over VAT on the detail booking, and an amount flagged
						// VAT-exclusive is written as it stands.
						if (booking.VATRequired)
						{
							if (booking.VATExclusive)
							{
								sb.Append(ExportHelper.FormatAmount(subBooking.Amount));
								sb.AppendLine();
								sb.Append(ExportHelper.FormatAmount(subBooking.Amount));
								sb.AppendLine();
							}
							else
							{
								sb.Append(ExportHelper.FormatAmount(ExportHelper.GetAmountVATExclusive(subBooking.Amount, booking.VATCode, booking.VATExclusive)));
								sb.AppendLine();
								sb.Append(ExportHelper.FormatAmount(ExportHelper.GetAmountVATExclusive(subBooking.Amount, booking.VATCode, booking.VATExclusive)));
								sb.AppendLine();
							}					
						}
						else if (subBooking.VATRequired)
						{
							if (subBooking.VATExclusive)
							{
								sb.Append(ExportHelper.FormatAmount(subBooking.Amount));
								sb.AppendLine();
								sb.Append(ExportHelper.FormatAmount(subBooking.Amount));
								sb.AppendLine();
							}
							else
							{
								// Example: an Amount of 1000 with GetAmountVAT() returning 77
								// writes the formatted 923 on both lines.
								sb.Append(ExportHelper.FormatAmount(subBooking.Amount - subBooking.GetAmountVAT()));
								sb.AppendLine();
								sb.Append(ExportHelper.FormatAmount(subBooking.Amount - subBooking.GetAmountVAT()));
								sb.AppendLine();
							}					
						}
						else
						{
							sb.Append(ExportHelper.FormatAmount(subBooking.Amount));
							sb.AppendLine();
							sb.Append(ExportHelper.FormatAmount(subBooking.Amount));
							sb.AppendLine();
						}

						// cost center line
						if (booking.DCFlag == DCFlagType.Debit) 
						{
							// The cost-center order follows the account blocks: for a debit
							// booking the booking's Element2 comes first, otherwise the detail
							// booking's. A line is either Element2{<}{<}CALCULATE{>} or empty, so
							// the record keeps its line count.
							if (booking.RequiresCostCenter) 
							{
								sb.Append(booking.Element2);
								sb.Append(SUBFIELD_SEPARATOR);
								sb.Append(SUBFIELD_SEPARATOR);
								sb.Append("CALCULATE");
								sb.Append(FIELD_SEPARATOR);
							}
							sb.AppendLine();

							if (subBooking.RequiresCostCenter) 
							{
								sb.Append(subBooking.Element2);
								sb.Append(SUBFIELD_SEPARATOR);
								sb.Append(SUBFIELD_SEPARATOR);
								sb.Append("CALCULATE");
								sb.Append(FIELD_SEPARATOR);
							}
							sb.AppendLine();
						}
						else 
						{
							if (subBooking.RequiresCostCenter) 
							{
								sb.Append(subBooking.Element2);
								sb.Append(SUBFIELD_SEPARATOR);
								sb.Append(SUBFIELD_SEPARATOR);
								sb.Append("CALCULATE");
								sb.Append(FIELD_SEPARATOR);
							}
							sb.AppendLine();
							if (booking.RequiresCostCenter) 
							{
								sb.Append(booking.Element2);
								sb.Append(SUBFIELD_SEPARATOR);
								sb.Append(SUBFIELD_SEPARATOR);
								sb.Append("CALCULATE");
								sb.Append(FIELD_SEPARATOR);
							}
							sb.AppendLine();
						}

						// and last line: today's date
						sb.Append(dtNow.ToString("yyyyMMdd"));
						// Ends the date line and adds two blank lines between this record and the
						// next.
						sb.AppendLine();
						sb.AppendLine();
						sb.AppendLine();
					}

					// logging
					string strLog = string.Empty;
					// The log line holds a label, the posting kind left-aligned in 18 characters,
					// the detail-booking count and the formatted total.
					strLog += Resource.GetString("S133") + ": "; 
					strLog += string.Format("{0,-18} ", 
						(booking.Posting==PostingType.Compound? Resource.GetString("S770") : Resource.GetString("S769")));
					strLog += ", " + string.Format(Resource.GetString("S767"), booking.DetailBookings.Count);
					strLog += ", " + string.Format(Resource.GetString("S768"), booking.FormattedAmount); // formatted BIG amount

					resultMessages.Add(new InfoMessage(Classification.INFORMATION, Resource.GetString("S043"), strLog));
				}
			}

			// save buffered file
			if (saveFile) 
			{
				StreamWriter sw = new StreamWriter(filename, false, Encoding.Default);
				sw.Write(sb.ToString());
				sw.Flush();
				sw.Close();
			}
		}

		// Appends the block for the booking's own account with the booking text: account, text,
		// blank line, "1", one amount line, then a VAT segment line or an empty line.
		private void addSourceAccountInfo(Booking booking, DetailBooking detailBooking, StringBuilder sb)
		{
			sb.Append(booking.Element1.AccountNo);
			sb.AppendLine();
			sb.Append(booking.BookingText);
			sb.AppendLine();
			sb.AppendLine();

			// linked bookings
			sb.Append("1");
			sb.AppendLine();

			// With no VAT on the booking, a detail booking that has VAT contributes its amount
			// minus its VAT. Otherwise the full amount is written.
			if (!booking.VATRequired)
			{
				if (detailBooking.VATRequired)
				{
					// alles VAT-Exclusive
					sb.Append(ExportHelper.FormatAmount(detailBooking.Amount - detailBooking.GetAmountVAT()));
					sb.AppendLine();
				}
				else
				{
					// alles inklusive
					sb.Append(ExportHelper.FormatAmount(detailBooking.Amount));
					sb.AppendLine();
				}
			}

			// always export VAT with segmented lines for Source Account
			if (booking.VATRequired)
			{
				if (booking.VATExclusive)
				{
					sb.Append(ExportHelper.FormatAmount(detailBooking.Amount));
					sb.AppendLine();
				}
				else
				{
					sb.Append(ExportHelper.FormatAmount(ExportHelper.GetAmountVATExclusive(detailBooking.Amount, booking.VATCode, booking.VATExclusive)));
					sb.AppendLine();
				}					
				// The VAT segment holds the code, the description cut to 50 characters (STEUERFREI
				// for a zero rate), and the VAT on the detail amount worked out with the booking's
				// VAT code.
				sb.Append(booking.VATCode.Code);
				sb.Append(SUBFIELD_SEPARATOR);
				sb.Append(Util.GetResizedText(
					booking.VATCode.Rate == 0 ? "STEUERFREI" : booking.VATCode.Description, 50));
				sb.Append(SUBFIELD_SEPARATOR);
				sb.Append(ExportHelper.FormatAmount(ExportHelper.GeAmountVAT(detailBooking.Amount, booking.VATCode, booking.VATExclusive)));
				sb.Append(FIELD_SEPARATOR);
			}

			// cost center line
			sb.AppendLine();
		}

		// Mirrors addSourceAccountInfo for the detail booking's account. Here the detail booking's
		// VAT code drives the segment, while the text still comes from the parent booking.
		private void addDestinationAccountInfo(Booking booking, DetailBooking detailBooking, StringBuilder sb)
		{
			sb.Append(detailBooking.Element1.AccountNo);
			sb.AppendLine();
			sb.Append(booking.BookingText);
			sb.AppendLine();
			sb.AppendLine();

			// linked bookings
			sb.Append("1");
			sb.AppendLine();

			// When only the booking has VAT, the destination amount is reduced by the
			// booking-level VAT unless that VAT is exclusive, as on the source side.
			if (!detailBooking.VATRequired)
			{
				if (booking.VATRequired)
				{
					// alles VAT-Exclusive
					sb.Append(ExportHelper.FormatAmount(booking.VATExclusive ? detailBooking.Amount : ExportHelper.GetAmountVATExclusive(detailBooking.Amount, booking.VATCode, booking.VATExclusive)));
					sb.AppendLine();
				}
				else
				{
					// alles inklusive
					sb.Append(ExportHelper.FormatAmount(detailBooking.Amount));
					sb.AppendLine();
				}
			}

			// always export VAT with segmented lines for Destination Account
			if (detailBooking.VATRequired)
			{
				// A VAT-exclusive detail amount is already net; otherwise its VAT is subtracted.
				// That same VAT amount goes into the segment line.
				if (detailBooking.VATExclusive)
				{
					sb.Append(ExportHelper.FormatAmount(detailBooking.Amount));
					sb.AppendLine();
				}
				else
				{
					sb.Append(ExportHelper.FormatAmount(detailBooking.Amount - detailBooking.GetAmountVAT()));
					sb.AppendLine();
				}					
				sb.Append(detailBooking.VATCode.Code);
				sb.Append(SUBFIELD_SEPARATOR);
				sb.Append(Util.GetResizedText(
					detailBooking.VATCode.Rate == 0 ? "STEUERFREI" : detailBooking.VATCode.Description, 50));
				sb.Append(SUBFIELD_SEPARATOR);
				sb.Append(ExportHelper.FormatAmount(detailBooking.GetAmountVAT()));
				sb.Append(FIELD_SEPARATOR);
			}

			// cost center line
			sb.AppendLine();
		}

		// FIELD_SEPARATOR ends each VAT or cost-center segment, and SUBFIELD_SEPARATOR splits the
		// parts inside it.
		public const string RECORD_SEPARATOR = "{!}";
		public const string FIELD_SEPARATOR = "{>}";
		public const string SUBFIELD_SEPARATOR = "{<}";
		public const string HELP_SEPARATOR = "{-}";

	}
}
