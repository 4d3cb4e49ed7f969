/*
 * Models a Swift booking rule that sits below one or more parent rules and carries capture rules
 * for reading data fields from input. Both links are stored as id strings, ParentId and
 * DataCaptureRuleId, and these are what get serialized. Parents and CaptureRules resolve the ids
 * on each access through the global configuration's SwiftBookingStructure and TemplatePool.
 * ApplyDataCapture runs a DataCapture over the input with the resolved capture rules and wraps its
 * result in ChildRuleResultInfo, whose ChildRule property casts the stored reference back to this
 * type. checkIntegrity expects at least one parent and exactly one detail rule, and
 * GetHTMLOverview reads that single detail rule as a SwiftDetailRule.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using FIBUExport.Common;
using FIBUExport.Configuration.TemplateFolder;
using FIBUExport.Resources;
using FIBUExport.Configuration.DataType;

namespace FIBUExport.Configuration.Export.Swift
{
    public class ChildRuleResultInfo : DataCaptureResultInfo
    {
        public ChildRuleResultInfo(DataCaptureResultInfo info)
            :
            base(info)
        {}

        /// <summary>
        /// The cast throws InvalidCastException if the wrapped result's reference is anything other
        /// than a SwiftBookingRuleChild.
        /// </summary>
        public SwiftBookingRuleChild ChildRule
        {
            get { return (SwiftBookingRuleChild)this.reference; }
        }
    }

    public class SwiftBookingRuleChild : BookingRule, IComparable<SwiftBookingRuleChild>, IHTMLOverview
    {
        #region Verweise

        protected BookingRule parent;        
        protected List<String> parentIds = new List<String>();
        #endregion 

        #region member variables
        protected String parentId = String.Empty;
        protected List<String> dataCaptureRuleIds = new List<string>();
        #endregion

        #region Konstruktoren
        public SwiftBookingRuleChild()
            : base()
        { }

        /// <summary>
        /// Copies the base rule and both id lists. The capture rule ids go into a new list, so the
        /// copy's capture rules can change without touching the original's.
        /// </summary>
        public SwiftBookingRuleChild(SwiftBookingRuleChild ruleToCopy)
            : base(ruleToCopy)
        {
            this.dataCaptureRuleIds = new List<String>(ruleToCopy.DataCaptureRuleId.ToArray());            
            // The parent ids go into a new list too, so adding or removing a parent on the copy
            // leaves the original's parents unchanged.
            this.parentIds = new List<String>(ruleToCopy.ParentId);            
        }

        /// <summary>
        /// Creates a copy attached to one given parent. The capture rule ids are copied, but the
        /// parent list holds only parentId, whatever parents the source had.
        /// </summary>
        public SwiftBookingRuleChild(SwiftBookingRuleChild ruleToCopy, String parentId)
            : base(ruleToCopy)
        {
            this.dataCaptureRuleIds = new List<String>(ruleToCopy.DataCaptureRuleId.ToArray());

            this.parentIds = new List<string>(new String[] {parentId});            
        }

        #endregion

        #region Accessor

        [XmlElement("ParentId")]
        public List<String> ParentId
        {
            get { return parentIds; }
            set { this.parentIds = value; }
        }

        [XmlElement("DataCaptureRuleId")]
        public List<String> DataCaptureRuleId
        {
            get { return dataCaptureRuleIds; }
            set { this.dataCaptureRuleIds = value; }
        }

        /// <summary>
        /// Allows at most one capture rule per data type. A rule whose DataTypeGuid matches an
        /// existing capture rule is refused with false, as is null. Otherwise its Id is stored as a
        /// string and true is returned. GetFieldRule relies on this, since it returns only the
        /// first match.
        /// </summary>
        public Boolean AddDataCaptureRule(PatternDataField rule)
        {
            if (rule != null)
            {
                foreach (PatternDataField captureRule in this.CaptureRules)
                {
                    if (captureRule.DataTypeGuid.Equals(rule.DataTypeGuid))
                        return false;
                }
                this.dataCaptureRuleIds.Add(rule.Id.ToString());
                return true;
            }
            return false;
        }

        /// <summary>
        /// The id must be a Guid string, because new Guid throws FormatException otherwise. The
        /// resolved field then goes through the same duplicate check.
        /// </summary>
        public Boolean AddDataCaptureRule(String id)
        {
            PatternDataField rule = FibuSyncConfiguration.Instance.TemplatePool.GetPatternDataField(new Guid(id));
            return AddDataCaptureRule(rule);
        }

        public void ClearDataCaptureRules()
        {
            this.dataCaptureRuleIds.Clear();
        }

        [XmlIgnore()]
        public List<PatternDataField> CaptureRules
        {
            get {
                // Builds a fresh list on every access by parsing each stored id and looking it up
                // in the template pool. Changes to the returned list are therefore not kept, and
                // each loop over it repeats the lookups.
                List<PatternDataField> captureRules = new List<PatternDataField>();
                foreach(String patternDataFieldGuid in this.dataCaptureRuleIds)
                {
                    captureRules.Add(FibuSyncConfiguration.Instance.TemplatePool.GetPatternDataField(new Guid(patternDataFieldGuid)));
                }
                return captureRules;
            }
        }

        [XmlIgnore()]
        public List<SwiftBookingRule> Parents
        {
            get { return FibuSyncConfiguration.Instance.SwiftBookingStructure.GetBookingRules(this.parentIds); }
        }

        /// <summary>
        /// Counts stored parent ids, not resolved parents, so an id with no matching booking rule
        /// still counts.
        /// </summary>
        public override Int32 GetParentsCount()
        {
            return this.parentIds.Count;
        }

        /// <summary>
        /// Never removes the last parent. With ids A and B, removing A leaves B and returns true;
        /// removing B afterwards returns false because only one parent remains. An unknown id also
        /// returns false.
        /// </summary>
        public Boolean RemoveParent(String parentId)
        {
            if (this.parentIds.Contains(parentId) && this.GetParentsCount() > 1)
            {
                this.parentIds.Remove(parentId);
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Each call creates a new DataCapture for the input and resolves the capture rules afresh.
        /// </summary>
        public ChildRuleResultInfo ApplyDataCapture(object input)
        {
            DataCapture datacapture = new DataCapture(input);
            datacapture.Exec(this, this.CaptureRules.ToArray());
            return new ChildRuleResultInfo(datacapture.Result); 
        }

        /// <summary>
        /// Adds one error when there are no parents and another when the number of detail rules
        /// differs from one. Both messages include the rule's Description.
        /// </summary>
        public override void checkIntegrity(ref List<MessageObject> messages)
        {
            base.checkIntegrity(ref messages);
            if (this.GetParentsCount() < 1)
                messages.Add(new InfoMessage(Classification.ERROR, Resource.GetString("S871"), String.Format(Resource.GetString("S872"), this.Description)));

            if (detailRules.Count != 1)
                messages.Add(new InfoMessage(Classification.ERROR, Resource.GetString("S692"), String.Format(Resource.GetString("S694"), this.Description)));
        }

        /// <summary>
        /// Formats the matching capture rule as its alias followed by its template's name in
        /// parentheses. When the rule has no capture rule for that data type, it returns a fallback
        /// resource text instead.
        /// </summary>
        protected String GetFieldRuleText(DataTypeStrategy datatype)
        {
            PatternDataField captureRule = this.GetFieldRule(datatype);
            if (captureRule != null)
                return String.Format("{0} ({1})", captureRule.Alias, FibuSyncConfiguration.Instance.TemplatePool.GetTemplate(captureRule).Name);
            else
                return Resource.GetString("S894");
        }

        /// <summary>
        /// Matches on DataTypeGuid and returns the first capture rule found, or null when none
        /// matches.
        /// </summary>
        public PatternDataField GetFieldRule(DataTypeStrategy datatype) 
        {
            foreach (PatternDataField captureRule in this.CaptureRules)
            {
                if (captureRule.DataTypeGuid.Equals(datatype.Guid))
                    return captureRule;
            }
            return null;
        }

        /// <summary>
        /// Builds sections for the rule's own settings, its single detail rule, the date and amount
        /// capture rules, and the parents, with the parent count in that header. Element 1 is
        /// always written, elements 2 to 5 appear only when they are not empty strings, and the VAT
        /// and item label rows appear only when their flag is set.
        /// </summary>
        public String GetHTMLOverview()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<div class=header>" + Resource.GetString("S883") + "</div>");
            sb.AppendLine("<table>");
            sb.AppendLine("<table>");
            sb.AppendLine("<tr><td class=left>" + Resource.GetString("S130") + "</td><td>" + this.Description + "</td></tr>");
            sb.AppendLine("<tr><td class=left>" + Resource.GetString("S146") + "</td><td>" + this.BookingText + "</td></tr>");
            if (this.VoucherNumber != null)
                sb.AppendLine("<tr><td class=left>" + Resource.GetString("S187") + "</td><td>" + this.VoucherNumber.Name + "</td></tr>");
            sb.AppendLine("<tr><td class=left>" + Resource.GetString("S134") + "</td><td>" + this.FormattedCurrencies + "</td></tr>");
            sb.AppendLine("<tr><td class=left>" + Resource.GetString("S147") + "</td><td>" + Resource.GetEnumString(this.DCFlag) + "</td></tr>");
            sb.AppendLine("<tr><td class=left>" + Resource.GetString("S555") + "</td><td>" + (this.Ignore ? Resource.GetString("S168") : Resource.GetString("S169")) + "</td></tr>");
            sb.AppendLine("<tr><td class=left>" + Resource.GetString("S556") + "</td><td>" + (this.InverseAmount ? Resource.GetString("S168") : Resource.GetString("S169")) + "</td></tr>");
            if (this.ItemLabelRequired)
                sb.AppendLine("<tr><td class=left>" + Resource.GetString("S797") + "</td><td>" + this.itemLabel.Name + "</td></tr>");

            sb.AppendLine("</table>");
            sb.AppendLine("<div class=header>" + Resource.GetString("S559") + "</div>");
            sb.AppendLine("<table>");
            sb.AppendLine("<tr><td class=left>" + this.GetElementName(1) + "</td><td>" + this.Element1.Description + " (" + this.Element1.AccountNo + ")</td></tr>");
            if (this.VATRequired)
                sb.AppendLine(String.Format("<tr><td class=left>" + Resource.GetString("S123") + "</td><td>{0} ({1}%, {2})</td></tr>", this.VATCode.Code, this.VATCode.Rate.ToString(), this.VATExclusive ? Resource.GetString("S633") : Resource.GetString("S632")));
            if (this.Element2 != "")
                sb.AppendLine("<tr><td class=left>" + this.GetElementName(2) + "</td><td>" + this.Element2 + "</td></tr>");
            if (this.Element3 != "")
                sb.AppendLine("<tr><td class=left>" + this.GetElementName(3) + "</td><td>" + this.Element3 + "</td></tr>");
            if (this.Element4 != "")
                sb.AppendLine("<tr><td class=left>" + this.GetElementName(4) + "</td><td>" + this.Element4 + "</td></tr>");
            if (this.Element5 != "")
                sb.AppendLine("<tr><td class=left>" + this.GetElementName(5) + "</td><td>" + this.Element5 + "</td></tr>");
            sb.AppendLine("</table>");
            sb.AppendLine("<div class=header>" + Resource.GetString("S561") + "</div>");
            sb.AppendLine("<table>");
            // The detail rule is read as DetailRules[0] cast to SwiftDetailRule, so this section
            // needs at least one detail rule of that type. checkIntegrity reports an error unless
            // there is exactly one.
            sb.AppendLine(String.Format("<tr><td class=left>" + this.GetElementName(1) + "</td><td>{0} ({1})</td></tr>", ((SwiftDetailRule)this.DetailRules[0]).Element1.Description, ((SwiftDetailRule)this.DetailRules[0]).Element1.AccountNo));
            if (((SwiftDetailRule)this.DetailRules[0]).VATRequired)
                sb.AppendLine(String.Format("<tr><td class=left>" + Resource.GetString("S123") + "</td><td>{0} ({1}%)</td></tr>", ((SwiftDetailRule)this.DetailRules[0]).VATCode.Code, ((SwiftDetailRule)this.DetailRules[0]).VATCode.Rate));
            if (((SwiftDetailRule)this.DetailRules[0]).Element2 != "")
                sb.AppendLine("<tr><td class=left>" + this.GetElementName(2) + "</td><td>" + ((SwiftDetailRule)this.DetailRules[0]).Element2 + "</td></tr>");
            if (((SwiftDetailRule)this.DetailRules[0]).Element3 != "")
                sb.AppendLine("<tr><td class=left>" + this.GetElementName(3) + "</td><td>" + ((SwiftDetailRule)this.DetailRules[0]).Element3 + "</td></tr>");
            if (((SwiftDetailRule)this.DetailRules[0]).Element4 != "")
                sb.AppendLine("<tr><td class=left>" + this.GetElementName(4) + "</td><td>" + ((SwiftDetailRule)this.DetailRules[0]).Element4 + "</td></tr>");
            if (((SwiftDetailRule)this.DetailRules[0]).Element5 != "")
                sb.AppendLine("<tr><td class=left>" + this.GetElementName(5) + "</td><td>" + ((SwiftDetailRule)this.DetailRules[0]).Element5 + "</td></tr>");
            sb.AppendLine("</table>");
            sb.AppendLine("<div class=header>" + Resource.GetString("S881") + "</div>");
            sb.AppendLine("<table>");
            sb.AppendLine("<tr>");
            sb.AppendLine("<th>" + Resource.GetString("S796") + "</th><th>" + Resource.GetString("S549") + "</th>");
            sb.AppendLine("</tr>");
            sb.AppendLine("<tr>");
            sb.AppendLine("<td class=row1>" + Resource.GetString("S884") + "</td>");
            // New data type instances are passed only for their Guid, which GetFieldRule compares
            // against each capture rule's DataTypeGuid.
            sb.AppendLine("<td>" + this.GetFieldRuleText(new DataTypeDate()) + "</td>");
            sb.AppendLine("</tr>");
            sb.AppendLine("<tr>");
            sb.AppendLine("<td class=row1>" + Resource.GetString("S777") + "</td>");
            sb.AppendLine("<td>" + this.GetFieldRuleText(new DataTypeAmount()) + "</td>");
            sb.AppendLine("</tr>");            
            sb.AppendLine("</table>");

            sb.AppendLine("<div class=header>" + String.Format("{0} ({1})", Resource.GetString("S886"), this.GetParentsCount().ToString()) + "</div>");
            sb.AppendLine("<table>");
            sb.AppendLine("<tr>");
            sb.AppendLine("<th>" + Resource.GetString("S130") + "</th>");
            sb.AppendLine("</tr>");
            foreach (BookingRule parent in this.Parents)
            {
                sb.AppendLine("<tr>");
                sb.AppendLine("<td>" + parent.Description + "</td>");
                sb.AppendLine("</tr>");
            }
            sb.AppendLine("</table>");

            return sb.ToString();
        }

        public int CompareTo(SwiftBookingRuleChild bookingChild)
        {
            // Orders child rules by description using string.CompareTo, which is
            // culture-sensitive.
            return this.description.CompareTo(bookingChild.description);
        }
    }
}
