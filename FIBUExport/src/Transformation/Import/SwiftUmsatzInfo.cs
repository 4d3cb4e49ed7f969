/*
 * Holds one SwiftUmsatz together with the results of its child booking rules, and turns them into
 * an ABORTED StatusMessage with an HTML body. When any child results exist, GetStatusMessage lists
 * each failed child rule with its parent rules and each of that rule's capture items that did not
 * succeed, along with the reason, and then appends the SwiftUmsatz table. With no child results,
 * only that table is sent, under a different title.
 */
using System;
using System.Collections.Generic;
using System.Text;
using FIBUExport.Configuration;
using FIBUExport.Resources;
using FIBUExport.Common;
using FIBUExport.Configuration.Export;
using FIBUExport.Configuration.Export.Swift;

namespace FIBUExport.Transformation.Import
{
    public class SwiftUmsatzInfo
    {
        protected SwiftUmsatz details = null;
        protected List<ChildRuleResultInfo> childDetails = null;

        public SwiftUmsatzInfo(SwiftUmsatz info)
        {
            details = info;
            childDetails = new List<ChildRuleResultInfo>();
        }

        /// <summary>
        /// The given list is stored itself, not a copy, so later changes to it appear in
        /// GetStatusMessage.
        /// </summary>
        public SwiftUmsatzInfo(SwiftUmsatz info, List<ChildRuleResultInfo> childrenInfo)
        {
            details = info;
            childDetails = childrenInfo;
        }

        public SwiftUmsatz Details
        {
            get { return details; }
        }

        public List<ChildRuleResultInfo> ChildDetails
        {
            get { return childDetails; }
        }

        public StatusMessage GetStatusMessage()
        {
            // The branch depends only on whether child results exist; if all of them succeeded,
            // the error table holds just its two heading rows and still uses the S888 title.
            if (childDetails.Count > 0)
            {
                StringBuilder detailsMessage = new StringBuilder();
                // Both heading rows are written once, before any child result.
                detailsMessage.AppendLine("<table><tr><th colspan=2><h3>" + Resource.GetString("S153") + "</h3></th></tr>");
                detailsMessage.AppendLine("<tr><th colspan=2><h4>" + Resource.GetString("S885") + "</h4></th></tr>");

                foreach (ChildRuleResultInfo childResult in childDetails)
                {
                    // Successful child rules are left out of the message entirely.
                    if (!childResult.Success)
                    {
                        detailsMessage.AppendLine(string.Format(
                            "<tr><td class=left>{0}:</td><td>{1}</td></tr>", 
                            Resource.GetString("S887"), 
                            childResult.ChildRule.Description));
                        // A spacer row with one empty cell separates the blocks of the table.
                        detailsMessage.AppendLine(string.Format(
                            "<tr>"
                            + "<td>&nbsp</td>"
                            + "</tr>"));
                        string parentRuleNames = string.Empty;
                        // Joins the parent descriptions with commas; for example, parents A, B and
                        // C give A, B, C.
                        foreach (BookingRule parentRule in childResult.ChildRule.Parents)
                        {
                            if (parentRuleNames.Length > 0)
                            {
                                parentRuleNames += ", ";
                            }
                            parentRuleNames += parentRule.Description;
                        }
                        detailsMessage.AppendLine(string.Format(
                            "<tr><td class=left>{0}:</td><td>{1}</td></tr>",
                            Resource.GetString("S886"),
                            parentRuleNames));
                        detailsMessage.AppendLine(string.Format(
                            "<tr>"
                            + "<td>&nbsp</td>"
                            + "</tr>"));

                        // Starts the list of this child rule's capture items that did not succeed.
                        detailsMessage.AppendLine("<tr><th colspan=2><h5>" + Resource.GetString("S881") + "</h5></th></tr>");

                        foreach (DataCaptureInfo data in childResult.Items)
                        {
                            // Only failing items are listed, which is why Success never reaches
                            // the switch below.
                            if (data.Status != RuleStatus.Success)
                            {
                                detailsMessage.AppendLine(string.Format(
                            "<tr><td class=left>" + Resource.GetString("S549") + ":</td><td>{0}</td></tr>", data.CaptureRule.Alias));
                                detailsMessage.AppendLine(string.Format(
                                    "<tr><td class=left>" + Resource.GetString("S551") + ":</td><td>{0}</td></tr>", data.CaptureRule.DataTypeStrategy.Name));
                                detailsMessage.AppendLine(string.Format(
                                    "<tr><td class=left>" + Resource.GetString("S552") + ":</td><td>{0}</td></tr>", data.CaptureRule.Pattern));
                                detailsMessage.AppendLine(string.Format(
                                    "<tr><td class=left>" + Resource.GetString("S174") + ":</td><td>{0}</td></tr>", data.CaptureRule.PropertyInfo.DisplayName));
                                detailsMessage.AppendLine(string.Format(
                                    "<tr><td class=left>" + Resource.GetString("S870") + ":</td><td>{0}</td></tr>", data.CaptureRule.RegExValue));

                                string errorText = string.Empty;

                                // Each failing status is mapped to its own resource text for the
                                // reason row.
                                switch (data.Status)
                                {
                                    case RuleStatus.NoMatch:
                                        errorText = Resource.GetString("S889");
                                        break;
                                    case RuleStatus.MultipleMatches:
                                        errorText = Resource.GetString("S890");
                                        break;
                                    case RuleStatus.NoDataCapture:
                                        errorText = Resource.GetString("S891");
                                        break;
                                    case RuleStatus.MultipleDataCaptures:
                                        errorText = Resource.GetString("S892");
                                        break;
                                    default:
                                        // Any status without a text here stops message building
                                        // with an exception instead of printing an empty reason.
                                        throw new Exception("Unknown rule status: " + data.Status.ToString());
                                }

                                detailsMessage.AppendLine(string.Format(
                                    "<tr><td class=left>{0}:</td><td>{1}</td></tr>\r\n",
                                    Resource.GetString("S263"),
                                    errorText));

                                detailsMessage.AppendLine(string.Format(
                                    "<tr>"
                                    + "<td>&nbsp</td>"
                                    + "</tr>"));
                            }
                        }
                    }
                }
                detailsMessage.AppendLine("</table><br/>");
                // The SwiftUmsatz table follows the closed error table, so both branches end with
                // the same table of the booking's data.
                string message = detailsMessage.ToString() + details.GetSwiftUmsatzHTMLTable(true);
                return new StatusMessage(Classification.ABORTED, Resource.GetString("S888"), message);
            }
            else
            {
                // With no child results, the message carries only the SwiftUmsatz table, under the
                // S521 title.
                return new StatusMessage(Classification.ABORTED, Resource.GetString("S521"), details.GetSwiftUmsatzHTMLTable(true));
            }
        }
    }
}
