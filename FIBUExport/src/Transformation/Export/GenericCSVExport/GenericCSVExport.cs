/*
 * Writes a generic CSV file with a 100 header line holding format version 2.0, date and time. One
 * 200 line follows per detail booking of every booking that is not ignored, and a 999 line closes
 * the file. The file is written only when saveFile is set; info messages are collected in any
 * case.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using FIBUExport.Common;

namespace FIBUExport.Transformation.Export.GenericCSVExport
{
	[ExportInfo(true, "Generic CSV", "96562AC2-E6CE-49a9-A502-2D3265745A9D", ".csv", Configuration.ExportGroup.Generic, Configuration.VATExportType.None)]
	[MandatoryElements(1, "S231")]
	[OptionalElements(new int[] { 2, 3 }, new string[] { "S232", "S944" })]
	[FreeElements(4, 5)]
	[ExportSpeciality(Configuration.ExpSpecType.LoaderRequired)]
	public class GenericCSVExport : Export
	{
		public GenericCSVExport()
		{
		}

		public override void run(string filename, bool saveFile, List<FIBUExport.Common.MessageObject> resultMessages)
		{
			StringBuilder b = new StringBuilder();

			b.Append("100;");
			b.Append("2.0");
			b.Append(';');
			b.Append(DateTime.Now.ToString("yyyyMMdd"));
			b.Append(';');
			b.AppendLine(DateTime.Now.ToString("HHmmss"));

            // Ignored bookings are filtered out here, before the sanity checks run.
            foreach (Booking booking in strategy.Bookings.Cast<Booking>().Where(booking => !booking.Ignore))
			{
				ExportHelper.SanityChecks(booking, this);

				foreach (DetailBooking detail in booking.DetailBookings)
				{
					b.Append("200;");
					b.Append(booking.BookingDate.ToString("yyyyMMdd"));
					b.Append(';');
					// When GenericCsvHelper.IsInverseBooking is true, the detail's element columns
					// come before the header's; otherwise the header's come first. The column
					// order therefore follows that helper rather than a fixed header/detail order.
					if (GenericCsvHelper.IsInverseBooking(booking, detail))
					{
						GenericCsvHelper.ApplyElements(b, detail);
						GenericCsvHelper.ApplyElements(b, booking);
					}
					else
					{
						GenericCsvHelper.ApplyElements(b, booking);
						GenericCsvHelper.ApplyElements(b, detail);
					}

					// The unsigned amount is followed by the header booking's currency and a
					// description cut to 90 characters, so a 100-character text keeps its first
					// 90. No sign column is written.
					b.Append(Math.Abs(detail.Amount));
					b.Append(';');
					b.Append(booking.Currency.ToString());
					b.Append(';');

					//Beschreibung
					string bookingText = detail.BookingText;
					if (bookingText.Length > 90)
					{
						bookingText = bookingText.Substring(0, 90);
					}

					b.Append(bookingText);

					b.AppendLine();
				}

				StringBuilder bulkQueueMessageText = new StringBuilder();
				bulkQueueMessageText.Append(Resources.Resource.GetString("S133") + ": ");
				bulkQueueMessageText.Append(String.Format("{0,-18} ", booking.Posting == Configuration.PostingType.Compound ? Resources.Resource.GetString("S770") : Resources.Resource.GetString("S769")));
				bulkQueueMessageText.Append(", " + String.Format(Resources.Resource.GetString("S767"), booking.DetailBookings.Count));
				bulkQueueMessageText.Append(", " + String.Format(Resources.Resource.GetString("S768"), booking.FormattedAmount));
				resultMessages.Add(new FIBUExport.Common.InfoMessage(FIBUExport.Configuration.Classification.INFORMATION, FIBUExport.Resources.Resource.GetString("S043"), bulkQueueMessageText.ToString()));
			}
			b.AppendLine("999");
			if (saveFile)
			{
				StreamWriter sw = new StreamWriter(filename);
				sw.Write(b.ToString());
				sw.Flush();
				sw.Close();
			}
		}

	}
}
