/*
 * Keeps the list of EFT booking rules for one configuration and applies operations across all of
 * them: integrity checks, removing a branch from each rule, and a case-insensitive name check. The
 * list is exposed directly through BookingRules for XML serialization, one EFTBookingRule element
 * per rule. GetHTMLOverview sorts that same list by description before rendering a summary table.
 */
using System.Collections.Generic;
using System.Text;
using FIBUExport.Common;
using FIBUExport.Configuration.OrganizationFolder;
using FIBUExport.Configuration.ProductFolder;
using FIBUExport.Resources;
using System.Xml.Serialization;
using System.Configuration;

namespace FIBUExport.Configuration.Export.EFT
{
    [XmlRoot("EFTBookingStructure")]
    public class EFTBookingStructure : IHTMLOverview
    {
        //the booking rules defined for this configuration
        private List<EFTBookingRule> bookingRules;
        
        public EFTBookingStructure()
        {
            this.bookingRules = new List<EFTBookingRule>();
        }

        /// <summary>
        /// A rule already in the list, as judged by List.Contains, is not added again.
        /// </summary>
        public void AddBookingRule(EFTBookingRule bookingRule)
        {
            if (!bookingRules.Contains(bookingRule))
            {
                bookingRules.Add(bookingRule);
            }
        }

        public void RemoveBookingRule(EFTBookingRule bookingRule)
        {
            bookingRules.Remove(bookingRule);
        }

        /// <summary>
        /// List of BookingRules. Only needed for (de-)serialization
        /// </summary>
        [XmlElement("EFTBookingRule", typeof(EFTBookingRule))]
        public List<EFTBookingRule> BookingRules
        {
            get
            {
                return this.bookingRules;
            }
            set
            {
                this.bookingRules = (List<EFTBookingRule>)value;
            }
        } 

        public void clearBookingRules()
        {
            this.bookingRules.Clear();
        }

        /// <summary>
        /// Checks the consistancy
        /// </summary>
        public void checkIntegrity(ref List<MessageObject> messages)
        {
            // All rules add to the same message list in rule order, so the caller gets every
            // rule's errors together.
            foreach (EFTBookingRule bookingRule in this.bookingRules)
            {
                bookingRule.checkIntegrity(ref messages);
            }
        }

        /// <summary>
        /// Iterate over all booking rules and remove the branch from those
        /// </summary>
        public void RemoveBranchFromEveryBookingRule(CPBranch branch)
        {
            // Each rule drops the branch and, where its branches are grouped, also drops that
            // branch's detail rules.
            foreach (EFTBookingRule bookingRule in this.bookingRules)
            {
                bookingRule.removeBranch(branch);
            }
        }

        /// <summary>
        /// Compares all bookingrule descriptions.
        /// </summary>
        /// <param name="ruleName">The name of the rule to check.</param>
        /// <returns>True if passed rule name is unique, else false.</returns>
        public bool IsRuleNameUnique(string ruleName)
        {
            // Both sides are uppercased, but only the stored description is trimmed. A stored "
            // Fees " against "fees" counts as a clash, while "fees " against a stored "Fees" does
            // not.
            foreach(EFTBookingRule rule in this.bookingRules)
            {

                if (rule.Description.Trim().ToUpper() == ruleName.ToUpper())
                    return false;
            }
            return true;
        }

        public string GetHTMLOverview()
        {
            StringBuilder html = new StringBuilder();
            html.AppendLine("<div class=header>" + Resource.GetString("S091") + "</div>");
            html.AppendLine("<table>");
            html.AppendLine("<tr><th>" + Resource.GetString("S102") + "</th><th>" + Resource.GetString("S092") + "</th><th>" + Resource.GetString("S062") + "</th><th>" + Resource.GetString("S133") + "</th><th>" + Resource.GetString("S134") + "</th></tr>");
            // Sorts the stored list in place by description, so BookingRules keeps the new order
            // after rendering.
            BookingRules.Sort();

            foreach (EFTBookingRule bookingRule in BookingRules)
            {
                string extID = string.Empty;
                // With exactly one product, its brand is shown next to the product count.
                if (bookingRule.ProductIds.Length == 1)
                {
                    extID = string.Format(" ({0})", bookingRule.Products[0].Brand);
                }

                html.AppendLine("<tr>");
                html.AppendLine("<td class=row1>" + bookingRule.Description + "</td>");
                html.AppendLine("<td>" + bookingRule.ProductIds.Length.ToString() + extID + "</td>");
                html.AppendLine("<td>" + bookingRule.LocationIds.Length.ToString() + "</td>");
                html.AppendLine("<td>" + Resource.GetEnumString(bookingRule.Posting) + "</td>");
                html.AppendLine("<td>" + bookingRule.FormattedCurrencies + "</td>");
                html.AppendLine("</tr>");
            }

            html.AppendLine("</table>");
            return html.ToString();
        }

    }
}
