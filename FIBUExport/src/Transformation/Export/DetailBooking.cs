/*
 * DetailBooking is an abstract line of a Booking. It holds a destination account, text dimensions,
 * a VAT code, a booking text and a long amount. It reads its currency, date, voucher-number source
 * and key-currency total from its owning booking. The rule-based constructor fills the line from a
 * DetailRule and passes each text through the subclass's BuildText. BuildRuleText gives subclasses
 * ?-placeholder expansion. The voucher number is drawn lazily on first read and then kept.
 */
using System;

using FIBUExport.Common;
using FIBUExport.Configuration;
using FIBUExport.Configuration.AccountFolder;
using FIBUExport.Configuration.Export;
using FIBUExport.Configuration.VATCodeFolder;

namespace FIBUExport.Transformation.Export
{
    public abstract class DetailBooking
    {
        /// <summary>
        /// Set directly or accumulated through addAmount. Booking.Amount sums this field over all
        /// lines.
        /// </summary>
        private long amount;
        protected DetailRule detailRule;
        protected Booking booking;
        protected Account destinationAccount;
        private string voucherNumberString;
        protected VATCode vatCode;
        protected bool vatExclusive;
        private String buildTextRegEx = @"\W^[\-\.\:\,\/\(\)]";
        protected string bookingText = string.Empty;
        protected string costCenter = string.Empty;
        protected string element3 = string.Empty;
        protected string department = string.Empty;
        protected string element5 = string.Empty;

        /// <summary>
        /// Leaves detailRule null. BuildRuleText's ?a and ?b tokens read detailRule, so they throw
        /// on a line built this way.
        /// </summary>
        public DetailBooking(Booking booking)
        {
            this.booking = booking;
        }

        /// <summary>
        /// Copies the account and VAT settings from the rule and runs every text through BuildText.
        /// </summary>
        public DetailBooking(DetailRule detailRule, Booking booking)
        {
            this.detailRule = detailRule;
            this.booking = booking;

            destinationAccount = detailRule.DestinationAccount;
            // BuildText is abstract and is called here in the base constructor, so the subclass
            // override runs before the subclass constructor body. Cost center and department are
            // assigned untrimmed, while Element3 and Element5 go through their trimming setters.
            costCenter = BuildText(detailRule.CostCenter);
            Element3 = BuildText(detailRule.Element3);
            department = BuildText(detailRule.Department);
            Element5 = BuildText(detailRule.Element5);
            vatCode = detailRule.VATCode;
            vatExclusive = detailRule.VATExclusive;

            // The BookingText setter also passes the built text through Util.GetSizedBookingText.
            BookingText = BuildText(detailRule.BookingText);
        }

        public string BuildTextRegEx
        {
            get
            {
                return buildTextRegEx;
            }
        }

        /// <summary>
        /// With inKeyCurrency set, these VAT methods use the owning booking's whole key-currency
        /// total, not this line's own amount.
        /// </summary>
        public long GetAmountVAT(bool inKeyCurrency = false)
        {
            return ExportHelper.GeAmountVAT(inKeyCurrency ? booking.AmountInKeyCurrency : Amount, VATCode, VATExclusive);
        }

        public long GetAmountVATInclusive(bool inKeyCurrency)
        {
            return ExportHelper.GetAmountVATInclusive(inKeyCurrency ? booking.AmountInKeyCurrency : Amount, VATCode, VATExclusive);
        }

        public long GetAmountVATExclusive(bool inKeyCurrency)
        {
            return ExportHelper.GetAmountVATExclusive(inKeyCurrency ? booking.AmountInKeyCurrency : Amount, VATCode, VATExclusive);
        }

        /// <summary>
        /// Adds to the current amount. For example, 500 with addAmount(-1000) gives -500, which is
        /// how CompoundBooking flips a line's sign.
        /// </summary>
        public void addAmount(long amount)
        {
            this.amount += amount;
        }

        /// <summary>
        /// Subclasses decide how rule texts become line texts, and they may call BuildRuleText.
        /// </summary>
        public abstract string BuildText(string value);

        /// <summary>
        /// Comes from the owning booking, which stays the original one even after CompoundBooking
        /// moves this line to another booking.
        /// </summary>
        public string Currency
        {
            get
            {
                return booking.Currency;
            }
        }

        /// <summary>
        /// Passes the stored long amount straight to Util.FormatAmount.
        /// </summary>
        public string GetFormattedAmount(bool showNumberGroupSeparator)
        {
            return Util.FormatAmount(Amount, Currency, showNumberGroupSeparator);
        }

        public string FormattedAmount
        {
            get
            {
                return GetFormattedAmount(false);
            }
        }

        public long Amount
        {
            get
            {
                return amount;
            }
            set
            {
                amount = value;
            }
        }

        [Obsolete("Bitte für DestinationAccount Element 1 verwenden", true)]
        public Account DestinationAccount
        {
            get { return destinationAccount; }
            set { destinationAccount = value; }
        }

        public Account Element1
        {
            get { return destinationAccount; }
            set { destinationAccount = value; }
        }

        [Obsolete("Bitte für CostCenter Element 2 verwenden", true)]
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

        public string Element3
        {
            get { return element3; }
            set { element3 = value.Trim();}
        }

        /// <summary>
        /// Marked Obsolete with error set to true, so any use fails to compile. Element4 is the
        /// accessor for the department field.
        /// </summary>
        [Obsolete("Bitte für Department Element 4 verwenden", true)]
        public string Department
        {
            get { return "299999"; }
            set { department = value.Trim(); }
        }

        public string Element4
        {
            get { return department; }
            set { department = value.Trim(); }
        }

        public string Element5
        {
            get { return element5; }
            set { element5 = value.Trim();}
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
        public string BookingText
        {
            get
            {
                return bookingText;
            }
            set
            {
                bookingText = Util.GetSizedBookingText(value);
            }
        }

        // Getters
        public DateTime BookingDate
        {
            get
            {
                return booking.BookingDate;
            }
        }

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
        /// Expands ?-tokens, with case ignored. ?? gives "?". ?a gives the debit-side account and
        /// ?b the credit-side account, each taken from the booking's Element1 or the rule's
        /// destination account depending on the booking's D/C flag. ?n gives Rulename and ?u gives
        /// ChildRulename.
        /// </summary>
        protected string BuildRuleText(string value)
        {
            string buildValue = string.Empty;

            for (int i = 0; i < value.Length; i++)
            {
                // A "?" as the last character has no token after it and is copied as it is.
                if (value[i] == '?' && (value.Length > (i + 1)))
                {
                    i++;
                    // Lower-casing makes ?A and ?a equivalent.
                    char token = value.ToLower()[i];
                    switch (token)
                    {
                        case '?':
                            {
                                buildValue += "?";
                                break;
                            }
                        case 'a':
                            {
                                // For example, with a Debit booking on account 1000 and a rule
                                // destination of 2000, "?a to ?b" becomes "1000 to 2000".
                                buildValue += booking.DCFlag == DCFlagType.Debit
                                    ? booking.Element1.AccountNo
                                    : detailRule.DestinationAccount.AccountNo;
                                break;
                            }
                        case 'b':
                            {
                                buildValue += booking.DCFlag == DCFlagType.Credit
                                    ? booking.Element1.AccountNo
                                    : detailRule.DestinationAccount.AccountNo;
                                break;
                            }
                        case 'n':
                            {
                                buildValue += booking.Rulename;
                                break;
                            }
                        case 'u':
                            {
                                buildValue += booking.ChildRulename;
                                break;
                            }
                        // An unknown token is kept literally. For example, "?x" stays "?x".
                        default:
                            {
                                buildValue += "?";
                                buildValue += value[i];
                                break;
                            }
                    }
                }
                else
                {
                    buildValue += value[i];
                }
            }

            return buildValue;
        }

        /// <summary>
        /// On the first read, a line without a stored number takes the next value from the
        /// booking's VoucherNumber and keeps it. Each line therefore draws its own number, and a
        /// booking without a VoucherNumber caches "".
        /// </summary>
        public string VoucherNumberString
        {
            get
            {
                if (voucherNumberString == null)
                {
                    if (booking.VoucherNumber != null)
                    {
                        voucherNumberString = booking.VoucherNumber.getNextValue().ToString();
                    }
                    else
                    {
                        voucherNumberString = "";
                    }
                }
                return voucherNumberString;
            }
            set
            {
                int i;
                // Only strings that parse as Int32 are stored, and they are kept verbatim, so
                // "00123" stays "00123". Null, "" and "A1" are ignored, which leaves any earlier
                // value in place.
                if (Int32.TryParse(value, out i))
                {
                    voucherNumberString = value;
                }
            }
        }
    }
}
