/*
 * Builds financial bookings from imported EFT reimbursement data according to a set of booking
 * rules, and can write the imported data back out as semicolon-separated text. ImportEFT does all
 * its work in the constructor: fillData picks an integrity check level from the rules, expands
 * every reimbursement against every rule into EFTBooking objects, sorts them, optionally checks
 * that each settlement, batch or transaction was booked, and finally merges bookings that share a
 * hash value. EFTBooking.BookedList and EFTBooking.IntegrityCheckLevel are static, so they are
 * shared by every instance, and BookedList is replaced with an empty dictionary each time a new
 * ImportEFT is built. AmountBookedInfo holds per-location counters and is the value type of that
 * dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FIBUExport.Configuration;
using FIBUExport.Configuration.Export.EFT;
using FIBUExport.Common;
using FIBUExport.Transformation.Export;
using FIBUExport.Configuration.AccountFolder;
using FIBUExport.Configuration.OrganizationFolder;
using FIBUExport.Transformation.Import;
using FIBUExport.Resources;

namespace FIBUExport.Transformation.Import
{
    /// <summary>
    /// Contains the count for CPs (i.e. monecategories) for a specific location
    /// </summary>
    public class AmountBookedInfo
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="AmountBookedInfo"/> class.
        /// </summary>
        /// <param name="locationId">The location id.</param>
        public AmountBookedInfo(string locationId)
        {
            // Every counter starts at zero; the location id can only be set here because
            // LocationId has no setter, while the counters can be changed through their public
            // setters.
            this.locationId = locationId;
            this.grossAmountCount = 0;
            this.netAmountCount = 0;
            this.commissionAmountCount = 0;
            this.roundingDifferenceCount = 0;
            this.dccKickbackCount = 0;
            this.errorAmountCount = 0;
            this.financialAmountCount = 0;
        }

        /// <summary>
        /// Gets the gross amount count.
        /// </summary>
        /// <value>The gross amount count.</value>
        public int GrossAmountCount
        {
            get { return grossAmountCount; }
            set { grossAmountCount = value; }
        }

        /// <summary>
        /// Gets the net amount count.
        /// </summary>
        /// <value>The net amount count.</value>
        public int NetAmountCount
        {
            get { return netAmountCount; }
            set { netAmountCount = value; }
        }

        /// <summary>
        /// Gets the commission amount count.
        /// </summary>
        /// <value>The commission amount count.</value>
        public int CommissionAmountCount
        {
            get { return commissionAmountCount; }
            set { commissionAmountCount = value; }
        }

        /// <summary>
        /// Gets the rounding difference count.
        /// </summary>
        /// <value>The rounding difference count.</value>
        public int RoundingDifferenceCount
        {
            get { return roundingDifferenceCount; }
            set { roundingDifferenceCount = value; }
        }

        /// <summary>
        /// Gets the DCC kickback count.
        /// </summary>
        /// <value>The DCC kickback count.</value>
        public int DCCKickbackCount
        {
            get { return dccKickbackCount; }
            set { dccKickbackCount = value; }
        }

        /// <summary>
        /// Gets the financial amount count.
        /// </summary>
        /// <value>The financial amount count.</value>
        public int FinancialAmountCount
        {
            get { return financialAmountCount; }
            set { financialAmountCount = value; }
        }

        /// <summary>
        /// Gets the error amount count.
        /// </summary>
        /// <value>The error amount count.</value>
        public int ErrorAmountCount
        {
            get { return errorAmountCount; }
            set { errorAmountCount = value; }
        }

        /// <summary>
        /// Gets the location id.
        /// </summary>
        /// <value>The location id.</value>
        public string LocationId
        {
            get { return locationId; }
        }

        /// <summary>
        /// The location id
        /// </summary>
        private string locationId;
        /// <summary>
        /// The gross amount count
        /// </summary>
        private int grossAmountCount;
        /// <summary>
        /// The net amount count
        /// </summary>
        private int netAmountCount;
        /// <summary>
        /// The commission amount count
        /// </summary>
        private int commissionAmountCount;
        /// <summary>
        /// The rounding difference count
        /// </summary>
        private int roundingDifferenceCount;
        /// <summary>
        /// The DCC kickback count
        /// </summary>
        private int dccKickbackCount;
        /// <summary>
        /// The error amount count
        /// </summary>
        private int errorAmountCount;
        /// <summary>
        /// The financial amount count
        /// </summary>
        private int financialAmountCount;
    }

    /// <summary>
    /// ImportEFT
    /// </summary>
    public class ImportEFT : ImportStrategy, ICSVExport
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportEFT"/> class.
        /// </summary>
        public ImportEFT()
            : base()
        {
            //Zum Vererbung testen.
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportEFT"/> class.
        /// </summary>
        /// <param name="import">The import.</param>
        /// <param name="bookingStructure">The booking structure.</param>
        /// <param name="messages">The messages.</param>
		public ImportEFT(ImportEFTData import, EFTBookingStructure bookingStructure, ref List<MessageObject> messages)
        {
            // Both fields must be set before fillData runs because it reads them; messages is
            // passed by ref but only appended to, so the caller's list receives the integrity and
            // consolidation messages.
            this.import = import;
            this.bookingStructure = bookingStructure;
            fillData(messages);
		}

        /// <summary>
        /// Gets the bookings.
        /// </summary>
        /// <value>The bookings.</value>
        public override System.Collections.ArrayList Bookings
        {
            // Holds the sorted and possibly consolidated EFTBooking objects built by fillData; it
            // is null on an instance made with the parameterless constructor.
            get { return bookings; }
        }

        /// <summary>
        /// Gets the payments.
        /// </summary>
        /// <value>The payments.</value>
        public override System.Collections.ArrayList Payments
        {
            // EFT imports produce no payments here; a new empty list is returned on every read, so
            // anything a caller adds to it is not kept.
            get { return new System.Collections.ArrayList(); }
        }

        /// <summary>
        /// Gets the ignored by activation date.
        /// </summary>
        /// <value>The ignored by activation date.</value>
        public override int IgnoredByActivationDate
        {
            get
            {
                // Counts bookings with a non-zero amount that Util.ActivationDateCheck rejected in
                // addBooking; zero-amount bookings are dropped without being counted.
                return ignoredByActivationDate;
            }
        }

        /// <summary>
        /// Tests the settlements.
        /// </summary>
        /// <param name="messages">The messages.</param>
		private void TestSettlements(List<MessageObject> messages)
        {
            // Compares the settlement, batch or transaction ids of the import with the keys of
            // EFTBooking.BookedList at the level fillData chose, and adds one ERROR message per id
            // without an entry; nothing is removed or thrown, so the import still completes.
            // Because fillData replaces BookedList with an empty dictionary before any booking is
            // built, only entries recorded during this import count.
            foreach (Reimbursement reimbursement in import.Reimbursements)
            {
                foreach (Settlement settlement in reimbursement.Settlements)
                {
                    // The level follows the most detailed EFT source among the rules: settlement
                    // ids are checked when no rule goes deeper, every batch id when a batch rule
                    // exists, and every transaction id when a single-transaction or per-day rule
                    // exists.
                    switch(EFTBooking.IntegrityCheckLevel)
                    {
                        case IntegrityCheckLevel.Settlement:
                            if(!EFTBooking.BookedList.ContainsKey(settlement.SettlementId))
                            {
                                // Location may be null and is then shown as the text null in the
                                // message.
                                messages.Add(new InfoMessage(Classification.ERROR,
                                    "Settlement not booked",
                                    "Settlement has not been booked, please verify your configuration.<br>" +
                                    string.Format("SettlementId: '{0}'<br>Location: '{1}'<br>LocationId: '{2}'<br>Brand: '{3}'<br>ProductId: '{4}'<br>Acquirer: '{5}'",
                                        settlement.SettlementId,
                                        settlement.Location != null ? settlement.Location.CommonName : "null",
                                        settlement.LocationId,
                                        settlement.Product.Brand,
                                        settlement.Product.ProductId,
                                        settlement.Product.AcquirerName)));
                            }
                            break;
                        case IntegrityCheckLevel.Batch:
                            // Each batch of the settlement is checked on its own, so one
                            // settlement can add several messages.
                            foreach(Batch batch in settlement.Batches)
                            {
                                if(!EFTBooking.BookedList.ContainsKey(batch.BatchId))
                                {
                                    messages.Add(new InfoMessage(Classification.ERROR,
                                        "Batch not booked",
                                        "Batch has not been booked, please verify your configuration.<br>" +
                                        string.Format("BatchId: '{0}'<br>Location: '{1}'<br>LocationId: '{2}'<br>Brand: '{3}'<br>ProductId: '{4}'<br>Acquirer: '{5}'",
                                            batch.BatchId,
                                            settlement.Location != null ? settlement.Location.CommonName : "null",
                                            settlement.LocationId,
                                            settlement.Product.Brand,
                                            settlement.Product.ProductId,
                                            settlement.Product.AcquirerName)));
                                }
                            }
                            break;
                        case IntegrityCheckLevel.Transaction:
                            foreach (Batch batch in settlement.Batches)
                            {
                                // Ids come from batch.TransactionIDs; one message is added per id
                                // that has no entry.
                                foreach (string Id in batch.TransactionIDs)
                                {
                                    if (!EFTBooking.BookedList.ContainsKey(Id))
                                    {
                                        messages.Add(new InfoMessage(Classification.ERROR,
                                            "Transaction not booked",
                                            "Transaction has not been booked, please verify your configuration.<br>" +
                                            string.Format("TransactionId: '{0}'<br>Location: '{1}'<br>LocationId: '{2}'<br>Brand: '{3}'<br>ProductId: '{4}'<br>Acquirer: '{5}'",
                                                Id,
                                                settlement.Location != null ? settlement.Location.CommonName : "null",
                                                settlement.LocationId,
                                                settlement.Product.Brand,
                                                settlement.Product.ProductId,
                                                settlement.Product.AcquirerName)));
                                    }
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Consilidates the bookings.
        /// </summary>
        /// <param name="messages">The messages.</param>
        /// <returns>System.Int64.</returns>
		private long ConsilidateBookings(List<MessageObject> messages)
        {
            //-- Consolidate
            Dictionary<string, List<EFTBooking>> Consolidate = new Dictionary<string, List<EFTBooking>>();
            // Bookings with a null or empty HashValue are never merged and go straight to the
            // result list, ahead of all grouped bookings.
            List<EFTBooking> NonConsolidate = new List<EFTBooking>();
            foreach (EFTBooking booking in bookings)
            {
                string hashValue = booking.HashValue;
                if (!string.IsNullOrEmpty(hashValue))
                {
                    if (Consolidate.ContainsKey(hashValue))
                        Consolidate[hashValue].Add(booking);
                    else
                        Consolidate.Add(hashValue, new List<EFTBooking> { booking });
                }
                else
                {
                    NonConsolidate.Add(booking);
                }
            }

            // cnt counts hash groups of two or more bookings that were merged, not the bookings
            // themselves; a single-member group keeps its booking unchanged.
            long cnt = 0;
            foreach (string key in Consolidate.Keys)
            {
                if (Consolidate[key].Count > 1)
                {
                    //-- Consolidate bookings
                    EFTBooking cBooking = EFTBooking.CompoundBookings(Consolidate[key]);
                    // A merged booking whose amounts cancel out to zero is dropped, but its group
                    // still counts toward cnt.
                    if (cBooking.Amount != 0)
                        NonConsolidate.Add(cBooking);
                    ++cnt;
                }
                else
                {
                    NonConsolidate.Add(Consolidate[key].First());
                }
            }

            // The booking list is only replaced when at least one group was merged; otherwise the
            // date-sorted list from fillData stays as it is. When it is replaced, unhashed
            // bookings come first, then one entry per hash in the dictionary's enumeration order.
            if (cnt > 0)
            {
                // Example: five bookings where three share hash A, one has hash B and one has no
                // hash give three results (the unhashed one, merged A and B), so 2 removed
                // bookings and cnt 1 are reported; if merged A sums to zero only two remain and 3
                // is reported.
                long numberOfConsolidatedBookings = this.bookings.Count - NonConsolidate.Count;
                this.bookings = new ArrayList(NonConsolidate);
                messages.Add(new InfoMessage(
                    Classification.INFORMATION,
                    Resource.GetString("S1052"),
                    string.Format(
                        Resource.GetString("S1053"),
                        numberOfConsolidatedBookings,
                        cnt)));
            }
            // fillData ignores this value; the message above is the only visible outcome.
            return cnt;
		}

        /// <summary>
        /// Gets all booking rules.
        /// </summary>
        /// <param name="bookingRule">The booking rule.</param>
        /// <returns>EFTBookingRule[].</returns>
		private EFTBookingRule[] GetAllBookingRules(EFTBookingRule bookingRule)
		{
            // A MultiSingle rule is expanded into one rule copy per index that setRuleElements
            // accepts; any other posting type yields an array holding the same rule instance, not
            // a copy.
            List<EFTBookingRule> bookingRules = new List<EFTBookingRule>();

            switch (bookingRule.Posting)
            {
                case PostingType.MultiSingle:
                    for (int i = 0; i < bookingRule.MultiSingleRules.Count; i++)
                    {
                        // setRuleElements(i) changes the rule in place, so the copy must be taken
                        // right after it; copying later would give every entry the state of the
                        // last index.
                        if (bookingRule.setRuleElements(i))
                        {
                            bookingRules.Add(new EFTBookingRule(bookingRule));
                        }
                    }
                    break;
                default:
                    bookingRules.Add(bookingRule);
                    break;
            }
    
            return bookingRules.ToArray();
		}

        /// <summary>
        /// Adds the booking.
        /// </summary>
        /// <param name="b">The b.</param>
        private void addBooking(EFTBooking b)
        {
            // A zero amount ends processing: no detail cleanup, no activation check and no counter
            // change.
            if (b.Amount != 0)
            {
                // Empty detail bookings are removed before the activation date check, so a stored
                // booking never carries them.
                b.removeEmptyDetailBookings();
                // Bookings dated outside the activation window are not stored but are counted in
                // ignoredByActivationDate.
                if (Util.ActivationDateCheck(b.BookingDate))
                {
                    this.bookings.Add(b);
                }
                else
                {
                    ignoredByActivationDate++;
                }
            }
        }

        /// <summary>
        /// Gets the matching settlements.
        /// </summary>
        /// <param name="bookingRule">The booking rule.</param>
        /// <param name="ruleObject">The rule object.</param>
        /// <returns>Settlement[].</returns>
        private Settlement[] getMatchingSettlements(EFTBookingRule bookingRule, object ruleObject)
        {
            List<Settlement> matchingSettlements = new List<Settlement>();

            // For a reimbursement, every settlement passing Util.SettlementMatchesRule is
            // returned, so one rule can yield several bookings from one reimbursement.
            if (ruleObject is Reimbursement)
            {
                foreach (Settlement settlement in ((Reimbursement)ruleObject).Settlements)
                {
                    if (Util.SettlementMatchesRule(bookingRule, settlement))
                    {
                        matchingSettlements.Add(settlement);
                    }
                }
            }
            else
            {
                Settlement settlement = null;
                // For a batch, a transaction group or a single transaction the owning settlement
                // is returned without testing the rule again, since addBookingsFromRule has
                // already matched it. An empty transaction array or any other object type gives an
                // empty result and therefore no booking.
                if (ruleObject is Batch)
                {
                    settlement = ((Batch)ruleObject).Settlement;
                }
                else if (ruleObject is Transaction[] && ((Transaction[])ruleObject).Length > 0)
                {
                    // All transactions in a group are taken to share the settlement of the first
                    // one.
                    settlement = ((Transaction[])ruleObject)[0].Batch.Settlement;
                }
                else if (ruleObject is Transaction)
                {
                    settlement = ((Transaction)ruleObject).Batch.Settlement;
                }

                if (settlement != null)
                {
                    matchingSettlements.Add(settlement);
                }
            }

            return matchingSettlements.ToArray();
        }

        /// <summary>
        /// Adds the booking from rule.
        /// </summary>
        /// <param name="bookingRule">The booking rule.</param>
        /// <param name="ruleObject">The rule object.</param>
		private void addBookingFromRule(EFTBookingRule bookingRule, object ruleObject)
		{
            foreach(Settlement settlement in getMatchingSettlements(bookingRule, ruleObject))
            {
                // configRuleBySettlement changes the shared rule object for this settlement, so
                // the booking has to be created right after it, before the next settlement
                // reconfigures the rule.
                bookingRule.configRuleBySettlement(settlement);

                // The booking constructor is picked by the runtime type of ruleObject, using the
                // same type tests as getMatchingSettlements.
                if (ruleObject is Reimbursement)
                {
                    this.addBooking(new EFTBooking(bookingRule, settlement));
                }
                else if (ruleObject is Batch)
                {
                    this.addBooking(new EFTBooking(bookingRule, (Batch)ruleObject));
                }
                else if (ruleObject is Transaction[])
                {
                    this.addBooking(new EFTBooking(bookingRule, (Transaction[])ruleObject));
                }
                else if (ruleObject is Transaction)
                {
                    this.addBooking(new EFTBooking(bookingRule, (Transaction)ruleObject));
                }
            }
		}

        /// <summary>
        /// Adds the bookings from rule.
        /// </summary>
        /// <param name="bookingRule">The booking rule.</param>
        /// <param name="reimbursement">The reimbursement.</param>
        private void addBookingsFromRule(EFTBookingRule bookingRule, Reimbursement reimbursement)
        {
            // Chooses how finely one rule splits a reimbursement. Example: a reimbursement with
            // two matching settlements of three batches each gives one booking for a Single
            // reimbursement rule, two for another reimbursement posting, six for a Batch rule, and
            // one per transaction for SingleTrx, before addBooking drops zero amounts or
            // out-of-window dates.
            switch (bookingRule.EFTSource)
            {
                case EFTSourceType.Reimbursement:
                    switch (bookingRule.Posting)
                    {
                        case PostingType.Single:
                            // A Single reimbursement posting builds one booking for the whole
                            // reimbursement without configuring the rule by any settlement.
                            this.addBooking(new EFTBooking(bookingRule, reimbursement));
                            break;
                        default:
                            this.addBookingFromRule(bookingRule, reimbursement);
                            break;
                    }
                    break;
                default:
                    foreach (Settlement settlemnet in reimbursement.Settlements)
                    {
                        // Settlements that fail the rule are skipped here, which is why
                        // getMatchingSettlements does not test them again for batch or transaction
                        // sources.
                        if (Util.SettlementMatchesRule(bookingRule, settlemnet))
                        {
                            switch (bookingRule.EFTSource)
                            {
                                case EFTSourceType.PerDayTrx:
                                    // Transactions are grouped by day and each day's group becomes
                                    // one booking; the date key is only used to look up the group.
                                    Dictionary<string, List<Transaction>> dictTransactionsPerDay = settlemnet.GetTransactionsPerDay();
                                    foreach (string date in dictTransactionsPerDay.Keys)
                                    {
                                        this.addBookingFromRule(bookingRule, dictTransactionsPerDay[date].ToArray());
                                    }
                                    break;
                                default:
                                    foreach (Batch batch in settlemnet.Batches)
                                    {
                                        // Only Batch and SingleTrx produce bookings in this loop;
                                        // any other source value reaching it walks the batches
                                        // without adding anything.
                                        switch (bookingRule.EFTSource)
                                        {
                                            case EFTSourceType.Batch:
                                                this.addBookingFromRule(bookingRule, batch);
                                                break;
                                            case EFTSourceType.SingleTrx:
                                                foreach (Transaction trx in batch.Transactions)
                                                {
                                                    this.addBookingFromRule(bookingRule, trx);
                                                }
                                                break;
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Fills the data.
        /// </summary>
        /// <param name="messages">The messages.</param>
        private void fillData(List<MessageObject> messages)
        {
            // BookedList is static, so replacing it here discards the state of any earlier import
            // before the first booking is built.
            EFTBooking.BookedList = new Dictionary<string, AmountBookedInfo>();
            bookings = new ArrayList();
            unprocessedBookings = new ArrayList();

            // The sequence range is copied from the import so it can be read through this object's
            // properties.
            firstExportSeq = import.FirstExportSeq;
            lastExportSeq = import.LastExportSeq;

            // Starts at Settlement and is raised using the enum's ordering, so a rule set whose
            // sources never compare greater than Settlement keeps settlement-level checking.
            EFTSourceType highestImportStage = EFTSourceType.Settlement;
            foreach (EFTBookingRule er in bookingStructure.BookingRules)
            {
                // Every rule is prepared before any booking is built.
                er.prepareForProcessing();
                if (er.EFTSource > highestImportStage)
                {
                    highestImportStage = er.EFTSource;
                }
            }
            // A stage value not listed here leaves EFTBooking.IntegrityCheckLevel as it was before
            // this call.
            switch (highestImportStage)
            {
                case EFTSourceType.Settlement:
                    EFTBooking.IntegrityCheckLevel = IntegrityCheckLevel.Settlement;
                    break;
                case EFTSourceType.Batch:
                    EFTBooking.IntegrityCheckLevel = IntegrityCheckLevel.Batch;
                    break;
                case EFTSourceType.SingleTrx:
                case EFTSourceType.PerDayTrx:
                    EFTBooking.IntegrityCheckLevel = IntegrityCheckLevel.Transaction;
                    break;
            }

            // Reimbursements form the outer loop, so bookings are created reimbursement by
            // reimbursement in rule order before sorting.
            foreach (Reimbursement reimbursement in import.Reimbursements)
            {
                foreach (EFTBookingRule bookingRule in bookingStructure.BookingRules)
                {
                    this.addBookingsFromRule(bookingRule, reimbursement);
                }
            }

            // The cast to EFTBooking[] needs every entry to be an EFTBooking, which addBooking's
            // parameter type ensures. OrderBy and ThenBy are stable, so bookings with the same
            // date and Element1 keep their creation order.
            bookings = new ArrayList(((EFTBooking[])bookings.ToArray(typeof(EFTBooking))).OrderBy(x => x.BookingDate).ThenBy(x => x.Element1).ToArray());
            //only ArrayLists in this class for now, converted to Array for FIBU-2052
            if (FibuSyncConfiguration.Instance.Settings.IntegritySettings.TestSettlements)
            {
                // Runs before consolidation; the check reads only BookedList and the import, not
                // the booking list.
                TestSettlements(messages);
            }

            // Consolidation runs last so it works on the sorted, filtered list.
            ConsilidateBookings(messages);
        }

        /// <summary>
        /// Gets the unprocessed bookings.
        /// </summary>
        /// <value>The unprocessed bookings.</value>
        public EFTBooking[] UnprocessedBookings
        {
            // Returns a new array on each read; fillData sets the underlying list to empty and
            // nothing in this class adds to it.
            get { return (EFTBooking[])unprocessedBookings.ToArray(typeof(EFTBooking)); }
        }

        /// <summary>
        /// Gets the first export seq.
        /// </summary>
        /// <value>The first export seq.</value>
        public long FirstExportSeq
        {
            // Copied from the import in fillData; stays 0 on an instance built with the
            // parameterless constructor.
            get { return firstExportSeq; }
        }

        /// <summary>
        /// Gets the last export seq.
        /// </summary>
        /// <value>The last export seq.</value>
        public long LastExportSeq
        {
            get { return lastExportSeq; }
        }

        /// <summary>
        /// Gets the name of the file name prefix.
        /// </summary>
        /// <value>The name of the file name prefix.</value>
        public override string FileNamePrefix
        {
            get
            {
                return "eft_";
            }
        }

        /// <summary>
        /// Saves to CSV.
        /// </summary>
        /// <param name="filename">The filename.</param>
        public void SaveToCSV(string filename)
        {
            // Opens the file with append set to false and UTF-8 encoding, so an existing file is
            // replaced by the complete text from GetCSVLines.
            StreamWriter stream = new StreamWriter(filename, false, System.Text.Encoding.UTF8);
            stream.Write(GetCSVLines());
            stream.Flush();
            stream.Close();
        }

        /// <summary>
        /// Gets the CSV lines.
        /// </summary>
        /// <returns>System.String.</returns>
        public string GetCSVLines()
        {
            // Builds the whole text in memory: an optional header, the lines each reimbursement
            // produces itself, and an optional footer, with fields separated by semicolons and
            // each record ended by a line break.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Header
            EFT2CSVRecordType recordType = EFT2CSVRecordType.Header;
            // Each record type is written only when Util.IsRecordFlagEnabled allows it. Example:
            // with export sequences 100 to 120 and three reimbursements the header is the record
            // type's integer followed by ;1.0;100;120;3.
            if (Util.IsRecordFlagEnabled(recordType))
            {
                sb.Append((int)recordType);
                sb.Append(';');
                sb.Append("1.0"); // Version/Layout
                sb.Append(';');
                sb.Append(import.FirstExportSeq);
                sb.Append(';');
                sb.Append(import.LastExportSeq);
                sb.Append(';');
                sb.Append(import.Reimbursements.Count);
                sb.AppendLine();
            }

            // Reimbursement Blocks
            foreach (Reimbursement reimbursement in import.Reimbursements)
            {
                // Each reimbursement renders its own block, appended as returned in import order.
                sb.Append(reimbursement.GetCSVLines());
            }

            // Footer
            recordType = EFT2CSVRecordType.Footer;
            if (Util.IsRecordFlagEnabled(recordType))
            {
                sb.Append((int)recordType);
                sb.Append(';');
                // The footer carries the local time at which the text was built, so two runs over
                // the same data differ in this field.
                sb.Append(System.DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
                sb.AppendLine();
            }

            return sb.ToString();
        }

        /// <summary>
        /// The import
        /// </summary>
        private ImportEFTData import;
        /// <summary>
        /// The booking structure
        /// </summary>
        private EFTBookingStructure bookingStructure;

        /// <summary>
        /// The bookings
        /// </summary>
        private System.Collections.ArrayList bookings;

        /// <summary>
        /// The first export seq
        /// </summary>
        protected long firstExportSeq;
        /// <summary>
        /// The last export seq
        /// </summary>
        protected long lastExportSeq;

        /// <summary>
        /// The unprocessed bookings
        /// </summary>
        private System.Collections.ArrayList unprocessedBookings;
        /// <summary>
        /// The ignored by activation date
        /// </summary>
        private int ignoredByActivationDate;
    }
}
