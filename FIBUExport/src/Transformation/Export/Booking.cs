/*
 * Booking is the abstract header of an export posting. It holds a source account, four text
 * dimensions, the posting type, the debit/credit flag, VAT settings and a currency, together with
 * a list of DetailBooking lines whose amounts add up to its total. The constructors copy their
 * settings from a BookingRule through Init. The amount members compute the total, its decimal and
 * key-currency forms and its VAT parts from the detail lines, using Util and ExportHelper.
 * CompoundBooking merges the detail lines of several bookings into this one. hashValue builds a
 * key string from the header and the first detail line, and ReadXml and WriteXml store that same
 * data as XML attributes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Text;
using System.Windows.Forms;

using FIBUExport.Common;
using FIBUExport.Configuration;
using FIBUExport.Configuration.AccountFolder;
using FIBUExport.Configuration.Export;
using FIBUExport.Configuration.VATCodeFolder;
using FIBUExport.Configuration.VoucherNumberFolder;

namespace FIBUExport.Transformation.Export
{
    /// <summary>
    /// Subclasses must supply BookingDate and ValutaDate. The XML members persist only the header
    /// and the first detail line.
    /// </summary>
    public abstract class Booking : IXmlSerializable
    {
        /// <summary>
        /// Init creates this list. With the parameterless constructor it stays null until something
        /// assigns it. Amount, VoucherNumberString, BookingText, GetHash and the XML members all
        /// read it, and most of them index element 0, so they need at least one line.
        /// </summary>
        protected List<DetailBooking> detailBookings;
        private VoucherNumber voucherNumber;
        protected Account sourceAccount;
        protected PostingType postingType;
        protected DCFlagType dcFlag;
        private bool ignore;
        protected VATCode vatCode;
        protected bool vatExclusive;
        protected BookingRule parentRule;
        protected ConsolidationLevel consolidationLevel;
        /// <summary>
        /// Init sets this to -1 when the rule has InverseAmount set, and to 1 otherwise.
        /// </summary>
        protected long amountFactor = 1;
        protected string costCenter = string.Empty;
        protected string businessArea = string.Empty;
        protected string department = string.Empty;
        private string documentType = string.Empty;
        protected string rulename = string.Empty;
        /// <summary>
        /// Init replaces this default with the source account's currency when there is a source
        /// account. The three-argument constructor then overwrites it with its currencyCode.
        /// </summary>
        protected string currency = "CHF";
        protected string reference = string.Empty;
        /// <summary>
        /// Null means no key-currency amount has been stored. The protected setter fills it, and
        /// the getter reads it only for foreign currencies.
        /// </summary>
        private long? amountInKeyCurrency = null;

        public abstract DateTime BookingDate { get; }
        public abstract DateTime ValutaDate { get; }

        /// <summary>
        /// Builds the key from the header fields and the first detail line, leaving out the amount.
        /// Bookings whose listed fields match produce equal strings. The Rule level also adds the
        /// rule name and the parent rule id.
        /// </summary>
        protected string hashValue
        {
            get
            {
                switch (consolidationLevel)
                {
                    case ConsolidationLevel.Global:
                        {
                            return GetHash(false, false);
                        }
                    case ConsolidationLevel.Rule:
                        {
                            return GetHash(false, true);
                        }
                    // Any consolidation level other than Global or Rule yields no key.
                    default:
                        {
                            return null;
                        }
                }
            }
        }

        /// <summary>
        /// Leaves detailBookings null and every rule-derived field at its initial value. A caller
        /// or subclass must create the list before Amount, ReadXml or the other list readers are
        /// used.
        /// </summary>
        public Booking() { }

        public Booking(BookingRule bookingRule)
        {
            Init(bookingRule);
        }

        /// <summary>
        /// Init runs first and the currency is assigned after it, so an explicit currencyCode wins
        /// over the source account's currency. For example, a source account in EUR with
        /// currencyCode "USD" gives "USD".
        /// </summary>
        public Booking(BookingRule bookingRule, string currencyCode, string documentId = "")
        {
            Init(bookingRule);
            this.currency = currencyCode;
            DocumentId = documentId;
        }


        /// <summary>
        /// Copies the rule settings into this booking and starts an empty detail list.
        /// </summary>
        private void Init(BookingRule bookingRule)
        {
            detailBookings = new List<DetailBooking>();
            if (bookingRule.InverseAmount)
            {
                amountFactor = -1;
            }
            else
            {
                amountFactor = 1;
            }

            // These two go through the Element setters, so they are trimmed, and a null value from
            // the rule throws a NullReferenceException. The other strings below are copied as they
            // are.
            Element3 = bookingRule.BusinessArea;
            Element4 = bookingRule.Department;
            voucherNumber = bookingRule.VoucherNumber;
            sourceAccount = bookingRule.SourceAccount;
            costCenter = bookingRule.CostCenter;
            postingType = bookingRule.Posting;
            dcFlag = bookingRule.DCFlag;
            ignore = bookingRule.Ignore;
            documentType = bookingRule.DocumentType;
            vatCode = bookingRule.VATCode;
            vatExclusive = bookingRule.VATExclusive;
            rulename = bookingRule.Description;

            // The account currency replaces the "CHF" default only when the rule names a source
            // account.
            if (sourceAccount != null)
            {
                currency = sourceAccount.Currency;
            }

            consolidationLevel = bookingRule.ConsolidationLevel;
        }

        public string GetFormattedAmount(bool showNumberGroupSeparator)
        {
            return Util.FormatAmount(DecimalAmount, Currency, showNumberGroupSeparator);
        }

        public string FormattedAmount
        {
            get
            {
                return GetFormattedAmount(false);
            }
        }

        /// <summary>
        /// Converts the long total to a decimal through Util.ConvertAmount, using the booking's
        /// currency.
        /// </summary>
        public decimal DecimalAmount
        {
            get
            {
                return Util.ConvertAmount(Amount, Currency);
            }
        }

        /// <summary>
        /// Recomputed on every read as the sum of the detail lines. For example, lines of 300 and
        /// -100 give 200, and an empty list gives 0.
        /// </summary>
        public long Amount
        {
            get
            {
                long amount = 0;
                foreach (DetailBooking detailBooking in detailBookings)
                {
                    amount += detailBooking.Amount;
                }
                return amount;
            }
        }

        /// <summary>
        /// Each of these three VAT methods passes either the key-currency total or the plain total
        /// to ExportHelper, together with this booking's VAT code and exclusive flag.
        /// </summary>
        public long GetAmountVAT(bool inKeyCurrency = false)
        {
            return ExportHelper.GeAmountVAT(inKeyCurrency ? AmountInKeyCurrency : Amount, VATCode, VATExclusive);
        }

        public long GetAmountVATInclusive(bool inKeyCurrency)
        {
            return ExportHelper.GetAmountVATInclusive(inKeyCurrency ? AmountInKeyCurrency : Amount, VATCode, VATExclusive);
        }

        public long GetAmountVATExclusive(bool inKeyCurrency)
        {
            return ExportHelper.GetAmountVATExclusive(inKeyCurrency ? AmountInKeyCurrency : Amount, VATCode, VATExclusive);
        }

        /// <summary>
        /// For a foreign currency this returns the stored value if one was set, and otherwise
        /// converts Amount through ExportHelper.AmountToKeyCurrency.
        /// </summary>
        public long AmountInKeyCurrency
        {
            get
            {
                if (Util.IsForeignCurrency(Currency))
                {
                    if (amountInKeyCurrency != null)
                        return amountInKeyCurrency.Value;
                  else
                    return ExportHelper.AmountToKeyCurrency(Amount, Currency);
                }

                // In the key currency the stored value is ignored and the plain total is returned.
                return Amount;
            }
            protected set
            {
                this.amountInKeyCurrency = value;
            }
        }

        /// <summary>
        /// Marked Obsolete with error set to true, so any use fails to compile. Element1 reads and
        /// writes the same field.
        /// </summary>
        [Obsolete("Bitte SourceAccount Element 1 verwenden", true)]
        public Account SourceAccount
        {
            get { return sourceAccount; }
            set { sourceAccount = value; }
        }

        /// <summary>
        /// Element1 to Element5 map to the source account, cost center, business area, department
        /// and document type. The string setters trim their value, so assigning null throws.
        /// </summary>
        public Account Element1
        {
            get { return sourceAccount; }
            set { sourceAccount = value; }
        }

        [Obsolete("Bitte CostCenter Element 2 verwenden", true)]
        public string CostCenter
        {
            get { return costCenter; }
            set { costCenter = value.Trim(); }
        }

        public string Element2
        {
            get { return costCenter; }
            set { costCenter = value.Trim(); }
        }

        [Obsolete("Bitte BusinessArea Element 3 verwenden", true)]
        public string BusinessArea
        {
            get { return businessArea; }
            set { businessArea = value.Trim(); }
        }

        public string Element3
        {
            get { return businessArea; }
            set { businessArea = value.Trim(); }
        }

        [Obsolete("Bitte Department Element 4 verwenden", true)]
        public string Department
        {
            get { return department; }
            set { department = value.Trim(); }
        }

        public string Element4
        {
            get { return department; }
            set { department = value.Trim(); }
        }

        [Obsolete("Bitte DocumentType Element 5 verwenden", true)]
        public string DocumentType
        {
            get { return documentType; }
            set { documentType = value.Trim(); }
        }

        public string Element5
        {
            get { return documentType; }
            set { documentType = value.Trim(); }
        }

        /// <summary>
        /// True when the cost center is not empty.
        /// </summary>
        public bool RequiresCostCenter
        {
            get
            {
                return !costCenter.Equals("");
            }
        }

        // Getters
        public PostingType Posting
        {
            get
            {
                return postingType;
            }
        }

        // Getters
        public DCFlagType DCFlag
        {
            get
            {
                return dcFlag;
            }
        }

        public List<DetailBooking> DetailBookings
        {
            get
            {
                return detailBookings;
            }
        }

        /// <summary>
        /// When a parent rule is set, its description is reported here and this booking's own rule
        /// name moves to ChildRulename.
        /// </summary>
        public string Rulename
        {
            get
            {
                if (parentRule != null)
                {
                    return parentRule.Description;
                }
                return rulename;
            }
        }

        /// <summary>
        /// Empty unless a parent rule is set. In that case it returns the booking's own rule name.
        /// </summary>
        public string ChildRulename
        {
            get
            {
                if (parentRule != null)
                {
                    return rulename;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Removes every detail line with a zero amount. The lines are collected first because
        /// removing from a List inside its own foreach throws an InvalidOperationException.
        /// </summary>
        public void removeEmptyDetailBookings()
        {
            ArrayList emptyBookings = new ArrayList();
            foreach (DetailBooking detailBooking in DetailBookings)
            {
                if (detailBooking.Amount == 0)
                {
                    emptyBookings.Add(detailBooking);
                }
            }

            foreach (DetailBooking emptyBooking in emptyBookings)
            {
                detailBookings.Remove(emptyBooking);
            }
        }

        public bool Ignore
        {
            get
            {
                return ignore;
            }
            set
            {
                ignore = value;
            }
        }

        internal VoucherNumber VoucherNumber
        {
            get
            {
                return voucherNumber;
            }
        }

        /// <summary>
        /// Any non-null VAT code counts as requiring VAT.
        /// </summary>
        public bool VATRequired
        {
            get
            {
                return vatCode != null;
            }
        }

        public VATCode VATCode
        {
            get
            {
                return vatCode;
            }
            set
            {
                vatCode = value;
            }
        }

        public bool VATExclusive
        {
            get
            {
                return vatExclusive;
            }
            set
            {
                vatExclusive = value;
            }
        }

        /// <summary>
        /// Read from the first detail line, so an empty list throws an ArgumentOutOfRangeException.
        /// That line's first read may also draw a new voucher number.
        /// </summary>
        public string VoucherNumberString
        {
            get
            {
                return DetailBookings[0].VoucherNumberString;
            }
        }

        /// <summary>
        /// Taken from the first detail line. An empty list throws, as for VoucherNumberString.
        /// </summary>
        public string BookingText
        {
            get
            {
                return DetailBookings[0].BookingText;
            }
        }

        public string Currency
        {
            get
            {
                return currency;
            }
        }

        public string Reference
        {
            get
            {
                return reference;
            }
            set
            {
                reference = value;
            }
        }

        public string DocumentId { get; set; }

        /// <summary>
        /// Merges the detail lines of the given bookings into this booking and marks it Compound.
        /// It returns false and changes nothing when fewer than two bookings are passed or any of
        /// them is already Compound. A mixed debit/credit VAT set or a mismatched Element1 throws.
        /// </summary>
        public bool CompoundBooking(List<Booking> bookings)
        {

            if (bookings.Count > 1)
            {

                // bookings that are already compound bookings are not combined again
                foreach (Booking b in bookings)
                {
                    if (b.Posting == PostingType.Compound)
                    {
                        return false;
                    }
                }

                // A VAT code on a header counts as debit VAT, and a VAT code on any detail line
                // counts as credit VAT.
                bool hasVatDebit = false;
                bool hasVatCredit = false;
                foreach (Booking b in bookings)
                {
                    if (b.VATRequired)
                    {
                        hasVatDebit = true;
                    }

                    foreach (DetailBooking detailBooking in b.DetailBookings)
                    {
                        if (detailBooking.VATRequired)
                        {
                            hasVatCredit = true;
                        }
                    }
                }

                // A group may carry VAT on one side only. If it has both, an exception is thrown
                // before anything is changed.
                if (hasVatDebit && hasVatCredit)
                {
                    throw new Exception(String.Format("DEBIT and CREDIT VAT-codes in compound bookings with voucher '{0}'.", voucherNumber));
                }

                // make CREDIT VAT account DEBIT VAT account
                if (hasVatDebit)
                {
                    // When headers carry VAT, every booking in the group is turned around. Its
                    // Element1 is swapped with its first line's Element1, its D/C flag is flipped,
                    // and its VAT code and exclusive flag move to that first line.
                    foreach (Booking bc in bookings)
                    {
                        Account tempAccount = bc.Element1;
                        bc.Element1 = bc.DetailBookings[0].Element1;
                        bc.DetailBookings[0].Element1 = tempAccount;
                        if (bc.DCFlag == DCFlagType.Credit)
                        {
                            bc.dcFlag = DCFlagType.Debit;
                        }
                        else
                        {
                            bc.dcFlag = DCFlagType.Credit;
                        }

                        if (bc.VATRequired)
                        {
                            bc.DetailBookings[0].VATCode = bc.VATCode;
                            bc.DetailBookings[0].VATExclusive = bc.VATExclusive;
                            bc.VATCode = null;
                        }
                    }
                }

                // This loop compares against this booking's flag and account as they are after any
                // swap above.
                foreach (Booking b in bookings)
                {
                    // different D/C direction
                    if (b.DCFlag != DCFlag)
                    {
                        // Only the first line is negated, since x - 2x = -x. For example, an
                        // amount of 500 becomes 500 + (-1000) = -500.
                        long amount = b.DetailBookings[0].Amount;
                        // same sign in all bookings
                        b.DetailBookings[0].addAmount(-2 * amount);
                    }

                    // different debit (account) accounts
                    if (b.Element1.AccountNo != Element1.AccountNo)
                    {
                        // If this exception is thrown, lines that were already negated, swapped or
                        // appended in earlier iterations stay changed.
                        throw new Exception(String.Format(
                            "DEBIT Account mismatch in compound bookings with voucher '{0}'.", b.VoucherNumberString));
                    }

                    // don't reference itself
                    if (b != this)
                    {
                        // The appended lines keep their reference to their original booking, so
                        // their Currency, BookingDate and voucher number still come from that
                        // booking.
                        detailBookings.AddRange(b.DetailBookings);
                    }
                }
                // Because the type is now Compound, a later CompoundBooking call that includes
                // this booking returns false.
                postingType = PostingType.Compound;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Joins name=value; pairs of the header fields and the first detail line. It needs a
        /// non-null source account, at least one detail line and a non-null Element1 on that line.
        /// </summary>
        private string GetHash(bool includeAmount, bool includeRule)
        {
            StringBuilder hash = new StringBuilder();

            hash.AppendFormat("{0}={1};", "DocumentId", DocumentId);
            hash.AppendFormat("{0}={1};", "sourceAccount", sourceAccount.AccountNo);
            hash.AppendFormat("{0}={1};", "costCenter", costCenter);
            hash.AppendFormat("{0}={1};", "businessArea", businessArea);
            hash.AppendFormat("{0}={1};", "department", department);
            hash.AppendFormat("{0}={1};", "documentType", documentType);
            hash.AppendFormat("{0}={1};", "postingType", postingType.ToString());
            hash.AppendFormat("{0}={1};", "dcFlag", dcFlag.ToString());
            hash.AppendFormat("{0}={1};", "ignore", ignore.ToString());
            hash.AppendFormat("{0}={1};", "currency", currency.ToString());
            hash.AppendFormat("{0}={1};", "reference", reference);
            // The VAT code is added only when one is set. Otherwise the value is empty.
            hash.AppendFormat("{0}={1};", "vatCode", VATRequired ? vatCode.Code : string.Empty);
            hash.AppendFormat("{0}={1};", "vatExclusive", vatExclusive.ToString());
            if (includeRule)
            {
                hash.AppendFormat("{0}={1};", "rulename", rulename);
                hash.AppendFormat("{0}={1};", "parentRule", parentRule != null ? parentRule.Id : string.Empty);
            }
            // Only the first detail line takes part in the key.
            DetailBooking tdetailBooking = detailBookings[0];
            hash.AppendFormat("{0}={1};", "Element1", tdetailBooking.Element1.AccountNo);
            hash.AppendFormat("{0}={1};", "Element2", tdetailBooking.Element2);
            hash.AppendFormat("{0}={1};", "Element3", tdetailBooking.Element3);
            hash.AppendFormat("{0}={1};", "Element4", tdetailBooking.Element4);
            hash.AppendFormat("{0}={1};", "Element5", tdetailBooking.Element5);
            hash.AppendFormat("{0}={1};", "BookingText", tdetailBooking.BookingText);
            // hashValue always passes false, so consolidation keys never contain the amount.
            if (includeAmount)
            {
                hash.AppendFormat("{0}={1};", "Amount", tdetailBooking.Amount.ToString());
            }
            hash.AppendFormat("{0}={1};", "VATCode", tdetailBooking.VATRequired ? tdetailBooking.VATCode.Code : string.Empty);
            hash.AppendFormat("{0}={1};", "VATExclusive", tdetailBooking.VATExclusive.ToString());

            return hash.ToString();
        }

        #region IXmlSerializable Members

        /// <summary>
        /// Returns null, so no schema is provided.
        /// </summary>
        public virtual XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Restores the header and the first detail line from the attributes that WriteXml
        /// produces. detailBookings must already hold at least one line.
        /// </summary>
        public virtual void ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            string sourceAccountNo = reader.GetAttribute("sourceAccount");
            sourceAccount = FibuSyncConfiguration.Instance.AccountStructure.getAccountByAccountNo(sourceAccountNo);

            costCenter = reader.GetAttribute("costCenter");
            businessArea = reader.GetAttribute("businessArea");
            department = reader.GetAttribute("department");
            documentType = reader.GetAttribute("documentType");

            // If parsing fails, TryParse sets the field to the enum's default value instead of
            // throwing.
            Enum.TryParse<PostingType>(reader.GetAttribute("postingType"), out postingType);
            Enum.TryParse<DCFlagType>(reader.GetAttribute("dcFlag"), out dcFlag);

            // Boolean.Parse throws if the attribute is missing or is not "True" or "False".
            ignore = Boolean.Parse(reader.GetAttribute("ignore"));
            rulename = reader.GetAttribute("rulename");
            currency = reader.GetAttribute("currency");
            reference = reader.GetAttribute("reference");
            string vatCodeCode = reader.GetAttribute("vatCode");
            // The vatCode attribute must be present, and WriteXml writes an empty string when
            // there is none. With an empty value no VAT code is set and vatExclusive is not read.
            if (vatCodeCode.Length > 0)
            {
                vatCode = FibuSyncConfiguration.Instance.VATCodeStructure.GetByVATCode(vatCodeCode);
                vatExclusive = Boolean.Parse(reader.GetAttribute("vatExclusive"));
            }

            // Like vatCode, this attribute must exist. An empty value leaves parentRule unchanged.
            string parentRuleId = reader.GetAttribute("parentRule");
            if (parentRuleId.Length > 0)
            {
                parentRule = FibuSyncConfiguration.Instance.SwiftBookingStructure.GetBookingRule(parentRuleId);
            }

            DocumentId = reader.GetAttribute("DocumentId");

            DetailBooking firstDetailBooking = detailBookings[0];
            string destinationAccountNo = reader.GetAttribute("Element1");
            firstDetailBooking.Element1 = FibuSyncConfiguration.Instance.AccountStructure.getAccountByAccountNo(destinationAccountNo);
            firstDetailBooking.Element2 = reader.GetAttribute("Element2");
            firstDetailBooking.Element3 = reader.GetAttribute("Element3");
            firstDetailBooking.Element4 = reader.GetAttribute("Element4");
            firstDetailBooking.Element5 = reader.GetAttribute("Element5");
            firstDetailBooking.BookingText = reader.GetAttribute("BookingText");
            // The amount must be a valid long, or Int64.Parse throws.
            firstDetailBooking.Amount = Int64.Parse(reader.GetAttribute("Amount"));
            // The VoucherNumberString setter accepts only integer strings. An empty or non-numeric
            // value leaves the line's voucher number unset, so a later read draws a new one.
            firstDetailBooking.VoucherNumberString = reader.GetAttribute("VoucherNumber");
            firstDetailBooking.BookingText = reader.GetAttribute("BookingText");
            // The detail line's VAT attributes follow the same rule: an empty code skips
            // VATExclusive.
            vatCodeCode = reader.GetAttribute("VATCode");
            if (vatCodeCode.Length > 0)
            {
                firstDetailBooking.VATCode = FibuSyncConfiguration.Instance.VATCodeStructure.GetByVATCode(vatCodeCode);
                firstDetailBooking.VATExclusive = Boolean.Parse(reader.GetAttribute("VATExclusive"));
            }
        }

        /// <summary>
        /// Writes header and first-line attributes with the same names ReadXml expects. Any further
        /// detail lines are not written.
        /// </summary>
        public virtual void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("sourceAccount", sourceAccount.AccountNo);
            writer.WriteAttributeString("costCenter", costCenter);
            writer.WriteAttributeString("businessArea", businessArea);
            writer.WriteAttributeString("department", department);
            writer.WriteAttributeString("documentType", documentType);
            writer.WriteAttributeString("postingType", postingType.ToString());
            writer.WriteAttributeString("dcFlag", dcFlag.ToString());
            writer.WriteAttributeString("ignore", ignore.ToString());
            writer.WriteAttributeString("rulename", rulename);
            writer.WriteAttributeString("currency", currency.ToString());
            writer.WriteAttributeString("reference", reference);
            // Empty strings stand for an absent VAT code or parent rule, which matches the Length
            // checks in ReadXml.
            writer.WriteAttributeString("vatCode", VATRequired ? vatCode.Code : string.Empty);
            writer.WriteAttributeString("vatExclusive", vatExclusive.ToString());
            writer.WriteAttributeString("parentRule", parentRule != null ? parentRule.Id : string.Empty);
            writer.WriteAttributeString("DocumentId", DocumentId);

            // Reading VoucherNumberString here can draw a new voucher number if this line has none
            // yet.
            DetailBooking detailBookingFirst = detailBookings[0];
            writer.WriteAttributeString("Element1", detailBookingFirst.Element1.AccountNo);
            writer.WriteAttributeString("Element2", detailBookingFirst.Element2);
            writer.WriteAttributeString("Element3", detailBookingFirst.Element3);
            writer.WriteAttributeString("Element4", detailBookingFirst.Element4);
            writer.WriteAttributeString("Element5", detailBookingFirst.Element5);
            writer.WriteAttributeString("BookingText", detailBookingFirst.BookingText);
            writer.WriteAttributeString("Amount", detailBookingFirst.Amount.ToString());
            writer.WriteAttributeString("VoucherNumber", detailBookingFirst.VoucherNumberString);
            writer.WriteAttributeString("VATCode", detailBookingFirst.VATRequired ? detailBookingFirst.VATCode.Code : string.Empty);
            writer.WriteAttributeString("VATExclusive", detailBookingFirst.VATExclusive.ToString());
        }

        #endregion
    }
}
