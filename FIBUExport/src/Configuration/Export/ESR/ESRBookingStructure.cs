/*
 * Holds the list of ESR booking rules, which is read from and written to XML as repeated
 * ESRBookingRule elements, and offers operations that act on every rule at once. Adding skips a
 * rule that is already in the list. Integrity checks and branch removal are passed on to each rule
 * in turn. Name uniqueness is tested case-insensitively against each rule's Description. The HTML
 * overview sorts the stored list in place and then writes one table row per rule.
 */
using System;
using System.Collections.Generic;
using System.Text;
using FIBUExport.Common;
using System.Xml.Serialization;
using System.Windows.Forms;
using FIBUExport.Configuration.OrganizationFolder;
using FIBUExport.Resources;

namespace FIBUExport.Configuration.Export.ESR
{
    #region ESRBookingStructure

    [XmlRoot("ESRBookingStructure")]
    public class ESRBookingStructure: IHTMLOverview
    {
        private List<ESRBookingRule> bookingRules;

        public ESRBookingStructure()
        {
            this.bookingRules = new List<ESRBookingRule>();
        }

        /// <summary>
        /// Duplicates are judged by List.Contains, that is by ESRBookingRule's equality, and a rule
        /// already present is silently ignored.
        /// </summary>
        public void AddBookingRule(ESRBookingRule bookingRule)
        {
            if (!this.bookingRules.Contains(bookingRule))
                this.bookingRules.Add(bookingRule);
        }

        public void RemoveBookingRule(ESRBookingRule bookingRule)
        {
            this.bookingRules.Remove(bookingRule);
        }

        [XmlElement("ESRBookingRule", Type = typeof(ESRBookingRule))]
        public List<ESRBookingRule> BookingRules
        {
            get { return this.bookingRules; }
            // The setter swaps in the given list itself, so anyone still holding the old list no
            // longer sees later changes.
            set { this.bookingRules = value; }
        }

        public void clearBookingRules()
        {
            this.bookingRules.Clear();
        }

        public void checkIntegrity(ref List<MessageObject> messages)
        {
            foreach (ESRBookingRule bookingRule in bookingRules)
            {
                bookingRule.checkIntegrity(ref messages);
            }

        }

        public void RemoveBranchFromEveryBookingRule(CPBranch branch)
        {
            foreach (ESRBookingRule bookingRule in bookingRules)
            {
                bookingRule.removeBranch(branch);
            }
        }

        /// <summary>
        /// Both sides are upper-cased, so Rent and RENT count as the same name. It returns false on
        /// the first match and true for an empty list.
        /// </summary>
        public bool IsBookingRuleNameUnique(String name)
        {
            foreach (ESRBookingRule bookingRule in bookingRules)
            {
                if (bookingRule.Description.ToUpper() == name.ToUpper())
                    return false;
            }
            return true;
        }

        public String GetHTMLOverview()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<div class=header>" + Resource.GetString("S104") + "</div>");
            sb.AppendLine("<table>");
            sb.AppendLine("<tr><th>" + Resource.GetString("S102") + "</th><th>" + Resource.GetString("S101") + "</th><th>" + Resource.GetString("S105") + "</th></tr>");
            // Sort reorders the stored list itself, so BookingRules keeps this order after the
            // overview is built.
            this.BookingRules.Sort();
            foreach (ESRBookingRule bookingRule in this.BookingRules)
            {
                sb.AppendLine("<tr>");
                sb.AppendLine("<td class=row1>" + bookingRule.Description + "</td>");
                sb.AppendLine("<td>" + bookingRule.SourceAccount.AccountNo + "</td>");
                // The third column shows how many location ids the rule has, not the ids
                // themselves.
                sb.AppendLine("<td>" + bookingRule.LocationIds.Length.ToString() + "</td>");
                sb.AppendLine("</tr>");
            }
            sb.AppendLine("</table>");
            return sb.ToString();
        }
    }
    #endregion
}
