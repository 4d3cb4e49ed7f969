/*
 * Session-held worker objects that each take inputs set by a page, run a Process step against
 * SharePoint or the ApplicationManager's database layer, and keep the results for later display.
 * Most Process methods stamp ProcessTimeStart, fill CurrentDataTable or a list, then set Completed
 * and ProcessTimeEnd, all inherited from BaseSessionData. The report and search classes first call
 * ProcessOptions.CreateGuidLists, because the same ProcessOptions object is then passed into the
 * database query. Query rows are enriched in place with built URLs, icon URLs and per-row status
 * columns, then sorted before being stored. Inputs must be assigned before Process runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Security;
using System.Security.Permissions;
using System.Xml;

using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Serialize;

namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
    /// <summary>
    /// Holds a table of rows that each name a site, web and user login, plus the DisplayName and
    /// Email that Process writes to those users and rows.
    /// </summary>
    [Serializable()]
    public class AccountSyncData : BaseSessionData
    {
        #region "Factory"

        /// <summary>
        /// Only code in this assembly or a derived class can create an instance.
        /// </summary>
        protected internal AccountSyncData()
        {
        }

        #endregion

        #region "Fnctions"

        /// <summary>
        /// Fills WebImageUrl on every row of CurrentDataTable, choosing between the unique and the
        /// inherited icon of the row's template and config. The first parameter is not read. A row
        /// whose lookup throws is left as it was and the loop goes on to the next row, so one bad
        /// row never stops the rest.
        /// </summary>
        public void VerifyDataTable(UserFeature oCurrentUserFeature, ApplicationManager oAppManager)
        {
            Guid oSiteGuid;
            Guid oWebGuid;
            int intTemplateID;
            int intConfigID;

            foreach (DataRow oRow in CurrentDataTable.Rows)
            {
                try
                {
                    oSiteGuid = oRow.GetGuidValue("WebGuid");
                    oWebGuid = oRow.GetGuidValue("WebSecurityGuid");

                    intTemplateID = oRow.GetIntValue("WebTemplateID");
                    intConfigID = oRow.GetIntValue("WebConfigID");

                    // Equal values in the "WebGuid" and "WebSecurityGuid" columns pick the unique
                    // icon, and differing values pick the inherited one.
                    if (oSiteGuid == oWebGuid)
                    {
                        oRow["WebImageUrl"] = oAppManager.GetIconUniqueUrl(intTemplateID, intConfigID);
                    }
                    else
                    {
                        oRow["WebImageUrl"] = oAppManager.GetIconInheritedUrl(intTemplateID, intConfigID);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// For each active row, opens the cached web, looks up the user by login, and sets that
        /// user's name and email to DisplayName and Email. The outcome goes into RowStatus and
        /// RowMessage. Inactive rows are only marked as skipped. The xmlRootNode parameter is not
        /// read.
        /// </summary>
        protected internal void Process(ApplicationManager appManager, XmlElement xmlRootNode)
        {
            try
            {
                ProcessTimeStart = DateTime.Now;

                string strStatus;
                string strMessage;
                bool blnRowActive;
                Guid oSiteGuid;
                Guid oWebGuid;
                string strUserLogin;
                SPWeb oCurrentWeb;
                SPUser oCurrentUser;

                foreach (DataRow oRow in CurrentDataTable.Rows)
                {
                    blnRowActive = oRow.GetBoolValue("RowActive", false);
                    oSiteGuid = oRow.GetGuidValue("SiteGuid");
                    oWebGuid = oRow.GetGuidValue("WebGuid");                    
                    strUserLogin = oRow.GetStringValue("UserLogin");

                    // Only rows whose RowActive value reads true are touched in SharePoint. All
                    // other rows get the skipped status below.
                    if (blnRowActive)
                    {                         
                        // Starts as completed with an empty message. The branches below overwrite
                        // both values.
                        strStatus = Common.GridCompleted;
                        strMessage = "";
                        
                        oCurrentWeb = appManager.GetCacheWeb(oSiteGuid, oWebGuid);
                        // When the web cannot be obtained from the cache, the row is reported as
                        // an error.
                        if (oCurrentWeb == null)
                        {
                            strStatus = "Error";
                            strMessage = "The site could not be opened.";
                        }
                        if (oCurrentWeb != null)
                        {
                            // SharePoint refuses to update objects during a request that lacks
                            // form digest validation unless AllowUnsafeUpdates is true. The flag
                            // stays set on the cached web after this row.
                            oCurrentWeb.AllowUnsafeUpdates = true;
                            try
                            {
                                oCurrentUser = oCurrentWeb.AllUsers[strUserLogin];
                                // The row's title and email are changed before Update runs. If
                                // Update throws with any other message, the row already shows the
                                // new values but its status is Error.
                                oRow["UserTitle"] = DisplayName;
                                oRow["UserEmail"] = Email;
                                oCurrentUser.Name = this.DisplayName;
                                oCurrentUser.Email = this.Email;
                                oCurrentUser.Update();

                                strStatus = Common.GridCompleted;
                                strMessage = "User properties changed.";

                            }
                            catch (Exception oException)
                            {
                                // The text compared here is the default message of
                                // InvalidOperationException. When it matches, the row is still
                                // given the new values and counted as completed, but with the
                                // message "updated" instead of "changed". Any other exception
                                // makes the row an Error carrying the exception's message.
                                if (oException.Message.Equals(
                                    "Operation is not valid due to the current state of the object."))
                                {
                                    oRow["UserTitle"] = DisplayName;
                                    oRow["UserEmail"] = Email;

                                    strStatus = Common.GridCompleted;
                                    strMessage = "User properties updated.";
                                }
                                else 
                                { 
                                    strStatus = "Error";
                                    strMessage = oException.Message;
                                }
                            }
                        }
                    
                        // Reached for every active row. A cache miss leaves the "Error" status set
                        // above, because the update block is skipped.
                        oRow["RowStatus"] = strStatus;
                        oRow["RowMessage"] = strMessage;
                    }
                    else
                    {
                        oRow["RowStatus"] = Common.GridSkipped;
                        oRow["RowMessage"] = "Skipped updating the user properties on this site.";
                    }
                }
            }
            catch
            {
                // Rethrows the exception unchanged. The finally block below still runs first.
                throw; 
            }
            finally
            {
                // Runs in finally, so callers waiting on Completed see the work end even when a
                // row's lookup throws out of the loop.
                Completed = true;
                ProcessTimeEnd = DateTime.Now;
            }
        }
    
        #endregion

        #region "Properties"
        protected internal string AccountName { get; set; }
        protected internal string AccountHtmlString { get; set; }
        protected internal string AccountsProcessingString { get; set; }
        /// <summary>
        /// Process reads DisplayName and Email as the new values for every active row, so they must
        /// be set before Process is called.
        /// </summary>
        protected internal string DisplayName { get; set; }
        protected internal string Email { get; set; }

        #endregion
    }

    /// <summary>
    /// Searches SharePoint groups by name and member-count bounds through the database layer. The
    /// matching rows are turned into DOSPGroupSearch objects that carry edit and membership links.
    /// </summary>
    [Serializable()]
    public class SPGroupSearchData : BaseSessionData
    {
        #region "Public Properties"
        public string GroupName { get; set; }
        public int MinMembersCount { get; set; }
        public int MaxMembersCount { get; set; }
        /// <summary>
        /// Starts empty from the constructor. It is filled only when the result count is within the
        /// allowed maximum.
        /// </summary>
        public List<DOSPGroupSearch> CurrentDataList { get; set; }

        #endregion

        #region "Factory"
        //  Factory -------------------------------------------------------------------------------
        public SPGroupSearchData() {
            CurrentDataList = new List<DOSPGroupSearch>(0);
        }
        #endregion

        /// <summary>
        /// Runs the group query, rejects the result when it is too large, otherwise adds the URL
        /// columns, sorts the rows and rebuilds CurrentDataList.
        /// </summary>
        public void Process(UserFeature userFeature, ApplicationManager appManager) {
            Completed = false;
            ProcessTimeStart = DateTime.Now;

            // Must come before the query, because the query receives ProcessOptions and uses the
            // Guid lists built here.
            ProcessOptions.CreateGuidLists(userFeature, appManager);
            
            DataTable dtlData = appManager.DatabaseManager.SearchSiteGroups(GroupName, 
                MinMembersCount, MaxMembersCount, ProcessOptions);

            ResultsRecordCount = dtlData.Rows.Count;
            // The limit is inclusive. With MaxRecordCount 5000, a result of exactly 5000 rows is
            // processed and 5001 rows take the warning branch.
            if (ResultsRecordCount <= appManager.MaxRecordCount) 
            {
                // The columns are added before the loop so that each row can be assigned them by
                // name.
                dtlData.Columns.Add("GroupSettingsUrl", typeof(String));
                dtlData.Columns.Add("GroupMemershipUrl", typeof(String));
                dtlData.Columns.Add("WebUrl", typeof(String));
                dtlData.Columns.Add("IconUrl", typeof(String));
                dtlData.Columns.Add("SiteIconUrl", typeof(String));

                Guid oSiteGuid;
                Guid oWebGuid;
                Guid oSecurityGuid;
                int intGroupID;
                string strGroupTitle;
                string strWebAppUrl;
                string strFullUrl;
                int intDefinitionID;
                int intConfigID;
                string strWebUrl;

                foreach (DataRow dtr in dtlData.Rows) {
                    oSiteGuid = dtr.GetGuidValue("SiteGuid");
                    oWebGuid = dtr.GetGuidValue("WebGuid");
                    oSecurityGuid = dtr.GetGuidValue("SecurityGuid");
                    intGroupID = dtr.GetIntValue("GroupID");
                    strGroupTitle = dtr.GetStringValue("GroupTitle");
                    strWebAppUrl = dtr.GetStringValue("WebAppUrl");
                    strFullUrl = dtr.GetStringValue("FullUrl");
                    intDefinitionID = dtr.GetIntValue("DefinitionID");
                    intConfigID = dtr.GetIntValue("ConfigID");
                    
                    // Plain concatenation with no separator added, so any slash between the web
                    // application URL and the full URL must come from the stored values.
                    strWebUrl = strWebAppUrl + strFullUrl;

                    // The group title is URL-encoded because it is placed in a query string and
                    // may contain spaces or reserved characters. The membership link below uses
                    // the numeric group ID, which needs no encoding.
                    dtr["GroupSettingsUrl"] = string.Format("{0}/_layouts/editgrp.aspx?Group={1}", 
                        strWebUrl, SPEncode.UrlEncode(strGroupTitle));

                    dtr["GroupMemershipUrl"] = string.Format("{0}/_layouts/people.aspx?MembershipGroupId={1}",
                        strWebUrl, intGroupID);

                    dtr["WebUrl"] = strWebUrl;
                    // Every row gets the same fixed group icon path. Only SiteIconUrl varies per
                    // row.
                    dtr["IconUrl"] = "/_layouts/spem/assets/images/spgroup.png";
                    dtr["SiteIconUrl"] = appManager.GetSiteIcon(intDefinitionID, intConfigID, oWebGuid, oSecurityGuid);
                }

                // Sets field and direction before the sort step, which reads
                // CurrentSortExpression. The result is ordered by group title, then web title,
                // ascending.
                CurrentSortField = "GroupTitle, WebTitle";
                CurrentSortDirection = "ASC";

                // SortDataTable returns a table that is assigned back, so the list below is built
                // in sorted order.
                dtlData = dtlData.SortDataTable(CurrentSortExpression);

                DOSPGroupSearch oDO;
                CurrentDataList.Clear();
                foreach (DataRow dr in dtlData.Rows) {
                    oDO = new DOSPGroupSearch(dr);
                    // The list is cleared first, so a second Process call on the same instance
                    // replaces the earlier results.
                    CurrentDataList.Add(oDO);
                }

                MaxRecordCountExceeded = false;
                Completed = true;
                ProcessTimeEnd = DateTime.Now;
            }
            else {
                // The resource format string receives the result count, the application name and
                // the limit. The N0 format adds group separators, so 12345 renders as "12,345"
                // under an English culture.
                string strWarningMessage = string.Format(
                        Assets.Resources.Global.TooManyItemsInSearchResultMessage,
                        ResultsRecordCount.ToString("N0"),
                        StaticStrings.ApplicationName,
                        appManager.MaxRecordCount.ToString("N0"));

                // In this branch Completed stays false and ProcessTimeEnd is not stamped.
                // CurrentDataList keeps whatever an earlier call left in it, since it is cleared
                // only on success.
                MaxRecordCountExceeded = true;
                HasError = true;
                CurrentException = new Exception(strWarningMessage);
            }
        }
    }

    /// <summary>
    /// Builds one of four storage reports, chosen by ReportType, from the database layer. Each
    /// report adds an icon column and error columns to the rows, rewrites WebFullUrl, then sorts
    /// with the largest size first.
    /// </summary>
    [Serializable()]
    public class StorageReportsData : BaseSessionData
    {

        #region "Static Variables"

        //  Static Variables ----------------------------------------------------------------------
        public static String REPORT_TYPE_SITE_COLLECTION_STORAGE = "Site Collection Storage";
        /// <summary>
        /// Process compares ReportType to these values with string.Equals, which is case-sensitive.
        /// Only an exact match selects a report.
        /// </summary>
        public static String REPORT_TYPE_SITE_STORAGE = "Site Storage";
        public static String REPORT_TYPE_LIST_STORAGE = "List Storage";
        public static String REPORT_TYPE_DOCUMENT_STORAGE = "Document Storage";

        #endregion

        #region "Factory"
        
        //  Factory -------------------------------------------------------------------------------
        public StorageReportsData(String strFeatureTitle)
        {
            // The processing message is built once from the feature title, at construction time.
            ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(strFeatureTitle);
        }

        #endregion

        /// <summary>
        /// Site collection report. This query, unlike the other three, is not given the user
        /// feature. The xmlRoot parameter is not read.
        /// </summary>
        private void ProcessSiteCollectionsStorageReport(UserFeature oUserFeature,
            ApplicationManager oAppManager, XmlElement xmlRoot)
        {
            CurrentDataTable = oAppManager.DatabaseManager.ReportStorageSiteCollections(
                MinSize, DocStatePublished, DocStateDrafts, DocStateVersions, DocStateDeleted,
                ProcessOptions);

            // The new columns are DBNull on every existing row until the loop fills them.
            CurrentDataTable.Columns.Add("SiteIconUrl", typeof(String));

            CurrentDataTable.Columns.Add("HasError", typeof(Boolean));
            CurrentDataTable.Columns.Add("ErrorMessage", typeof(String));
            CurrentDataTable.Columns.Add("ErrorStackTrace", typeof(String));


            Guid oSiteGuid;
            Guid oWebGuid;
            Guid oSecurityWebGuid;
            String strWebAppUrl;
            String strWebFullUrl;
            int intConfigID;
            int intTemplateID;
            String strWebUrl;

            foreach (DataRow oRow in CurrentDataTable.Rows)
            {
                try
                {
                    oSiteGuid = oRow.GetGuidValue("SiteGuid");
                    oWebGuid = oRow.GetGuidValue("WebGuid");
                    oSecurityWebGuid = oRow.GetGuidValue("SecurityWebGuid");
                    strWebAppUrl = oRow.GetStringValue("WebAppUrl");
                    strWebFullUrl = oRow.GetStringValue("WebFullUrl");
                    // ConfigID is read as a short and widened to int for the icon lookup.
                    intConfigID = oRow.GetShortValue("ConfigID");
                    intTemplateID = oRow.GetIntValue("WebTemplateID");

                    strWebUrl = strWebAppUrl + strWebFullUrl;

                    oRow["SiteIconUrl"] = oAppManager.GetSiteIcon(intTemplateID,
                        intConfigID, oWebGuid, oSecurityWebGuid);

                    // WebFullUrl is overwritten in place with the combined absolute URL, so the
                    // sort and every later reader see the full address.
                    oRow["WebFullUrl"] = strWebUrl;

                    // The success flags are written last. If any earlier step throws, the catch
                    // marks the row with the exception's message and stack trace, SiteIconUrl
                    // stays DBNull and WebFullUrl keeps its stored value.
                    oRow["HasError"] = false;
                    oRow["ErrorMessage"] = "";
                    oRow["ErrorStackTrace"] = "";
                }
                catch (Exception ex)
                {
                    oRow["HasError"] = true;
                    oRow["ErrorMessage"] = ex.Message;
                    oRow["ErrorStackTrace"] = ex.StackTrace;
                }
            }

            // Largest site collection first. Ties are broken by web title, then by the rewritten
            // full URL.
            CurrentDataTable = CurrentDataTable.SortDataTable("SiteCollectionSizeKB DESC, WebTitle, WebFullUrl");
        
        }

        /// <summary>
        /// Site report. Each row is handled as in the site collection report, but the query also
        /// receives the user feature, and the rows are sorted by WebSizeKB.
        /// </summary>
        private void ProcessSitesStorageReport(UserFeature oUserFeature,
            ApplicationManager oAppManager, XmlElement xmlRoot)
        {
            CurrentDataTable = oAppManager.DatabaseManager.ReportStorageSites(
                MinSize, DocStatePublished, DocStateDrafts, DocStateVersions, DocStateDeleted,
                ProcessOptions, oUserFeature);

            CurrentDataTable.Columns.Add("SiteIconUrl", typeof(String));

            CurrentDataTable.Columns.Add("HasError", typeof(Boolean));
            CurrentDataTable.Columns.Add("ErrorMessage", typeof(String));
            CurrentDataTable.Columns.Add("ErrorStackTrace", typeof(String));


            Guid oWebGuid;
            Guid oSecurityWebGuid;
            String strWebAppUrl;
            String strWebFullUrl;
            int intConfigID;
            int intTemplateID;
            String strWebUrl;

            foreach (DataRow oRow in CurrentDataTable.Rows)
            {
                try
                {
                    oWebGuid = oRow.GetGuidValue("WebGuid");
                    oSecurityWebGuid = oRow.GetGuidValue("SecurityWebGuid");
                    strWebAppUrl = oRow.GetStringValue("WebAppUrl");
                    strWebFullUrl = oRow.GetStringValue("WebFullUrl");
                    intConfigID = oRow.GetShortValue("ConfigID");
                    intTemplateID = oRow.GetIntValue("WebTemplateID");

                    strWebUrl = strWebAppUrl + strWebFullUrl;

                    oRow["SiteIconUrl"] = oAppManager.GetSiteIcon(intTemplateID,
                        intConfigID, oWebGuid, oSecurityWebGuid);

                    oRow["WebFullUrl"] = strWebUrl;

                    oRow["HasError"] = false;
                    oRow["ErrorMessage"] = "";
                    oRow["ErrorStackTrace"] = "";
                }
                catch (Exception ex)
                {
                    oRow["HasError"] = true;
                    oRow["ErrorMessage"] = ex.Message;
                    oRow["ErrorStackTrace"] = ex.StackTrace;
                }
            }

            // Largest web first, then by title and full URL.
            CurrentDataTable = CurrentDataTable.SortDataTable("WebSizeKB DESC, WebTitle, WebFullUrl");
        }

        /// <summary>
        /// List report. It follows the same per-row pattern, and ties on ListSizeKB are broken by
        /// list title, then by web.
        /// </summary>
        private void ProcessListsStorageReport(UserFeature oUserFeature,
            ApplicationManager oAppManager, XmlElement xmlRoot)
        {
            CurrentDataTable = oAppManager.DatabaseManager.ReportStorageLists(
                MinSize, DocStatePublished, DocStateDrafts, DocStateVersions, DocStateDeleted,
                ProcessOptions, oUserFeature);

            CurrentDataTable.Columns.Add("SiteIconUrl", typeof(String));

            CurrentDataTable.Columns.Add("HasError", typeof(Boolean));
            CurrentDataTable.Columns.Add("ErrorMessage", typeof(String));
            CurrentDataTable.Columns.Add("ErrorStackTrace", typeof(String));


            Guid oSiteGuid;
            Guid oWebGuid;
            Guid oSecurityWebGuid;
            String strWebAppUrl;
            String strWebFullUrl;
            int intConfigID;
            int intTemplateID;
            String strWebUrl;

            foreach (DataRow oRow in CurrentDataTable.Rows)
            {
                try
                {
                    oSiteGuid = oRow.GetGuidValue("SiteGuid");
                    oWebGuid = oRow.GetGuidValue("WebGuid");
                    oSecurityWebGuid = oRow.GetGuidValue("SecurityWebGuid");
                    strWebAppUrl = oRow.GetStringValue("WebAppUrl");
                    strWebFullUrl = oRow.GetStringValue("WebFullUrl");
                    intConfigID = oRow.GetShortValue("ConfigID");
                    intTemplateID = oRow.GetIntValue("WebTemplateID");

                    strWebUrl = strWebAppUrl + strWebFullUrl;

                    oRow["SiteIconUrl"] = oAppManager.GetSiteIcon(intTemplateID,
                        intConfigID, oWebGuid, oSecurityWebGuid);

                    oRow["WebFullUrl"] = strWebUrl;

                    oRow["HasError"] = false;
                    oRow["ErrorMessage"] = "";
                    oRow["ErrorStackTrace"] = "";
                }
                catch (Exception ex)
                {
                    oRow["HasError"] = true;
                    oRow["ErrorMessage"] = ex.Message;
                    oRow["ErrorStackTrace"] = ex.StackTrace;
                }
            }
                        
            CurrentDataTable = CurrentDataTable.SortDataTable("ListSizeKB DESC, ListTitle, WebTitle, WebFullUrl");
        }

        /// <summary>
        /// Document report. It follows the same per-row pattern, sorted by item size, then by file
        /// name, list, web and URL.
        /// </summary>
        private void ProcessDocumentsStorageReport(UserFeature oUserFeature,
            ApplicationManager oAppManager, XmlElement xmlRoot)
        {
            CurrentDataTable = oAppManager.DatabaseManager.ReportStorageDocuments(
                MinSize, DocStatePublished, DocStateDrafts, DocStateVersions, DocStateDeleted,
                ProcessOptions, oUserFeature);

            CurrentDataTable.Columns.Add("SiteIconUrl", typeof(String));

            CurrentDataTable.Columns.Add("HasError", typeof(Boolean));
            CurrentDataTable.Columns.Add("ErrorMessage", typeof(String));
            CurrentDataTable.Columns.Add("ErrorStackTrace", typeof(String));


            Guid oSiteGuid;
            Guid oWebGuid;
            Guid oSecurityWebGuid;
            String strWebAppUrl;
            String strWebFullUrl;
            int intConfigID;
            int intTemplateID;
            String strWebUrl;

            foreach (DataRow oRow in CurrentDataTable.Rows)
            {
                try
                {
                    oSiteGuid = oRow.GetGuidValue("SiteGuid");
                    oWebGuid = oRow.GetGuidValue("WebGuid");
                    oSecurityWebGuid = oRow.GetGuidValue("SecurityWebGuid");
                    strWebAppUrl = oRow.GetStringValue("WebAppUrl");
                    strWebFullUrl = oRow.GetStringValue("WebFullUrl");
                    intConfigID = oRow.GetShortValue("ConfigID");
                    intTemplateID = oRow.GetIntValue("WebTemplateID");

                    strWebUrl = strWebAppUrl + strWebFullUrl;

                    oRow["SiteIconUrl"] = oAppManager.GetSiteIcon(intTemplateID,
                        intConfigID, oWebGuid, oSecurityWebGuid);

                    oRow["WebFullUrl"] = strWebUrl;

                    oRow["HasError"] = false;
                    oRow["ErrorMessage"] = "";
                    oRow["ErrorStackTrace"] = "";
                }
                catch (Exception ex)
                {
                    oRow["HasError"] = true;
                    oRow["ErrorMessage"] = ex.Message;
                    oRow["ErrorStackTrace"] = ex.StackTrace;
                }
            }
            

            // Largest item first. Items of equal size are ordered by leaf name before their list
            // and web.
            CurrentDataTable = CurrentDataTable.SortDataTable("ItemSizeKB DESC, ItemLeafName, ListTitle, WebTitle, WebFullUrl");
        }

        /// <summary>
        /// Builds the Guid lists, runs the one report that matches ReportType, then marks
        /// completion. There is no try/finally, so an exception from a report leaves Completed
        /// false and ProcessTimeEnd unset.
        /// </summary>
        protected internal void Process(UserFeature userFeature, ApplicationManager appManager, XmlElement xmlRoot)
        {
            Completed = false;
            ProcessTimeStart = DateTime.Now;
        
            ProcessOptions.CreateGuidLists(userFeature, appManager);

            // A null ReportType throws here. A value matching none of the four constants runs no
            // report, leaves CurrentDataTable as it was, and still sets Completed to true.
            if (ReportType.Equals(REPORT_TYPE_SITE_COLLECTION_STORAGE))
            {
                ProcessSiteCollectionsStorageReport(userFeature, appManager, xmlRoot);
            }
            else if (ReportType.Equals(REPORT_TYPE_SITE_STORAGE))
            {
                ProcessSitesStorageReport(userFeature, appManager, xmlRoot);
            }

            else if (ReportType.Equals(REPORT_TYPE_LIST_STORAGE))
            {
                ProcessListsStorageReport(userFeature, appManager, xmlRoot);
            }

            else if (ReportType.Equals(REPORT_TYPE_DOCUMENT_STORAGE))
            {
                ProcessDocumentsStorageReport(userFeature, appManager, xmlRoot);
            }

            Completed = true;
            ProcessTimeEnd = DateTime.Now;
        }

        #region"Properties"
        public String ReportType { get; set; }
        /// <summary>
        /// MinSize and the four document-state flags are passed unchanged to whichever report query
        /// runs.
        /// </summary>
        public ulong MinSize { get; set; }
        public bool DocStatePublished { get; set; }
        public bool DocStateDrafts { get; set; }
        public bool DocStateVersions { get; set; }
        public bool DocStateDeleted { get; set; }

        #endregion
    }

    /// <summary>
    /// Its Process only marks start and end around a fixed delay, with no data produced.
    /// </summary>
    [Serializable()]
    public class TemplateData : BaseSessionData
    {

        #region "Factory"

        //  Factory -------------------------------------------------------------------------------
        public TemplateData(String strFeatureTitle)
        {
            ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(strFeatureTitle);
        }

        #endregion

        protected internal void Process(UserFeature oUserFeature,
            ApplicationManager oAppManager, XmlElement xmlRoot)
        {
            Completed = false;
            ProcessTimeStart = DateTime.Now;
            
            // Blocks the request thread for 2000 ms, so the recorded start and end times differ by
            // about two seconds.
            System.Threading.Thread.Sleep(2000);

            Completed = true;
            ProcessTimeEnd = DateTime.Now;
        }
    }

    /// <summary>
    /// Loads one SharePoint list's metadata and all of its items into ItemData objects, for the web
    /// and list named by SiteGuid, WebGuid and ListGuid.
    /// </summary>
    [Serializable()]
    public class TemplateTreeListData : BaseSessionData
    {
        #region "Public Properties"
        /// <summary>
        /// Replaced with a new list on each CreateItemsList call, so repeated processing never
        /// accumulates items.
        /// </summary>
        public List<ItemData> Items
        {
            get { return propItems; }
            set { propItems = value; }
        }

        public string ListDisplayFormUrl
        {
            get { return propListDisplayFormUrl; }
            set { propListDisplayFormUrl = value; }
        }

        public Guid ListGuid
        {
            get { return propListGuid; }
            set { propListGuid = value; }
        }

        public bool ListHasUniqueRoleAssignments
        {
            get { return propListHasUniqueRoleAssignments; }
            set { propListHasUniqueRoleAssignments = value; }
        }

        public string ListImageUrl
        {
            get { return propListImageUrl; }
            set { propListImageUrl = value; }
        }

        public bool ListIsLibrary
        {
            get { return propListIsLibrary; }
            set { propListIsLibrary = value; }
        }
        
        public string ListRelativeUrl
        {
            get { return propListRelativeUrl; }
            set { propListRelativeUrl = value; }
        }

        public string ListTitle
        {
            get { return propListTitle; }
            set { propListTitle = value; }
        }

        public string ListTitleColumnName
        {
            get { return propListTitleColumnName; }
            set { propListTitleColumnName = value; }
        }
        public Guid SiteGuid
        {
            get { return propSiteGuid; }
            set { propSiteGuid = value; }
        }

        public Guid WebAppGuid
        {
            get { return propWebAppGuid; }
            set { propWebAppGuid = value; }
        }
        public Guid WebGuid
        {
            get { return propWebGuid; }
            set { propWebGuid = value; }
        }

        public string WebRelativeUrl
        {
            get { return propWebRelativeUrl; }
            set { propWebRelativeUrl = value; }
        }

        public string WebTitle
        {
            get { return propWebTitle; }
            set { propWebTitle = value; }
        }
        public string WebUrl
        {
            get { return propWebUrl; }
            set { propWebUrl = value; }
        }

        #endregion
        #region "Private Instance Variables"

        /// <summary>
        /// The defaults of empty strings, Guid.Empty and false mean the getters return non-null
        /// strings until a caller assigns null.
        /// </summary>
        private List<ItemData> propItems = new List<ItemData>(0);
        private String propListDisplayFormUrl = "";
        private Guid propListGuid = Guid.Empty;
        private Boolean propListHasUniqueRoleAssignments = false;
        private String propListImageUrl = "";
        private Boolean propListIsLibrary = false;
        private String propListRelativeUrl = "";
        private String propListTitle = "";
        private String propListTitleColumnName = "";
        private Guid propSiteGuid = Guid.Empty;
        private Guid propWebAppGuid = Guid.Empty;
        private Guid propWebGuid = Guid.Empty;
        private String propWebRelativeUrl = "";
        private string propWebTitle = "";
        private String propWebUrl = "";

        #endregion


        #region "Factory"

        //  Factory -------------------------------------------------------------------------------
        public TemplateTreeListData(String strFeatureTitle)
        {
            // The processing message comes from the feature title, as in the other report classes.
            ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(strFeatureTitle);
        }


        #endregion

        /// <summary>
        /// Reads the list's display details into the List properties, queries every item through
        /// the database layer, and wraps each row in an ItemData carrying the shared web and list
        /// values.
        /// </summary>
        private void CreateItemsList(SPWeb web, ApplicationManager appManager)
        {
            Items = new List<ItemData>(0);
         

            SPList oSPList = web.Lists[ListGuid];

            ListImageUrl = oSPList.ImageUrl;
            // The title column name is needed later as the first argument of the item query.
            ListTitleColumnName = oSPList.GetTitleColName();
            ListTitle = oSPList.Title;
            ListRelativeUrl = oSPList.DefaultViewUrl;
            // The display form URL is copied into every item, so it must be read before the item
            // loop.
            ListDisplayFormUrl = oSPList.Forms[PAGETYPE.PAGE_DISPLAYFORM].Url;
            ListHasUniqueRoleAssignments = oSPList.HasUniqueRoleAssignments;
           

            // Only a document library base type counts as a library. Every other base type sets
            // false.
            if (oSPList.BaseType == SPBaseType.DocumentLibrary)
            {
                ListIsLibrary = true;
            }
            else
            {
                ListIsLibrary = false;
            }


            DataTable oDataTable = appManager.DatabaseManager.GetSiteListItemsAll(
                ListTitleColumnName, oSPList, WebGuid, SiteGuid);

            ItemData oItemData;

            foreach (DataRow oDataRow in oDataTable.Rows)
            {
                // The initializer copies WebUrl, ListDisplayFormUrl, ListIsLibrary and
                // ImagesServerPath into each item. These values must be final before the loop,
                // which is why Process sets WebUrl before calling this method.
                oItemData = new ItemData(oDataRow)
                {
                    ImagesServerPath = this.ImagesServerPath,
                    ListDisplayFormUrl = ListDisplayFormUrl,
                    ListIsLibrary = ListIsLibrary,
                    WebUrl = this.WebUrl
                };

                Items.Add(oItemData);
            }

        }

        /// <summary>
        /// SiteGuid, WebGuid and ListGuid must be set before calling. The web's title and URL are
        /// read first, because CreateItemsList copies WebUrl into every item it creates.
        /// </summary>
        protected internal void Process(UserFeature userFeature, ApplicationManager appManager, XmlElement xmlRoot)
        {
            Completed = false;
            ProcessTimeStart = DateTime.Now;
        
            SPWeb oSPWeb = appManager.GetCacheWeb(SiteGuid, WebGuid);
            WebTitle = oSPWeb.Title;
            WebUrl = oSPWeb.Url;

            CreateItemsList(oSPWeb, appManager);
        
            Completed = true;
            ProcessTimeEnd = DateTime.Now;
        }

    }
}
