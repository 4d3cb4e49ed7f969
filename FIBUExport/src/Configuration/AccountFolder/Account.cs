/*
 * Holds one account entry of the configuration as an XML-serializable object: account number,
 * description, currency, AccountType and four tax settings that are still read and written as
 * attributes. Each instance gets a fresh Guid and the configured lead currency at construction,
 * and the Id and Currency setters overwrite them when the XML carries those attributes.
 * GetHTMLOverview renders the values as an HTML table, while ToString and CompareTo both work on
 * AccountNo alone.
 */
using System;
using System.Text;
using FIBUExport.Configuration;    //  du brauchst diese Klasse nicht mehr importieren!!!
using FIBUExport.Resources;
using System.Xml.Serialization;
using FIBUExport.Common;

using System.ComponentModel;

namespace FIBUExport.Configuration.AccountFolder
{
    /// <summary>
    /// Each member's Description holds a key of the same form that GetHTMLOverview passes to
    /// Resource.GetString; S116 on Account is the key used there for the header.
    /// </summary>
    public enum AccountType
    {
        [Description("S116")]
        Account,
        [Description("S117")]
        Tax,
        [Description("S118")]
        DefaultAssetAccount,
        [Description("S119")]
        DefaultAccount,
    };

    [Serializable()]
    public class Account : IComparable, IHTMLOverview
    {
        /// <summary>
        /// A new Guid is drawn for every instance, so two accounts created in code never share an
        /// Id; the Id setter replaces it with the stored value on load.
        /// </summary>
        protected System.Guid id = System.Guid.NewGuid();
        private AccountType accountType;
        /// <summary>
        /// The initializer runs before every constructor body, so each Account starts with the lead
        /// currency read from FibuSyncConfiguration.Instance at construction; only the
        /// single-string constructor or the Currency setter changes it, and later changes of the
        /// lead currency do not reach existing accounts.
        /// </summary>
        private String currency = FibuSyncConfiguration.Instance.Settings.LeadCurrency;
        private string accountNo = string.Empty;
        private string description = string.Empty;
        private bool requiresTaxes;
        private double taxRate;
        /// <summary>
        /// Tax defaults are coefficient 100, code "0", no tax and rate 0; GetHTMLOverview shows
        /// them only when RequiresTaxesOld is true, but they are written to XML regardless.
        /// </summary>
        private int taxCoefficient = 100;
        private string taxCode = "0";

        public Account() { }

        /// <summary>
        /// Runs after the field initializer has stored the lead currency, so the passed value wins;
        /// null is stored as given.
        /// </summary>
        public Account(String selectedCurrency)
        {
            this.currency = selectedCurrency;
        }

        /// <summary>
        /// Keeps the lead currency and the default AccountType, the first enum member, since
        /// neither is set here.
        /// </summary>
        public Account(string accountNo, string description)
        {
            this.AccountNo = accountNo;
            this.Description = description;
        }

        [XmlAttribute("currency")]
        public String Currency
        {
            get { return this.currency; }
            set { this.currency = value; }
        }

        [XmlAttribute("accountType")]
        public AccountType AccountType
        {
            get { return this.accountType; }
            set { this.accountType = value; }
        }

        [XmlAttribute("Id")]
        public String Id
        {
            get
            {
                return id.ToString();
            }
            set
            {
                // new Guid(string) throws on null or on text that is not a Guid, so a malformed Id
                // attribute fails while the XML is read.
                id = new Guid(value);
            }
        }
        [XmlAttribute("accountNo")]
        public string AccountNo
        {
            get { return this.accountNo; }
            set { this.accountNo = value; }
        }

        [XmlAttribute("description")]
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        //  beim entfernen passiert folgendes
        //  fibu.dradalio.xml kann nicht geöffnet werden, wenn es diese Properties nicht mehr gibt

        [XmlAttribute("requiresTaxes")]
        public bool RequiresTaxesOld
        {
            // The XmlAttribute names requiresTaxes, taxRate, taxCoefficient and taxCode are bound
            // to the ...Old properties, so the C# names can differ without changing the XML.
            get { return this.requiresTaxes; }
            set { this.requiresTaxes = value; }
        }

        [XmlAttribute("taxRate")]
        public double TaxRateOld
        {
            get { return this.taxRate; }
            set { this.taxRate = value; }
        }

        [XmlAttribute("taxCoefficient")]
        public int TaxCoefficientOld
        {
            get { return this.taxCoefficient; }
            set { this.taxCoefficient = value; }
        }

        [XmlAttribute("taxCode")]
        public string TaxCodeOld
        {
            get { return this.taxCode; }
            set { this.taxCode = value; }
        }

        /// <summary>
        /// Builds an HTML fragment: a header, then one table row per value with a localized label;
        /// values are concatenated as they are, and AccountType is shown through
        /// Resource.GetEnumString.
        /// </summary>
        public string GetHTMLOverview()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("<div class=header>" + Resource.GetString("S116") + "</div>");
            stringBuilder.AppendLine(@"<table>");
            stringBuilder.AppendLine("<tr><td class=left>" + Resource.GetString("S418") + ":</td><td>" + AccountNo + "</td></tr>");
            stringBuilder.AppendLine("<tr><td class=left>" + Resource.GetString("S190") + ":</td><td>" + Description + "</td></tr>");
            stringBuilder.AppendLine("<tr><td class=left>" + Resource.GetString("S134") + ":</td><td>" + Currency + "</td></tr>");
            stringBuilder.AppendLine("<tr><td class=left>" + Resource.GetString("S120") + ":</td><td>" + Resource.GetEnumString(this.AccountType) + "</td></tr>");

            // The three tax rows appear only when RequiresTaxesOld is set; rate and coefficient
            // get a % suffix and use current-culture formatting, e.g. rate 7.7 and coefficient 100
            // render as 7.7% and 100% (or 7,7% under a comma culture).
            if (RequiresTaxesOld)
            {
                stringBuilder.AppendLine("<tr><td class=left>" + Resource.GetString("S121") + " (OBSOLETE since V.2.x):</td><td>" + TaxRateOld.ToString() + "%</td></tr>");
                stringBuilder.AppendLine("<tr><td class=left>" + Resource.GetString("S122") + " (OBSOLETE since V.2.x):</td><td>" + TaxCoefficientOld.ToString() + "%</td></tr>");
                stringBuilder.AppendLine("<tr><td class=left>" + Resource.GetString("S123") + " (OBSOLETE since V.2.x):</td><td>" + TaxCodeOld.ToString() + "</td></tr>");
            }
            stringBuilder.AppendLine(@"</table>");
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Compares this instance to a specified object and returns an indication of their relative values.
        /// </summary>
        /// <param name="obj">An object to compare, or null.</param>
        /// <returns>A signed number indicating the relative values of this instance and value.</returns>
        int IComparable.CompareTo(object obj)
        {
            // Orders by AccountNo with culture-sensitive string comparison, not numerically:
            // "1000" sorts before "200" because '1' precedes '2'. obj must be a non-null Account,
            // otherwise the cast or the member access throws.
            return this.AccountNo.CompareTo(((Account)obj).AccountNo);
        }

        public override string ToString()
        {
            // Any display through ToString shows only the account number, or nothing for an empty
            // one.
            return AccountNo;
        }
    }
}
