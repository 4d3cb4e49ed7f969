/*
 * Writes an Axapta CSV file with semicolon-separated fields: a 100 header line with the current
 * timestamp, one 200 line per detail booking of each booking that is not ignored, and a closing
 * 999 line. The text is built in a StringBuilder and written only when saveFile is set, while info
 * messages are added to resultMessages either way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using FIBUExport.Common;

namespace FIBUExport.Transformation.Export.AxaptaCSVExport
{
	[ExportInfo(true, "Axapta CSV", "07633CC0-AB92-4b5c-A7C3-25E8014AF789", ".csv", Configuration.ExportGroup.Generic, Configuration.VATExportType.None)]
	[MandatoryElements(1, "S231")]
	[OptionalElements(2, "S232")]
	[FreeElements(3, 5)]
	[ExportSpeciality()]
	public class AxaptaCSVExport : Export
	{
		public AxaptaCSVExport()
		{
		}

		public override void run(string filename, bool saveFile, List<FIBUExport.Common.MessageObject> resultMessages)
		{
			StringBuilder b = new StringBuilder();

			b.Append("100;");
			b.AppendLine(DateTime.Now.ToString("yyyyMMddHHmmss"));

			foreach (Booking booking in strategy.Bookings)
			{
				if (!booking.Ignore)
				{

					ExportHelper.SanityChecks(booking, this);

					foreach (DetailBooking detail in booking.DetailBookings)
					{
						b.Append("200;");
						// Account types are written as their enum integer values, header account
						// first, then detail account.
						b.Append((int)booking.Element1.AccountType);
						b.Append(';');
						b.Append(booking.Element1.AccountNo);
						b.Append(';');
						b.Append((int)detail.Element1.AccountType);
						b.Append(';');
						b.Append(detail.Element1.AccountNo);
						b.Append(';');
						b.Append(booking.BookingDate.ToString("yyyyMMdd"));
						b.Append(';');
						// The amount is written without its sign; the sign goes in the next column
						// and depends on the debit/credit flag. A debit detail of -250 gives
						// "250;-;", a credit detail of 250 gives "250;-;", and a credit detail of
						// -250 gives "250;+;".
						b.Append(Math.Abs(detail.Amount));
						b.Append(';');
						if (booking.DCFlag == Configuration.DCFlagType.Debit)
						{
							if (detail.Amount < 0)
							{
								b.Append("-;");
							}
							else
							{
								b.Append("+;");
							}
						}
						else
						{
							if (detail.Amount < 0)
							{
								b.Append("+;");
							}
							else
							{
								b.Append("-;");
							}
						}
						b.Append(booking.Element1.Currency.ToString());
						b.Append(';');
						// The text is cut to 60 characters. Semicolons inside it are replaced
						// by commas so the following columns keep their position.
						string bookingText = detail.BookingText.Replace(';', ',');
						if (bookingText.Length > 60)
						{
							b.Append(bookingText.Substring(0, 60));
						}
						else
						{
							b.Append(bookingText);
						}
						b.Append(';');
						// Header Element4 and Element2 come first, then an empty column, then the
						// detail's Element4 and Element2; each line ends with a semicolon.
						b.Append(booking.Element4);
						b.Append(';');
						b.Append(booking.Element2);
						b.Append(';');
						b.Append(';');
						b.Append(detail.Element4);
						b.Append(';');
						b.Append(detail.Element2);
						b.Append(';');
						b.AppendLine();
					}
					StringBuilder bulkQueueMessageText = new StringBuilder();
					bulkQueueMessageText.Append(Resources.Resource.GetString("S133") + ": ");
					// Compound postings get one label and all other posting types another, padded
					// to 18 characters.
					bulkQueueMessageText.Append(String.Format("{0,-18} ", booking.Posting == Configuration.PostingType.Compound ? Resources.Resource.GetString("S770") : Resources.Resource.GetString("S769")));
					bulkQueueMessageText.Append(", " + String.Format(Resources.Resource.GetString("S767"), booking.DetailBookings.Count));
					bulkQueueMessageText.Append(", " + String.Format(Resources.Resource.GetString("S768"), booking.FormattedAmount));
					resultMessages.Add(new FIBUExport.Common.InfoMessage(FIBUExport.Configuration.Classification.INFORMATION, FIBUExport.Resources.Resource.GetString("S043"), bulkQueueMessageText.ToString()));
				}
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
