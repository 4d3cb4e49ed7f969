using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FIBUExport.Configuration;
using FIBUExport.Configuration.Export.Swift;
using FIBUExport.Configuration.TemplateFolder;
using FIBUExport.Common;
using FIBUExport.Transformation.Export;

namespace FIBUExport.Transformation.Import
{
    /// <summary>
    /// Class ImportSwift.
    /// </summary>
    public class ImportSwift : ImportStrategy
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportSwift"/> class.
        /// </summary>
        public ImportSwift()
            : base()
		{
            //Zum Vererbung testen.
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportSwift"/> class.
        /// </summary>
        /// <param name="import">The import.</param>
        /// <param name="bookingStructure">The booking structure.</param>
		public ImportSwift(ImportSWIFTData import, SwiftBookingStructure bookingStructure)
		{
			this.import = import;
			this.bookingStructure = bookingStructure;
			fillData();
		}

        /// <summary>
        /// Gets the bookings.
        /// </summary>
        /// <value>The bookings.</value>
		public override System.Collections.ArrayList Bookings
		{
			get { return bookings; }
		}

        /// <summary>
        /// Gets the payments.
        /// </summary>
        /// <value>The payments.</value>
		public override System.Collections.ArrayList Payments
		{
			get { return payments; }
		}

        /// <summary>
        /// Gets the ignored by activation date.
        /// </summary>
        /// <value>The ignored by activation date.</value>
        public override int IgnoredByActivationDate
        {
            get
            {
                return ignoredByActivationDate;
            }
        }

        /// <summary>
        /// Gets the ignored by invisible flag (Anzahl Booking).
        /// </summary>
        /// <value>The ignored by invisible flag.</value>
        public int IgnoredByInvisibleFlag { get; private set; }

        /// <summary>
        /// Gets the name of the file name prefix.
        /// </summary>
        /// <value>The name of the file name prefix.</value>
        public override string FileNamePrefix
        {
            get
            {
                return "swift_";
            }
        }

        /// <summary>
        /// Adds the bookings.
        /// </summary>
        /// <param name="swiftBookingRule">The swift booking rule.</param>
        /// <param name="swiftUmsatz">The swift umsatz.</param>
        /// <param name="currency">The currency.</param>
        /// <param name="documentId">The document id.</param>
        private void addBookings(SwiftBookingRule swiftBookingRule, SwiftUmsatz swiftUmsatz, string currency, string documentId)
        {
            // Child rules may add extra bookings; the main booking of the rule is added after them
            // in every case.
            if (swiftBookingRule.Children.Count > 0)
            {
                List<ChildRuleResultInfo> childRuleResult = swiftBookingRule.ApplyChildRules(swiftUmsatz);

                foreach (ChildRuleResultInfo resultInfo in childRuleResult)
                {
                    if (resultInfo.Success)
                    {
                        DateTime valueDate = Util.GetSwiftBookingDate(swiftUmsatz);
                        long amount = swiftUmsatz.Amount;
                        // A captured date replaces the booking date and a captured decimal the
                        // amount; for example, 12.35 becomes 1235 cents.
                        foreach (DataCaptureInfo dci in resultInfo.Items)
                        {
                            if (dci.CaptureResult is DateTime)
                            {
                                valueDate = (DateTime)dci.CaptureResult;
                            }
                            else if (dci.CaptureResult is decimal)
                            {
                                decimal d = (decimal)dci.CaptureResult;
                                // Convert.ToInt64 rounds to even, so 0.005 of a unit after scaling
                                // goes to the nearest even cent.
                                amount = Convert.ToInt64(Decimal.Multiply(new Decimal(100), d));
                            }
                            else
                            {
                                // Any other captured type stops the whole import.
                                throw new Exception("Wrong data type: " + dci.CaptureResult.GetType().ToString());
                            }
                        }

                        bookings.Add(new SwiftBooking(swiftBookingRule, resultInfo.ChildRule, swiftUmsatz, valueDate, amount, currency, documentId));
                    }
                    else
                    {
                        // The first failed child rule records the entry as unprocessed with all
                        // results and stops the later child rules; successful ones before it have
                        // already been booked.
                        unprocessedSwiftUmsaetze.Add(new SwiftUmsatzInfo(swiftUmsatz, childRuleResult));
                        break;
                    }
                }
            }
            bookings.Add(new SwiftBooking(swiftBookingRule, swiftUmsatz, currency, documentId));
        }

        /// <summary>
        /// Gets the result of the given pattern using the given MT940 entry and additional parameters.
        /// </summary>
        /// <param name="swiftUmsatz">The given MT940 entry. This contains the data that is compared to the given pattern.</param>
        /// <param name="captureRule">The given pattern translated into a PatternDataField from the template folder package. This determines the rules that are used to find the result.</param>
        /// <param name="singleMatchOnly">If set to <c>true</c>, assume that exactly one match is to be captured. If set to <c>false</c>, capture all matches and return one joined string.</param>
        /// <returns>The result of the match as string object.</returns>
        private string GetPatternResult(SwiftUmsatz swiftUmsatz, PatternDataField captureRule, bool singleMatchOnly)
        {
            string docId = string.Empty;
            if (captureRule != null)
            {
                DataCapture docIdCapture = new DataCapture(swiftUmsatz);
                docIdCapture.Exec(captureRule, singleMatchOnly);
                if (docIdCapture.Result.Success)
                {
                    // Several matches are joined by spaces; the final Trim removes the trailing
                    // one.
                    docId = docIdCapture.Result.Items.Aggregate(docId, (current, capInfo) => current + (capInfo.CaptureResult.ToString() + " "));
                }
            }
            // No rule or no match gives an empty string.
            return docId.Trim();
        }

        /// <summary>
        /// Adds the payments.
        /// </summary>
        /// <param name="swiftBookingRule">The swift booking rule.</param>
        /// <param name="swiftUmsatz">The swift umsatz.</param>
        /// <param name="currency">The currency.</param>
        /// <param name="documentId">The document id.</param>
        /// <exception cref="System.Exception">Debitor module is not part of the current licence.</exception>
        private void addPayments(SwiftBookingRule swiftBookingRule, SwiftUmsatz swiftUmsatz, string currency, string documentId)
        {
            // Debtor rules stop the whole import when the licence lacks debtors, rather than
            // skipping the entry.
            if (!FIBULicence.Licence.Instance.EnableDebitors)
            {
                throw new System.Exception("Debitor module is not part of the current licence.");
            }
            // Unless a rule allows several invoices, only one invoice number is captured.
            bool singleMatchOnly = !swiftBookingRule.MultipleInvoicesAllowed;
            string invoiceId = GetPatternResult(swiftUmsatz, swiftBookingRule.InvoicePattern, singleMatchOnly);
            payments.Add(new SwiftPayment(swiftBookingRule, swiftUmsatz, currency, invoiceId, documentId));
        }

        /// <summary>
        /// Fills the data.
        /// </summary>
        private void fillData()
        {
            this.bookings = new ArrayList();
            this.payments = new ArrayList();
            this.unprocessedSwiftUmsaetze = new List<SwiftUmsatzInfo>();
            bool swiftBookingRuleSuccess = false;

            // Without import data, bookings and payments come from SwiftPaymentPool rather than
            // from parsing.
            if (import != null) {

                foreach (SwiftMessage message in import.SwiftMessages)
                {
                    //-- Currency
                    string currency;
                    // Every entry of a message uses the opening balance currency, or the closing
                    // balance currency if there is no opening balance.
                    if (message.OpeningBalance != null)
                        currency = message.OpeningBalance.Currency;
                    else if (message.ClosingBalance != null)
                        currency = message.ClosingBalance.Currency;
                    else throw new System.Exception("Currency code is missing");

                    foreach (SwiftUmsatz swiftUmsatz in message.SwiftUmsaetze)
                    {
                        swiftBookingRuleSuccess = false;
                        if (Util.ActivationDateCheck(swiftUmsatz.Valuta))
                        {
                            // Sorting by priority makes the first matching rule the
                            // highest-priority one; only that rule is applied.
                            bookingStructure.BookingRules.Sort(SwiftBookingRule.PriorityComparison);
                            // so ist das erste Element nach der höchsten Priorität
                            foreach(SwiftBookingRule swiftBookingRule in Enumerable.Where<SwiftBookingRule>(bookingStructure.BookingRules, (swiftBookingRule) => { return swiftBookingRule.ApplyFilter(swiftUmsatz); }))
                            {
                                swiftBookingRuleSuccess = true;
                                // An invisible rule still counts as a match, so the entry is
                                // neither booked nor listed as unprocessed.
                                if (swiftBookingRule.Invisible)
                                {
                                    IgnoredByInvisibleFlag++;
                                    break;
                                }

                                string documentId = GetPatternResult(swiftUmsatz, swiftBookingRule.DocIdPattern, false);
                                switch (swiftBookingRule.Accounting)
                                {
                                    case AccountingType.Debitor:
                                        addPayments(swiftBookingRule, swiftUmsatz, currency, documentId);
                                        break;
                                    case AccountingType.Finance:
                                        addBookings(swiftBookingRule, swiftUmsatz, currency, documentId);
                                        break;
                                    // Other accounting types match the rule but produce nothing.
                                    default:
                                        break;
                                }
                                break;
                            } 

                            // Entries that no rule matches are listed for the report.
                            if (!swiftBookingRuleSuccess)
                            {
                                unprocessedSwiftUmsaetze.Add(new SwiftUmsatzInfo(swiftUmsatz));
                            }
                        }
                        else
                        {
                            // Entries valued before activation are counted only and never checked
                            // against rules.
                            ignoredByActivationDate++;
                        }
                    }
                }
            } else
            {
                payments.AddRange(SwiftPaymentPool.Instance.Payments);
                bookings.AddRange(SwiftPaymentPool.Instance.Bookings);
            }
		}

        /// <summary>
        /// Gets a value indicating whether this instance is new import.
        /// </summary>
        /// <value><c>true</c> if this instance is new import; otherwise, <c>false</c>.</value>
        public bool IsNewImport
        {
            get
            {
                return (import != null);
            }
        }

        /// <summary>
        /// Gets the unprocessed swift umsatz.
        /// </summary>
        /// <value>The unprocessed swift umsatz.</value>
        public List<SwiftUmsatzInfo> UnprocessedSwiftUmsatz
        {
            get
            {
                return this.unprocessedSwiftUmsaetze;
            }
        }

        /// <summary>
        /// The import
        /// </summary>
        private ImportSWIFTData import;
        /// <summary>
        /// The booking structure
        /// </summary>
        private SwiftBookingStructure bookingStructure;
        /// <summary>
        /// The bookings
        /// </summary>
        private System.Collections.ArrayList bookings;
        /// <summary>
        /// The payments
        /// </summary>
        private System.Collections.ArrayList payments;
        /// <summary>
        /// The ignored by activation date
        /// </summary>
        private int ignoredByActivationDate;
        /// <summary>
        /// The unprocessed swift umsaetze
        /// </summary>
        private List<SwiftUmsatzInfo> unprocessedSwiftUmsaetze;
    }
}
