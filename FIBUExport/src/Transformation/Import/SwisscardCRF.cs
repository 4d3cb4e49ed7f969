/*
 * Converts one or more semicolon-separated input files into a single output file with added
 * summary rows. A first pass reads every line, fills defaults into a few columns and tags each
 * line with a batch key and a settlement key. A second pass walks the lines in input order. It
 * writes a Settlement row before the first line of each settlement group, a Batch row before the
 * first non-ADJ line of each batch, a rewritten row for each ADJ line, and the line itself for
 * each TRX line. Only the first header line starting with "FileType" is kept.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FIBUExport.Resources;
using FIBUExport.Common;

namespace FIBUExport.Transformation.Import
{
	public class SwisscardCRF: IFileConverter
	{
        private char seperator = ';';
		private string dateFormat = "yyyy-MM-dd";
        private string dateFormat2 = "yyyy-MM-dd HH:mm:ss";

        public void Convert(string inputFile, string outputFile)
        {
            Convert(new string[] { inputFile }, outputFile);
        }

        /// <summary>
        /// The keys, logmessage and logdiff live across all input files, so a settlement group can
        /// continue into the next file when column 41 matches; the batch comparison values below
        /// are reset for each file.
        /// </summary>
        public void Convert(IEnumerable<string> inputFiles, string outputFile)
        {
            if (File.Exists(outputFile))
            {
                File.Delete(outputFile);
            }
            StringBuilder sb = new StringBuilder();
            string logmessage = string.Empty;
            decimal logdiff = 0;

            int logBatchKey = 0;
            int logSettleKey = 10000;
            List<ParsedLineRecord> lineQueue = new List<ParsedLineRecord>();
            foreach (string inputFile in inputFiles)
            {
                
                string stringHolder = String.Empty;
                decimal compare = 0;
                string lastlangid = string.Empty;
                string lastitid = string.Empty;
                StreamReader sr = new StreamReader(inputFile, Encoding.ASCII);
                while ((stringHolder = sr.ReadLine()) != null)
                {
                    if (stringHolder.StartsWith("FileType"))
                    {
                        // The header is copied only while nothing has been written, which means
                        // once, from the first file that has one.
                        if (sb.Length == 0)
                        {
                            sb.AppendLine(stringHolder);
                        }
                    }
                    else
                    {
                        // Row zerteilen in Spalten.
                        string[] stringArray = stringHolder.Split(seperator);

                        // Datum ermitteln
                        DateTime thedate = DateTime.Today;

                        // Wochenende / Feiertage beachten / Datumsberechnung 
                        if (stringArray[17] != string.Empty)
                        {
                            // Column 17 is tried first as date with time, then as date only. A
                            // non-midnight time makes column 17 take the date returned by
                            // Util.ApplyBusinessDayTimeShift, while thedate keeps the unshifted
                            // value later used for group dates.
                            try
                            {
                                thedate = DateTime.ParseExact(stringArray[17], dateFormat2, null);
                            }
                            catch
                            {
                                thedate = DateTime.ParseExact(stringArray[17], dateFormat, null);
                            }
                            // Datumsfix für BO-Export
                            if (thedate.ToString("HHmmss") != "000000")
                            {
                                stringArray[17] = FIBUExport.Common.Util.ApplyBusinessDayTimeShift(thedate).ToString("yyyy-MM-dd");
                            }
                        }
                        else
                        {
                            // An empty column 17 falls back to column 3, both for the date and for
                            // the column's own text.
                            thedate = DateTime.ParseExact(stringArray[3], dateFormat, null);
                            stringArray[17] = stringArray[3];
                        }
                        if (stringArray[22] == string.Empty)
                        {
                            stringArray[22] = "0";
                        }
                        string thisitid = stringArray[5].Length > 14 ? stringArray[5].Substring(0, 14) : stringArray[5];
                        bool sameitid = thisitid == lastitid;
                        bool samelangid = stringArray[10] == lastlangid;
                        // && binds before ||, so a new batch starts when no remainder is open and
                        // column 22 differs from the last batch total, when column 10 or the
                        // shortened column 5 changes, or when column 22 equals column 18 as text.
                        // Example: a total of 100 with line amounts 40 and then 60 stays one
                        // batch, as the remainder goes 100 → 60 → 0.
                        if (logdiff == 0 && decimal.Parse(stringArray[22], System.Globalization.NumberStyles.Any) != compare || !samelangid || !sameitid || stringArray[22] == stringArray[18])
                        {
                            compare = decimal.Parse(stringArray[22], System.Globalization.NumberStyles.Any);
                            logBatchKey += 1;
                            logdiff = decimal.Parse(stringArray[22], System.Globalization.NumberStyles.Any);
                            lastitid = thisitid;
                            lastlangid = stringArray[10];
                        }
                        // Column 18 gets its default only after the batch test, which compares the
                        // raw text.
                        if (stringArray[18] == string.Empty)
                        {
                            stringArray[18] = "0";
                        }
                        // Each line's column 18 reduces the open remainder until it reaches zero.
                        if (logdiff != 0)
                        {

                            logdiff -= decimal.Parse(stringArray[18], System.Globalization.NumberStyles.Any);
                        }
                        // Settlement groups are runs of consecutive lines with equal column 41.
                        // Keys count up from 10000, so the first line gets 10001 unless its column
                        // 41 is empty.
                        if (stringArray[41] != logmessage)
                        {
                            logmessage = stringArray[41];
                            logSettleKey += 1;
                        }
                        lineQueue.Add(new ParsedLineRecord() { Date = thedate, Line = stringHolder, Column = stringArray, BatchKey = logBatchKey,SettleKey = logSettleKey });
                    }



                }
                sr.Close();

            }
            // Grouping by key makes each group's latest date available. Removing a key once its
            // row is written means each summary row appears only once.
            Dictionary<int, IGrouping<int, ParsedLineRecord>> batches = lineQueue.GroupBy(x => x.BatchKey).ToDictionary(x => x.Key);
            Dictionary<int, IGrouping<int, ParsedLineRecord>> kf = lineQueue.GroupBy(x => x.SettleKey).ToDictionary(x => x.Key);



            foreach (ParsedLineRecord line in lineQueue)
            {
                var column = line.Column;
                if (kf.ContainsKey(line.SettleKey))
                {
                    // The Settlement row's recognition date is the latest date in the group, not
                    // this line's date.
                    DateTime kfDate = kf[line.SettleKey].Max(x => x.Date);
             
                        

                    sb.AppendLine(String.Format("{0};{1};{2};{3};;;Raldatec;Settlement;;;;;;;;;;{4};0;;;0;0;0;;0;;;;0;0;0;;0;{5};{6};{7};0;{8};0;{9};{10};{11};{12};{13};{14};{15};;;;;;;;;;",
                      column[0],
                      column[1],
                      column[2],
                      column[3],
                      // recongnition date
                      kfDate.ToString(dateFormat),
                      column[34],
                      column[35],
                      column[36],
                      column[38],
                      column[40],
                      column[41],
                      column[42],
                      column[43],
                      column[44],
                      column[45],
                      column[46]
                      )
                      );
                    kf.Remove(line.SettleKey);
                }
                // If a batch's first line is ADJ, its key stays in the dictionary and the Batch
                // row is written before that batch's next non-ADJ line.
                if (batches.ContainsKey(line.BatchKey) & line.Column[6] != "ADJ")
                {
                    DateTime batchDate = batches[line.BatchKey].Max(x => x.Date);
                    sb.AppendLine(String.Format("{0};{1};{2};{3};;;Raldatec;Batch;;;{4};;;;;;;{5};0;;{6};{7};{8};{9};{10};{11};;;;0;0;0;;0;0;0;0;0;;0;{12};{13};;;;;;;;;;;;;;;",

                        column[0],
                        column[1],
                        column[2],
                        column[3],
                        column[10],
                        batchDate.ToString(dateFormat),
                        column[20],
                        column[21],
                        column[22],
                        column[23],
                        column[24],
                        column[25],
                        column[40],
                        column[41]
                        )
                        );
                    batches.Remove(line.BatchKey);
                }

                // ADJ lines get a rewritten row that puts column 3 in the date position; a line
                // whose column 6 is neither ADJ nor TRX produces no row of its own.
                if (line.Column[6] == "ADJ")
                {
                    sb.AppendLine(String.Format("{0};{1};{2};{3};;;{4};{5};;;;;;;;;;{6};0;;;0;0;0;;0;;;;0;0;0;;0;{7};{8};{9};{10};{11};0;{12};{13};{14};{15};{16};{17};{18};;;;;;;;;;",
                        column[0],
                        column[1],
                        column[2],
                        column[3],
                        column[6],
                        column[7],
                        column[3],
                        column[34],
                        column[35],
                        column[36],
                        column[37],
                        column[38],
                        column[40],
                        column[41],
                        column[42],
                        column[43],
                        column[44],
                        column[45],
                        column[46]
                        )
                        );
                }


                if (line.Column[6] == "TRX")
                {
                    // TRX lines are written from the modified columns, so the defaults filled into
                    // columns 17, 18 and 22 appear in the output.
                    sb.AppendLine(String.Join(";", column));
                }

            }
            // Input was read as ASCII, but the output uses the system default encoding; the whole
            // text is built in memory and written in one step.
            StreamWriter sw = new StreamWriter(outputFile, false, System.Text.Encoding.Default);
            sw.Write(sb.ToString());
            sw.Flush();
            sw.Close();
        }
        /// <summary>
        /// One parsed input line with its effective date and the batch and settlement keys assigned
        /// in the first pass.
        /// </summary>
        private class ParsedLineRecord
        {
            public DateTime Date { get; set; }
            public string Line { get; set; }
            public string[] Column { get; set; }
            public int BatchKey { get; set; }
            public int SettleKey { get; set; }
        }
    }
}
