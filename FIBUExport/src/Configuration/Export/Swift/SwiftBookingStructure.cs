/*
 * Keeps the configured Swift booking rules and their child rules as two flat lists that
 * XmlSerializer writes as repeated elements. The many-to-many link lives in each child's ParentId
 * list. parentToChildren is a lookup cache that syncParentToChildren rebuilds from those lists
 * whenever dirtyFlag is set. Each method here that adds, removes or relinks children sets
 * dirtyFlag. GetBookingChildrenIds and GetBookingChildren rebuild the cache first, so rules
 * reading their children through this structure see the current links.
 */
using FIBUExport.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace FIBUExport.Configuration.Export.Swift
{
    [XmlRoot("SwiftBookingStructure")]
    public class SwiftBookingStructure : IHTMLOverview
    {
        private List<SwiftBookingRule> bookingRules;
        private List<SwiftBookingRuleChild> ruleChildren;
        /// <summary>
        /// Maps parent rule ID to child IDs. It is derived data, held only in this private field
        /// and rebuilt from the ParentId lists.
        /// </summary>
        private Dictionary<String, List<String>> parentToChildren;

        // Flag signals if parentToChildren dictionary needs to be synced
        private bool dirtyFlag = true;

        public SwiftBookingStructure()
        {
            bookingRules = new List<SwiftBookingRule>();
            ruleChildren = new List<SwiftBookingRuleChild>();
            parentToChildren = new Dictionary<string, List<string>>();
        }

        /// <summary>
        /// Runs integrity checks on every rule and then every child, collecting messages into the
        /// shared list.
        /// </summary>
        public void checkIntegrity(ref List<MessageObject> messages)
        {
            foreach (SwiftBookingRule bookingRule in bookingRules)
                bookingRule.checkIntegrity(ref messages);

            foreach (SwiftBookingRuleChild childRule in ruleChildren)
                childRule.checkIntegrity(ref messages);
        }

        #region Booking Rules

        [XmlElement("SwiftBookingRule", typeof(SwiftBookingRule))]
        public List<SwiftBookingRule> BookingRules
        {
            get { return this.bookingRules; }
            set { this.bookingRules = value; }
        }

        public void AddBookingRule(SwiftBookingRule bookingRule)
        {
            // Removing before adding keeps one entry per rule as judged by Equals, and moves a
            // re-added rule to the end of the list.
            if (this.bookingRules.Contains(bookingRule))
                this.bookingRules.Remove(bookingRule);
            this.bookingRules.Add(bookingRule);
        }

        public void RemoveBookingRule(SwiftBookingRule bookingRule)
        {
            // The loop iterates Children, a freshly built list, so removing children from
            // ruleChildren inside it does not disturb the enumeration. When RemoveParent reports
            // true, the child stays with this parent ID removed. When it reports false, the child
            // is removed from ruleChildren.
            foreach (SwiftBookingRuleChild child in bookingRule.Children)
            {
                if (!RemoveBookingChildFromParent(child, bookingRule.Id))
                    RemoveBookingChild(child);
            }

            this.bookingRules.Remove(bookingRule);
        }

        public bool IsBookingRuleNameUnique(string name, string id)
        {
            foreach (SwiftBookingRule otherAbaBookingMapping in this.bookingRules)
            {
                // The check is case-insensitive through ToUpper and skips the entry with the given
                // id. Renaming a rule to "BANK" fails if another rule is called "Bank", but not if
                // that rule is the one being renamed.
                if (otherAbaBookingMapping.Description.ToUpper() == name.ToUpper() && otherAbaBookingMapping.Id != id)
                    return false;
            }
            return true;
        }

        public void clearBookingRules()
        {
            // Clears both lists. dirtyFlag makes the next lookup rebuild an empty map.
            this.bookingRules.Clear();
            this.ruleChildren.Clear();
            this.dirtyFlag = true;
        }

        public SwiftBookingRule GetBookingRule(string guid)
        {
            foreach (SwiftBookingRule bookingrule in this.bookingRules)
            {
                // Returns the first rule whose Id equals guid, or null.
                if (bookingrule.Id.Equals(guid))
                    return bookingrule;
            }
            return null;
        }

        public List<SwiftBookingRule> GetBookingRules(List<string> guids)
        {
            List<SwiftBookingRule> result = new List<SwiftBookingRule>();
            foreach (SwiftBookingRule bookingrule in this.bookingRules)
            {
                // The result keeps the order of bookingRules, not of guids, and unknown IDs are
                // skipped.
                if (guids.Contains(bookingrule.Id))
                    result.Add(bookingrule);
            }
            return result;
        }

        #endregion Booking Rules

        #region Booking Rule Children

        [XmlElement("SwiftBookingRuleChild", typeof(SwiftBookingRuleChild))]
        public List<SwiftBookingRuleChild> RuleChildren
        {
            get { return this.ruleChildren; }
            set { this.ruleChildren = value; }
        }

        #region Children CRUD

        public SwiftBookingRuleChild GetBookingChildById(string childId)
        {
            foreach (SwiftBookingRuleChild child in this.ruleChildren)
            {
                if (child.Id == childId)
                    return child;
            }

            return null;
        }

        public void AddBookingChild(SwiftBookingRuleChild child)
        {
            // Same remove-then-add step as AddBookingRule. dirtyFlag is set because the child's
            // ParentId list may have changed, which is why the relinking methods below call this
            // method.
            if (this.ruleChildren.Contains(child))
                this.ruleChildren.Remove(child);
            this.ruleChildren.Add(child);
            this.dirtyFlag = true;
        }

        public bool AddBookingChildToParent(SwiftBookingRuleChild child, string parentId)
        {
            // Cannot be linked multiple times to the same parent
            if (!child.ParentId.Contains(parentId))
            {
                // Adds the link and re-registers the child so dirtyFlag is set. When the parent is
                // already listed, the method returns false without change.
                child.ParentId.Add(parentId);
                AddBookingChild(child);
                return true;
            }
            return false;
        }

        public bool RemoveBookingChildFromParent(SwiftBookingRuleChild child, string parentId)
        {
            // Re-adding after a successful RemoveParent sets dirtyFlag and moves the child to the
            // end of ruleChildren.
            if (child.RemoveParent(parentId))
            {
                AddBookingChild(child);
                return true;
            }
            return false;
        }

        public bool RemoveBookingChild(SwiftBookingRuleChild child)
        {
            if (this.ruleChildren.Contains(child))
            {
                this.ruleChildren.Remove(child);
                this.dirtyFlag = true;
                return true;
            }
            return false;
        }

        public bool IsBookingChildNameUnique(string name, string id)
        {
            foreach (SwiftBookingRuleChild otherAbaBookingMapping in this.ruleChildren)
            {
                // Same case-insensitive check as IsBookingRuleNameUnique, for children.
                if (otherAbaBookingMapping.Description.ToUpper() == name.ToUpper() && otherAbaBookingMapping.Id != id)
                    return false;
            }
            return true;
        }

        #endregion Children CRUD

        #region WEB API

        /// <summary>
        /// Method addresses a many-to-many mapping problem. Using this code-first approach (http://msdn.microsoft.com/de-ch/data/jj193542.aspx)
        /// not supported for SQL xml, which is currently being used.
        /// Solution is a new list containing "child id to parent id" information which needs to be synced here.
        /// </summary>
        private void syncParentToChildren()
        {
            // Example: child A with ParentId [P1, P2] and child B with [P1] give P1 → [A, B] and
            // P2 → [A]. The map is rebuilt only while dirtyFlag is set, so any change to a
            // ParentId list must be followed by setting it.
            if (dirtyFlag)
            {
                // Clear dictionairy
                parentToChildren.Clear();

                // Create new mapping
                foreach (SwiftBookingRuleChild abaBookingChild in this.ruleChildren)
                {
                    foreach (string parentId in abaBookingChild.ParentId)
                    {
                        if (!parentToChildren.ContainsKey(parentId))
                            parentToChildren.Add(parentId, new List<String>());

                        parentToChildren[parentId].Add(abaBookingChild.Id);
                    }
                }

                this.dirtyFlag = false;
            }
        }

        public List<string> GetBookingChildrenIds(string parentId)
        {
            syncParentToChildren();

            // Returns the cached list itself, so callers that modify it change the map until the
            // next rebuild. An unknown parent gets a new empty list.
            if (parentToChildren.ContainsKey(parentId))
                return parentToChildren[parentId];

            return new List<string>();
        }

        public List<SwiftBookingRuleChild> GetBookingChildren(string parentId)
        {
            List<SwiftBookingRuleChild> children = new List<SwiftBookingRuleChild>();

            // IDs without a matching child in ruleChildren are skipped.
            foreach (string childId in GetBookingChildrenIds(parentId))
            {
                SwiftBookingRuleChild child = GetBookingChildById(childId);
                if (child != null)
                    children.Add(child);
            }

            return children;
        }

        /// <summary>
        /// Only ParentId lists are changed, and dirtyFlag is set so GetBookingChildrenIds
        /// rebuilds the map with the new links on the next lookup.
        /// </summary>
        public void CopyChildrenByReference(string parentIdToCopy, string newParentId)
        {
            foreach (SwiftBookingRuleChild child in this.ruleChildren)
            {
                // Every child of the original rule also gets the new parent, so both rules share
                // the same child objects and edits through either rule show in both.
                if (child.ParentId.Contains(parentIdToCopy))
                    child.ParentId.Add(newParentId);
            }
            this.dirtyFlag = true;
        }

        #endregion WEB API

        #region Special business rules

        /// <summary>
        /// Reports whether any child refers to ruleId in its DataCaptureRuleId list. The GUID is
        /// formatted with ToString, lower-case and hyphenated, and compared with exact,
        /// case-sensitive string equality.
        /// </summary>
        public bool IsMappingIdInUse(Guid ruleId)
        {
            foreach (SwiftBookingRuleChild child in this.ruleChildren)
            {
                foreach (string _id in child.DataCaptureRuleId)
                {
                    if (ruleId.ToString().Equals(_id))
                        return true;
                }
            }

            return false;
        }

        #endregion Special business rules

        #endregion Booking Rule Children

        #region IHTMLOverview

        public string GetHTMLOverview()
        {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.AppendLine("<div class=header>" + Resources.Resource.GetString("S099") + "</div>");
            stringBuilder.AppendLine("<table>");
            stringBuilder.AppendLine("<tr><th>" + Resources.Resource.GetString("S102") + "</th><th>" + Resources.Resource.GetString("S101") + "</th><th>" + Resources.Resource.GetString("S103") + "</th><th>" + Resources.Resource.GetString("S134") + "</th><th>" + Resources.Resource.GetString("S100") + "</th><th>" + Resources.Resource.GetString("S921") + "</th></tr>");

            // Sort uses SwiftBookingRule.CompareTo and reorders the stored list in place, so the
            // description order persists after rendering.
            BookingRules.Sort();
            foreach (SwiftBookingRule bookingRule in BookingRules)
            {
                // Each rule's first detail rule must exist and be a SwiftDetailRule. The row lists
                // description, source and destination accounts, currencies, filter count and child
                // count.
                SwiftDetailRule detailRule = (SwiftDetailRule)bookingRule.DetailRules[0];
                stringBuilder.AppendLine("<tr>");
                stringBuilder.AppendLine("<td class=row1>" + bookingRule.Description + "</td>");
                stringBuilder.AppendLine("<td>" + bookingRule.SourceAccount.AccountNo + "</td>");
                stringBuilder.AppendLine("<td>" + detailRule.DestinationAccount.AccountNo + "</td>");
                stringBuilder.AppendLine("<td>" + bookingRule.FormattedCurrencies + "</td>");
                stringBuilder.AppendLine("<td>" + bookingRule.SwiftBookingFilters.Count.ToString() + "</td>");
                stringBuilder.AppendLine("<td>" + bookingRule.Children.Count.ToString() + "</td>");
                stringBuilder.AppendLine("</tr>");
            }

            stringBuilder.AppendLine("</table>");

            return stringBuilder.ToString();
        }

        #endregion
    }
}
