/*
 * Extends the generic booking rule with CSV settings: the import configuration, a priority, the
 * columns for amount, key-currency amount and booking date, a list of filters, and flags for
 * currency source, multiple bookings and consolidation, all serialized to XML. ApplyFilter decides
 * whether a row matches by running each filter against the cell in that filter's column.
 * checkIntegrity reports configuration errors as messages, and GetHTMLOverview renders the rule
 * and its single detail rule as HTML tables with localized labels. Rules sort by description
 * through CompareTo or by descending priority through PriorityComparison.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using FIBUExport.Configuration.AccountFolder;
using FIBUExport.Configuration.DataType;
using FIBUExport.Configuration.OperatorFolder;
using FIBUExport.Configuration.OrganizationFolder;
using FIBUExport.Configuration.VATCodeFolder;
using FIBUExport.Transformation;
using FIBUExport.Common;
using FIBUExport.Resources;

namespace FIBUExport.Configuration.Export.CSV
{
    public class CSVBookingRule : BookingRule, IComparable<CSVBookingRule>, IHTMLOverview
    {
        #region Members
        private List<CSVBookingFilter> bookingFilters;
        private Guid csvConfigGuid = Guid.Empty;
        /// <summary>
        /// Default priority is 999; PriorityComparison places higher values first.
        /// </summary>
        private int priority = 999;
        private Guid amountField = Guid.Empty;
        private Guid bookingDateField = Guid.Empty;
        private Guid amountKeyCurrencyField = Guid.Empty;
        /// <summary>
        /// Defaults to true: without a currency column the booking takes the source account's
        /// currency.
        /// </summary>
        private bool currencyFromSourceAccount = true;
        private bool multiBookingAllowd = false;
        private bool consolidateBooking = false;
        #endregion

        #region Constructors
        /// <summary>
        /// Starts with an empty filter list, which checkIntegrity reports as an error.
        /// </summary>
        public CSVBookingRule()
            : base()
        {
            bookingFilters = new List<CSVBookingFilter>();
        }

        /// <summary>
        /// ConsolidateBooking is copied along with the other settings.
        /// </summary>
        public CSVBookingRule(CSVBookingRule ruleToCopy)
            : base(ruleToCopy)
        {
            this.csvConfigGuid = ruleToCopy.CsvConfigGuid;
            this.priority = ruleToCopy.Priority;
            this.amountField = ruleToCopy.AmountField;
            this.amountKeyCurrencyField = ruleToCopy.AmountKeyCurrenyField;
            this.bookingDateField = ruleToCopy.BookingDateField;
            // Filters are cloned one by one into a new list, so editing the copy's filters leaves
            // the original rule untouched.
            this.bookingFilters = new List<CSVBookingFilter>();
            foreach (CSVBookingFilter filter in ruleToCopy.BookingFilter)
            {
                this.bookingFilters.Add((CSVBookingFilter)filter.Clone());
            }
            this.currencyFromSourceAccount = ruleToCopy.CurrencyFromSourceAccount;
            this.multiBookingAllowd = ruleToCopy.MultiBookingAllowd;
            this.consolidateBooking = ruleToCopy.ConsolidateBooking;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Walks the row cell by cell and, at each position, runs every filter whose field Id
        /// equals the column Id at that position. All filters that apply must pass, and the loop
        /// keeps going after a failure. A filter whose field is not in the pool is skipped, and a
        /// rule without filters matches every row. E.g. filters on two columns where only the
        /// second fails give false.
        /// </summary>
        public bool ApplyFilter(object[] csvRow, CSVConfig csvConfig)
        {
            bool applyFilter = true;
            int index = 0;
            foreach (object csvRowField in csvRow)
            {
                foreach (CSVBookingFilter filter in this.bookingFilters)
                {
                    // GetAllColumnIds is indexed by the cell position, so it needs at least as
                    // many entries as the row has cells.
                    if (csvConfig.DataFieldPool.GetDataField(filter.FieldGuid) != null
                        && csvConfig.DataFieldPool.GetAllColumnIds()[index] == csvConfig.DataFieldPool.GetDataField(filter.FieldGuid).Id)
                    {
                        if (!filter.ApplyFilter(csvRowField, index, csvConfig))
                        {
                            applyFilter = false;
                        }
                    }
                }
                index++;
            }
            return applyFilter;
        }
        #endregion

        #region Properties

        [XmlAttribute("Guid")]
        public Guid CsvConfigGuid
        {
            get { return csvConfigGuid; }
            set { csvConfigGuid = value; }
        }

        [XmlAttribute("Priority")]
        public int Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        [XmlAttribute("AmountField")]
        public Guid AmountField
        {
            get { return amountField; }
            set { amountField = value; }
        }

        [XmlAttribute("AmountKeyCurrenyField")]
        public Guid AmountKeyCurrenyField
        {
            get { return amountKeyCurrencyField; }
            set { amountKeyCurrencyField = value; }
        }

        [XmlAttribute("BookingDateField")]
        public Guid BookingDateField
        {
            get { return bookingDateField; }
            set { bookingDateField = value; }
        }

        [XmlElement("BookingFilter", typeof(CSVBookingFilter))]
        public List<CSVBookingFilter> BookingFilter
        {
            get { return bookingFilters; }
            set { bookingFilters = value; }
        }

        [XmlAttribute("CurrencySource")]
        public bool CurrencyFromSourceAccount
        {
            get { return currencyFromSourceAccount; }
            set { currencyFromSourceAccount = value; }
        }

        [XmlAttribute("MultiBookingAllowd")]
        public bool MultiBookingAllowd
        {
            get { return multiBookingAllowd; }
            set { multiBookingAllowd = value; }
        }

        [XmlAttribute("ConsolidateBooking")]
        public bool ConsolidateBooking
        {
            get { return consolidateBooking; }
            set { consolidateBooking = value; }
        }
        #endregion

        #region Overrides


        /// <summary>
        /// Runs the base checks first, then adds error messages instead of throwing. It reports a
        /// missing filter list, an amount field that is missing or not of amount type, and a
        /// booking date field that is missing or not of date type. It also reports a detail rule
        /// count other than one, which CSVBooking depends on because it reads only DetailRules[0].
        /// </summary>
        public override void checkIntegrity(ref List<MessageObject> messages)
        {
            base.checkIntegrity(ref messages);
            CSVConfig csvConfig = FibuSyncConfiguration.Instance.CSVConfigPool.GetCSVConfig(this.csvConfigGuid);

            if (bookingFilters.Count == 0)
            {
                messages.Add(new InfoMessage(Classification.ERROR, Resource.GetString("S691"), string.Format(Resource.GetString("S701"), csvConfig.ImportName, description)));
            }
            if (csvConfig.DataFieldPool.GetDataField(amountField) == null)
            {
                messages.Add(new InfoMessage(Classification.ERROR, Resource.GetString("S695"), string.Format(Resource.GetString("S702"), csvConfig.ImportName, description)));
            }

            // The type check runs only when the field exists, so a missing amount field gives one
            // message rather than two; the booking date checks follow the same pattern.
            if (csvConfig.DataFieldPool.GetDataField(amountField) != null
                && !(csvConfig.DataFieldPool.GetDataField(amountField).DataTypeStrategy is DataTypeAmount))
            {
                messages.Add(new InfoMessage(Classification.ERROR, Resource.GetString("S695"), string.Format(Resource.GetString("S703"), csvConfig.ImportName, description)));
            }

            if (csvConfig.DataFieldPool.GetDataField(bookingDateField) != null
                && !(csvConfig.DataFieldPool.GetDataField(bookingDateField).DataTypeStrategy is DataTypeDate))
            {
                messages.Add(new InfoMessage(Classification.ERROR, Resource.GetString("S696"), string.Format(Resource.GetString("S704"),csvConfig.ImportName, description)));
            }

            if (csvConfig.DataFieldPool.GetDataField(bookingDateField) == null)
            {
                messages.Add(new InfoMessage(Classification.ERROR, Resource.GetString("S696"), string.Format(Resource.GetString("S705"), csvConfig.ImportName, description)));
            }
            if (detailRules.Count != 1)
            {
                messages.Add(new InfoMessage(Classification.ERROR, Resource.GetString("S692"), string.Format(Resource.GetString("S706"), csvConfig.ImportName, description)));
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Turns a column reference like "%3" into the "%Id: Alias" form of the field with column
        /// number 3. Text with another first character or a non-numeric rest comes back unchanged,
        /// and so does any reference whose lookup fails. The first character is read before any
        /// check, so callers pass only non-empty text.
        /// </summary>
        private string GetFieldTextByText(CSVConfig csvConfig, string elementText)
        {
            int columnNumber;
            if (elementText[0] == '%' && int.TryParse(elementText.Trim().Substring(1), out columnNumber))
            {
                try
                {
                    DataField field = csvConfig.DataFieldPool.GetDataFieldByColumnNo(columnNumber);
                    return GetFieldTextById(csvConfig, field.Guid.ToString());
                }
                catch
                {
                }
            }

            return elementText;
        }

        private string GetFieldTextById(CSVConfig csvConfig, string element1FieldId)
        {
            DataField field = csvConfig.DataFieldPool.GetDataField(element1FieldId);
            // E.g. a field with Id 4 and alias Amount gives "%4: Amount"; the field must exist in
            // the pool.
            return string.Format("%{0}: {1}", field.Id, field.Alias);
        }

        /// <summary>
        /// Gives the currency text for the overview: a "%" column reference when the configuration
        /// has a currency column, otherwise the rule's or the detail rule's currency, chosen by
        /// CurrencyFromSourceAccount.
        /// </summary>
        public string GetCurrency(CSVConfig csvConfig)
        {
            // A null configuration counts as index 0 and therefore yields "%1".
            int currencyRowIndex = csvConfig != null ? csvConfig.GetCurrencyRowIndex() : 0;
            if (currencyRowIndex < 0)
            {
                if (!this.CurrencyFromSourceAccount)
                {
                    return ((DetailRule)this.DetailRules[0]).Currency;
                }

                return this.Currency;
            }

            // The index is zero-based and the reference one-based, so index 2 gives "%3".
            return "%" + (currencyRowIndex + 1);
        }
        #endregion

        #region IHTMLOverview Members

        /// <summary>
        /// Builds four blocks, each a header div followed by a table: the general settings, the
        /// rule's own elements, the detail rule's elements and the filter list. Flags are shown as
        /// one of two resource strings.
        /// </summary>
        public string GetHTMLOverview()
        {
            StringBuilder result = new StringBuilder();

            CSVConfig csvConfig = FibuSyncConfiguration.Instance.CSVConfigPool.GetCSVConfig(this.csvConfigGuid);

            result.AppendLine("<div class=header>" + Resource.GetString("S553") + "</div>");
            result.AppendLine("<table>");

            result.AppendLine("<tr><td class=left>" + Resource.GetString("S130") + "</td><td>" + Description + "</td></tr>");
            result.AppendLine("<tr><td class=left>" + Resource.GetString("S554") + "</td><td>" + csvConfig.ImportName + "</td></tr>");
            result.AppendLine("<tr><td class=left>" + Resource.GetString("S146") + "</td><td>" + BookingText + "</td></tr>");

            // A fixed voucher number takes precedence over a voucher column; with neither, no
            // voucher row is written.
            if (VoucherNumber != null)
            {
                result.AppendLine("<tr><td class=left>" + Resource.GetString("S187") + "</td><td>" + VoucherNumber.Name + "</td></tr>");
            }
            else if (VoucherNumberFieldId != string.Empty)
            {
                DataField voucherNumberField = csvConfig.DataFieldPool.GetDataField(VoucherNumberFieldId);
                result.AppendLine("<tr><td class=left>" + Resource.GetString("S187") + "</td><td>"
                                 + Resource.GetString("S796") + ": " + voucherNumberField.Alias + "</td></tr>");
            }

            result.AppendLine("<tr><td class=left>" + Resource.GetString("S134") + "</td><td>" + GetCurrency(csvConfig) + "</td></tr>");
            result.AppendLine("<tr><td class=left>" + Resource.GetString("S555") + "</td><td>" + (Ignore ? Resource.GetString("S168") : Resource.GetString("S169")) + "</td></tr>");
            // The Invisible setting is shown only for ignored rules.
            if (Ignore)
            {
                result.AppendLine("<tr><td class=left>" + Resource.GetString("S1060") + "</td><td>" + (Invisible ? Resource.GetString("S168") : Resource.GetString("S169")) + "</td></tr>");
            }
            result.AppendLine("<tr><td class=left>" + Resource.GetString("S556") + "</td><td>" + (InverseAmount ? Resource.GetString("S168") : Resource.GetString("S169")) + "</td></tr>");
            result.AppendLine("<tr><td class=left>" + Resource.GetString("S171") + "</td><td>" + Priority.ToString() + "</td></tr>");
            result.AppendLine("<tr><td class=left>" + Resource.GetString("S996") + "</td><td>" + (MultiBookingAllowd ? Resource.GetString("S168") : Resource.GetString("S169")) + "</td></tr>");

            result.AppendLine("<tr><td class=left>" + Resource.GetString("S557") + "</td><td>" + csvConfig.DataFieldPool.GetDataField(AmountField).Alias + "</td></tr>");
            if (this.AmountKeyCurrenyField != Guid.Empty)
            {
                result.AppendLine("<tr><td class=left>" + Resource.GetString("S700") + "</td><td>" + csvConfig.DataFieldPool.GetDataField(AmountKeyCurrenyField).Alias + "</td></tr>");
            }
            result.AppendLine("<tr><td class=left>" + Resource.GetString("S558") + "</td><td>" + csvConfig.DataFieldPool.GetDataField(BookingDateField).Alias + "</td></tr>");
            if (ItemLabelRequired)
            {
                result.AppendLine("<tr><td class=left>" + Resource.GetString("S797") + "</td><td>" + itemLabel.Name + "</td></tr>");
            }
            result.AppendLine("</table>");
            result.AppendLine("<div class=header>" + Resource.GetString("S559") + "</div>");
            result.AppendLine("<table>");

            result.Append("<tr><td class=left>" + GetElementName(1) + "</td><td>");
            // A fixed account is shown by description and account number, otherwise the source
            // column in "%Id: Alias" form; with neither, the cell stays empty.
            if (Element1 != null)
            {
                result.Append(Element1.Description + " (" + Element1.AccountNo + ")");
            }
            else if (Element1FieldId != string.Empty)
            {
                result.Append(GetFieldTextById(csvConfig, Element1FieldId));
            }

            result.AppendLine("</td></tr>");
            // The VAT row shows either the fixed code with its rate or the VAT column, each
            // followed by the label that VATExclusive selects.
            if (VATRequired)
            {
                result.AppendLine("<tr><td class=left>" + Resource.GetString("S123") + "</td><td>");
                string exclusive = VATExclusive ? Resource.GetString("S633") : Resource.GetString("S632");
                if (VATCode != null)
                {
                    result.Append(string.Format("{0} ({1}%, {2})", VATCode.Code, VATCode.Rate.ToString(), exclusive));
                }
                else if (VATCodeFieldId != string.Empty)
                {
                    result.Append(GetFieldTextById(csvConfig, VATCodeFieldId));
                    result.Append(string.Format(" ({0})", exclusive));
                }

                result.AppendLine("</td></tr>");
            }


            // Empty elements are left out; the others go through GetFieldTextByText so that column
            // references show the field alias.
            if (Element2 != "")
            {
                result.AppendLine("<tr><td class=left>" + GetElementName(2) + "</td><td>" + GetFieldTextByText(csvConfig, Element2) + "</td></tr>");
            }
            if (Element3 != "")
            {
                result.AppendLine("<tr><td class=left>" + GetElementName(3) + "</td><td>" + GetFieldTextByText(csvConfig, Element3) + "</td></tr>");
            }
            if (Element4 != "")
            {
                result.AppendLine("<tr><td class=left>" + GetElementName(4) + "</td><td>" + GetFieldTextByText(csvConfig, Element4) + "</td></tr>");
            }
            if (Element5 != "")
            {
                result.AppendLine("<tr><td class=left>" + GetElementName(5) + "</td><td>" + GetFieldTextByText(csvConfig, Element5) + "</td></tr>");
            }

            result.AppendLine("</table>");

            // Only the first detail rule is shown, the one checkIntegrity requires to be the only
            // one.
            CSVDetailRule csvDetailProperty = (CSVDetailRule)this.DetailRules[0];

            result.AppendLine("<div class=header>" + Resource.GetString("S561") + "</div>");
            result.AppendLine("<table>");

            result.Append("<tr><td class=left>" + GetElementName(1) + "</td><td>");
            if (csvDetailProperty.Element1 != null)
            {
                result.Append(csvDetailProperty.Element1.Description + " (" + csvDetailProperty.Element1.AccountNo + ")");
            }
            else if (csvDetailProperty.Element1FieldId != string.Empty)
            {
                result.Append(GetFieldTextById(csvConfig, csvDetailProperty.Element1FieldId));
            }

            result.AppendLine("</td></tr>");
            if (csvDetailProperty.VATRequired)
            {
                result.AppendLine("<tr><td class=left>" + Resource.GetString("S123") + "</td><td>");
                string exclusive = csvDetailProperty.VATExclusive ? Resource.GetString("S633") : Resource.GetString("S632");
                if (csvDetailProperty.VATCode != null)
                {
                    result.Append(string.Format("{0} ({1}%, {2})", csvDetailProperty.VATCode.Code, csvDetailProperty.VATCode.Rate.ToString(), exclusive));
                }
                else if (csvDetailProperty.VATCodeFieldId != string.Empty)
                {
                    result.Append(GetFieldTextById(csvConfig, csvDetailProperty.VATCodeFieldId));
                    result.Append(string.Format(" ({0})", exclusive));
                }

                result.AppendLine("</td></tr>");
            }

            if (csvDetailProperty.Element2 != "")
            {
                result.AppendLine("<tr><td class=left>" + GetElementName(2) + "</td><td>" + GetFieldTextByText(csvConfig, csvDetailProperty.Element2) + "</td></tr>");
            }
            if (csvDetailProperty.Element3 != "")
            {
                result.AppendLine("<tr><td class=left>" + GetElementName(3) + "</td><td>" + GetFieldTextByText(csvConfig, csvDetailProperty.Element3) + "</td></tr>");
            }
            if (csvDetailProperty.Element4 != "")
            {
                result.AppendLine("<tr><td class=left>" + GetElementName(4) + "</td><td>" + GetFieldTextByText(csvConfig, csvDetailProperty.Element4) + "</td></tr>");
            }
            if (csvDetailProperty.Element5 != "")
            {
                result.AppendLine("<tr><td class=left>" + GetElementName(5) + "</td><td>" + GetFieldTextByText(csvConfig, csvDetailProperty.Element5) + "</td></tr>");
            }
            result.AppendLine("</table>");

            result.AppendLine("<div class=header>" + Resource.GetString("S562") + "</div>");
            result.AppendLine("<table>");
            result.AppendLine("<tr>");
            result.AppendLine("<th>" + Resource.GetString("S796") + "</th><th>" + Resource.GetString("S175") + "</th><th>" + Resource.GetString("S198") + "</th>");
            result.AppendLine("</tr>");
            // One table row per filter: field alias, operator display name and the raw filter
            // value.
            foreach (CSVBookingFilter filter in this.BookingFilter)
            {
                result.AppendLine("<tr>");
                result.AppendLine("<td class=row1>" + csvConfig.GetDataField(filter.FieldGuid).Alias + "</td>");
                result.AppendLine("<td>" + OperatorHelper.Instance.getOperatorInstance(filter.OperatorGuid.ToString()).DisplayName + "</td>");
                result.AppendLine("<td>" + filter.Value + "</td>");
                result.AppendLine("</tr>");
            }

            result.AppendLine("</table>");

            return result.ToString();
        }

        #endregion

        #region Comparison
        /// <summary>
        /// Orders by description using string.CompareTo, which compares by the current culture.
        /// </summary>
        public int CompareTo(CSVBookingRule bookingRule)
        {
            return this.description.CompareTo(bookingRule.description);
        }

        /// <summary>
        /// Comparison for the priority of the rules
        /// </summary>
        public static Comparison<CSVBookingRule> PriorityComparison = delegate(CSVBookingRule bookingRule1, CSVBookingRule bookingRule2)
                                                                   {
                                                                       // The negated result sorts in descending order, e.g.
                                                                       // priorities 999 and 10 put the 999 rule first.
                                                                       return bookingRule1.priority.CompareTo(bookingRule2.priority) * -1;
                                                                   };

        #endregion
    }
}
