/*
 * Turns one parsed CSV row into a booking under a CSV booking rule. The constructor first checks
 * the rule's filters, then builds one detail booking from the rule's first detail rule. It then
 * resolves the source and detail accounts, currency, VAT code, voucher number, element texts,
 * booking date and amounts from the row's cells. Source account numbers that are not found are
 * collected in a dictionary the caller passes by reference, and the rest of the setup runs only
 * while that dictionary is empty. A finished booking can be rendered as an XML node listing every
 * cell, and bookings with equal hash values can be merged into the first by adding up their
 * amounts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using FIBUExport.Common;
using FIBUExport.Configuration.AccountFolder;
using FIBUExport.Configuration.DataType;
using FIBUExport.Resources;
using FIBUExport.Transformation.Export;

namespace FIBUExport.Configuration.Export.CSV
{
    public class CSVBooking : FIBUExport.Transformation.Export.Booking
    {
        #region Members
        /// <summary>
        /// Set only near the end of the constructor, from the booking-date column; it keeps its
        /// default value when the setup is skipped because accounts are missing.
        /// </summary>
        private DateTime bookingDate;
        /// <summary>
        /// Raw cell values of the row, addressed by the data field pool's array indices.
        /// </summary>
        object[] csvRow;
        CSVConfig csvConfig;
        #endregion

        #region Constructors

        public CSVBooking(
            CSVBookingRule bookingRule,
            object[] csvRow,
            CSVConfig csvConfig,
            ref Dictionary<string,Account> missingAccounts)
            : base(bookingRule)
        {
            // A row that fails the rule's filters produces no booking object at all, only this
            // exception.
            if (!bookingRule.ApplyFilter(csvRow, csvConfig))
            {
                throw new Exception(Resource.GetString("S752"));
            }

            this.csvRow = csvRow;
            this.csvConfig = csvConfig;
            // create detail booking
            CSVDetailBooking detailBooking = new CSVDetailBooking((CSVDetailRule)bookingRule.DetailRules[0], this, ref missingAccounts);
            detailBookings.Add(detailBooking);

            // determine the element 1. src account
            if (this.Element1 == null)
            {
                // When Element1 is still empty, the source account number is read from the row
                // through the "%" plus field Id placeholder, which the detail booking expands
                // against this row.
                if (bookingRule.Element1FieldId != string.Empty)
                {
                    int header = this.csvConfig.DataFieldPool.GetDataField(bookingRule.Element1FieldId).Id;
                    String accountNo = detailBooking.BuildText("%" + header);
                    this.sourceAccount = FibuSyncConfiguration.Instance.AccountStructure.getAccountByAccountNo(accountNo);

                    // An unknown source account is not an error at this point: it is recorded once
                    // per account number, with the number used as both constructor arguments, and
                    // construction goes on.
                    if (this.sourceAccount == null)
                    {
                        if (!missingAccounts.ContainsKey(accountNo))
                        {
                            missingAccounts.Add(accountNo, new Account(accountNo, accountNo));
                        }
                    }
                }
                else
                {
                    throw new Exception(string.Format(Resource.GetString("S675"), bookingRule.Description));
                }
            }

            // The dictionary is shared by reference, so a missing account from this row or from
            // any earlier row passed the same dictionary leaves currency, VAT, voucher, elements,
            // date and amounts unset.
            if(missingAccounts.Count == 0)
            {
                string debitCurrency = this.Element1.Currency;

                // determine detail booking element 1 (source account)
                if (((CSVDetailBooking)this.detailBookings[0]).Element1 == null)
                {
                    // Unlike the source account, a detail account that cannot be resolved from the
                    // row throws at once instead of being collected.
                    if (((CSVDetailRule)bookingRule.DetailRules[0]).Element1FieldId != string.Empty)
                    {
                        int header = csvConfig.DataFieldPool.GetDataField(((CSVDetailRule)bookingRule.DetailRules[0]).Element1FieldId).Id;
                        String accountNo = detailBooking.BuildText("%" + header);
                        this.detailBookings[0].Element1 = FibuSyncConfiguration.Instance.AccountStructure.getAccountByAccountNo(accountNo);
                        if (this.detailBookings[0].Element1 == null)
                        {
                            throw new Exception(string.Format(Resource.GetString("S676"), bookingRule.Description));
                        }
                    }
                    else
                    {
                        throw new Exception(string.Format(Resource.GetString("S675"), bookingRule.Description));
                    }
                }

                String creditCurrency = ((CSVDetailBooking)this.detailBookings[0]).Element1.Currency;

                // determine currency from CSV or Rule
                int currencyRowIndex = this.csvConfig.GetCurrencyRowIndex();
                Regex rx = new Regex(@"([A-Z]{3})");
                if (currencyRowIndex >= 0)
                {
                    // The loop keeps only the last match of three capital letters, e.g. a cell
                    // "EUR 12,50 CHF" yields "CHF".
                    MatchCollection matches = rx.Matches(csvRow[currencyRowIndex].ToString());
                    string findedCurrency = string.Empty;
                    foreach (var match in matches)
                    {
                        findedCurrency = match.ToString();
                    }
                    // The match is used only for cells longer than three characters, and a longer
                    // cell without a match passes an empty string; shorter cells go to
                    // VerifyCurrency as they stand.
                    if (csvRow[currencyRowIndex].ToString().Length > 3)
                       this.currency = Util.VerifyCurrency(findedCurrency);
                    else
                        this.currency = Util.VerifyCurrency(csvRow[currencyRowIndex].ToString());

                    // A currency taken from the row must equal the source or the detail account's
                    // currency.
                    if (this.currency != debitCurrency && this.currency != creditCurrency)
                    {
                        throw new Exception(string.Format(Resource.GetString("S1010"), this.currency, bookingRule.Description, debitCurrency, creditCurrency));
                    }
                }
                else
                {
                    // Without a currency column the rule's flag picks the source (debit) or the
                    // detail (credit) account's currency.
                    this.currency = bookingRule.CurrencyFromSourceAccount ? debitCurrency : creditCurrency;
                }

                // determine the VAT code
                if (bookingRule.VATRequired && this.vatCode == null)
                {
                    // Reached only when the rule requires VAT and no code is set yet, so the code
                    // comes from the row's VAT column and must exist in the VAT code structure.
                    int header = this.csvConfig.DataFieldPool.GetDataField(bookingRule.VATCodeFieldId).Id;
                    string vatCodeValueFromCSV = detailBooking.BuildText("%" + header);
                    this.vatCode = FibuSyncConfiguration.Instance.VATCodeStructure.GetByVATCode(vatCodeValueFromCSV);
                    if (this.vatCode == null)
                    {
                        throw new Exception(string.Format(Resource.GetString("S927"), vatCodeValueFromCSV));
                    }
                }

                // determine the voucher number
                if (this.VoucherNumber == null
                    && bookingRule.VoucherNumberFieldId != string.Empty)
                {
                    int header = this.csvConfig.DataFieldPool.GetDataField(bookingRule.VoucherNumberFieldId).Id;
                    // The voucher text from the row is stored on the detail booking, not on this
                    // booking.
                    detailBooking.VoucherNumberString = detailBooking.BuildText("%" + header);
                }

                // Element texts go through the same BuildText expansion as the account lookups
                // above, so column placeholders in them are resolved against this row.
                this.Element2 = detailBooking.BuildText(this.Element2);
                this.Element3 = detailBooking.BuildText(this.Element3);
                this.Element4 = detailBooking.BuildText(this.Element4);
                this.Element5 = detailBooking.BuildText(this.Element5);

                // Convert.ToDateTime parses a string cell with the current culture.
                this.bookingDate = Convert.ToDateTime(this.csvRow[this.csvConfig.DataFieldPool.GetArrayIndex(bookingRule.BookingDateField)]);

                // Amounts are kept as whole cents: cell value times 100 times amountFactor,
                // truncated toward zero by the long cast, e.g. 12.345 with factor 1 gives 1234; a
                // result outside the long range throws.
                decimal amount = Convert.ToDecimal(csvRow[csvConfig.DataFieldPool.GetArrayIndex(bookingRule.AmountField)]);
                ((CSVDetailBooking)this.detailBookings[0]).addAmount((long)(amount * 100 * (decimal)amountFactor));
                if (bookingRule.AmountKeyCurrenyField != Guid.Empty)
                {
                    amount = Convert.ToDecimal(csvRow[csvConfig.DataFieldPool.GetArrayIndex(bookingRule.AmountKeyCurrenyField)]);
                    // The key-currency amount is optional and uses the same cents scaling and
                    // factor.
                    this.AmountInKeyCurrency = (long)(amount * 100 * (decimal)amountFactor);
                }
            }
        }
        #endregion

        #region Properties

        public override System.DateTime BookingDate
        {
            get { return bookingDate; }
        }

        /// <summary>
        /// The value date is not read separately; it repeats the booking date.
        /// </summary>
        public override System.DateTime ValutaDate
        {
            get { return BookingDate; }
        }

        public object[] CSVRow
        {
            get { return csvRow; }
        }

        public DetailBooking DetailBooking
        {
            // Always the one detail booking created in the constructor.
            get { return detailBookings[0]; }
        }

        public CSVConfig CSVConfig
        {
            get { return csvConfig; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Create import file node for export
        /// </summary>
        /// <param name="doc">XML document</param>
        /// <param name="index">Index</param>
        /// <param name="nodeName">Name of the XML node</param>
        public XmlNode GetCSVBookingAsXml(XmlDocument doc, int index, string nodeName)
        {
            // Column cycles 1, 2, 1, 2 across the cells, e.g. three cells get columns 1, 2, 1,
            // while rowIndex is the cell's array index used to look up the field alias.
            int column = 1;
            int rowIndex = 0;

            XmlNode rootNode = doc.CreateElement(nodeName);
            // The Index element carries the position passed in, marked with Visible="False".
            XmlElement propertyInfo = doc.CreateElement("Index");
            XmlText value = doc.CreateTextNode(index.ToString());

            propertyInfo.SetAttribute("Visible", false.ToString());
            propertyInfo.AppendChild(value);
            rootNode.AppendChild(propertyInfo);

            foreach (object obj in csvRow)
            {
                XmlElement e = doc.CreateElement("PropertyInfo");

                e.SetAttribute("Visible", true.ToString());
                e.SetAttribute("DisplayName", csvConfig.DataFieldPool.GetDataFieldByArrayIndex(rowIndex).Alias);
                e.SetAttribute("Column", column.ToString());

                // Null cells become empty text rather than being skipped, so each cell keeps its
                // position and alias.
                string s = obj != null ? obj.ToString() : string.Empty;

                XmlText t = doc.CreateTextNode(s);

                e.AppendChild(t);
                rootNode.AppendChild(e);

                column++;
                rowIndex++;

                if (column > 2)
                {
                    column = 1;
                }
            }

            return rootNode;
        }
        #endregion

        #region HashValue

        public string HashValue
        {
            get
            {
                string hash = this.hashValue;
                // A null or empty base hash is returned as is; otherwise "BookingDate=" with day,
                // month and four-digit year written without separators, plus a semicolon, is
                // appended, so bookings compare equal only when they also share the day.
                if (!string.IsNullOrEmpty(hash))
                {
                    StringBuilder sb = new StringBuilder(hash);
                    sb.AppendFormat("{0}={1};", "BookingDate", this.BookingDate.ToString("ddMMyyyy"));
                    hash = sb.ToString();
                }
                return hash;
            }
        }

        public static CSVBooking CompoundBookings(IList<CSVBooking> bookings)
        {
            // An empty list throws; a list of one returns that booking unchanged.
            if (bookings.Count < 1)
            {
                throw new Exception("CompoundBookings requires at least two bookings.");
            }

            // The first booking serves as accumulator: it is changed in place and returned, so
            // afterwards its detail booking holds the sum and not only its own amount.
            CSVBooking result = bookings.First();

            foreach (CSVBooking booking in bookings)
            {
                if (booking != result)
                {
                    // Each other booking's Amount is added before its hash is checked, so a
                    // mismatch further down throws after earlier amounts were already added to the
                    // first booking.
                    result.DetailBookings[0].addAmount(booking.Amount);
                }

                // The first booking is also compared with itself, which always matches.
                if (booking.HashValue != result.HashValue)
                {
                    throw new Exception("CompoundBookings requires same hash for all bookings.");
                }
            }
            return result;
        }
        #endregion
    }
}
