/*
 * Turns a list of parsed payment lines into a DTA file. writeDTA builds one DTABooking per line
 * from the constructor's clearing and source account, the shared order data and the line's own
 * amount and payee data, then appends its five segments. The file ends with a footer carrying the
 * summed amounts and is written in code page 1250.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using FIBUExport.Configuration.Export.DTA;
using static FIBUExport.Transformation.Import.DTA.ImportDTAData;

namespace FIBUExport.Transformation.Export.DTA
{
	/// <summary>
	/// Builds a DTA payment file from parsed lines. The output, sequence counter and running
	/// total are reset by each writeDTA call, so every file starts at sequence 1.
	/// </summary>
	public class DTAExport
	{
		string output = "";
		decimal totalBetrag = 0;
		int eingabeSequenz = 1;
		string clearing;
		string sourceAccount;

		List<ParsedLine> parsedLines = new List<ParsedLine>();

		public DTAExport(string clearing, string account)
		{
			this.clearing = clearing;
			this.sourceAccount = account;
		}

		public void writeDTA(string fileName, List<ParsedLine> parsedLines, string[] adresseAuftrag, string[] verwendung, int spesen, string verarbeitungstag)
		{
			this.parsedLines = parsedLines;
			output = "";
			totalBetrag = 0;
			eingabeSequenz = 1;
			foreach (ParsedLine p in parsedLines)
			{
				DTABooking booking = new DTABooking(clearing, sourceAccount, adresseAuftrag, verwendung, spesen, verarbeitungstag, eingabeSequenz, p.Betrag, p.Konto, p.Name, p.Adresse, p.Ort, p.Bic);

				// The sequence is raised after the booking has taken its number, so three lines
				// get numbers 1, 2 and 3 and the footer gets 4.
				countSequence();
				output = output + booking.GetSegment01() + booking.GetSegment02() + booking.GetSegment03(p.Ausland) + booking.GetSegment04() + booking.GetSegment05();
				total(p.Betrag);
			}
			DTABooking fooder = new DTABooking(verarbeitungstag, eingabeSequenz);
			output += fooder.GetFooter(totalBetrag);

			StreamWriter sw = new StreamWriter(fileName, false, Encoding.GetEncoding(1250));
			sw.Write(output);
			sw.Close();
		}

		private void countSequence()
		{
			eingabeSequenz++;
		}

		private void total(decimal betrag)
		{
			totalBetrag = totalBetrag + betrag;
		}
	}
}
