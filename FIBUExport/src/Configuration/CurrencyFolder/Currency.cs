/*
 * Describes one currency of the configuration: its code, an alias, an exchange rate against the
 * lead currency and the direction in which that rate is stored. GetRate reads the rate in either
 * direction by returning the stored value or its reciprocal, and GetRateAsText turns that into
 * display text, with "-" when no rate is set. When IsKeyCurrency holds, as decided by
 * Util.IsForeignCurrency, the rate reads as 1.0. The symbol is not serialized but looked up lazily
 * from .NET region data and cached until Code changes.
 */
using System;
using System.Linq;
using System.Text;
using FIBUExport.Resources;
using System.Xml.Serialization;
using FIBUExport.Common;
using System.Runtime.CompilerServices;
using System.Globalization;

namespace FIBUExport.Configuration.CurrencyFolder
{
    [Serializable()]
    public class Currency : IComparable, IHTMLOverview
    {
        private string code;
        private String symbol = string.Empty;
        private String aliasName = string.Empty;
        /// <summary>
        /// Zero means no rate is known (see HasExchangeRate); a currency created with only a code
        /// starts there.
        /// </summary>
        private Double exchangeRate;
        /// <summary>
        /// True when exchangeRate is stored in the reverse direction; GetRate and GetRateQuotient
        /// use it to decide between the stored and the inverted value and label.
        /// </summary>
        private Boolean invertedRate;

        public Currency() { }

        public Currency(string code)
        {
            this.code = code;
        }

        [XmlAttribute("Code")]
        public string Code
        {
            get
            {
                return code;
            }
            set
            {
                /// Wichtig ist, dass das Symbol immer zum Code gehört, deshalb müssen wir es einfach 
                /// löschen, wenn der Code ändert.
                if (code != value)
                {
                    symbol = string.Empty;
                }

                code = value;
            }
        }

        [XmlAttribute("AliasName")]
        public String AliasName
        {
            get { return aliasName; }
            set { aliasName = value; }
        }

        [XmlAttribute("ExchangeRate")]
        public Double ExchangeRate
        {
            get 
            {
                // For the key currency the field itself is overwritten with 1.0 on every read, so
                // it is also serialized as 1.0 and any value set earlier is lost.
                if (IsKeyCurrency)
                {
                    exchangeRate = 1.0;
                }
                return exchangeRate; 
            }
            set { exchangeRate = value; }
        }

        [XmlAttribute("InvertedRate")]
        public Boolean InvertedRate
        {
            get { return invertedRate; }
            set { invertedRate = value; }
        }

        public bool HasExchangeRate
        {
            // Exact comparison with 0.0; any nonzero value, even a tiny or negative one, counts as
            // a rate.
            get { return !(ExchangeRate == 0.0); }
        }

        public double GetRate(bool inverted)
        {
            // Same direction as stored returns the rate as is, otherwise its reciprocal: stored
            // 1.25 with invertedRate false gives 1.25 for GetRate(false) and 0.8 for
            // GetRate(true). A zero rate in the reciprocal branch yields positive infinity;
            // GetRateAsText checks HasExchangeRate before calling.
            if (invertedRate == inverted)
            {
                return ExchangeRate;
            }
            else
            {
                return 1.0 / ExchangeRate;
            }
        }
        public string GetRateAsText(bool inverted)
        {
            if (HasExchangeRate)
            {
                var rate = GetRate(inverted);
                /// Für ganze Zahlen geben wir eine Nachkommastelle zurück
                if (rate % 1 == 0)
                {
                    return string.Format("{0:0.0}", rate);
                }
                /// Keine Inverse? Einfach ausgeben.
                else if (invertedRate == inverted)
                {
                    return rate.ToString();
                }

                /// Inverse? => kommaverschiebung
                /// So formatieren, dass die Nachkommastellen alle anzeigt werden
                double factor = 1;
                int factorCounter = 0;
                while (rate / factor < 1)
                {
                    factorCounter++; factor /= 10;
                }
                // Capped at 15 because Math.Round accepts at most 15 fractional digits and throws
                // above that.
                int newRate = Math.Min(factorCounter + 4, 15);
                return Math.Round(rate, newRate).ToString();
            }
            else
            {
                // "-" marks a currency without a rate in the HTML overviews.
                return "-";
            }
        }

        public string GetRateAsText()
        {
            return GetRateAsText(this.InvertedRate);
        }

        /// <summary>
        /// Labels the stored direction: with lead currency CHF and code EUR it returns "EUR/CHF"
        /// when InvertedRate is false and "CHF/EUR" when true, matching the value GetRateAsText()
        /// prints beside it in GetHTMLOverview.
        /// </summary>
        public string GetRateQuotient()
        {
            var leadCurrency = FibuSyncConfiguration.Instance.Settings.LeadCurrency;
            if (InvertedRate)
            {
                return String.Format("{0}/{1}", leadCurrency, code);
            }
            else
            {
                return String.Format("{0}/{1}", code, leadCurrency);
            }
        }

        [XmlIgnore()]
        public Boolean IsKeyCurrency
        {
            get 
            {
                // Computed from code on each read and never serialized; it also drives
                // ExchangeRate and KeyCurrencyYesNo.
                return !Util.IsForeignCurrency(code);
            }
        }

        [XmlIgnore()]
        public string KeyCurrencyYesNo
        {
            get { return Resource.GetString(IsKeyCurrency ? "S168" : "S169"); }          
        }

        [XmlIgnore()]
        public String Symbol
        {
            get
            {
                // An empty cache triggers a scan of all specific cultures, and the first region
                // whose ISO currency code equals Code supplies the symbol. A code shared by
                // several regions takes the symbol of whichever region is enumerated first, and a
                // code with no match leaves the cache empty, so every later read scans again.
                if (symbol.Length == 0)
                {
                    foreach (CultureInfo c in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
                    {
                        // Built from the culture name, since custom cultures have no usable LCID.
                        RegionInfo r = new RegionInfo(c.Name);
                        if (r.ISOCurrencySymbol == code.ToString())
                        {
                            symbol = r.CurrencySymbol;
                            break;
                        }
                    }
                }
                return symbol;
            }
        }

        public string GetHTMLOverview()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("<div class=header>" + Resource.GetString("S945") + "</div>");
            stringBuilder.AppendLine(@"<table>");
            stringBuilder.AppendLine("<tr><td class=left>" + Resource.GetString("S949") + "</td><td>" + Code + "</td></tr>");
            stringBuilder.AppendLine("<tr><td class=left>" + Resource.GetString("S130") + "</td><td>" + AliasName + "</td></tr>");
            stringBuilder.AppendLine("<tr><td class=left>" + Resource.GetString("S952") + "</td><td>" + Symbol + "</td></tr>");
            stringBuilder.AppendLine("<tr><td class=left>" + GetRateQuotient() + "</td><td>" + GetRateAsText() + "</td></tr>");
            stringBuilder.AppendLine("<tr><td class=left>" + Resource.GetString("S951") + "</td><td>" + KeyCurrencyYesNo + "</td></tr>");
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
            // Orders by code with culture-sensitive comparison; obj must be a non-null Currency.
            return this.code.CompareTo(((Currency)obj).code);
        }

        public override string ToString()
        {
            return code.ToString();
        }
    }
}
