/*
 * Describes one Swift booking rule: filters that must all match an entry, a priority, optional
 * pattern-field IDs for document and invoice numbers, and the inherited booking settings. Child
 * rules are not stored on the rule. Children, ChildrenIds and the copy constructor go through
 * FibuSyncConfiguration.Instance.SwiftBookingStructure, keyed by this rule's Id. checkIntegrity
 * reports missing filters or a detail-rule count other than one. GetHTMLOverview renders settings,
 * filters and children as HTML tables. Rules order by descending priority through
 * PriorityComparison and by description through CompareTo.
 */
using FIBUExport.Common;
using FIBUExport.Configuration.OperatorFolder;
using FIBUExport.Configuration.TemplateFolder;
using FIBUExport.Resources;
using FIBUExport.Transformation.Import;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace FIBUExport.Configuration.Export.Swift
{
    public class SwiftBookingRule : BookingRule, IComparable<SwiftBookingRule>, IHTMLOverview
    {
        // Settings
        private List<SwiftBookingFilter> swiftBookingFilters;
        /// <summary>
        /// Default priority for new rules. PriorityComparison puts higher values first.
        /// </summary>
        private int priority = 999;

        public SwiftBookingRule()
        {
            this.swiftBookingFilters = new List<SwiftBookingFilter>();
        }

        /// <summary>
        /// Copy constructor that copies scalar settings and clones the filters, while copyType
        /// decides how children follow. Complete creates a new child per original child, tied to
        /// this rule's Id, wraps its description with the S076 format and registers it in the
        /// shared structure. ChildrenByReference adds this Id to the parent lists of the existing
        /// children, so both rules share them. Any other value leaves the copy without children.
        /// </summary>
        public SwiftBookingRule(SwiftBookingRule ruleToCopy, CopyType copyType) : base(ruleToCopy)
        {
            this.priority = ruleToCopy.priority;
            this.Invisible = ruleToCopy.Invisible;
            this.DocIdPatternId = ruleToCopy.DocIdPatternId;
            this.InvoiceNumPatternId = ruleToCopy.InvoiceNumPatternId;
            this.MultipleInvoicesAllowed = ruleToCopy.MultipleInvoicesAllowed;

            // Create a copy of the Swift Booking Filters of the original
            this.swiftBookingFilters = new List<SwiftBookingFilter>();
            foreach (SwiftBookingFilter swiftBookingFilter in ruleToCopy.SwiftBookingFilters)
                this.swiftBookingFilters.Add(swiftBookingFilter.Clone() as SwiftBookingFilter);

            // Handle the copying of children rules
            switch (copyType)
            {
                case CopyType.Complete:

                    // Create a deep copy of the children
                    List<SwiftBookingRuleChild> copyOfChildren = (ruleToCopy.Children.Select(copyChildRule => new SwiftBookingRuleChild(copyChildRule, this.Id))).ToList();

                    // Make clear they are copies
                    foreach (SwiftBookingRuleChild copyTheChild in copyOfChildren)
                    {
                        copyTheChild.Description = string.Format(Resource.GetString("S076"), copyTheChild.Description);

                        // Add the copied children to the structure
                        FibuSyncConfiguration.Instance.SwiftBookingStructure.AddBookingChild(copyTheChild);
                    }

                    break;

                case CopyType.ChildrenByReference:
                    FibuSyncConfiguration.Instance.SwiftBookingStructure.CopyChildrenByReference(ruleToCopy.Id, this.Id);
                    break;
            }
        }

        #region Filter functions

        public bool ApplyFilter(object obj)
        {
            // All returns true for an empty filter list, so a rule without filters matches every
            // object. checkIntegrity reports that case as an error.
            return SwiftBookingFilters.All(swiftBookingFilter => swiftBookingFilter.ApplyFilter(obj));
        }

        #endregion Filter functions

        #region Child functions

        public List<ChildRuleResultInfo> ApplyChildRules(object obj)
        {
            // Children marked Ignore are skipped. Each remaining child contributes one result, in
            // the order the structure lists them.
            return Children.Where(x => !x.Ignore).Select(childRule => childRule.ApplyDataCapture(obj)).ToList();
        }

        #endregion

        #region XML Settings

        [XmlElement("SwiftBookingFilter", typeof(SwiftBookingFilter))]
        public List<SwiftBookingFilter> SwiftBookingFilters
        {
            get { return this.swiftBookingFilters; }
            set { this.swiftBookingFilters = value; }
        }

        [XmlAttribute("Priority")]
        public int Priority
        {
            get { return this.priority; }
            set { this.priority = value; }
        }

        [XmlAttribute("DocIdPatternId")]
        public string DocIdPatternId { get; set; }

        [XmlIgnore]
        public PatternDataField DocIdPattern
        {
            get
            {
                // Resolved from the template pool on every read, and an empty ID yields null. A
                // non-empty ID that is not a GUID makes Guid.Parse throw FormatException.
                if (!String.IsNullOrEmpty(DocIdPatternId))
                {
                    PatternDataField docidField = FibuSyncConfiguration.Instance.TemplatePool.GetPatternDataField(Guid.Parse(DocIdPatternId));
                    return docidField;
                }
                return null;
            }
        }

        [XmlAttribute("InvoiceNumPatternId")]
        public string InvoiceNumPatternId { get; set; }

        [XmlAttribute("MultiInvoice")]
        public bool MultipleInvoicesAllowed { get; set; }

        [XmlIgnore]
        public PatternDataField InvoicePattern
        {
            get
            {
                // Same lookup as DocIdPattern, for the invoice-number pattern.
                if (!String.IsNullOrEmpty(InvoiceNumPatternId))
                {
                    PatternDataField invoice = FibuSyncConfiguration.Instance.TemplatePool.GetPatternDataField(Guid.Parse(InvoiceNumPatternId));
                    return invoice;
                }
                return null;
            }
        }

        [XmlIgnore]
        public List<SwiftBookingRuleChild> Children
        {
            get
            {
                // Builds a new list on each read from the shared structure, so adding to or
                // removing from the result does not change the rule's children.
                return FibuSyncConfiguration.Instance.SwiftBookingStructure.GetBookingChildren(Id);
            }
        }

        [XmlIgnore]
        public List<string> ChildrenIds
        {
            get
            {
                // When the rule has children, this returns the structure's cached ID list itself,
                // not a copy.
                return FibuSyncConfiguration.Instance.SwiftBookingStructure.GetBookingChildrenIds(Id);
            }
        }

        #endregion XML Settings

        #region IBookingRule and IHTMLOverview

        public override List<BookingRule> GetChildren()
        {
            return new List<BookingRule>(Children.ToArray());
        }

        public override int GetChildrenCount()
        {
            // Counts child IDs without resolving them to child objects, which spares the lookups
            // that Children performs.
            return ChildrenIds.Count;
        }

        public override void checkIntegrity(ref List<MessageObject> messages)
        {
            // After the base checks, a rule needs at least one filter and exactly one detail rule.
            // Both overviews read DetailRules[0] as SwiftDetailRule.
            base.checkIntegrity(ref messages);
            if (swiftBookingFilters.Count == 0)
                messages.Add(new InfoMessage(Classification.ERROR, Resource.GetString("S691"), string.Format(Resource.GetString("S693"), Description)));

            if (detailRules.Count != 1)
                messages.Add(new InfoMessage(Classification.ERROR, Resource.GetString("S692"), string.Format(Resource.GetString("S694"), Description)));
        }

        public string GetHTMLOverview()
        {
            // The HTML is assembled line by line. DetailRules must have an entry at index 0 that
            // is a SwiftDetailRule, since the detail section dereferences it without a null check.
            StringBuilder overview = new StringBuilder();

            // Access to objects within detailrules
            SwiftDetailRule details = this.DetailRules[0] as SwiftDetailRule;

            // Main Infos
            overview.AppendLine("<div class=header>" + Resource.GetString("S153") + "</div>");
            overview.AppendLine("<table>");

            overview.AppendLine("<table>");
            overview.AppendLine("<tr><td class=left>" + Resource.GetString("S130") + "</td><td>" + this.Description + "</td></tr>");
            overview.AppendLine("<tr><td class=left>" + Resource.GetString("S146") + "</td><td>" + this.BookingText + "</td></tr>");

            // The accounting-type row appears only when the licence enables debitors. Finance and
            // Debitor each pick their own label.
            if (FIBULicence.Licence.Instance.EnableDebitors)
            {
                overview.AppendLine("<tr><td class=left>" + Resource.GetString("S075") + "</td><td>");

                switch (this.Accounting)
                {
                    case AccountingType.Finance:
                        overview.AppendLine(Resource.GetString("S969") + "</td></tr>");
                        break;

                    case AccountingType.Debitor:
                        overview.AppendLine(Resource.GetString("S968") + "</td></tr>");
                        break;
                }
            }

            if (this.VoucherNumber != null) overview.AppendLine("<tr><td class=left>" + Resource.GetString("S187") + "</td><td>" + this.VoucherNumber.Name + "</td></tr>");
            overview.AppendLine("<tr><td class=left>" + Resource.GetString("S134") + "</td><td>" + this.FormattedCurrencies + "</td></tr>");
            overview.AppendLine("<tr><td class=left>" + Resource.GetString("S147") + "</td><td>" + Resource.GetEnumString(this.DCFlag) + "</td></tr>");
            // Boolean settings show as S168 or S169 text. The Invisible row is shown only for
            // ignored rules.
            overview.AppendLine("<tr><td class=left>" + Resource.GetString("S555") + "</td><td>" + (this.Ignore  ? Resource.GetString("S168"): Resource.GetString("S169")) + "</td></tr>");
            if (this.Ignore) overview.AppendLine("<tr><td class=left>" + Resource.GetString("S1060") + "</td><td>" + (this.Invisible ? Resource.GetString("S168") : Resource.GetString("S169")) + "</td></tr>");
            overview.AppendLine("<tr><td class=left>" + Resource.GetString("S556") + "</td><td>" + (this.InverseAmount ? Resource.GetString("S168") : Resource.GetString("S169")) + "</td></tr>");
            overview.AppendLine("<tr><td class=left>" + Resource.GetString("S171") + "</td><td>" + this.Priority.ToString() + "</td></tr>");
            // itemLabel is read only when ItemLabelRequired is true.
            if (ItemLabelRequired) overview.AppendLine("<tr><td class=left>" + Resource.GetString("S797") + "</td><td>" + this.itemLabel.Name + "</td></tr>");
            overview.AppendLine("</table>");

            // Additional Infos
            PatternDataField docidField = DocIdPattern;
            PatternDataField invoice = InvoicePattern;
            // The pattern section appears only if at least one pattern ID resolves to a field. Its
            // third column shows the multiple-invoice setting on the invoice row and S169 text on
            // the document-ID row.
            if (docidField != null || invoice != null)
            {
                overview.AppendLine("<div class=header>" + Resource.GetString("S1119") + "</div>");
                overview.AppendLine("<table>");

                overview.AppendLine("<tr>");
                overview.AppendLine("<th>" + Resource.GetString("S0133") + "</th><th>" + Resource.GetString("S0873") + "</th><th>" + Resource.GetString("S1120") + "</th>");
                overview.AppendLine("</tr>");
                
                if (docidField != null)
                {
                    overview.AppendLine("<tr>");
                    overview.AppendLine("<td class=row1>" + Resource.GetString("S1117") + "</td>");
                    overview.AppendLine("<td>" + docidField.FullNameAlias + "</td>");
                    overview.AppendLine("<td>" + Resource.GetString("S169") + "</td>");
                    overview.AppendLine("</tr>");
                }

                if (invoice != null)
                {
                    overview.AppendLine("<tr>");
                    overview.AppendLine("<td class=row1>" + Resource.GetString("S1118") + "</td>");
                    overview.AppendLine("<td>" + invoice.FullNameAlias + "</td>");
                    overview.AppendLine("<td>" + (MultipleInvoicesAllowed ? Resource.GetString("S168") : Resource.GetString("S169")) + "</td>");
                    overview.AppendLine("</tr>");
                }
                overview.AppendLine("</table>");
            }

            // Booking Values
            overview.AppendLine("<div class=header>" + Resource.GetString("S559") + "</div>");
            overview.AppendLine("<table>");
            overview.AppendLine("<tr><td class=left>" + GetElementName(1) + "</td><td>" + this.Element1.Description + " (" + this.Element1.AccountNo + ")" + "</td></tr>");

            // VAT code, rate and mode are listed only when VAT is required. The mode shows S633 or
            // S632 text depending on VATExclusive.
            if (VATRequired) overview.AppendLine(string.Format("<tr><td class=left>" + Resource.GetString("S123") + "</td><td>{0} ({1}%, {2})" + "</td></tr>", this.VATCode.Code, this.VATCode.Rate.ToString(), (VATExclusive ? Resource.GetString("S633") : Resource.GetString("S632"))));

            // Elements 2 to 5 get a row only when they are not the empty string.
            if (Element2 != "") overview.AppendLine("<tr><td class=left>" + GetElementName(2) + "</td><td>" + this.Element2 + "</td></tr>");
            if (Element3 != "") overview.AppendLine("<tr><td class=left>" + GetElementName(3) + "</td><td>" + this.Element3 + "</td></tr>");
            if (Element4 != "") overview.AppendLine("<tr><td class=left>" + GetElementName(4) + "</td><td>" + this.Element4 + "</td></tr>");
            if (Element5 != "") overview.AppendLine("<tr><td class=left>" + GetElementName(5) + "</td><td>" + this.Element5 + "</td></tr>");
            overview.AppendLine("</table>");

            // Booking Values
            overview.AppendLine("<div class=header>" + Resource.GetString("S561") + "</div>");
            overview.AppendLine("<table>");
            // Same layout for the detail rule, which reads its own elements and VAT settings.
            overview.AppendLine(string.Format("<tr><td class=left>" + GetElementName(1) + "</td><td>{0} ({1})" + "</td></tr>", details.Element1.Description, details.Element1.AccountNo));

            if (details.VATRequired) overview.AppendLine(string.Format("<tr><td class=left>" + Resource.GetString("S123") + "</td><td>{0} ({1}%, {2})" + "</td></tr>", details.VATCode.Code, details.VATCode.Rate, (details.VATExclusive ? Resource.GetString("S633") : Resource.GetString("S632"))));

            if (details.Element2 != "") overview.AppendLine("<tr><td class=left>" + GetElementName(2) + "</td><td>" + details.Element2 + "</td></tr>");
            if (details.Element3 != "") overview.AppendLine("<tr><td class=left>" + GetElementName(3) + "</td><td>" + details.Element3 + "</td></tr>");
            if (details.Element4 != "") overview.AppendLine("<tr><td class=left>" + GetElementName(4) + "</td><td>" + details.Element4 + "</td></tr>");
            if (details.Element5 != "") overview.AppendLine("<tr><td class=left>" + GetElementName(5) + "</td><td>" + details.Element5 + "</td></tr>");
            overview.AppendLine("</table>");

            // Filters
            overview.AppendLine("<div class=header>" + Resource.GetString("S562") + "</div>");
            overview.AppendLine("<table>");

            overview.AppendLine("<tr>");
            overview.AppendLine("<th>" + Resource.GetString("S796") + "</th><th>" + Resource.GetString("S175") + "</th><th>" + Resource.GetString("S198") + "</th>");
            overview.AppendLine("</tr>");

            foreach (SwiftBookingFilter swiftBookingFilter in swiftBookingFilters)
            {
                overview.AppendLine("<tr>");
                // Each filter row translates the stored property name and operator key into
                // display names, through SwiftUmsatz.FilterPropertyInfo and OperatorHelper.
                overview.AppendLine("<td class=row1>" + SwiftUmsatz.FilterPropertyInfo(swiftBookingFilter.PropertyName).DisplayName + "</td>");
                overview.AppendLine("<td>" + OperatorHelper.Instance.getOperatorInstance(swiftBookingFilter.Operator).DisplayName + "</td>");
                overview.AppendLine("<td>" + swiftBookingFilter.Value + "</td>");
                overview.AppendLine("</tr>");
            }

            overview.AppendLine("</table>");

            // Children
            int childCount = GetChildrenCount();
            // The children section is left out when the structure lists no child IDs for this
            // rule. Its header appends the count, such as "(3)" for three children.
            if (childCount > 0)
            {
                overview.AppendLine("<div class=header>" + string.Format("{0} ({1})", Resource.GetString("S885"), childCount.ToString()) + "</div>");
                overview.AppendLine("<table>");

                overview.AppendLine("<tr>");
                overview.AppendLine("<th>" + Resource.GetString("S130") + "</th>");
                overview.AppendLine("</tr>");

                // Children is fetched anew here and resolves the IDs counted above to child
                // objects.
                foreach (SwiftBookingRuleChild child in Children)
                {
                    overview.AppendLine("<tr>");
                    overview.AppendLine("<td>" + child.Description + "</td>");
                    overview.AppendLine("</tr>");
                }

                overview.AppendLine("</table>");
            }

            return overview.ToString();
        }

        #region Sorting without using IComparable

        /// <summary>
        /// Multiplying CompareTo by -1 sorts descending. For priorities 1 and 999, 1.CompareTo(999)
        /// = -1 flips to 1, so the 999 rule precedes the 1 rule.
        /// </summary>
        public static Comparison<SwiftBookingRule> PriorityComparison =
           delegate (SwiftBookingRule bookingRule1, SwiftBookingRule bookingRule2)
           {
               return bookingRule1.priority.CompareTo(bookingRule2.priority) * -1;
           };

        #endregion

        #endregion IBookingRule and IHTMLOverview

        #region IComparable implementation

        /// <summary>
        /// Default ordering by description, used by List.Sort without a comparer as in
        /// SwiftBookingStructure.GetHTMLOverview. string.CompareTo compares with the current
        /// culture, and a null description on this rule throws NullReferenceException.
        /// </summary>
        public int CompareTo(SwiftBookingRule bookingRule)
        {
            return this.description.CompareTo(bookingRule.description);
        }

        #endregion IComparable implementation
    }
}
