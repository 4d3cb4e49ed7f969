using System;
using System.Collections;
using System.IO;
using System.Text;
using FIBUExport.Common;


namespace FIBUExport.Transformation.Import
{
	/// <summary>
	/// Parst die ESR Zahlung records und holt relevante VESR Infos ausserdem wird nachher kontrolliert ob alle Referenz nummern stimmen
	/// </summary>
	public class ImportESRData
	{
        /// <summary>
        /// Gets the ESR detail records.
        /// </summary>
        /// <value>The ESR detail records.</value>
        public ESRDetailRecord[] ESRDetailRecords
        {
            // Returns a typed copy on each call, so changes to the returned array never reach the
            // parsed records.
            get { return (ESRDetailRecord[])esrDetailRecords.ToArray(typeof(ESRDetailRecord)); }
        }

        /// <summary>
        /// The esr detail records
        /// </summary>
        private System.Collections.ArrayList esrDetailRecords;
        /// <summary>
        /// The esr total record
        /// </summary>
        private ESRTotalRecord esrTotalRecord;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportESRData"/> class.
        /// </summary>
        /// <param name="filename">The filename.</param>
        public ImportESRData(string filename)
        {
            esrDetailRecords = new System.Collections.ArrayList();

            string dataLine;
            // Encoding.Default is the machine's ANSI code page, so non-ASCII characters read
            // correctly only when the file was written in that same code page.
            using (System.IO.StreamReader reader = new StreamReader(filename, Encoding.Default))
            {
            while ((dataLine = reader.ReadLine()) != null)
            {
                // Blank lines are skipped, so empty lines between records or a trailing newline do
                // not count as detail records.
                if (!dataLine.Equals(string.Empty))
                {
                    try
                    {
                        // The first three characters select the record type; a line shorter than
                        // three characters throws here and is reported through the catch below.
                        string recordTypeCode = dataLine.Substring(0, 3);
                        //Endrecord
                        if (recordTypeCode.Equals("999") ||
                            recordTypeCode.Equals("995")) //Aenderungen beim  Endrecord Typ "995"
                        {
                            // Both 999 and 995 mark the total record; if several appear, the last
                            // one read is the one checked.
                            esrTotalRecord = new ESRTotalRecord(dataLine);
                        }
                        else
                        {
                            ESRDetailRecord esrDetail = new ESRDetailRecord(dataLine);
                            // The participant number, reference and check digit are joined into
                            // the full reference before the check, so one bad record aborts the
                            // whole file.
                            if (!Util.checkESRReferenceNumber(
                                esrDetail.ReferenzInterneTeilnehmerNummer.Text
                                + esrDetail.ReferenzNummer.Text
                                + esrDetail.ReferenzPruefziffer.Text))
                            {
                                throw new Exception("Reference number or check digit is wrong.");
                            }
                            else
                            {
                                esrDetailRecords.Add(esrDetail);
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        // Wraps every parse or check failure with the offending line, and nothing
                        // from this file is kept.
                        throw new Exception("Import error on line '" + dataLine + "'\n\n. Error message: " + exp.Message);
                    }
                }
            }
            }

            //Pruefen ob alles Stimmt...

            long total = 0;
            long postBareinzahlungsTaxen = 0;
            long totalEndrecord = 0;

            // A file without a total record is rejected even when all detail records parsed.
            if (esrTotalRecord == null)
                throw new System.Exception("Import error in ESR File: Total-Record not found.");

            //Haben und Soll dreht dasVorzeichen
            if (esrTotalRecord.Transaktionsart.Text.EndsWith("5"))
            {
                // A transaction type ending in 5 is a reversal and counts negative, the same rule
                // the detail loop below applies, so the two totals are compared with matching
                // signs.
                totalEndrecord = esrTotalRecord.TotalBetrag.Value * -1;
            }
            else
            {
                totalEndrecord = esrTotalRecord.TotalBetrag.Value;
            }
            // Sums the signed amounts in the units the records carry; for example, details of 1000
            // and 250 (type ending in 5) give 750, which must equal the total record.
            foreach (ESRDetailRecord esrD in esrDetailRecords)
            {
                //Haben und Soll dreht dasVorzeichen
                if (esrD.Transaktionsart.Text.EndsWith("5"))
                {
                    total -= esrD.Betrag.Value;
                }
                else
                {
                    total += esrD.Betrag.Value;
                } 
                
                // Post cash-payment fees are summed but not compared with anything below.
                postBareinzahlungsTaxen += esrD.PostBareinzahlungsTaxen.Value;
            }

            //Anzahl DetailRecords
            if (!esrTotalRecord.AnzDetailRecords.Value.Equals(esrDetailRecords.Count))
                throw new System.Exception("Import error in ESR File: The number of Detail-Records does not correspond with Endrecord.");

            //Totalbetrag der Detail Records
            if (!totalEndrecord.Equals(total))
                throw new System.Exception("Import error in ESR File: Total amount of Detail-Records does not correspond with Endrecord.");
        }
	}
}
