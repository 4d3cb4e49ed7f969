/*
 * Serves a page of eight farm-level reports and keeps the chosen report in a per-user session
 * object between requests. A report link handler builds the report object inside
 * DoLongRunningOperation, marks the session Completed with the report's name, title and control
 * name, and saves it. On later loads BasePageLoad reads that session, highlights the matching link
 * and calls LoadReport, which clears every report control and fills the one matching panel.
 * Exports depend on that order: GetSessionData rebuilds the report object, BasePageLoad loads it
 * into the controls, and ExportReport reads the labels, tree nodes, chart series or grids back
 * out. A popup also saves a schedule tied to a copy of the user's session.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using DevExpress.Web.ASPxTreeList;
using DevExpress.XtraCharts;
using SI = FENSAREX.SharePoint.Core.SPEM;
using SPE = FENSAREX.SharePoint.Core.SPEM.Extensions;
using WPE = FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using RP = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;
using Session = FENSAREX.SharePoint.WebApp.SPEM.Session;
using Microsoft.SharePoint;
using System.Drawing;
using System.Globalization;
using DevExpress.Web.ASPxMenu;
using DevExpress.Web.ASPxEditors;
using FENSAREX.SharePoint.WebApp.SPEM.XtraReports;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class FarmReports : FeatureBasePage
    {
        #region FarmReports: Members

        /// <summary>
        /// Holds the session object for the current request; it stays null until BasePageLoad
        /// assigns it from GetSessionData, and the handlers and loaders below read it through
        /// SessionDataObject and expect that assignment to have happened first.
        /// </summary>
        private Session.FarmReportsData propSessionDataObject = null;

        #endregion

        #region FarmReports : Properties

        public override string FeatureKey { get { return "FarmReports"; } }

        /// <summary>
        /// Returns the same object that the click handlers change and pass to SaveSessionState, so
        /// changes made through it persist only once they are saved.
        /// </summary>
        protected internal Session.FarmReportsData SessionDataObject { get { return this.propSessionDataObject; } }

        #endregion

        #region FarmReports : Page Events

        /// <summary>
        /// Runs the load in a fixed order: fetch or create the session data, hide panels on a first
        /// request, render the report the session holds, and only then export. ExportReport reads
        /// values back from the controls that LoadReport has just filled, so the export step must
        /// stay last.
        /// </summary>
        public override void BasePageLoad()
        {
            //get the session data
            this.propSessionDataObject = GetSessionData();
            //first load
            string strLastReport = "";
            // On the first request only the empty panel shows; on postbacks this block is skipped
            // and visibility is left to LoadReport and ReportNavIndicator.
            if (!IsPostBack)
            {
                //clear ui
                this.PanelEmpty.Visible = true;
                this.PanelMenu.Visible = false;
                this.PanelEnvOverview.Visible = false;
                this.PanelWebAppSizing.Visible = false;
                this.PanelDatabaseSizing.Visible = false;
                this.PanelTotalSiteCounts.Visible = false;
                this.PanelNewSitesCounts.Visible = false;
                this.PanelSitesComposition.Visible = false;
                this.PanelDocCompSizing.Visible = false;
                this.PanelDocSizeGroupings.Visible = false;
            }
            // load what the session shows
            if (this.SessionDataObject.Completed)
            {
                // The click handlers set Completed together with ControlName and ReportName;
                // ControlName picks the link to highlight and ReportName picks the loader.
                ReportNavIndicator(SessionDataObject.ControlName);
                LoadReport(SessionDataObject.ReportName);
            }
            else
            {
                if (strLastReport == null) strLastReport = "RptEnvOverview";

                // strLastReport is still the empty string here, so LoadReport clears every report
                // control and returns without showing a panel.
                LoadReport(strLastReport);
            }
            //check for export request
            if (this.ExportOnly) ExportReport(ExportFormat);
        }

        /// <summary>
        /// Returns this user's FarmReportsData, creating and saving a fresh one when the session
        /// holds none. For an export request it also rebuilds CurrentDataObject from the saved
        /// ReportName so BasePageLoad can refill the controls that ExportReport reads. A name that
        /// matches no branch leaves CurrentDataObject null, so no loader fills anything, and
        /// ExportReport then throws for the unknown name.
        /// </summary>
        private Session.FarmReportsData GetSessionData()
        {
            Session.FarmReportsData oData = null;
            try
            {
                //attempt to retrieve it from the session
                oData = GetSessionState() as Session.FarmReportsData;
                //if it doesn't exist, set it up
                if (oData == null)
                {
                    // A new object starts with only the leading HTML for the progress message set;
                    // Completed is not set here, so no report is shown until a report link is
                    // clicked.
                    oData = new Session.FarmReportsData()
                    {
                        ProcessLeadingHtml = RP.FarmReports.GeneratingReportDataMessage
                    };
                    // Saving at once makes this new object the one that later requests get back
                    // from the session.
                    SaveSessionState(oData);
                }
                else if (this.ExportOnly)
                {
                    //we need to recreate the data objects on postback
                    object oReportObject = null;
                    // Each branch must use the same report name strings as the click handlers,
                    // including the spelling RptDatabseSizes, or the export has no object to
                    // rebuild.
                    if (oData.ReportName == "RptEnvOverview")
                    {
                        // Built the same way as in RptEnvOverview_Click, with counts from
                        // DatabaseManager properties and then the object passed to
                        // ReportFarmStats; a change to one place must be made in the other.
                        oReportObject = new SI.Reports.FarmEnvOverview()
                        {
                            DatabaseCount = this.CurrentAppManager.DatabaseManager.ContentDatabasesCount,
                            FarmAge = this.CurrentAppManager.DatabaseManager.FarmAge,
                            FarmBirth = this.CurrentAppManager.DatabaseManager.FarmBirth,
                            ManagedPathCount = this.CurrentAppManager.DatabaseManager.ManagedPathCount,
                            WebApplicationCount = this.CurrentAppManager.DatabaseManager.WebApplicationsCount
                        };
                        this.CurrentAppManager.DatabaseManager.ReportFarmStats((SI.Reports.FarmEnvOverview)oReportObject);
                    }
                    else if (oData.ReportName == "RptWebApps")
                    {
                        oReportObject = new SI.Reports.FarmWebAppsOverview(this.CurrentAppManager.SqlCommandTimeout);
                    }
                    else if (oData.ReportName == "RptDatabseSizes")
                    {
                        oReportObject = new SI.Reports.FarmDatabaseSizes(this.CurrentAppManager.SqlCommandTimeout);
                    }
                    else if (oData.ReportName == "RptTotalSitesCount")
                    {
                        oReportObject = new SI.Reports.FarmTotalSiteCount(this.CurrentAppManager.DatabaseManager);
                    }
                    else if (oData.ReportName == "RptNewSitesCount")
                    {
                        oReportObject = new SI.Reports.FarmNewSitesCount(this.CurrentAppManager.DatabaseManager);
                    }
                    else if (oData.ReportName == "RptSiteComp")
                    {
                        oReportObject = new SI.Reports.FarmSiteComp(this.CurrentAppManager.GetFarmWebTemplates(), this.CurrentAppManager.DatabaseManager);
                    }
                    else if (oData.ReportName == "RptDocComp")
                    {
                        oReportObject = new SI.Reports.FarmDocComp(this.CurrentAppManager.DatabaseManager);
                    }
                    else if (oData.ReportName == "RptDocSizes")
                    {
                        oReportObject = new SI.Reports.FarmDocSizes(this.CurrentAppManager.DatabaseManager);
                    }
                    // The rebuilt object replaces the stored one on this session object; it is not
                    // passed to SaveSessionState in this branch.
                    oData.CurrentDataObject = oReportObject;
                }
            }
            catch
            {
                // A failed export rebuild is raised. Otherwise any failure while reading or
                // rebuilding resets the user's state to a fresh one. Completed is then not set, so
                // no report is shown.
                if (this.ExportOnly)
                {
                    throw;
                }

                oData = new Session.FarmReportsData()
                    {
                        ProcessLeadingHtml = RP.FarmReports.GeneratingReportDataMessage
                    };
                SaveSessionState(oData);
            }
            return oData;
        }

        /// <summary>
        /// Fills the scheduler control from the current feature, user and session before its
        /// schedules are loaded. The schedule name joins the feature title and ReportTitle with a
        /// space: a feature titled "Farm Reports" with the title "Database Sizing" gives "Farm
        /// Reports Database Sizing", and with no report run yet the name ends in a space.
        /// </summary>
        private void InitScheduleProps()
        {
            CtrlFeatureSchedulerMain.HeaderText = CurrentUserFeature.Title;
            CtrlFeatureSchedulerMain.OwnerLogin = CurrentUser.Login;
            CtrlFeatureSchedulerMain.FeatureTitle = CurrentUserFeature.Title;
            CtrlFeatureSchedulerMain.ScheduleName = string.Format("{0} {1}", CurrentUserFeature.Title, SessionDataObject.ReportTitle);
            CtrlFeatureSchedulerMain.ScheduleDescription = "";
            // The default destination is the e-mail address of the host web's current user, and
            // IsDestinationEmail is set to match it.
            CtrlFeatureSchedulerMain.Destination = this.CurrentAppManager.HostWeb.CurrentUser.Email;
            CtrlFeatureSchedulerMain.IsDestinationEmail = true;
            CtrlFeatureSchedulerMain.LoadSchedules();
        }

        #endregion

        #region FarmReports : Report Helpers 

        /// <summary>
        /// Appends one node to the database sizing tree under oParentNode, or at the root when it
        /// is null, and writes each argument into the node field that ExportReport and the row
        /// styling later read back; callers pass a new Guid for each node as its key.
        /// </summary>
        public DevExpress.Web.ASPxTreeList.TreeListNode CreateDatabaseSizingTreeNode(Guid gKeyGuid, string strIconUrl, string strType, string strText, int iSiteCollectionCount, int iMaxSiteCollectionCount, int iWarningSiteCollectionCount, DateTime? oDateCreated, string strActualSize, string strRemainingSize, DevExpress.Web.ASPxTreeList.TreeListNode oParentNode)
        {
            TreeListNode oNode = this.DxTreeListDatabaseSizing.AppendNode(gKeyGuid, oParentNode);
            oNode["IconUrl"] = strIconUrl;
            oNode["Type"] = strType;
            oNode["Title"] = strText;
            oNode["SiteCollectionCount"] = iSiteCollectionCount;
            oNode["MaxSiteCollectionCount"] = iMaxSiteCollectionCount;
            oNode["WarningSiteCollectionCount"] = iWarningSiteCollectionCount;
            oNode["DateCreated"] = oDateCreated;
            oNode["ActualSize"] = strActualSize;
            oNode["RemainingSize"] = strRemainingSize;
            return oNode;
        }

        /// <summary>
        /// Clears every report control, then dispatches on the report name to the matching loader,
        /// casting the session's CurrentDataObject to that report's type, so the name and the
        /// object type must agree or the cast throws. An empty name stops after clearing, a null
        /// name throws on Length, and an unknown name leaves all controls cleared with panel
        /// visibility unchanged.
        /// </summary>
        private void LoadReport(string reportType)
        {
            // Clearing first keeps data from a previously shown report out of the controls, which
            // matters because ExportReport reads those controls back.
            ClearAllReports();
            //make sure this has a value
            if (reportType.Length == 0) return;
            //determine what is going on
            if (reportType == "RptEnvOverview")
            {
                //get the data
                LoadEnvOverview((SI.Reports.FarmEnvOverview)this.SessionDataObject.CurrentDataObject);
            }
            else if (reportType == "RptWebApps")
            {
                //get the data
                LoadWebAppSizing((SI.Reports.FarmWebAppsOverview)this.SessionDataObject.CurrentDataObject);
            }
            else if (reportType == "RptDatabseSizes")
            {
                //get the data
                LoadDatabaseSizing((SI.Reports.FarmDatabaseSizes)this.SessionDataObject.CurrentDataObject);
            }
            else if (reportType == "RptTotalSitesCount")
            {
                //get the data
                LoadTotalSiteCounts((SI.Reports.FarmTotalSiteCount)this.SessionDataObject.CurrentDataObject);
            }
            else if (reportType == "RptNewSitesCount")
            {
                //get the data
                LoadNewSitesCounts((SI.Reports.FarmNewSitesCount)this.SessionDataObject.CurrentDataObject);
            }
            else if (reportType == "RptSiteComp")
            {
                //get the data
                LoadSitesComposition((SI.Reports.FarmSiteComp)this.SessionDataObject.CurrentDataObject);
            }
            else if (reportType == "RptDocComp")
            {
                //get the data
                LoadDocCompSizing((SI.Reports.FarmDocComp)this.SessionDataObject.CurrentDataObject);
            }
            else if (reportType == "RptDocSizes")
            {
                LoadDocSizeGroupings((SI.Reports.FarmDocSizes)this.SessionDataObject.CurrentDataObject);
            }
        }

        /// <summary>
        /// Resets the controls of all eight reports: labels to empty text, grids to an empty
        /// DataTable, the tree to no nodes and the charts to no series. Each block has its own
        /// try/catch so a failure on one report's control does not stop the rest, and panel
        /// visibility is not changed here.
        /// </summary>
        private void ClearAllReports()
        {
            //env overview
            try
            {
                this.TextFarmBorn.Text = "";
                this.TextFarmAge.Text = "";
                this.TextFarmSize.Text = "";
                this.TextWebAppCount.Text = "";
                this.TextDatabasesCount.Text = "";
                this.TextManagedPathCount.Text = "";
                this.TextSiteCollectionsCount.Text = "";
                this.TextSitesCount.Text = "";
                this.TextListsCount.Text = "";
                this.TextDocumentsCount.Text = "";
                this.TextListItemsCount.Text = "";
                this.TextAlertsCount.Text = "";
                this.TextRecycleBinEndUserCount.Text = "";
                this.TextRecycleBinSiteCollectionCount.Text = "";
            }
            catch
            { }

            //web app sizing
            try
            {
                this.DxGridViewWebAppSizing.KeyFieldName = "Title";
                // A DataTable with no columns is bound, so the grid shows no rows left from an
                // earlier report.
                this.DxGridViewWebAppSizing.DataSource = new DataTable("EmptyDataTable");
                this.DxGridViewWebAppSizing.DataBind();
            }
            catch
            { }

            //database sizing
            try
            {
                // Removing all nodes matters because LoadDatabaseSizing only appends and
                // ExportReport walks every root node.
                this.DxTreeListDatabaseSizing.ClearNodes();
            }
            catch
            { }

            //total site counts
            try
            {
                // The chart loaders add series without removing any and ExportReport reads
                // Series[0], so old series must be removed first.
                this.DxChartTotalSiteCounts.Series.Clear();
            }
            catch
            { }

            //sites count/day
            try
            {
                this.DxChartNewSitesCounts.Series.Clear();
            }
            catch
            { }

            //sites composition
            try
            {
                this.DxGridViewSitesComposition.KeyFieldName = "Title";
                this.DxGridViewSitesComposition.DataSource = new DataTable("EmptyDataTable");
                this.DxGridViewSitesComposition.DataBind();
            }
            catch
            { }

            //doc composition
            try
            {
                this.DxGridViewDocCompSizing.KeyFieldName = "Title";
                this.DxGridViewDocCompSizing.DataSource = new DataTable("EmptyDataTable");
                this.DxGridViewDocCompSizing.DataBind();
            }
            catch
            { }

            //doc groupings
            try
            {
                this.DxChartDocSizeGroupings.Series.Clear();
            }
            catch
            { }
        }

        /// <summary>
        /// Writes the overview figures into the labels with culture formatting; under an en-US
        /// culture, FarmSizeMB 1536.5 becomes "1,536.50 MB" and a count of 12345 becomes "12,345".
        /// Only the overview panel is then shown. A null object returns at once, leaving the
        /// cleared labels and the panels as they were.
        /// </summary>
        private void LoadEnvOverview(SI.Reports.FarmEnvOverview oFarmOverview)
        {
            
            //make sure everything is there
            if (oFarmOverview == null) return;

            //set up the data
            this.LabelReportTimeEnvOverview.Text = string.Format("Report Time: {0} {1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString());
            // The label text set here is what ExportReport copies into the name/value export, so
            // this formatting is also the export's formatting.
            this.TextFarmBorn.Text = oFarmOverview.FarmBirth.ToShortDateString();
            this.TextFarmAge.Text = oFarmOverview.FarmAge + " days";
            this.TextFarmSize.Text = oFarmOverview.FarmSizeMB.ToString("N2") + " MB";

            this.TextWebAppCount.Text = oFarmOverview.WebApplicationCount.ToString("N0");
            this.TextDatabasesCount.Text = oFarmOverview.DatabaseCount.ToString("N0");
            this.TextManagedPathCount.Text = oFarmOverview.ManagedPathCount.ToString("N0");
            this.TextSiteCollectionsCount.Text = oFarmOverview.SiteCollectionCount.ToString("N0");
            this.TextSitesCount.Text = oFarmOverview.SiteCount.ToString("N0");
            this.TextListsCount.Text = oFarmOverview.ListCount.ToString("N0");
            this.TextDocumentsCount.Text = oFarmOverview.DocumentCount.ToString("N0");
            this.TextListItemsCount.Text = oFarmOverview.ItemCount.ToString("N0");
            this.TextAlertsCount.Text = oFarmOverview.AlertCount.ToString("N0");
            this.TextRecycleBinEndUserCount.Text = oFarmOverview.RecycleBinEndUserCount.ToString("N0");
            this.TextRecycleBinSiteCollectionCount.Text = oFarmOverview.RecycleBinSiteCollectionCount.ToString("N0");
            
            // Each of the eight loaders sets all ten panel flags, so after a successful load the
            // menu and exactly one report panel are visible.
            this.PanelEmpty.Visible = false;
            this.PanelMenu.Visible = true;
            this.PanelEnvOverview.Visible = true;
            this.PanelWebAppSizing.Visible = false;
            this.PanelDatabaseSizing.Visible = false;
            this.PanelTotalSiteCounts.Visible = false;
            this.PanelNewSitesCounts.Visible = false;
            this.PanelSitesComposition.Visible = false;
            this.PanelDocCompSizing.Visible = false;
            this.PanelDocSizeGroupings.Visible = false;
        }

        /// <summary>
        /// Sorts the web application table by Title ascending and binds it to the grid. The sort
        /// and binding run inside SPSecurity.RunWithElevatedPrivileges, so they execute under
        /// SharePoint's elevated identity rather than the caller's. The count label uses the row
        /// count of CurrentDataTable itself.
        /// </summary>
        private void LoadWebAppSizing(SI.Reports.FarmWebAppsOverview oWebAppsOverview)
        {
            //make sure everything is there
            if (oWebAppsOverview == null) return;

            //set up the data
            this.LabelReportTimeWebAppSizing.Text = string.Format("Report Time: {0} {1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString());

            SPSecurity.RunWithElevatedPrivileges(() =>
            {
                //sort
                string strSortExp = "Title ASC";
                DataTable oSortedTable = oWebAppsOverview.CurrentDataTable.SortDataTable(strSortExp);

                this.DxGridViewWebAppSizing.KeyFieldName = "Title";
                this.DxGridViewWebAppSizing.DataSource = oSortedTable;
                this.DxGridViewWebAppSizing.DataBind();
                this.TextWebAppCountSummary.Text = oWebAppsOverview.CurrentDataTable.Rows.Count.ToString("N0");
            });

            this.PanelEmpty.Visible = false;
            this.PanelMenu.Visible = true;
            this.PanelEnvOverview.Visible = false;
            this.PanelWebAppSizing.Visible = true;
            this.PanelDatabaseSizing.Visible = false;
            this.PanelTotalSiteCounts.Visible = false;
            this.PanelNewSitesCounts.Visible = false;
            this.PanelSitesComposition.Visible = false;
            this.PanelDocCompSizing.Visible = false;
            this.PanelDocSizeGroupings.Visible = false;
        }

        /// <summary>
        /// Builds a two-level tree from CurrentDataTable, read in row order. Each WebApplication
        /// row starts a new root node, and every other row becomes a child of the latest web
        /// application node. Rows before the first WebApplication row get a null parent and land at
        /// the root. Example: rows WA1, DB1, DB2, WA2, DB3 give WA1 over DB1 and DB2, and WA2 over
        /// DB3.
        /// </summary>
        private void LoadDatabaseSizing(SI.Reports.FarmDatabaseSizes oDatabaseOverview)
        {
            //make sure everything is there
            if (oDatabaseOverview == null) return;

            //set up the data
            this.LabelReportTimeDatabaseSizing.Text = string.Format("Report Time: {0} {1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString());

            DataTable oData = oDatabaseOverview.CurrentDataTable;
            DevExpress.Web.ASPxTreeList.TreeListNode oTreeListWebAppNode = null;
            foreach (DataRow oDR in oData.Rows)
            {
                string strIconUrl = oDR.GetStringValue("IconUrl");
                string strType = oDR.GetStringValue("Type");
                string strTitle = oDR.GetStringValue("Title");
                int iSiteCollectionCount = oDR.GetIntValue("SiteCollectionCount");
                int iMaxSiteCollectionCount = oDR.GetIntValue("MaxSiteCollectionCount");
                int iWarningSiteCollectionCount = oDR.GetIntValue("WarningSiteCollectionCount");
                DateTime oDateCreated = oDR.GetDateTimeValue("DateCreated");
                // Sizes arrive as text ending in "MB" and are reformatted by
                // GetFormattedDatabaseSize; text without "MB" shows as blank.
                string strActualSize = GetFormattedDatabaseSize(oDR.GetStringValue("ActualSize"));
                string strRemainingSize = GetFormattedDatabaseSize(oDR.GetStringValue("RemainingSize"));

                if (strType.Equals("WebApplication"))
                {
                    // Later database rows attach to this web application node; its own counts,
                    // date and sizes are left at zero or empty.
                    oTreeListWebAppNode = CreateDatabaseSizingTreeNode(Guid.NewGuid(), strIconUrl, strType, strTitle, 0, 0, 0, null, "", "", null);
                }
                else
                {
                    CreateDatabaseSizingTreeNode(Guid.NewGuid(), strIconUrl, strType, strTitle, iSiteCollectionCount, iMaxSiteCollectionCount, iWarningSiteCollectionCount, oDateCreated, strActualSize, strRemainingSize, oTreeListWebAppNode);
                }
            }
            //expand all nodes
            this.DxTreeListDatabaseSizing.ExpandAll();
            //make sure we have a count
            this.TextDatabaseCount.Text = oDatabaseOverview.TotalDatabaseCount.ToString("N0");

            this.PanelEmpty.Visible = false;
            this.PanelMenu.Visible = true;
            this.PanelEnvOverview.Visible = false;
            this.PanelWebAppSizing.Visible = false;
            this.PanelDatabaseSizing.Visible = true;
            this.PanelTotalSiteCounts.Visible = false;
            this.PanelNewSitesCounts.Visible = false;
            this.PanelSitesComposition.Visible = false;
            this.PanelDocCompSizing.Visible = false;
            this.PanelDocSizeGroupings.Visible = false;
        }

        /// <summary>
        /// Turns each row's Title and Count into one point of a single bar series named "Series 1"
        /// and adds it to the chart; ExportReport later reads this series back as Series[0]. Rows
        /// come from GetDataTable() rather than CurrentDataTable, unlike the grid reports.
        /// </summary>
        private void LoadTotalSiteCounts(SI.Reports.FarmTotalSiteCount oReportData)
        {
            //make sure everything is there
            if (oReportData == null) return;

            //create a series
            Series oSeries = new Series("Series 1", DevExpress.XtraCharts.ViewType.Bar);
            DataTable oData = oReportData.GetDataTable();
            foreach (DataRow oDR in oData.Rows)
            {
                string strTitle = oDR.GetStringValue("Title");
                int iCount = oDR.GetIntValue("Count");

                oSeries.Points.Add(new SeriesPoint(strTitle, iCount));
            }
            //bind the series to the chart, it's done
            this.DxChartTotalSiteCounts.Series.Add(oSeries);

            //set up the user interface
            this.LabelReportTimeTotalSiteCounts.Text = string.Format("Report Time: {0} {1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString());

            this.PanelEmpty.Visible = false;
            this.PanelMenu.Visible = true;
            this.PanelEnvOverview.Visible = false;
            this.PanelWebAppSizing.Visible = false;
            this.PanelDatabaseSizing.Visible = false;
            this.PanelTotalSiteCounts.Visible = true;
            this.PanelNewSitesCounts.Visible = false;
            this.PanelSitesComposition.Visible = false;
            this.PanelDocCompSizing.Visible = false;
            this.PanelDocSizeGroupings.Visible = false;
        }

        /// <summary>
        /// Works like LoadTotalSiteCounts but for the new sites chart: one point per row, with
        /// Title as the argument and Count as the value, in table order.
        /// </summary>
        private void LoadNewSitesCounts(SI.Reports.FarmNewSitesCount oReportData)
        {
            //make sure everything is there
            if (oReportData == null) return;

            //create a series
            Series oSeries = new Series("Series 1", DevExpress.XtraCharts.ViewType.Bar);
            DataTable oData = oReportData.GetDataTable();
            foreach (DataRow oDR in oData.Rows)
            {
                string strTitle = oDR.GetStringValue("Title");
                int iCount = oDR.GetIntValue("Count");

                oSeries.Points.Add(new SeriesPoint(strTitle, iCount));
            }
            //bind the series to the chart, it's done
            this.DxChartNewSitesCounts.Series.Add(oSeries);

            //set up the user interface
            this.LabelReportTimeNewSitesCounts.Text = string.Format("Report Time: {0} {1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString());

            this.PanelEmpty.Visible = false;
            this.PanelMenu.Visible = true;
            this.PanelEnvOverview.Visible = false;
            this.PanelWebAppSizing.Visible = false;
            this.PanelDatabaseSizing.Visible = false;
            this.PanelTotalSiteCounts.Visible = false;
            this.PanelNewSitesCounts.Visible = true;
            this.PanelSitesComposition.Visible = false;
            this.PanelDocCompSizing.Visible = false;
            this.PanelDocSizeGroupings.Visible = false;
        }

        /// <summary>
        /// Binds the site composition table sorted by Count descending and then by Title, and the
        /// count label shows the number of rows in the sorted table.
        /// </summary>
        private void LoadSitesComposition(SI.Reports.FarmSiteComp oReportData)
        {
            //make sure everything is there
            if (oReportData == null) return;

            //sort
            string strSortExp = "Count DESC, Title";
            DataTable oSortedTable = oReportData.CurrentDataTable.SortDataTable(strSortExp);

            //load it up
            this.DxGridViewSitesComposition.KeyFieldName = "Title";
            this.DxGridViewSitesComposition.DataSource = oSortedTable;
            this.DxGridViewSitesComposition.DataBind();

            //set up the user interface
            this.LabelReportTimeSitesComposition.Text = string.Format("Report Time: {0} {1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString());
            this.TextSitesCompositionCount.Text = oSortedTable.Rows.Count.ToString("N0");

            this.PanelEmpty.Visible = false;
            this.PanelMenu.Visible = true;
            this.PanelEnvOverview.Visible = false;
            this.PanelWebAppSizing.Visible = false;
            this.PanelDatabaseSizing.Visible = false;
            this.PanelTotalSiteCounts.Visible = false;
            this.PanelNewSitesCounts.Visible = false;
            this.PanelSitesComposition.Visible = true;
            this.PanelDocCompSizing.Visible = false;
            this.PanelDocSizeGroupings.Visible = false;
        }

        /// <summary>
        /// Binds the document composition table without sorting, keyed on FileExtension where the
        /// other grids key on Title; ExportReport later adds a second column bound to the same
        /// field.
        /// </summary>
        private void LoadDocCompSizing(SI.Reports.FarmDocComp oFarmDocComp)
        {
            //make sure everything is there
            if (oFarmDocComp == null) return;

            //load it up
            this.DxGridViewDocCompSizing.KeyFieldName = "FileExtension";
            this.DxGridViewDocCompSizing.DataSource = oFarmDocComp.CurrentDataTable;
            this.DxGridViewDocCompSizing.DataBind();

            //set up the user interface
            this.LabelReportTimeDocCompSizing.Text = string.Format("Report Time: {0} {1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString());
            this.TextDocCompSizingCount.Text = oFarmDocComp.CurrentDataTable.Rows.Count.ToString("N0");

            this.PanelEmpty.Visible = false;
            this.PanelMenu.Visible = true;
            this.PanelEnvOverview.Visible = false;
            this.PanelWebAppSizing.Visible = false;
            this.PanelDatabaseSizing.Visible = false;
            this.PanelTotalSiteCounts.Visible = false;
            this.PanelNewSitesCounts.Visible = false;
            this.PanelSitesComposition.Visible = false;
            this.PanelDocCompSizing.Visible = true;
            this.PanelDocSizeGroupings.Visible = false;
        }

        /// <summary>
        /// Adds four bar series, Published, Working Drafts, Versions and Recycle Bin, and gives
        /// each one point per row with the row's Text as argument. All four series therefore share
        /// the same arguments in the same order, which ExportReport relies on when it turns the
        /// chart into a table. Values are read as long.
        /// </summary>
        private void LoadDocSizeGroupings(SI.Reports.FarmDocSizes oReportData)
        {
            //make sure everything is there
            if (oReportData == null) return;

            //create a series
            Series oPublished = new Series("Published", DevExpress.XtraCharts.ViewType.Bar);
            Series oWorkingDrafts = new Series("Working Drafts", DevExpress.XtraCharts.ViewType.Bar);
            Series oVersions = new Series("Versions", DevExpress.XtraCharts.ViewType.Bar);
            Series oRecycleBin = new Series("Recycle Bin", DevExpress.XtraCharts.ViewType.Bar);

            DataTable oData = oReportData.CurrentDataTable;
            foreach (DataRow oDR in oData.Rows)
            {
                string strText = oDR.GetStringValue("Text");
                long iPub = oDR.GetLongValue("Published");
                long iWD = oDR.GetLongValue("WorkingDrafts");
                long iVer = oDR.GetLongValue("Versions");
                long iRB = oDR.GetLongValue("RecycleBin");

                oPublished.Points.Add(new SeriesPoint(strText, iPub));
                oWorkingDrafts.Points.Add(new SeriesPoint(strText, iWD));
                oVersions.Points.Add(new SeriesPoint(strText, iVer));
                oRecycleBin.Points.Add(new SeriesPoint(strText, iRB));
            }
            //bind the series to the chart, it's done
            this.DxChartDocSizeGroupings.Series.Add(oPublished);
            this.DxChartDocSizeGroupings.Series.Add(oWorkingDrafts);
            this.DxChartDocSizeGroupings.Series.Add(oVersions);
            this.DxChartDocSizeGroupings.Series.Add(oRecycleBin);

            //set up the user interface
            this.LabelReportTimeDocSizeGroupings.Text = string.Format("Report Time: {0} {1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString());

            this.PanelEmpty.Visible = false;
            this.PanelMenu.Visible = true;
            this.PanelEnvOverview.Visible = false;
            this.PanelWebAppSizing.Visible = false;
            this.PanelDatabaseSizing.Visible = false;
            this.PanelTotalSiteCounts.Visible = false;
            this.PanelNewSitesCounts.Visible = false;
            this.PanelSitesComposition.Visible = false;
            this.PanelDocCompSizing.Visible = false;
            this.PanelDocSizeGroupings.Visible = true;
        }

        /// <summary>
        /// Resets all links, then highlights the given one in bold orange, and shows the menu in
        /// place of the empty panel.
        /// </summary>
        private void ReportNavIndicator(LinkButton oLinkButton)
        {
            this.PanelEmpty.Visible = false;
            this.PanelMenu.Visible = true;
            ClearReportNavIndicators();
            oLinkButton.Font.Bold = true;
            oLinkButton.ForeColor = Color.Orange;
        }

        /// <summary>
        /// Maps a stored report name to its navigation link and highlights it. The names compared
        /// are ReportName values, not link IDs; "RptWebApps", for example, selects
        /// LinkRptWebAppSizes. An unknown name changes nothing, and a null name throws on Equals.
        /// </summary>
        private void ReportNavIndicator(string strControlID)
        {
            LinkButton oLink = null;
            if (strControlID.Equals("RptEnvOverview")) { oLink = this.LinkRptEnvOverview; }
            else if (strControlID.Equals("RptWebApps")) { oLink = this.LinkRptWebAppSizes; }
            else if (strControlID.Equals("RptDatabseSizes")) { oLink = this.LinkRptDatabaseSizes; }
            else if (strControlID.Equals("RptTotalSitesCount")) { oLink = this.LinkRptTotalSitesCount; }
            else if (strControlID.Equals("RptNewSitesCount")) { oLink = this.LinkRptNewSitesCount; }
            else if (strControlID.Equals("RptSiteComp")) { oLink = this.LinkRptSiteComp; }
            else if (strControlID.Equals("RptDocComp")) { oLink = this.LinkRptDocComp; }
            else if (strControlID.Equals("RptDocSizes")) { oLink = this.LinkRptDocSizes; }

            if (oLink != null)
            {
                this.PanelEmpty.Visible = false;
                this.PanelMenu.Visible = true;
                ClearReportNavIndicators();
                oLink.Font.Bold = true;
                oLink.ForeColor = Color.Orange;
            }
        }

        /// <summary>
        /// Sets all eight report links back to normal weight and the colour parsed from "#3966bf",
        /// so that only the link highlighted afterwards stands out.
        /// </summary>
        private void ClearReportNavIndicators()
        {
            //default for a label from the style sheet
            string strColor = "#3966bf";

            this.LinkRptTotalSitesCount.Font.Bold = false;
            this.LinkRptTotalSitesCount.ForeColor = System.Drawing.ColorTranslator.FromHtml(strColor);

            this.LinkRptDatabaseSizes.Font.Bold = false;
            this.LinkRptDatabaseSizes.ForeColor = System.Drawing.ColorTranslator.FromHtml(strColor);

            this.LinkRptDocComp.Font.Bold = false;
            this.LinkRptDocComp.ForeColor = System.Drawing.ColorTranslator.FromHtml(strColor);

            this.LinkRptDocSizes.Font.Bold = false;
            this.LinkRptDocSizes.ForeColor = System.Drawing.ColorTranslator.FromHtml(strColor);

            this.LinkRptEnvOverview.Font.Bold = false;
            this.LinkRptEnvOverview.ForeColor = System.Drawing.ColorTranslator.FromHtml(strColor);

            this.LinkRptNewSitesCount.Font.Bold = false;
            this.LinkRptNewSitesCount.ForeColor = System.Drawing.ColorTranslator.FromHtml(strColor);

            this.LinkRptSiteComp.Font.Bold = false;
            this.LinkRptSiteComp.ForeColor = System.Drawing.ColorTranslator.FromHtml(strColor);

            this.LinkRptWebAppSizes.Font.Bold = false;
            this.LinkRptWebAppSizes.ForeColor = System.Drawing.ColorTranslator.FromHtml(strColor);
        }

        #endregion

        #region FarmReports : Report Runners

        /// <summary>
        /// Builds the environment overview inside the delegate passed to DoLongRunningOperation and
        /// records it in the session. Completed, ReportName, ReportTitle and ControlName are all
        /// set before SaveSessionState, so BasePageLoad later finds a finished report and shows it.
        /// The construction matches the export rebuild in GetSessionData.
        /// </summary>
        protected void RptEnvOverview_Click(object sender, EventArgs e)
        {
            DoLongRunningOperation(SessionDataObject.ProcessLeadingHtml, SessionDataObject.ProcessTrailingHtml, CurrentUserFeature.Url, true, () =>
            {
                //get the data
                SI.Reports.FarmEnvOverview oFarmOverview = new SI.Reports.FarmEnvOverview()
                {
                    DatabaseCount = this.CurrentAppManager.DatabaseManager.ContentDatabasesCount,
                    FarmAge = this.CurrentAppManager.DatabaseManager.FarmAge,
                    FarmBirth = this.CurrentAppManager.DatabaseManager.FarmBirth,
                    ManagedPathCount = this.CurrentAppManager.DatabaseManager.ManagedPathCount,
                    WebApplicationCount = this.CurrentAppManager.DatabaseManager.WebApplicationsCount
                };
                this.CurrentAppManager.DatabaseManager.ReportFarmStats(oFarmOverview);

                SessionDataObject.CurrentDataObject = oFarmOverview;
                SessionDataObject.Completed = true;
                SessionDataObject.ReportName = "RptEnvOverview";
                SessionDataObject.ReportTitle = "Environment Overview";
                SessionDataObject.ControlName = "RptEnvOverview";
                SaveSessionState(SessionDataObject);
            });
        }

        /// <summary>
        /// Stores a new FarmWebAppsOverview built with the app manager's SQL command timeout.
        /// ReportName and ControlName use "RptWebApps", which LoadReport, ReportNavIndicator,
        /// GetSessionData and ExportReport all match on.
        /// </summary>
        protected void RptWebAppSizes_Click(object sender, EventArgs e)
        {
            DoLongRunningOperation(SessionDataObject.ProcessLeadingHtml, SessionDataObject.ProcessTrailingHtml, CurrentUserFeature.Url, true, () =>
            {
                //get the data
                SI.Reports.FarmWebAppsOverview oWebAppsOverview = new SI.Reports.FarmWebAppsOverview(this.CurrentAppManager.SqlCommandTimeout);

                SessionDataObject.CurrentDataObject = oWebAppsOverview;
                SessionDataObject.Completed = true;
                SessionDataObject.ReportName = "RptWebApps";
                SessionDataObject.ReportTitle = "Web Application Sizing";
                SessionDataObject.ControlName = "RptWebApps";
                SaveSessionState(SessionDataObject);
            });
        }

        /// <summary>
        /// Records the database sizing report under the name "RptDatabseSizes". That exact spelling
        /// is matched in LoadReport, GetSessionData, ReportNavIndicator and ExportReport, so a
        /// change here must be made in all of them.
        /// </summary>
        protected void RptDatabaseSizes_Click(object sender, EventArgs e)
        {
            DoLongRunningOperation(SessionDataObject.ProcessLeadingHtml, SessionDataObject.ProcessTrailingHtml, CurrentUserFeature.Url, true, () =>
            {
                //get the data
                SI.Reports.FarmDatabaseSizes oDatabaseOverview = new SI.Reports.FarmDatabaseSizes(this.CurrentAppManager.SqlCommandTimeout);
                SessionDataObject.CurrentDataObject = oDatabaseOverview;
                SessionDataObject.Completed = true;
                SessionDataObject.ReportName = "RptDatabseSizes";
                SessionDataObject.ReportTitle = "Database Sizing";
                SessionDataObject.ControlName = "RptDatabseSizes";
                SaveSessionState(SessionDataObject);
            });
        }

        /// <summary>
        /// Stores a FarmTotalSiteCount built from the DatabaseManager; LoadTotalSiteCounts later
        /// turns the rows of its GetDataTable into chart points.
        /// </summary>
        protected void RptTotalSitesCount_Click(object sender, EventArgs e)
        {
            DoLongRunningOperation(SessionDataObject.ProcessLeadingHtml, SessionDataObject.ProcessTrailingHtml, CurrentUserFeature.Url, true, () =>
            {
                //get the data
                SI.Reports.FarmTotalSiteCount oTotalSiteCountData = new SI.Reports.FarmTotalSiteCount(this.CurrentAppManager.DatabaseManager);
                SessionDataObject.CurrentDataObject = oTotalSiteCountData;
                SessionDataObject.Completed = true;
                SessionDataObject.ReportName = "RptTotalSitesCount";
                SessionDataObject.ReportTitle = "Total Site Counts";
                SessionDataObject.ControlName = "RptTotalSitesCount";
                SaveSessionState(SessionDataObject);
            });
        }

        /// <summary>
        /// Follows the same pattern for new site counts; the title "New Site Counts" also becomes
        /// the export title and part of the default schedule name.
        /// </summary>
        protected void RptNewSitesCount_Click(object sender, EventArgs e)
        {
            DoLongRunningOperation(SessionDataObject.ProcessLeadingHtml, SessionDataObject.ProcessTrailingHtml, CurrentUserFeature.Url, true, () =>
            {
                //get the data
                SI.Reports.FarmNewSitesCount oNewSitesCountData = new SI.Reports.FarmNewSitesCount(this.CurrentAppManager.DatabaseManager);
                SessionDataObject.CurrentDataObject = oNewSitesCountData;
                SessionDataObject.Completed = true;
                SessionDataObject.ReportName = "RptNewSitesCount";
                SessionDataObject.ReportTitle = "New Site Counts";
                SessionDataObject.ControlName = "RptNewSitesCount";
                SaveSessionState(SessionDataObject);
            });
        }

        /// <summary>
        /// The site composition report receives the farm's web templates as well as the
        /// DatabaseManager, and the object is saved under "RptSiteComp".
        /// </summary>
        protected void RptSiteComp_Click(object sender, EventArgs e)
        {
            DoLongRunningOperation(SessionDataObject.ProcessLeadingHtml, SessionDataObject.ProcessTrailingHtml, CurrentUserFeature.Url, true, () =>
            {
                //get the data
                SI.Reports.FarmSiteComp oSiteCompData = new SI.Reports.FarmSiteComp(this.CurrentAppManager.GetFarmWebTemplates(), this.CurrentAppManager.DatabaseManager);
                SessionDataObject.CurrentDataObject = oSiteCompData;
                SessionDataObject.Completed = true;
                SessionDataObject.ReportName = "RptSiteComp";
                SessionDataObject.ReportTitle = "Site Composition";
                SessionDataObject.ControlName = "RptSiteComp";
                SaveSessionState(SessionDataObject);
            });
        }

        /// <summary>
        /// Stores the document composition report; LoadDocCompSizing later binds its
        /// CurrentDataTable keyed by FileExtension.
        /// </summary>
        protected void RptDocComp_Click(object sender, EventArgs e)
        {
            DoLongRunningOperation(SessionDataObject.ProcessLeadingHtml, SessionDataObject.ProcessTrailingHtml, CurrentUserFeature.Url, true, () =>
            {
                //get the data
                SI.Reports.FarmDocComp oDocComp = new SI.Reports.FarmDocComp(this.CurrentAppManager.DatabaseManager);
                SessionDataObject.CurrentDataObject = oDocComp;
                SessionDataObject.Completed = true;
                SessionDataObject.ReportName = "RptDocComp";
                SessionDataObject.ReportTitle = "Document Composition/Sizing";
                SessionDataObject.ControlName = "RptDocComp";
                SaveSessionState(SessionDataObject);
            });
        }

        /// <summary>
        /// Stores the document size groupings report, whose CurrentDataTable rows carry Text and
        /// the four size columns that LoadDocSizeGroupings reads.
        /// </summary>
        protected void RptDocSizes_Click(object sender, EventArgs e)
        {
            DoLongRunningOperation(SessionDataObject.ProcessLeadingHtml, SessionDataObject.ProcessTrailingHtml, CurrentUserFeature.Url, true, () =>
            {
                //get the data
                SI.Reports.FarmDocSizes oDocSizes = new SI.Reports.FarmDocSizes(this.CurrentAppManager.DatabaseManager);
                SessionDataObject.CurrentDataObject = oDocSizes;
                SessionDataObject.Completed = true;
                SessionDataObject.ReportName = "RptDocSizes";
                SessionDataObject.ReportTitle = "Document Size Groupings";
                SessionDataObject.ControlName = "RptDocSizes";
                SaveSessionState(SessionDataObject);
            });
        }

        /// <summary>
        /// Creates an XtraReportGenerator for the chosen format, titled with the feature and report
        /// titles, and feeds it the current report's data taken back out of the page controls
        /// rather than from the report object, so the controls must already be loaded. An unknown
        /// or empty ReportName throws NotImplementedException. Generate is called only after every
        /// setting for the case is in place.
        /// </summary>
        private void ExportReport(SI.ReportExportFormat exportFormat)
        {
            XtraReportGenerator oReportGenerator = new XtraReportGenerator(exportFormat, CurrentUserFeature.Title, SessionDataObject.ReportTitle);

            switch (SessionDataObject.ReportName)
            {
                case "RptEnvOverview":
                    // The overview is exported as label/value pairs read from the labels that
                    // LoadEnvOverview filled; the two pairs with empty values, "Farm Details" and
                    // "Environment Properties", separate the two groups of figures.
                    List<KeyValuePair<string, string>> oNameValues = new List<KeyValuePair<string, string>>();
                    oNameValues.Add("Farm Details", string.Empty);
                    oNameValues.Add("Farm Birth:", TextFarmBorn.Text);
                    oNameValues.Add("Farm Age:", TextFarmAge.Text);
                    oNameValues.Add("Farm Size:", TextFarmSize.Text);
                    oNameValues.Add("Environment Properties", string.Empty);
                    oNameValues.Add("Web Applications:", TextWebAppCount.Text);
                    oNameValues.Add("Databases (Content):", TextDatabasesCount.Text);
                    oNameValues.Add("Managed Paths:", TextManagedPathCount.Text);
                    oNameValues.Add("Site Collections:", TextSiteCollectionsCount.Text);
                    oNameValues.Add("Sites (Webs):", TextSitesCount.Text);
                    oNameValues.Add("Lists:", TextListsCount.Text);
                    oNameValues.Add("Documents:", TextDocumentsCount.Text);
                    oNameValues.Add("List Items:", TextListItemsCount.Text);
                    oNameValues.Add("Alerts:", TextAlertsCount.Text);
                    oNameValues.Add("Recycle Bin (End User):", TextRecycleBinEndUserCount.Text);
                    oNameValues.Add("Recycle Bin (Site Collection):", TextRecycleBinSiteCollectionCount.Text);
                    oReportGenerator.SetExportGridView(oNameValues);
                    oReportGenerator.IsNameValueExport = true;
                    oReportGenerator.CustomTableWidth = 500;
                    break;
                case "RptWebApps":
                    oReportGenerator.SetExportGridView(DxGridViewWebAppSizing);
                    break;
                case "RptDatabseSizes":
                    //rejiggy the data for the export
                    DataTable oData = new DataTable();
                    oData.Columns.Add("WebAppName", typeof(string));
                    oData.Columns.Add("ContentDBName", typeof(string));
                    oData.Columns.Add("CurrentSiteCollectionCount", typeof(string));
                    oData.Columns.Add("MaximumSiteCollectionCount", typeof(string));
                    oData.Columns.Add("SiteCollectionCountWarning", typeof(string));
                    oData.Columns.Add("DateCreated", typeof(string));
                    oData.Columns.Add("ActualDBSize", typeof(string));
                    oData.Columns.Add("RemainingSize", typeof(string));

                    foreach (TreeListNode oNodeParent in this.DxTreeListDatabaseSizing.Nodes)
                    {
                        foreach (TreeListNode oNodeChild in oNodeParent.ChildNodes)
                        {
                            oData.Rows.Add(
                                oNodeParent["Title"].ToString(), 
                                oNodeChild["Title"].ToString(), 
                                oNodeChild["SiteCollectionCount"].ToString(), 
                                oNodeChild["MaxSiteCollectionCount"].ToString(), 
                                oNodeChild["WarningSiteCollectionCount"].ToString(), 
                                string.Format("{0:d}", oNodeChild["DateCreated"]),
                                oNodeChild["ActualSize"].ToString(), 
                                oNodeChild["RemainingSize"].ToString()
                            );
                        }
                    }
                    // Widths are set for the six columns after the two name columns; those two
                    // keep the generator's default.
                    oReportGenerator.CustomColumnWidths.Add("CurrentSiteCollectionCount", 50);
                    oReportGenerator.CustomColumnWidths.Add("MaximumSiteCollectionCount", 50);
                    oReportGenerator.CustomColumnWidths.Add("SiteCollectionCountWarning", 50);
                    oReportGenerator.CustomColumnWidths.Add("DateCreated", 50);
                    oReportGenerator.CustomColumnWidths.Add("ActualDBSize", 50);
                    oReportGenerator.CustomColumnWidths.Add("RemainingSize", 55);

                    oReportGenerator.SetExportGridView(oData);
                    break;
                case "RptTotalSitesCount":
                    //rejiggy the data for the export
                    DataTable oDataTotalSitesCount = new DataTable();
                    oDataTotalSitesCount.Columns.Add("Created", typeof(string));
                    oDataTotalSitesCount.Columns.Add("SiteCount", typeof(string));

                    foreach (SeriesPoint oSP in this.DxChartTotalSiteCounts.Series[0].Points)
                    {
                        oDataTotalSitesCount.Rows.Add(oSP.Argument, oSP.Values[0].ToString());
                    }
                    oReportGenerator.SetExportGridView(oDataTotalSitesCount);
                    break;
                case "RptNewSitesCount":
                    //rejiggy the data for the export
                    DataTable oDataNewSitesCount = new DataTable();
                    oDataNewSitesCount.Columns.Add("Created", typeof(string));
                    oDataNewSitesCount.Columns.Add("SiteCount", typeof(string));

                    foreach (SeriesPoint oSP in this.DxChartNewSitesCounts.Series[0].Points)
                    {
                        oDataNewSitesCount.Rows.Add(oSP.Argument, oSP.Values[0].ToString());
                    }
                    oReportGenerator.SetExportGridView(oDataNewSitesCount);
                    break;
                case "RptSiteComp":
                    oReportGenerator.SetExportGridView(DxGridViewSitesComposition);
                    break;
                case "RptDocComp":
                    // The grid is exported as bound, with IconUrl hidden and an extra column named
                    // DuplicateFileExtensionColumn bound to FileExtension and captioned like the
                    // grid's Type column; the caption lookup needs a Type column to exist.
                    oReportGenerator.SetExportGridView(DxGridViewDocCompSizing);
                    //remove icon column
                    oReportGenerator.HiddenGridViewColumnNames.Add("IconUrl");
                    oReportGenerator.AddedGridViewColumns.Add("DuplicateFileExtensionColumn", "FileExtension", ((WebColumnBase)this.DxGridViewDocCompSizing.Columns["Type"]).Caption, 6);
                    oReportGenerator.NumberOfColumnsPerPage = 7;
                    break;
                case "RptDocSizes":
                    //rejiggys the data for the export
                    DataTable oDataDocSizes = new DataTable();
                    oDataDocSizes.Columns.Add("Document Status", typeof(string));
                    foreach (SeriesPoint oSP in this.DxChartDocSizeGroupings.Series[0].Points)
                    {
                        oDataDocSizes.Columns.Add(oSP.Argument, typeof(string));
                    }

                    foreach (Series oS in this.DxChartDocSizeGroupings.Series)
                    {
                        DataRow oDRNew = oDataDocSizes.Rows.Add(oS.Name);
                        foreach (SeriesPoint oSP in oS.Points)
                        {
                            oDRNew[oSP.Argument] = oSP.Values[0].ToString();
                        }
                    }
                    oReportGenerator.SetExportGridView(oDataDocSizes);
                    break;
                default:
                    throw new NotImplementedException(string.Format("ExportReport: unknown ReportName '{0}'", SessionDataObject.ReportName));
            }

            oReportGenerator.Generate();
        }

        #endregion

        #region FarmReports : Tree List Events

        /// <summary>
        /// Gives rows whose Type is "WebApplication" the CSS class idf-webapprow so parent rows can
        /// be styled apart from database rows. Any failure while reading Type, such as a null
        /// value, is swallowed, and the row keeps its default class.
        /// </summary>
        protected void DxTreeListDatabaseSizing_HtmlRowPrepared(object sender, TreeListHtmlRowEventArgs e)
        {
            try
            {
                string strType = e.GetValue("Type").ToString();
                if (strType.Equals("WebApplication"))
                {
                    e.Row.CssClass = "idf-webapprow";
                }
            }
            catch
            { }
        }

        #endregion

        #region FarmReports : Menu Events

        /// <summary>
        /// Maps toolbar item names, compared case-insensitively, to the four export formats; a name
        /// that matches none of them does nothing. The export reads the controls that BasePageLoad
        /// filled earlier in the same postback.
        /// </summary>
        protected void DxToolbarFarm_ItemClick(object source, MenuItemEventArgs e)
        {
            string strItemName = e.Item.Name;
            if (strItemName.Equals("ExportCSV", StringComparison.InvariantCultureIgnoreCase)) ExportReport(SI.ReportExportFormat.CSV);
            if (strItemName.Equals("ExportPDF", StringComparison.InvariantCultureIgnoreCase)) ExportReport(SI.ReportExportFormat.PDF);
            if (strItemName.Equals("ExportRTF", StringComparison.InvariantCultureIgnoreCase)) ExportReport(SI.ReportExportFormat.RTF);
            if (strItemName.Equals("ExportXLS", StringComparison.InvariantCultureIgnoreCase)) ExportReport(SI.ReportExportFormat.XLS);
        }

        #endregion

        #region FarmReports : Popup Window Events

        /// <summary>
        /// Fills the scheduler control when the popup calls back, so the schedule name reflects the
        /// report currently in the session.
        /// </summary>
        protected void DxPopupWindowSchedule_WindowCallback(object source, DevExpress.Web.ASPxPopupControl.PopupWindowCallbackArgs e)
        {
            //init the property values
            InitScheduleProps();
        }
        /// <summary>
        /// Saves a schedule for this feature. First a schedule session is created from the user's
        /// existing session, and its id is stored as ReportSessionId. Then the destination, owner
        /// and schedule from the control are combined and saved. The destination type follows
        /// IsDestinationEmail: e-mail when true, document library otherwise.
        /// </summary>
        protected void DxButtonScheduleSave_Click(object sender, EventArgs e)
        {
            //create a session with a unique id that will be associated with this schedule
            int iSessionID = SI.Data.Process.CreateScheduleSessionFromExistingSession(CurrentUser.Login);

            //get the sched object from the ctrl
            SI.Data.Schedule.ScheduleBase oNewSchedule = CtrlFeatureSchedulerMain.GetSchedule();

            //make the sched object
            SI.Data.ExtendedFeatureSchedule oExtendedSched = new SI.Data.ExtendedFeatureSchedule();
            oExtendedSched.DestinationAddress = CtrlFeatureSchedulerMain.Destination;
            oExtendedSched.FeatureId = CurrentUserFeature.FeatureID;
            oExtendedSched.Owner = CurrentUser.Login;
            oExtendedSched.ReportSessionId = iSessionID;
            oExtendedSched.Schedule = oNewSchedule;

            if (CtrlFeatureSchedulerMain.IsDestinationEmail)
            {
                oExtendedSched.DestinationType = SI.FeatureScheduleDestinationType.Email;
            }
            else
            {
                oExtendedSched.DestinationType = SI.FeatureScheduleDestinationType.DocumentLibrary;
            }
            
            //save it off
            SI.Data.Process.SaveFeatureSchedule(oExtendedSched);

            //we are done, close it
            this.DxPopupWindowSchedule.ShowOnPageLoad = false;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Reformats a size string by taking the text before the first "MB", parsing it with en-US
        /// rules and NumberStyles.Any, and writing it back with two decimals in the current culture
        /// plus " MB". Example: "1,234.5 MB" gives "1,234.50 MB" under en-US; a number that fails
        /// to parse gives "0.00 MB"; text without "MB", such as a value in GB, gives an empty
        /// string.
        /// </summary>
        private string GetFormattedDatabaseSize(string databaseSizeString)
        {
            string databaseSize = string.Empty;
            double databaseSizeMB = 0.00;
            if (!databaseSizeString.IsNullOrEmpty() && databaseSizeString.Contains("MB"))
            {
                databaseSize = databaseSizeString.Substring(0, databaseSizeString.IndexOf("MB"));
                // Parsing with en-US reads "." as the decimal point whatever the server culture;
                // when TryParse fails it sets databaseSizeMB to 0, which is then formatted.
                double.TryParse(databaseSize, NumberStyles.Any, new CultureInfo("en-US"), out databaseSizeMB);
                databaseSize = databaseSizeMB.ToString("N2") + " MB";
            }

            return databaseSize;
        }

        #endregion
       
    }
}
