/*
 * Holds the inputs and results of a usage report across requests and builds the report on demand.
 * A caller sets ReportType, RowCount, SortOrder, the SQL date bounds and, for documents or users,
 * the filter strings, then calls Process. Process prepares the inherited ProcessOptions and picks
 * one of five activity builders by exact string match on ReportType. It brackets the work with the
 * inherited Completed flag and the start and end times. Each builder sets the title, the grid key
 * field and the column visibility flags, fetches a DataTable from the database manager into
 * CurrentDataTable, and, for every report but the user one, fills display columns from live
 * SharePoint objects.
 */
using System;
using System.Data;
using System.Web;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
    /// <summary>
    /// Marked [Serializable] so the runtime can serialize instances, which out-of-process session
    /// storage requires.
    /// </summary>
    [Serializable]
    public class UsageReportsData : BaseSessionData
    {
        #region Statics

        /// <summary>
        /// Report type names. Process compares ReportType against the five activity values with
        /// case-sensitive Equals, so a caller must pass exactly these strings. These are mutable
        /// statics, so reassigning one changes the match for every instance.
        /// </summary>
        public static string REPORT_TYPE_ACTIVITY_TOP_WEB_APPS = "Top Web Applications";
        public static string REPORT_TYPE_ACTIVITY_TOP_SITE_COLLECTIONS = "Top Site Collections";
        public static string REPORT_TYPE_ACTIVITY_TOP_SITES = "Top Sites";
        public static string REPORT_TYPE_ACTIVITY_TOP_DOCUMENTS = "Top Documents";
        public static string REPORT_TYPE_ACTIVITY_TOP_USERS = "Top Users";

        public static string REPORT_TYPE_USAGE_SITE_COLLECTIONS = "Site Collections Usage";
        public static string REPORT_TYPE_USAGE_SITES = "Sites Usage";

        public static string REPORT_RANGE_LAST_30_DAYS = "Last 30 Days";
        public static string REPORT_RANGE_LAST_60_DAYS = "Last 60 Days";
        public static string REPORT_RANGE_LAST_6_MONTHS = "Last 6 Months";
        public static string REPORT_RANGE_LAST_12_MONTHS = "Last 12 Months";

        #endregion

        public string ReportTitle { get; set; }
        public string ReportType { get; set; }

        public DateTime DateStart { get; set; }
        public DateTime DateEnd { get; set; }
        /// <summary>
        /// The DateSql pair, not DateStart and DateEnd, is what every builder passes to the
        /// database manager as the reporting window.
        /// </summary>
        public DateTime DateSqlStart { get; set; }
        public DateTime DateSqlEnd { get; set; }

        /// <summary>
        /// RowCount is both the row limit passed to the query and the number shown in the title.
        /// SortOrder "DESC" yields a "Top" title and any other value a "Bottom" title, e.g. 200
        /// with "ASC" gives "Bottom 200 Sites".
        /// </summary>
        public int RowCount { get; set; }
        public string SortOrder { get; set; }

        /// <summary>
        /// The backing fields start empty. Only the setters below turn null or empty input into
        /// '%', so a getter read before any assignment returns an empty string.
        /// </summary>
        private string propDocName = "";
        private string propDocType = "";
        private string propUserName = "";

        /// <summary>
        /// Document name filter passed to the documents query and echoed in its title. Setting null
        /// or "" stores '%', which in a SQL LIKE pattern matches any text, so DocName = "" reads
        /// back as '%' and the title shows Doc Name = '%'.
        /// </summary>
        public string DocName
        {
            get
            {
                return propDocName;
            }
            set
            {
                if (value == null || value.Length == 0)
                    propDocName = "%";
                else
                    propDocName = value;
            }
        }
        /// <summary>
        /// Document type filter, normalised the same way as DocName and shown in the same title.
        /// </summary>
        public string DocType
        {
            get
            {
                return propDocType;
            }
            set
            {
                if (value == null || value.Length == 0)
                    propDocType = "%";
                else
                    propDocType = value;
            }
        }

        /// <summary>
        /// User filter for the users query, normalised the same way; the title labels it UserLogin.
        /// </summary>
        public string UserName
        {
            get
            {
                return propUserName;
            }
            set
            {
                if (value == null || value.Length == 0)
                    propUserName = "%";
                else
                    propUserName = value;
            }
        }

        #region Grid View Properties

        /// <summary>
        /// Name of the DataTable column the grid uses as the row key. Each builder sets it to
        /// WebAppGuid, SiteGuid, WebGuid or UserName.
        /// </summary>
        public string KeyFieldName { get; set; }

        /// <summary>
        /// Column visibility flags. Every builder assigns all twelve, so no flag carries over from
        /// an earlier report kind when the same object runs again.
        /// </summary>
        public bool ShowColumnWebAppIconUrl { get; set; }
        public bool ShowColumnWebAppTitle { get; set; }

        public bool ShowColumnSiteIconUrl { get; set; }
        public bool ShowColumnSiteTitle { get; set; }
        public bool ShowColumnSiteUrl { get; set; }

        public bool ShowColumnWebIconUrl { get; set; }
        public bool ShowColumnWebTitle { get; set; }
        public bool ShowColumnWebUrl { get; set; }

        public bool ShowColumnDocName { get; set; }
        public bool ShowColumnDocUrl { get; set; }

        public bool ShowColumnUserIconUrl { get; set; }
        public bool ShowColumnUserName { get; set; }

        #endregion

        /// <summary>
        /// strFeatureTitle is used only to build the inherited ProcessLeadingHtml message. The
        /// defaults are the full SQL datetime range for both date pairs (no date restriction until
        /// a caller narrows it), 200 rows, descending order and all columns hidden.
        /// </summary>
        public UsageReportsData(string strFeatureTitle)
            : base()
        {
            // SqlDateTime bounds are used because DateTime.MinValue lies outside the range a SQL
            // datetime value accepts.
            DateStart = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            DateEnd = System.Data.SqlTypes.SqlDateTime.MaxValue.Value;

            DateSqlStart = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            DateSqlEnd = System.Data.SqlTypes.SqlDateTime.MaxValue.Value;

            RowCount = 200;
            SortOrder = "DESC";

            ShowColumnWebAppIconUrl = false;
            ShowColumnWebAppTitle = false;
            ShowColumnSiteIconUrl = false;
            ShowColumnSiteTitle = false;
            ShowColumnSiteUrl = false;
            ShowColumnWebIconUrl = false;
            ShowColumnWebTitle = false;
            ShowColumnWebUrl = false;
            ShowColumnDocName = false;
            ShowColumnDocUrl = false;
            ShowColumnUserIconUrl = false;
            ShowColumnUserName = false;

            ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(strFeatureTitle);
        }

        /// <summary>
        /// Builds the web application ranking. After the query, each row's WebAppGuid is resolved
        /// through the application manager to fill WebAppTitle, and the Central Administration
        /// application gets a fixed title in place of its display name.
        /// </summary>
        private void ProcessActivityTopWebApplications(UserFeature oUserFeature, ApplicationManager oAppManager, System.Xml.XmlElement xmlRoot)
        {
            if(SortOrder.Equals("DESC"))
                ReportTitle = string.Format("Top {0} Web Applications", RowCount);
            else
                ReportTitle = string.Format("Bottom {0} Web Applications", RowCount);

            KeyFieldName = "WebAppGuid";
            
            ShowColumnWebAppIconUrl = true;
            ShowColumnWebAppTitle = true;
            ShowColumnSiteIconUrl = false;
            ShowColumnSiteTitle = false;
            ShowColumnSiteUrl = false;
            ShowColumnWebIconUrl = false;
            ShowColumnWebTitle = false;
            ShowColumnWebUrl = false;
            ShowColumnDocName = false;
            ShowColumnDocUrl = false;
            ShowColumnUserIconUrl = false;
            ShowColumnUserName = false;

            // The returned table replaces CurrentDataTable and the loop below edits its rows in
            // place, so the query result must already contain a WebAppTitle column or the
            // assignment throws.
            this.CurrentDataTable = oAppManager.DatabaseManager.ReportActivityTopWebApplications(RowCount, SortOrder, DateSqlStart, DateSqlEnd, this.ProcessOptions);

            {
                bool blnItemFound;
                System.Guid guidWebAppGuid;
                Microsoft.SharePoint.Administration.SPWebApplication oWebApp;
                string strWebAppTitle;

                foreach(DataRow dr in this.CurrentDataTable.Rows)
                {
                    // Reset for each row so that a success on an earlier row cannot suppress the
                    // fallback for this one.
                    blnItemFound = false;

                    guidWebAppGuid = dr.GetGuidValue("WebAppGuid");
                    // Any exception from the lookup is swallowed, so one unreachable web
                    // application does not abort the report; the row falls through to the fallback
                    // title.
                    try
                    {
                        oWebApp = oAppManager.GetWebApplication(guidWebAppGuid);
                        if (oWebApp != null)
                        {
                            strWebAppTitle = oWebApp.DisplayName;
                            if (oWebApp.IsAdministrationWebApplication)
                                strWebAppTitle = "SharePoint 3.0 Central Administration";

                            dr["WebAppTitle"] = strWebAppTitle;
                            blnItemFound = true;
                        }
                    }
                    catch { }

                    // The fallback keeps the row visible with its identifier. A GUID such as
                    // 1a2b…ef becomes "1A2B…EF (Web Application Unknown) ", trailing space
                    // included.
                    if (!blnItemFound)
                        dr["WebAppTitle"] = string.Format("{0} (Web Application Unknown) ", guidWebAppGuid.ToString().ToUpper());
                }
            }
        }

        /// <summary>
        /// Site collection ranking. Each SiteGuid is looked up through GetCacheSite, and the row
        /// gets the root web's icon, title and URL.
        /// </summary>
        private void ProcessActivityTopSiteCollections(UserFeature oUserFeature, ApplicationManager oAppManager, System.Xml.XmlElement xmlRoot)
        {
            if(SortOrder.Equals("DESC"))
                ReportTitle = string.Format("Top {0} Site Collections", RowCount);
            else
                ReportTitle = string.Format("Bottom {0} Site Collections", RowCount);

            KeyFieldName = "SiteGuid";
           
            ShowColumnWebAppIconUrl = false;
            ShowColumnWebAppTitle = false;
            ShowColumnSiteIconUrl = true;
            ShowColumnSiteTitle = true;
            ShowColumnSiteUrl = true;
            ShowColumnWebIconUrl = false;
            ShowColumnWebTitle = false;
            ShowColumnWebUrl = false;
            ShowColumnDocName = false;
            ShowColumnDocUrl = false;
            ShowColumnUserIconUrl = false;
            ShowColumnUserName = false;

            CurrentDataTable = oAppManager.DatabaseManager.ReportActivityTopSiteCollections(RowCount, SortOrder, DateSqlStart, DateSqlEnd, this.ProcessOptions);

            {
                bool blnItemFound;
                System.Guid guidSiteGuid;
                Microsoft.SharePoint.SPSite oSite;
                Microsoft.SharePoint.SPWeb oWeb;

                foreach(DataRow dr in this.CurrentDataTable.Rows)
                {
                    blnItemFound = false;

                    guidSiteGuid = dr.GetGuidValue("SiteGuid");
                    try
                    {
                        // Exceptions are swallowed as in the web application report, so a null
                        // site or any failure leads to the fallback below.
                        oSite = oAppManager.GetCacheSite(guidSiteGuid);
                        if (oSite != null)
                        {
                            oWeb = oSite.RootWeb;

                            dr["SiteIconUrl"] = oAppManager.GetSiteIcon(oWeb);
                            dr["SiteTitle"] = oWeb.Title;
                            dr["SiteUrl"] = oWeb.Url;

                            blnItemFound = true;
                        }
                    }
                    catch(Exception) { }

                    // When a site collection is unresolved, both SiteTitle and SiteUrl carry the
                    // uppercased site GUID with the marker text. SiteIconUrl keeps whatever the
                    // query returned.
                    if (!blnItemFound)
                    {
                        dr["SiteTitle"] = string.Format("{0} (Site Collection Unknown) ", guidSiteGuid.ToString().ToUpper());
                        dr["SiteUrl"] = string.Format("{0} (Site Collection Unknown) ", guidSiteGuid.ToString().ToUpper());
                    }
                }
            }
        }

        /// <summary>
        /// Site ranking. Rows are resolved by the pair SiteGuid and WebGuid, since GetCacheWeb
        /// takes both.
        /// </summary>
        private void ProcessActivityTopSites(UserFeature oUserFeature, ApplicationManager oAppManager, System.Xml.XmlElement xmlRoot)
        {
            if(SortOrder.Equals("DESC"))
                ReportTitle = string.Format("Top {0} Sites", RowCount);
            else
                ReportTitle = string.Format("Bottom {0} Sites", RowCount);

            KeyFieldName = "WebGuid";
            
            ShowColumnWebAppIconUrl = false;
            ShowColumnWebAppTitle = false;
            ShowColumnSiteIconUrl = false;
            ShowColumnSiteTitle = false;
            ShowColumnSiteUrl = false;
            ShowColumnWebIconUrl = true;
            ShowColumnWebTitle = true;
            ShowColumnWebUrl = true;
            ShowColumnDocName = false;
            ShowColumnDocUrl = false;
            ShowColumnUserIconUrl = false;
            ShowColumnUserName = false;

            CurrentDataTable = oAppManager.DatabaseManager.ReportActivityTopSites(RowCount, SortOrder, DateSqlStart, DateSqlEnd, this.ProcessOptions);

            {
                bool blnItemFound;
                System.Guid guidSiteGuid;
                System.Guid guidWebGuid;
                
                Microsoft.SharePoint.SPWeb oWeb;

                foreach (DataRow dr in this.CurrentDataTable.Rows)
                {
                    blnItemFound = false;

                    guidSiteGuid = dr.GetGuidValue("SiteGuid");
                    guidWebGuid = dr.GetGuidValue("WebGuid");
                    try
                    {
                        oWeb = oAppManager.GetCacheWeb(guidSiteGuid, guidWebGuid);
                        if (oWeb != null)
                        {
                            dr["WebIconUrl"] = oAppManager.GetSiteIcon(oWeb);
                            dr["WebTitle"] = oWeb.Title;
                            dr["WebUrl"] = oWeb.Url;

                            blnItemFound = true;
                        }
                    }
                    catch { }

                    // The fallback puts the site collection GUID in WebTitle but the web GUID in
                    // WebUrl, so the two unresolved columns show different identifiers.
                    if (!blnItemFound)
                    {
                        dr["WebTitle"] = string.Format("{0} (Site Unknown) ", guidSiteGuid.ToString().ToUpper());
                        dr["WebUrl"] = string.Format("{0} (Site Unknown) ", guidWebGuid.ToString().ToUpper());
                    }
                }
            }
        }

        /// <summary>
        /// Document ranking filtered by DocName and DocType. Rows are enriched with the containing
        /// web's icon, title and URL as in the site report, while DocName and DocUrl are left as
        /// the query returns them.
        /// </summary>
        private void ProcessActivityTopDocuments(UserFeature oUserFeature, ApplicationManager oAppManager, System.Xml.XmlElement xmlRoot)
        {
            if(SortOrder.Equals("DESC"))
                ReportTitle = string.Format("Top {0} Documents, (Filter Doc Name = '{1}' & Doc Type = '{2}')", RowCount, DocName, DocType);
            else
                ReportTitle = string.Format("Bottom {0} Documents, (Filter Doc Name = '{1}' & Doc Type = '{2}')", RowCount, DocName, DocType);

            KeyFieldName = "WebGuid";
            
            ShowColumnWebAppIconUrl = false;
            ShowColumnWebAppTitle = false;
            ShowColumnSiteIconUrl = false;
            ShowColumnSiteTitle = false;
            ShowColumnSiteUrl = false;
            ShowColumnWebIconUrl = true;
            ShowColumnWebTitle = true;
            ShowColumnWebUrl = true;
            ShowColumnDocName = true;
            ShowColumnDocUrl = true;
            ShowColumnUserIconUrl = false;
            ShowColumnUserName = false;

            CurrentDataTable = oAppManager.DatabaseManager.ReportActivityTopDocuments(RowCount, SortOrder, DocName, DocType, DateSqlStart, DateSqlEnd, this.ProcessOptions);

            {
                bool blnItemFound;
                System.Guid guidSiteGuid;
                System.Guid guidWebGuid;

                Microsoft.SharePoint.SPWeb oWeb;

                foreach (DataRow dr in this.CurrentDataTable.Rows)
                {
                    blnItemFound = false;

                    guidSiteGuid = dr.GetGuidValue("SiteGuid");
                    guidWebGuid = dr.GetGuidValue("WebGuid");
                    try
                    {
                        oWeb = oAppManager.GetCacheWeb(guidSiteGuid, guidWebGuid);
                        if (oWeb != null)
                        {
                            dr["WebIconUrl"] = oAppManager.GetSiteIcon(oWeb);
                            dr["WebTitle"] = oWeb.Title;
                            dr["WebUrl"] = oWeb.Url;

                            blnItemFound = true;
                        }
                    }
                    catch { }


                    if (!blnItemFound)
                    {
                        dr["WebTitle"] = string.Format("{0} (Site Unknown) ", guidSiteGuid.ToString().ToUpper());
                        dr["WebUrl"] = string.Format("{0} (Site Unknown) ", guidWebGuid.ToString().ToUpper());
                    }
                }
            }
        }

        /// <summary>
        /// User ranking filtered by UserName. No row enrichment follows, so the user columns are
        /// shown exactly as the query returns them.
        /// </summary>
        private void ProcessActivityTopUsers(UserFeature oUserFeature, ApplicationManager oAppManager, System.Xml.XmlElement xmlRoot)
        {
            if(SortOrder.Equals("DESC"))
                ReportTitle = string.Format("Top {0} Users, (Filter UserLogin = '{1}')", RowCount, UserName);
            else
                ReportTitle = string.Format("Bottom {0} Users, (Filter UserLogin = '{1}')", RowCount, UserName);

            KeyFieldName = "UserName";
            
            ShowColumnWebAppIconUrl = false;
            ShowColumnWebAppTitle = false;
            ShowColumnSiteIconUrl = false;
            ShowColumnSiteTitle = false;
            ShowColumnSiteUrl = false;
            ShowColumnWebIconUrl = false;
            ShowColumnWebTitle = false;
            ShowColumnWebUrl = false;
            ShowColumnDocName = false;
            ShowColumnDocUrl = false;
            ShowColumnUserIconUrl = true;
            ShowColumnUserName = true;
            
            CurrentDataTable = oAppManager.DatabaseManager.ReportActivityTopUsers(RowCount, SortOrder, UserName, DateSqlStart, DateSqlEnd, this.ProcessOptions);            
        }

        /// <summary>
        /// Runs the selected report. Completed is cleared first and set only after the builder
        /// returns, so an exception in a builder leaves Completed false and ProcessTimeEnd not
        /// updated. ReportType must be non-null because Equals is called on it. A value matching
        /// none of the five activity types runs no builder but still ends with Completed true.
        /// </summary>
        protected internal void Process(UserFeature userFeature, ApplicationManager appManager, System.Xml.XmlElement xmlRoot)
        {
            Completed = false;            
            ProcessTimeStart = System.DateTime.Now;

            // Prepared before dispatch because every builder passes ProcessOptions to its database
            // query.
            ProcessOptions.CreateGuidLists(userFeature, appManager);

            if (this.ReportType.Equals(REPORT_TYPE_ACTIVITY_TOP_WEB_APPS))
            {
                ProcessActivityTopWebApplications(userFeature, appManager, xmlRoot);
            }
            else if (this.ReportType.Equals(REPORT_TYPE_ACTIVITY_TOP_SITE_COLLECTIONS))
            {
                ProcessActivityTopSiteCollections(userFeature, appManager, xmlRoot);                
            }
            else if (this.ReportType.Equals(REPORT_TYPE_ACTIVITY_TOP_SITES))
            {
                ProcessActivityTopSites(userFeature, appManager, xmlRoot);
            }
            else if (this.ReportType.Equals(REPORT_TYPE_ACTIVITY_TOP_DOCUMENTS))
            {
                ProcessActivityTopDocuments(userFeature, appManager, xmlRoot);
            }
            else if (this.ReportType.Equals(REPORT_TYPE_ACTIVITY_TOP_USERS))
            {
                ProcessActivityTopUsers(userFeature, appManager, xmlRoot);
            }            

            Completed = true;
            ProcessTimeEnd = DateTime.Now;
        }
    }
}
