/*
 * Keeps the list of configured currencies, serialized as repeated Currency elements, and
 * addCurrency replaces any entry that has the same code. getCurrencies tops the list up with a
 * blank Currency for every DefaultCurrencyCode member that is missing. getCurrencyCodes and
 * GetHTMLOverview both go through getCurrencies, so reading the pool that way also changes what is
 * stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using FIBUExport.Common;
using System.Xml;

namespace FIBUExport.Configuration.CurrencyFolder
{
    /// <summary>
    /// Bei dem CurrencyPool handelt es sich um eine Sammlung von Currencys
    /// Dies dient hauptsächlich der Speicherung 
    /// </summary>
    [Serializable()]
    public class CurrencyPool : IHTMLOverview
    {
        private List<Currency> currencies;

        public CurrencyPool()
        {
            this.currencies = new List<Currency>();
        }

        /// <summary>
        /// Exact, case-sensitive match on Code; returns the first hit or null.
        /// </summary>
        public Currency getCurrency(String code)
        {
            return (from x in currencies
                    where x.Code == code
                    select x).FirstOrDefault();
        }

        public void addCurrency(Currency currency)
        {
            // Contains compares references, since Currency does not override Equals, so only the
            // same instance is skipped; a different instance with an existing code replaces the
            // old entry, which is removed while the new one is appended at the end.
            if (!currencies.Contains(currency))
            {
                Currency c = getCurrency(currency.Code);
                if (c != null)
                {
                    currencies.Remove(c);
                }
                currencies.Add(currency);
            }
        }

        public void removeCurrency(Currency currency)
        {
            this.currencies.Remove(currency);
        }

        public List<Currency> getCurrencies()
        {
            // Adds a Currency with only its code, and so no rate, for each default code not yet
            // present; the first call adds all missing defaults, later calls add nothing.
            foreach (DefaultCurrencyCode dc in Enum.GetValues(typeof(DefaultCurrencyCode)))
            {
                String code = dc.ToString();
                if (getCurrency(code) == null)
                {
                    addCurrency(new Currency(code));
                }
            }
            // Returns the pool's own list, not a copy, so callers that add or remove items change
            // the pool.
            return currencies;
        }

        /// <summary>
        /// Gibt eine Liste der Codes der Currencys zurück. Bislang verwendet um diese Codes
        /// als Source und Destination Mapping Tabellen anzubieten.
        /// </summary>
        /// <returns></returns>
        public List<String> getCurrencyCodes()
        {
            return (from x in getCurrencies() select x.Code).ToList();
        }

        /// <summary>
        /// The setter takes the list as given, without the default codes and without removing
        /// duplicate codes; defaults appear only on the next getCurrencies call.
        /// </summary>
        [XmlElement("Currency", Type = typeof(Currency))]
        public List<Currency> Currencies
        {
            get
            {
                return this.currencies;
            }
            set
            {
                this.currencies = value;
            }
        }

        public string GetHTMLOverview()
        {
            StringBuilder stringBuilder = new StringBuilder();
            string leadCurrency = FibuSyncConfiguration.Instance.Settings.LeadCurrency;
            stringBuilder.AppendLine(string.Format("<div class=header>{0}</div>", Resources.Resource.GetString("S946")));
            stringBuilder.AppendLine(@"<table>");
            stringBuilder.AppendLine(@"<tr>");
            // The lead/XXX column holds GetRateAsText(true) and the XXX/lead column
            // GetRateAsText(false), matching the labels GetRateQuotient gives each direction.
            stringBuilder.AppendLine(@"<tr><th>" + Resources.Resource.GetString("S949") + "</th><th>" + Resources.Resource.GetString("S950") + @" " + leadCurrency + "/XXX</th><th>" + Resources.Resource.GetString("S950") + " XXX/" + leadCurrency + "</th><th>" + Resources.Resource.GetString("S130") + "</th><th>" + Resources.Resource.GetString("S952") + "</th><th>" + Resources.Resource.GetString("S951") + "</th></tr>");

            // Iterating getCurrencies adds any missing default currencies as a side effect of
            // rendering.
            foreach (Currency c in getCurrencies())
            {
                stringBuilder.AppendLine(@"<tr>");
                stringBuilder.AppendLine(string.Format("<td class=row1>{0}</td>", c.Code));

                stringBuilder.AppendLine(string.Format("<td>{0}</td>", c.GetRateAsText(true)));
                stringBuilder.AppendLine(string.Format("<td>{0}</td>", c.GetRateAsText(false)));

                stringBuilder.AppendLine(string.Format("<td>{0}</td>", c.AliasName));
                stringBuilder.AppendLine(string.Format("<td>{0}</td>", c.Symbol));
                stringBuilder.AppendLine(string.Format("<td>{0}</td>", c.KeyCurrencyYesNo));

                stringBuilder.AppendLine(@"</tr>");
                
            }

            stringBuilder.AppendLine(@"</table>");

            return stringBuilder.ToString();
        }
    }
}
