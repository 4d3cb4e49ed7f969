/*
 * Turns parsed CSV rows into bookings by matching each row against the booking rules of its CSV
 * configuration, then folds together bookings that share a hash value. The three-argument
 * constructor does all of this at once through FillData, reading rows from ImportCSVData and rules
 * from CSVBookingStructure. Rows that no rule matched are kept in UnprocessedRows, and
 * GetCSVRowAsHtml can render one of them. MergeSinglesToCompoundBooking is a separate, later step
 * that rewrites the booking list and sets the CompoundBookings and CombinedBookings counters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FIBUExport.Common;
using FIBUExport.Configuration.AccountFolder;
using FIBUExport.Configuration.Export.CSV;
using FIBUExport.Resources;
using FIBUExport.Transformation.Export;
using FIBUExport.Configuration;
using FIBUExport.Configuration.Export;
using HtmlAgilityPack;
using System.Windows.Forms;

namespace FIBUExport.Transformation.Import.CSVGenericImport
{
    public class ImportCSV : ImportStrategy
    {
        private CSVConfig csvConfig;
        private ImportCSVData importCSVData;
        private CSVBookingStructure csvBookingStructure;
        private List<CSVBooking> bookings;
        private List<object[]> unprocessedRows;
        private int compoundBookings;
        private int combinedBookings;
        private int igonredByActivationDate;

        /// <summary>
        /// Skips FillData, so bookings and unprocessedRows stay null and every counter stays zero.
        /// </summary>
        public ImportCSV()
            : base()
        {
        }

        public ImportCSV(CSVConfig csvConfig, ImportCSVData importCSVData, CSVBookingStructure csvBookingStructure)
            : base()
        {
            this.csvConfig = csvConfig;
            this.importCSVData = importCSVData;
            this.csvBookingStructure = csvBookingStructure;
                
            // Rule matching, the activation-date filter and consolidation all run here, so
            // construction throws AccountsNotExistException when bookings refer to undefined
            // accounts.
            FillData();
        }

        public override ArrayList Bookings
        {
            get 
            {
                // A new ArrayList is built on every read, so callers can change the returned list
                // without affecting the internal one; the booking objects themselves are shared.
                ArrayList retList = new ArrayList(bookings.Count);
                foreach (CSVBooking bookingItem in bookings)
                {
                    retList.Add(bookingItem);
                }
                return retList;
            }
        }

        public override ArrayList Payments
        {
            get 
            {
                return new ArrayList();
            }
        }

        public override int IgnoredByActivationDate 
        {
            get { return igonredByActivationDate; }
        }

        /// <summary>
        /// Rises at most once per row, because the search for that row ends at the invisible rule.
        /// </summary>
        public int IgnoredByInvisibleFlag { get; private set; }

        public override string FileNamePrefix
        {
            get
            {
                return "csv_";
            }
        }

        /// <summary>
        /// A row counts as processed as soon as any rule's filter matches, even when the
        /// activation-date check drops every booking it yields.
        /// </summary>
        private void FillData()
        {
            bookings = new List<CSVBooking>();
            unprocessedRows = new List<object[]>();

            bool bookingFound = false;
            int i = 0;
            Dictionary<string, Account> accNotDefined = new Dictionary<string,Account>();

            foreach (object[] dataRow in importCSVData.DataRows)
            {
                // b) Search for a booking rule where all filters match with the current data row  
                bookingFound = false;
                // Priority order decides which rule wins: when MultiBookingAllowd is false, the
                // first matching rule ends the search, so lower-priority rules never see that row.
                csvBookingStructure.BookingRules.Sort(CSVBookingRule.PriorityComparison);
                foreach (CSVBookingRule bookingRule in csvBookingStructure.BookingRules)
                {
                    if (bookingRule.CsvConfigGuid.Equals(csvConfig.Guid))
                    {
                        if (bookingRule.ApplyFilter(dataRow, csvConfig))
                        {
                            bookingFound = true;

                            // This ends the row without a booking of its own, but bookings already
                            // added by earlier matching rules that allow multiple bookings are
                            // kept.
                            if (bookingRule.Invisible)
                            {
                                ++IgnoredByInvisibleFlag;
                                // booking rule with invisible flag is found, in this case all processing for current row will be aborted
                                break;
                            }
                            {
                                // The booking is built before the activation-date check, so
                                // accounts missing for a booking that is later ignored are still
                                // collected in accNotDefined.
                                CSVBooking booking = new CSVBooking(bookingRule, dataRow, csvConfig, ref accNotDefined);
                                if( Util.ActivationDateCheck(booking.BookingDate ))
                                {
                                    bookings.Add(booking);
                                }
                                else
                                {
                                    ++igonredByActivationDate;
                                }
                                
                                // When true, the loop goes on, so one row can yield several
                                // bookings; for example, two matching rules that both allow it
                                // give two bookings.
                                if (bookingRule.MultiBookingAllowd == false)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                if (bookingFound == false)
                {
                    unprocessedRows.Add(dataRow);
                }
                i++;
            }
            // Create error log when not all accounts are defined in the EFT to Data file 
            if (accNotDefined.Count != 0)
            {
                // Thrown only after all rows have been read, so the exception carries every
                // undefined account at once; consolidation is then skipped.
                throw new AccountsNotExistException(accNotDefined);
            }


            ConsolidateBookings(bookings);
        }


        /// <summary>
        /// Combines bookings with matching hash-keys, where fields with {Compounded}-Pattern
        /// are left out. 
        /// If all current fields with {Compunded} are different, we set as those fields
        /// the first ones which arrive from current value list and append a hyphen. For instance
        /// {Compounded[Betrag]} could be now: 280-
        /// </summary>
        /// <param name="messages">The multiple List items which were added with CSVBooking.CompoundBooking function</param>
        /// <returns>Amount of compounded records</returns>
        private long ConsolidateBookings(List<CSVBooking> messages)
        {
            //////////////////////////////////////////////////////////////////
            // TALLY THE NUMBERS
            //////////////////////////////////////////////////////////////////
            // So we can tell if we should take out items from bookings
            Dictionary<string, List<CSVBooking>> csvHashbooking = new Dictionary<string, List<CSVBooking>>();
            List<CSVBooking> returnBookings = new List<CSVBooking>();

            foreach (CSVBooking periodaMessage in bookings)
            {
                string hashKey = periodaMessage.HashValue;

                // Bookings with a null or empty hash value are never combined and pass straight
                // through.
                if (!string.IsNullOrEmpty(hashKey))
                {
                    if (csvHashbooking.ContainsKey(hashKey))
                    {
                        csvHashbooking[hashKey].Add(periodaMessage);
                    }
                    else
                    {
                        csvHashbooking.Add(hashKey, new List<CSVBooking>(new[] { periodaMessage }));
                    }
                }
                else
                {
                    returnBookings.Add(periodaMessage);
                }
            }

            long compCount = 0;
            // Fold together items from identical hash keys to produce compiled records
            foreach (string key in csvHashbooking.Keys)
            {
                // Example: bookings A and B with hash h1 and C with no hash give returnBookings
                // [C, folded(A,B)] and compCount 1.
                if (csvHashbooking[key].Count > 1)
                {
                    CSVBooking folded = CSVBooking.CompoundBookings(csvHashbooking[key]);
                    // A folded booking with a zero amount is dropped, but its group still counts
                    // in compCount.
                    if (folded.Amount != 0)
                    {
                        returnBookings.Add(folded);
                    }
                    compCount++;
                }
                else
                {
                    returnBookings.Add(csvHashbooking[key].First());
                }
            }

            // The list is replaced only when something was folded; otherwise the original order
            // stays, whereas returnBookings puts the hashless bookings first.
            if (compCount > 0)
            {
                bookings = new List<CSVBooking>(returnBookings);
            }
            return compCount;
        }

        /// <summary>
        /// Writes a heading row and then one row per non-null value, pairing a field alias from the
        /// data field pool with the value's text.
        /// </summary>
        public string GetCSVRowAsHtml( object[] csvRow )
        {
            StringBuilder sbCSVRow = new StringBuilder();
            int i = 0;
            sbCSVRow.AppendLine("<table>");
            sbCSVRow.AppendLine("<tr>");
            sbCSVRow.AppendLine("<th colspan=2>" + Resource.GetString("S771") + "</th>");
            sbCSVRow.AppendLine("</tr>");
            foreach (Object csvColumn in csvRow.Where(x => x != null))
            {
                sbCSVRow.AppendLine("<tr>");
                sbCSVRow.AppendLine(string.Format("<td class=row1>{0}:</td>", csvConfig.DataFieldPool.GetDataFieldByArrayIndex(i).Alias));
                sbCSVRow.AppendLine(string.Format("<td>{0}</td>", csvColumn.ToString()));
                sbCSVRow.AppendLine("</tr>");
                i++;
            }
            sbCSVRow.AppendLine("</table>");
            sbCSVRow.AppendLine("<br/>");

            return sbCSVRow.ToString();
        }

        public List<object[]> UnprocessedRows 
        {
            get { return unprocessedRows; }
        }

        public int CompoundBookings
        {
            get { return compoundBookings; }
        }

        public int CombinedBookings
        {
            get { return combinedBookings; }
        }

        /// <summary>
        /// ExportHelper may rewrite the copied list through ref; its out value goes to
        /// compoundBookings and its return value to combinedBookings.
        /// </summary>
        public int MergeSinglesToCompoundBooking()
        {
            if (bookings != null)
            {
                List<Booking> temp = new List<Booking>(bookings.ToArray());
                combinedBookings = ExportHelper.MergeSinglesToCompoundBooking(ref temp, out compoundBookings);
                // The internal list is rebuilt only when something was combined, and each item is
                // read back as a CSVBooking.
                if (combinedBookings > 0)
                {
                    bookings.Clear();
                    foreach (CSVBooking csvBooking in temp)
                    {
                        bookings.Add(csvBooking);
                    }
                }
            }

            // This stays 0 when bookings is null, as it is after the parameterless constructor.
            return combinedBookings;
        }
    }
}
