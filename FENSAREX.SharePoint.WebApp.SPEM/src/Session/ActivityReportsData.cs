/*
 * Holds the settings and results of one user activity report and runs it. Process chooses a
 * private method by comparing ReportType with the report type constants. Each method sets the
 * report title, the key column name and every column visibility flag, runs its database query over
 * the selected date range into CurrentDataTable, then walks the returned rows. For each row it
 * fills title, URL and icon columns from the web application, site collection or web found by the
 * GUIDs in that row, writing a GUID-based placeholder when the lookup fails. VerifyUserName
 * separately turns the result of a user name lookup into UserID.
 */
using System;
using System.Data;
using System.Xml;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
    /// <summary>
    /// Represents the data for the Activity Reports feature.
    /// </summary>
    [Serializable]
    public class ActivityReportsData : BaseSessionData
    {
        // string constants for the report type
        public static string REPORT_TYPE_USER_ACTIVITY_BY_WEB_APPLICATION = "User Activity By Web Application";
        /// <summary>
        /// Process compares ReportType with these strings using String.Equals, which is ordinal, so
        /// case and spacing must match exactly.
        /// </summary>
        public static string REPORT_TYPE_USER_ACTIVITY_BY_SITE_COLLECTION = "User Activity By Site Collection";
        public static string REPORT_TYPE_USER_ACTIVITY_BY_SITE = "User Activity By Site";
        public static string REPORT_TYPE_USER_ACTIVITY_BY_DOCUMENT = "User Activity By Document";
        public static string REPORT_TYPE_DOCUMENT_ACTIVITY_BY_USER = "Document Activity By User";

        // public properties
        public string ReportTitle { get; set; }
        public string ReportType { get; set; }
        /// <summary>
        /// Set only by VerifyUserName; the report queries in this class take UserName, not UserID.
        /// </summary>
        public int UserID { get; set; }
        public string UserName { get; set; }
        public int DocID { get; set; }
        /// <summary>
        /// Name of the column each report treats as its row key, assigned by the report method that
        /// last ran.
        /// </summary>
        public string KeyFieldName { get; set; }
        /// <summary>
        /// Each report method assigns every one of these fourteen flags, so a report run after
        /// another on the same session object never keeps flags from the earlier one.
        /// </summary>
        public bool ShowColumnFullDate { get; set; }
        public bool ShowColumnWebAppIconUrl { get; set; }
        public bool ShowColumnWebAppTitle { get; set; }
        public bool ShowColumnSiteIconUrl { get; set; }
        public bool ShowColumnSiteTitle { get; set; }
        public bool ShowColumnSiteUrl { get; set; }
        public bool ShowColumnWebIconUrl { get; set; }
        public bool ShowColumnWebTitle { get; set; }
        public bool ShowColumnWebUrl { get; set; }
        public bool ShowColumnDocIconUrl { get; set; }
        public bool ShowColumnDocName { get; set; }
        public bool ShowColumnDocUrl { get; set; }
        public bool ShowColumnUserIconUrl { get; set; }
        public bool ShowColumnUserName { get; set; }
        /// <summary>
        /// Each query gets the start passed through StartOfDay and the end through EndOfDay before
        /// ToUniversalTime, while the title prints both with ToShortDateString.
        /// </summary>
        public DateTime SelectedDateRangeStart { get; set; }
        public DateTime SelectedDateRangeEnd { get; set; }

        // constructor
        public ActivityReportsData(string strFeatureTitle)
        {
            // The leading HTML is built from the feature title once, at construction, and is not
            // changed by Process.
            ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(strFeatureTitle);
        }
        /// <summary>
        /// Web application report: fills WebAppTitle for each row from the SPWebApplication whose
        /// GUID is in the WebAppGuid column.
        /// </summary>
        private void ProcessUserActivityByWebApplication(UserFeature userFeature, ApplicationManager appManager, XmlElement xmlRoot)
        {
            // Dates come from ToShortDateString, so their format follows the current culture, e.g.
            // user u1 gives "User (u1) Activity By Web Application from " followed by the start
            // date, " to " and the end date.
            ReportTitle = "User (" + UserName + ") Activity By Web Application" + " from " + SelectedDateRangeStart.ToShortDateString() + " to " + SelectedDateRangeEnd.ToShortDateString();
            KeyFieldName = "WebAppGuid";
            ShowColumnFullDate = true;
            ShowColumnWebAppIconUrl = true;
            ShowColumnWebAppTitle = true;
            ShowColumnSiteIconUrl = false;
            ShowColumnSiteTitle = false;
            ShowColumnSiteUrl = false;
            ShowColumnWebIconUrl = false;
            ShowColumnWebTitle = false;
            ShowColumnWebUrl = false;
            ShowColumnDocIconUrl = false;
            ShowColumnDocName = false;
            ShowColumnDocUrl = false;
            ShowColumnUserIconUrl = false;
            ShowColumnUserName = false;
            // ToUniversalTime treats a DateTime of Unspecified kind as local time, so the UTC
            // bounds sent to the query depend on the server's time zone.
            CurrentDataTable = appManager.DatabaseManager.ReportUserActivityByWebApplication(UserName, SelectedDateRangeStart.StartOfDay().ToUniversalTime(), SelectedDateRangeEnd.EndOfDay().ToUniversalTime(), ProcessOptions);
            bool success;
            Guid guid;
            SPWebApplication webapp;
            string webappTitle;
            foreach (DataRow row in CurrentDataTable.Rows)
            {
                // Reset for each row, so a row receives the placeholder unless its own lookup
                // produced a title.
                success = false;
                guid = row.GetGuidValue("WebAppGuid");
                try
                {
                    webapp = appManager.GetWebApplication(guid);
                    if (webapp != null)
                    {
                        webappTitle = webapp.DisplayName;
                        // The administration web application gets a fixed title in place of its
                        // DisplayName.
                        if (webapp.IsAdministrationWebApplication)
                        {
                            webappTitle = "SharePoint 3.0 Central Administration";
                        }
                        row["WebAppTitle"] = webappTitle;
                        success = true;
                    }
                }
                catch
                {
                    // site does not exist on this farm.
                }
                // Any exception from the lookup is swallowed, so a GUID that no longer resolves on
                // this farm, like a null result, ends up here.
                if (!success)
                {
                    // The placeholder is the upper-case GUID string followed by " (Web Application
                    // Unknown) ", trailing space included.
                    row["WebAppTitle"] = guid.ToString().ToUpper() + " (Web Application Unknown) ";
                }
            }
        }

        /// <summary>
        /// Site collection report: looks up each SiteGuid through the site cache and takes the
        /// icon, title and URL from the collection's RootWeb.
        /// </summary>
        private void ProcessUserActivityBySiteCollection(UserFeature oUserFeature, ApplicationManager oAppManager, XmlElement xmlRoot)
        {
            ReportTitle = "User (" + UserName + ") Activity By Site Collection" + " from " + SelectedDateRangeStart.ToShortDateString() + " to " + SelectedDateRangeEnd.ToShortDateString();
            KeyFieldName = "SiteGuid";
            ShowColumnFullDate = true;
            ShowColumnWebAppIconUrl = false;
            ShowColumnWebAppTitle = false;
            ShowColumnSiteIconUrl = true;
            ShowColumnSiteTitle = true;
            ShowColumnSiteUrl = true;
            ShowColumnWebIconUrl = false;
            ShowColumnWebTitle = false;
            ShowColumnWebUrl = false;
            ShowColumnDocIconUrl = false;
            ShowColumnDocName = false;
            ShowColumnDocUrl = false;
            ShowColumnUserIconUrl = false;
            ShowColumnUserName = false;
            CurrentDataTable = oAppManager.DatabaseManager.ReportUserActivityBySiteCollection(UserName, SelectedDateRangeStart.StartOfDay().ToUniversalTime(), SelectedDateRangeEnd.EndOfDay().ToUniversalTime(), ProcessOptions);
            bool success;
            Guid guid;
            SPSite site;
            SPWeb web;
            foreach (DataRow row in CurrentDataTable.Rows)
            {
                success = false;
                guid = row.GetGuidValue("SiteGuid");
                try
                {
                    site = oAppManager.GetCacheSite(guid);
                    if (site != null)
                    {
                        web = site.RootWeb;
                        row["SiteIconUrl"] = oAppManager.GetSiteIcon(web);
                        row["SiteTitle"] = web.Title;
                        row["SiteUrl"] = web.Url;
                        success = true;
                    }
                }
                catch (Exception)
                {
                    // site does not exist on this farm.
                }
                if (!success)
                {
                    // Both SiteTitle and SiteUrl get the GUID placeholder, while SiteIconUrl keeps
                    // whatever the query returned for that row.
                    row["SiteTitle"] = guid.ToString().ToUpper() + " (Site Collection Unknown) ";
                    row["SiteUrl"] = guid.ToString().ToUpper() + " (Site Collection Unknown) ";
                }
            }
        }

        /// <summary>
        /// Per-web report: each row needs both SiteGuid and WebGuid, since GetCacheWeb is keyed by
        /// the pair.
        /// </summary>
        private void ProcessUserActivityBySite(UserFeature oUserFeature, ApplicationManager oAppManager, XmlElement xmlRoot)
        {
            ReportTitle = "User (" + UserName + ") Activity By Site" + " from " + SelectedDateRangeStart.ToShortDateString() + " to " + SelectedDateRangeEnd.ToShortDateString();
            KeyFieldName = "WebGuid";
            ShowColumnFullDate = true;
            ShowColumnWebAppIconUrl = false;
            ShowColumnWebAppTitle = false;
            ShowColumnSiteIconUrl = false;
            ShowColumnSiteTitle = false;
            ShowColumnSiteUrl = false;
            ShowColumnWebIconUrl = true;
            ShowColumnWebTitle = true;
            ShowColumnWebUrl = true;
            ShowColumnDocIconUrl = false;
            ShowColumnDocName = false;
            ShowColumnDocUrl = false;
            ShowColumnUserIconUrl = false;
            ShowColumnUserName = false;
            CurrentDataTable = oAppManager.DatabaseManager.ReportUserActivityBySite(UserName, SelectedDateRangeStart.StartOfDay().ToUniversalTime(), SelectedDateRangeEnd.EndOfDay().ToUniversalTime(), ProcessOptions);
            bool success;
            Guid guidSiteGuid;
            Guid guidWebGuid;
            SPWeb web;
            foreach (DataRow row in CurrentDataTable.Rows)
            {
                success = false;
                guidSiteGuid = row.GetGuidValue("SiteGuid");
                guidWebGuid = row.GetGuidValue("WebGuid");
                try
                {
                    web = oAppManager.GetCacheWeb(guidSiteGuid, guidWebGuid);
                    if (web != null)
                    {
                        row["WebIconUrl"] = oAppManager.GetSiteIcon(web);
                        row["WebTitle"] = web.Title;
                        row["WebUrl"] = web.Url;
                        success = true;
                    }
                }
                catch
                {
                    // site does not exist on this farm.
                }
                if (!success)
                {
                    // On failure WebTitle carries the site collection GUID and WebUrl the web
                    // GUID, so both identifiers appear in the output.
                    row["WebTitle"] = guidSiteGuid.ToString().ToUpper() + " (Site Unknown) ";
                    row["WebUrl"] = guidWebGuid.ToString().ToUpper() + " (Site Unknown) ";
                }
            }
        }

        /// <summary>
        /// Document report: repeats the per-web lookup of the site report and also derives the
        /// document columns from DocName.
        /// </summary>
        private void ProcessUserActivityByDocument(UserFeature oUserFeature, ApplicationManager oAppManager, XmlElement xmlRoot)
        {
            ReportTitle = "User (" + UserName + ") Activity By Page" + " from " + SelectedDateRangeStart.ToShortDateString() + " to " + SelectedDateRangeEnd.ToShortDateString();
            KeyFieldName = "WebGuid";
            ShowColumnFullDate = true;
            ShowColumnWebAppIconUrl = false;
            ShowColumnWebAppTitle = false;
            ShowColumnSiteIconUrl = false;
            ShowColumnSiteTitle = false;
            ShowColumnSiteUrl = false;
            ShowColumnWebIconUrl = true;
            ShowColumnWebTitle = true;
            ShowColumnWebUrl = true;
            ShowColumnDocIconUrl = true;
            ShowColumnDocName = true;
            ShowColumnDocUrl = true;
            ShowColumnUserIconUrl = false;
            ShowColumnUserName = false;
            CurrentDataTable = oAppManager.DatabaseManager.ReportUserActivityByDocument(UserName, SelectedDateRangeStart.StartOfDay().ToUniversalTime(), SelectedDateRangeEnd.EndOfDay().ToUniversalTime(), ProcessOptions);
            bool success;
            Guid guidSiteGuid;
            Guid guidWebGuid;
            string docName;
            string docExtension;
            SPWeb web;
            foreach (DataRow row in CurrentDataTable.Rows)
            {
                success = false;
                guidSiteGuid = row.GetGuidValue("SiteGuid");
                guidWebGuid = row.GetGuidValue("WebGuid");
                // The extension taken from DocName sets DocIconUrl, then DocName is replaced by
                // the name without its folder; this runs outside the try, so an exception here
                // escapes Process and leaves Completed false.
                docName = row.GetStringValue("DocName");
                docExtension = docName.GetFileExtensionFromDocName();
                row["DocIconUrl"] = docExtension.GetFileExtensionIconUrl();
                row["DocName"] = docName.GetTrueDocNameFromDocNameWithFolder();
                try
                {
                    web = oAppManager.GetCacheWeb(guidSiteGuid, guidWebGuid);
                    if (web != null)
                    {
                        row["WebIconUrl"] = oAppManager.GetSiteIcon(web);
                        row["WebTitle"] = web.Title;
                        row["WebUrl"] = web.Url;
                        success = true;
                    }
                }
                catch
                {
                    // site does not exist on this farm.
                }
                if (!success)
                {
                    row["WebTitle"] = guidSiteGuid.ToString().ToUpper() + " (Site Unknown) ";
                    row["WebUrl"] = guidWebGuid.ToString().ToUpper() + " (Site Unknown) ";
                }
            }
        }
        protected internal void Process(UserFeature userFeature, ApplicationManager appManager, XmlElement xmlRoot)
        {
            // Cleared first so that, if a query or a row step throws, the object stays marked
            // incomplete.
            Completed = false;

            ProcessTimeStart = DateTime.Now;
            // Runs before the dispatch, and each report query receives ProcessOptions.
            ProcessOptions.CreateGuidLists(userFeature, appManager);
            // ReportType must be non-null; a value matching none of the four branches runs no
            // query and leaves CurrentDataTable unchanged, yet still sets Completed.
            if (this.ReportType.Equals(REPORT_TYPE_USER_ACTIVITY_BY_WEB_APPLICATION))
            {
                ProcessUserActivityByWebApplication(userFeature, appManager, xmlRoot);
            }
            else if (this.ReportType.Equals(REPORT_TYPE_USER_ACTIVITY_BY_SITE_COLLECTION))
            {
                ProcessUserActivityBySiteCollection(userFeature, appManager, xmlRoot);
            }
            else if (this.ReportType.Equals(REPORT_TYPE_USER_ACTIVITY_BY_SITE))
            {
                ProcessUserActivityBySite(userFeature, appManager, xmlRoot);
            }
            else if (this.ReportType.Equals(REPORT_TYPE_USER_ACTIVITY_BY_DOCUMENT))
            {
                ProcessUserActivityByDocument(userFeature, appManager, xmlRoot);
            }
            Completed = true;
            ProcessTimeEnd = DateTime.Now;
        }
        /// <summary>
        /// Sets UserID from the number of rows the user name lookup returns: no rows or more than
        /// one row give -1, and exactly one row gives a fixed positive value rather than an ID read
        /// from that row.
        /// </summary>
        protected internal void VerifyUserName(ApplicationManager oAppManager)
        {
            // The using block disposes the lookup table once its row count has been read.
            using (DataTable dt = oAppManager.DatabaseManager.GetUsageLookupUserNameDataTable(this.UserName))
            {
                if (dt.Rows.Count == 0)
                {
                    this.UserID = -1;
                }
                else if (dt.Rows.Count > 1)
                {
                    this.UserID = -1;
                }
                else
                {
                    this.UserID = 999999999;
                }
            }
        }
    }
}
