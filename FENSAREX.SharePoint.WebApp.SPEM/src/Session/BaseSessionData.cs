/*
 * Abstract, serializable per-session state for a long-running search or report process. It holds
 * the result table and sort state, progress counters, start and end times, any captured exception,
 * output byte arrays and an audit XML string. Several read-only properties turn this state into
 * display text: the sort expression, percent-complete HTML, elapsed time, report dates and error
 * text. The audit XML is kept as a string and parsed only when GetXmlAuditDocument is called.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Data;
using FENSAREX.SharePoint.Core.SPEM.Data;

namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
    [Serializable]
    public abstract class BaseSessionData
    {
        /// <summary>
        /// Starts as an empty string rather than null so the Equals call in the CurrentSortField
        /// setter works on the first assignment.
        /// </summary>
        private string propCurrentSortField = "";

        /// <summary>
        /// Both times start at MinValue, so ProcessTimeDisplay shows "00:00:00:0000" until the
        /// times are set.
        /// </summary>
        protected internal BaseSessionData()
        {
            CurrentDataTable = new DataTable("SPEMDataTable");
            CurrentSortDirection = "ASC";
            DataNodes = new List<NodeData>(0);
            ImagesServerPath = "";
            ProcessLeadingHtml = "Leading Html";
            ProcessTimeEnd = DateTime.MinValue;
            ProcessTimeStart = DateTime.MinValue;
            ProcessTrailingHtml = "This process may take several minutes...";
            XmlAuditDocument = "";
        }

        protected internal bool Completed { get; set; }
        protected internal DataTable CurrentDataTable { get; set; }
        protected internal Exception CurrentException { get; set; }
        protected internal int CurrentProcessCount { get; set; }
        protected internal string CurrentSortDirection { get; set; }

        protected internal string CurrentSortExpression
        {
            // With field "Name" and direction "ASC" this yields "Name ASC". With no field set it
            // yields " ASC".
            get { return CurrentSortField + " " + CurrentSortDirection; }
        }

        protected internal string CurrentSortField
        {
            get { return propCurrentSortField; }
            set
            {
                // Setting the same field again flips the direction: "Name" then "Name" moves ASC
                // to DESC, and a third "Name" moves it back to ASC. Setting a different field
                // keeps the current direction.
                if (propCurrentSortField.Equals(value))
                {
                    // The comparison is exact and case-sensitive, so any direction other than
                    // "ASC" is switched to "ASC".
                    if (CurrentSortDirection.Equals("ASC"))
                    {
                        CurrentSortDirection = "DESC";
                        propCurrentSortField = value;
                    }
                    else
                    {
                        CurrentSortDirection = "ASC";
                        propCurrentSortField = value;
                    }
                }
                else
                {
                    propCurrentSortField = value;
                }
            }
        }

        public List<NodeData> DataNodes { get; set; }

        public string ErrorMessage
        {
            // Returns an empty string when no exception has been captured.
            get { return CurrentException != null ? CurrentException.Message : ""; }
        }

        public string ErrorTitle
        {
            get { return MaxRecordCountExceeded ? "Search: Too many results" : "Search Error"; }
        }

        protected internal bool HasError { get; set; }
        protected internal byte[] ImageBytes { get; set; }
        protected internal string ImagesServerPath { get; set; }
        protected internal bool MaxRecordCountExceeded { get; set; }

        protected internal string PctCompletedHtml
        {
            get
            {
                // For example, 25 of 100 gives 0.25, shown as "25%". Because this is double
                // division, a zero total yields Infinity or NaN rather than an exception.
                var pctComplete = Convert.ToDouble(CurrentProcessCount) / Convert.ToDouble(TotalProcessCount);
                return "<b><p style='color: #008000'>" + pctComplete.ToString("##0%") + " Completed.</p></b>";
            }
        }

        protected internal string ProcessLeadingHtml { get; set; }
        protected internal ProcessOptions ProcessOptions { get; set; }

        protected internal string ProcessTimeDisplay
        {
            get
            {
                // Only the Hours component is shown, so whole days drop out. A span of 1h 2m
                // 3.045s shows as "01:02:03:0045".
                var ts = ProcessTimeEnd - ProcessTimeStart;
                return "Process Time: " + string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D4}", ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds);
            }
        }

        protected internal DateTime ProcessTimeEnd { get; set; }

        protected internal string ProcessTimeEndDisplay
        {
            // The date and time use the current culture's short formats.
            get { return "Report Date: " + ProcessTimeEnd.ToShortDateString() + " " + ProcessTimeEnd.ToShortTimeString(); }
        }

        protected internal DateTime ProcessTimeStart { get; set; }

        protected internal string ProcessTimeStartDisplay
        {
            get { return "Report Date: " + ProcessTimeStart.ToShortDateString() + " " + ProcessTimeStart.ToShortTimeString(); }
        }

        protected internal string ProcessTrailingHtml { get; set; }
        protected internal byte[] ReportBytes { get; set; }
        protected internal int ResultsRecordCount { get; set; }
        protected internal bool Running { get; set; }
        protected internal int ThresholdProcessCount { get; set; }
        protected internal int TotalProcessCount { get; set; }
        protected internal int TotalProcessStepsCount { get; set; }
        protected internal int WizardStep { get; set; }
        protected internal string XmlAuditDocument { get; set; }

        /// <summary>
        /// Parses a new document on every call. XmlAuditDocument must already hold well-formed XML,
        /// or LoadXml throws.
        /// </summary>
        protected internal XmlDocument GetXmlAuditDocument()
        {
            var xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(XmlAuditDocument);
            return xmlDoc;
        }
    }
}
