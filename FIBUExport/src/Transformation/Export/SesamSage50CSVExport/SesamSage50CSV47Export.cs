/*
 * Registers the Sesam Sage CSV 4.7 export. Its run method uses the shared SesamSage50CSV writer
 * with the V47 layout, which adds an Orig column and writes the debit/credit type as 0 or 1. The
 * full text is built in memory first and written to disk only when saveFile is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using FIBUExport.Common;
using FIBUExport.Configuration;
using FIBUExport.Transformation.Export.SesamExport;
using FIBUExport.Resources;

namespace FIBUExport.Transformation.Export.SesamSage50CSVExport 
{
	[ExportInfo(false, "Sesam Sage CSV 4.7", "4F8B4B77-9FAD-4b02-9B46-0E310035E3C9", ".csv", 
		ExportGroup.Sage, VATExportType.Single)]
	[MandatoryElements(1, "S231")]
	[OptionalElements(2, "S232")]
	[ExportSpeciality(new ExpSpecType[] 
		{ExpSpecType.FCurrRateRequired, ExpSpecType.VATAccountRequired})]
	public class SesamSage50CSV47Export : Export 
	{
		public SesamSage50CSV47Export() 
		{
		}

		#region Export-Members

		public override void run(string filename, bool saveFile, List<MessageObject> resultMessages) 
		{
			SesamSage50CSV engine = new SesamSage50CSV(SageVersionCSV.V47);
			// A new writer is made for each run, so the voucher counter and buffer start empty.
			// The second argument false to StreamWriter overwrites any existing file, using
			// Encoding.Default.
			string output = engine.CreateBookings(this, strategy.Bookings, resultMessages);
			if (saveFile) 
			{
				StreamWriter sw = new StreamWriter(filename, false, Encoding.Default);
				sw.Write(output);
				sw.Flush();
				sw.Close();
			}
		}

		#endregion // Export-Members
	}
}
