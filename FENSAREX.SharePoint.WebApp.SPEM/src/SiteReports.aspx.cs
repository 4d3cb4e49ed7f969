/*
 * Shows one of eight reports about a site collection or a site picked in a tree, remembers the
 * pick in a session object, and lets the user export or schedule the report on screen. Each
 * request loads the session object, then LoadReport clears every report control and calls the one
 * loader that matches the stored report name. That loader fills its controls and makes only its
 * own panel visible. Callbacks from the tree and the two report lists change the node and report
 * name, save them, and reload. Export reads values back from the filled controls, so it depends on
 * LoadReport having run earlier in the same request.
 */
namespace FENSAREX.SharePoint.WebApp.SPEM
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Core.SPEM;
    using Core.SPEM.Data;
    using Core.SPEM.Extensions;
    using DevExpress.Web.ASPxGridView;
    using DevExpress.XtraCharts;
    using DevExpress.XtraCharts.Web;
    using Microsoft.SharePoint;
    using WebApp.SPEM.Extensions;
    using XtraReports;

    public partial class SiteReports : FeatureBasePage
    {
        /// <summary>
        /// Backing field for SessionDataObject. BasePageLoad assigns it first on every request;
        /// until then it is null.
        /// </summary>
        private Session.SiteReportsData propSessionDataObject;

        /// <summary>
        /// Fixed key that identifies this page's feature to FeatureBasePage.
        /// </summary>
        public override string FeatureKey { get { return "SiteReports"; } }

        /// <summary>
        /// Passes three boolean flags to the FeatureBasePage constructor and adds no work of its
        /// own.
        /// </summary>
        public SiteReports()
            : base(false, false, true)
        {

        }

        /// <summary>
        /// Read-only view of the per-user state: selected tree node, report name and report title.
        /// Every loader, the export and the callbacks read it, and the callbacks change it and save
        /// it back.
        /// </summary>
        protected internal Session.SiteReportsData SessionDataObject
        {
            get { return this.propSessionDataObject; }
        }

        /// <summary>
        /// Runs on every request, including postbacks and callbacks. The order matters: session
        /// data first, then report loading, then an optional export that reads the controls the
        /// loading step just filled.
        /// </summary>
        public override void BasePageLoad()
        {
            // Must come before LoadReport and ExportReport, because both read SessionDataObject
            // and would fail on a null field.
            this.propSessionDataObject = GetSessionData();

            // On the first request only the no-site panel shows. Every report panel starts hidden,
            // and LoadReport then turns one on if the session already holds a report name.
            if (!this.IsPostBack)
            {
                this.PanelNoSite.Visible = true;
                this.PanelSCSiteCollectionOverview.Visible = false;
                this.PanelSCTotalSitesCount.Visible = false;
                this.PanelSCSitesComposition.Visible = false;
                this.PanelSCDocComposition.Visible = false;
                this.PanelSCDocGroupSizing.Visible = false;
                this.PanelSSSiteOverview.Visible = false;
                this.PanelSSDocComposition.Visible = false;
                this.PanelSSDocGroupSizing.Visible = false;
            }

            // Rebuilds the current report on every request, so charts and grids exist before any
            // event handler or export reads them. SharePoint reads inside run with elevated
            // privileges rather than as the signed-in user.
            SPSecurity.RunWithElevatedPrivileges(this.LoadReport);

            // When the base page flags the request as export-only, the report just loaded is
            // exported at once in the base page's format. If no report name is stored,
            // ExportReport throws.
            if (base.ExportOnly)
            {
                ExportReport(base.ExportFormat);
            }
        }

        /// <summary>
        /// Returns the session object stored for this page, or stores and returns a new one. A
        /// missing value, a value of another type and any exception while reading all lead to a new
        /// object, which drops the earlier selection.
        /// </summary>
        private Session.SiteReportsData GetSessionData()
        {
            Session.SiteReportsData result = null;

            try
            {
                object state = this.GetSessionState();

                // No state yet, which happens on a user's first visit: create and persist a new
                // object so later SaveSessionState calls update the same entry.
                if (state == null)
                {
                    result = new Session.SiteReportsData();
                    this.SaveSessionState(result);
                }
                else if (state is Session.SiteReportsData)
                {
                    result = (Session.SiteReportsData)state;
                }
                else
                {
                    // Something of a different type sits in the session slot, so it is replaced
                    // rather than cast, which would throw InvalidCastException.
                    result = new Session.SiteReportsData();
                    this.SaveSessionState(result);
                }

                return result;
            }
            catch (Exception)
            {
                // Any failure while reading falls back to a fresh saved object. The page then acts
                // as if no site or report had been chosen.
                result = new Session.SiteReportsData();
                this.SaveSessionState(result);
                return result;
            }
        }

        /// <summary>
        /// Fills the scheduler control when its popup window calls back. For example, a feature
        /// title "Reports" and a report title "Overview" give the schedule name "Reports Overview".
        /// </summary>
        private void InitScheduleProps()
        {
            this.CtrlFeatureSchedulerMain.HeaderText = this.CurrentUserFeature.Title;
            this.CtrlFeatureSchedulerMain.OwnerLogin = this.CurrentUser.Login;
            this.CtrlFeatureSchedulerMain.FeatureTitle = this.CurrentUserFeature.Title;
            this.CtrlFeatureSchedulerMain.ScheduleName = string.Format("{0} {1}", this.CurrentUserFeature.Title, this.SessionDataObject.ReportTitle);
            this.CtrlFeatureSchedulerMain.ScheduleDescription = "";
            // By default the schedule is sent by email to the current user of the host web.
            // DxButtonScheduleSave_Click later reads Destination and IsDestinationEmail back from
            // the control.
            this.CtrlFeatureSchedulerMain.Destination = this.CurrentAppManager.HostWeb.CurrentUser.Email;
            this.CtrlFeatureSchedulerMain.IsDestinationEmail = true;
            // Called last so the control loads its schedules with every property above already
            // set.
            this.CtrlFeatureSchedulerMain.LoadSchedules();
        }

        /// <summary>
        /// Fills the site header, toolbar links and both report dropdowns for the node in the
        /// session. With no node it returns and leaves the controls unchanged. LoadReport and the
        /// callbacks call it before they show a report or an empty site panel.
        /// </summary>
        private void LoadSiteData()
        {
            if (this.SessionDataObject.NodeData == null)
            {
                return;
            }

            // The web is found from the node's site and web GUIDs. Its Title and Url feed the
            // header links, which ExportReport later copies into the report header.
            SPWeb web = this.CurrentAppManager.GetCacheWeb(this.SessionDataObject.NodeData.SiteGuid, this.SessionDataObject.NodeData.WebGuid);
            this.DxLinkSiteName.Text = web.Title;
            this.DxLinkSiteName.NavigateUrl = web.Url;
            this.DxLinkSiteUrl.Text = web.Url;
            this.DxLinkSiteUrl.NavigateUrl = web.Url;

            // The icon shows whether the web has its own permissions or inherits them. The tooltip
            // is the web title in both cases.
            if (web.HasUniqueRoleAssignments)
            {
                this.DxImageSiteIcon.ImageUrl = this.CurrentAppManager.GetIconUniqueUrl(web);
                this.DxImageSiteIcon.ToolTip = web.Title;
            }
            else
            {
                this.DxImageSiteIcon.ImageUrl = this.CurrentAppManager.GetIconInheritedUrl(web);
                this.DxImageSiteIcon.ToolTip = web.Title;
            }

            // The client handler opens the schedule popup for the Schedule item without a server
            // round trip. It also stops items whose parent has no parent from posting back. Only
            // other items reach the server, where DxToolbarSite_ItemClick acts on the export
            // names.
            this.DxToolbarSite.ClientSideEvents.ItemClick = "function(s,e) { if (e.item.name == 'Schedule') { DxPopupWindowSchedule.ShowWindow(); e.processOnServer = false; } else if (e.item.parent.parent == null) { e.processOnServer = false; return; } }";
            // Each link is built by adding a _layouts page to web.Url, so all these toolbar
            // entries point into the web selected now.
            SetMenuItem("DxToolbarButtonSiteSettings", web.Url + "/_layouts/settings.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
            SetMenuItem("DxToolbarButtonSitePermissions", web.Url + "/_layouts/user.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
            SetMenuItem("DxToolbarButtonPeopleGroups", web.Url + "/_layouts/people.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
            SetMenuItem("DxToolbarButtonAllPeople", web.Url + "/_layouts/people.aspx?MembershipGroupId=0&FilterField1=ContentType&FilterValue1=Person", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
            SetMenuItem("DxToolbarButtonGroups", web.Url + "/_layouts/groups.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
            SetMenuItem("DxToolbarButtonSCAdmins", web.Url + "/_layouts/mngsiteadmin.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
            SetMenuItem("DxToolbarButtonViewAllSiteContent", web.Url + "/_layouts/viewlsts.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
            SetMenuItem("DxToolbarButtonCreateList", web.Url + "/_layouts/create.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
            SetMenuItem("DxToolbarButtonCreateSiteColumn", web.Url + "/_layouts/fldnew.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
            SetMenuItem("DxToolbarButtonManageSiteColumns", web.Url + "/_layouts/mngfield.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
            SetMenuItem("DxToolbarButtonCreateSiteContentTypes", web.Url + "/_layouts/ctypenew.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
            SetMenuItem("DxToolbarButtonManageSiteContentTypes", web.Url + "/_layouts/mngctype.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
            SetMenuItem("DxToolbarButtonManageSiteAlerts", web.Url + "/_layouts/sitesubs.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
            SetMenuItem("DxToolbarButtonManageSiteFeatures", web.Url + "/_layouts/managefeatures.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);

            //Load Site Reports List
            this.DxListSiteReports.Items.Clear();
            // Both lists are cleared before they are filled, so calling this on every request does
            // not add duplicate entries.
            this.DxListWebReports.Items.Clear();

            // Index 0 of each list is a placeholder whose value is "None". The callbacks set
            // SelectedIndex to 0 to show it again.
            this.DxListSiteReports.Items.Add(new DevExpress.Web.ASPxEditors.ListEditItem("----- Select Report -----", "None"));
            this.DxListWebReports.Items.Add(new DevExpress.Web.ASPxEditors.ListEditItem("----- Select Report -----", "None"));
            // Site collection reports are offered only for a SiteCollection node. For a Site node
            // the list holds just the placeholder and is disabled.
            if (this.SessionDataObject.NodeData.Type == NodeDataType.SiteCollection)
            {
                // The item values such as "SiteCollectionOverview" are the report names that
                // LoadReport and ExportReport switch on, so a renamed value must match in all
                // three places.
                this.DxListSiteReports.Items.Add(new DevExpress.Web.ASPxEditors.ListEditItem("Site Collection Overview", "SiteCollectionOverview", "/_layouts/spem/assets/images//RptTable.png"));
                this.DxListSiteReports.Items.Add(new DevExpress.Web.ASPxEditors.ListEditItem("Total Sites Count", "SiteCollectionTotalSitesCount", "/_layouts/spem/assets/images/RptChart.png"));
                this.DxListSiteReports.Items.Add(new DevExpress.Web.ASPxEditors.ListEditItem("Sites Composition", "SiteCollectionSitesComposition", "/_layouts/spem/assets/images//RptTable.png"));
                this.DxListSiteReports.Items.Add(new DevExpress.Web.ASPxEditors.ListEditItem("Document Composition/Sizing", "SiteCollectionDocumentCompositionSizing", "/_layouts/spem/assets/images//RptTable.png"));
                this.DxListSiteReports.Items.Add(new DevExpress.Web.ASPxEditors.ListEditItem("Document Size Groupings", "SiteCollectionDocumentSizeGroupings", "/_layouts/spem/assets/images/RptChart.png"));
                this.DxListSiteReports.Enabled = true;
            }
            else
            {
                this.DxListSiteReports.Enabled = false;
            }

            // Site-level reports are added for either node type, since a site collection node also
            // maps to a web through its web GUID.
            this.DxListWebReports.Items.Add(new DevExpress.Web.ASPxEditors.ListEditItem("Site Overview", "SiteSpecificOverview", "/_layouts/spem/assets/images//RptTable.png"));
            this.DxListWebReports.Items.Add(new DevExpress.Web.ASPxEditors.ListEditItem("Document Composition/Sizing", "SiteSpecificDocumentCompositionSizing", "/_layouts/spem/assets/images//RptTable.png"));
            this.DxListWebReports.Items.Add(new DevExpress.Web.ASPxEditors.ListEditItem("Document Size Groupings", "SiteSpecificDocumentSizeGroupings", "/_layouts/spem/assets/images/RptChart.png"));
        }

        /// <summary>
        /// Rebuilds the report named in the session. With a name, it refreshes the site header,
        /// enables Schedule and Export, and calls the matching loader. A name that matches no
        /// branch leaves the toolbar enabled but loads nothing. An empty or null name only disables
        /// Schedule and Export.
        /// </summary>
        private void LoadReport()
        {
            // Clearing comes first because the chart loaders add series instead of replacing them.
            // Without it, a second LoadReport in one request (the callbacks call it again) would
            // show doubled series.
            ClearAllReports();

            string rptName = this.SessionDataObject.ReportName;

            if (!string.IsNullOrEmpty(rptName))
            {
                // The header has to be filled before a report loads, because ExportReport takes
                // the site name and URL from these header controls.
                this.LoadSiteData();
                this.PanelSite.Visible = true;
                this.PanelNoSite.Visible = false;
                this.DxToolbarSite.Items.FindByName("Schedule").Enabled = true;
                this.DxToolbarSite.Items.FindByName("Export").Enabled = true;

                // string.Equals here is an ordinal, case-sensitive match, so the name must equal a
                // dropdown item value exactly.
                if (rptName.Equals("SiteCollectionOverview"))
                {
                    this.LoadSCSiteCollectionOverview();
                }
                else if (rptName.Equals("SiteCollectionTotalSitesCount"))
                {
                    this.LoadSCTotalSitesCount();
                }
                else if (rptName.Equals("SiteCollectionSitesComposition"))
                {
                    this.LoadSCSitesComposition();
                }
                else if (rptName.Equals("SiteCollectionDocumentCompositionSizing"))
                {
                    this.LoadSCDocComposition();
                }
                else if (rptName.Equals("SiteCollectionDocumentSizeGroupings"))
                {
                    this.LoadSCDocGroupSizing();
                }
                else if (rptName.Equals("SiteSpecificOverview"))
                {
                    this.LoadSSSiteOverview();
                }
                else if (rptName.Equals("SiteSpecificDocumentCompositionSizing"))
                {
                    this.LoadSSDocComposition();
                }
                else if (rptName.Equals("SiteSpecificDocumentSizeGroupings"))
                {
                    this.LoadSSDocGroupSizing();
                }
            }
            else
            {
                this.DxToolbarSite.Items.FindByName("Schedule").Enabled = false;
                this.DxToolbarSite.Items.FindByName("Export").Enabled = false;
            }
        }

        /// <summary>
        /// Resets every report control to empty. Each group sits in its own try block with an empty
        /// catch, so a failure in one group is swallowed and does not stop the others from being
        /// cleared.
        /// </summary>
        private void ClearAllReports()
        {
            // Disabled here and enabled again by LoadReport only when a report name is present.
            this.DxToolbarSite.Items.FindByName("Schedule").Enabled = false;
            this.DxToolbarSite.Items.FindByName("Export").Enabled = false;

            try
            {
                this.TextSCName.Text = "";
                this.TextSCDateCreated.Text = "";
                this.TextSCWebAppName.Text = "";
                this.TextSCDatabaseName.Text = "";
                this.TextSCQuotaName.Text = "";
                this.TextSCQuoteSize.Text = "";
                this.TextSCSPEMSize.Text = "";
                this.TextSCBandwidth.Text = "";
                this.TextSCUserCount.Text = "";
                this.TextSCGroupCount.Text = "";
                this.TextSCSPGroupCount.Text = "";
                this.TextSCSitesCount.Text = "";
                this.TextSCListsCount.Text = "";
                this.TextSCDocumentsCount.Text = "";
                this.TextSCListItemsCount.Text = "";
                this.TextSCAlertsCount.Text = "";
                this.TextSCRecycleBinEndUserCount.Text = "";
                this.TextSCRecycleBinSiteCollectionCount.Text = "";
            }
            catch
            {
            }

            try
            {
                // Series must be cleared, because LoadSCTotalSitesCount adds a new series each
                // time it runs.
                this.DxChartSCTotalSitesCount.Series.Clear();
            }
            catch
            {
            }

            try
            {
                // An empty DataTable with no columns clears the grid. Key field "Title" is set for
                // the empty bind, and the document composition loaders later switch it to
                // "FileExtension".
                this.DxGridViewSCSitesComposition.KeyFieldName = "Title";
                this.DxGridViewSCSitesComposition.DataSource = new DataTable("EmptyDataTable");
                this.DxGridViewSCSitesComposition.DataBind();
            }
            catch
            {
            }

            try
            {
                this.DxGridViewSCDocComposition.KeyFieldName = "Title";
                this.DxGridViewSCDocComposition.DataSource = new DataTable("EmptyDataTable");
                this.DxGridViewSCDocComposition.DataBind();
            }
            catch
            {
            }

            try
            {
                this.DxChartSCDocGroupSizing.Series.Clear();
            }
            catch
            {
            }

            try
            {
                this.TextSSSiteName.Text = "";
                this.TextSSDateCreated.Text = "";
                this.TextSSSiteCollectionName.Text = "";
                this.TextSSWebAppName.Text = "";
                this.TextSSDatabaseName.Text = "";
                this.TextSSSPEMSize.Text = "";
                this.TextSSUserCount.Text = "";
                this.TextSSGroupCount.Text = "";
                this.TextSSSPGroupCount.Text = "";
                this.TextSSListsCount.Text = "";
                this.TextSSDocumentsCount.Text = "";
                this.TextSSListItemsCount.Text = "";
                this.TextSSAlertsCount.Text = "";
                this.TextSSRecycleBinEndUserCount.Text = "";
                this.TextSSRecycleBinSiteCollectionCount.Text = "";

            }
            catch
            {
            }

            try
            {
                this.DxGridViewSSDocComposition.KeyFieldName = "Title";
                this.DxGridViewSSDocComposition.DataSource = new DataTable("EmptyDataTable");
                this.DxGridViewSSDocComposition.DataBind();
            }
            catch
            {
            }

            try
            {
                this.DxChartSSDocGroupSizing.Series.Clear();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds an export of the report on screen in the given format. It takes values from
        /// controls filled earlier in this request, adds the site name and URL as header data,
        /// chooses rows by report name, and then generates the output.
        /// </summary>
        private void ExportReport(ReportExportFormat exportFormat)
        {
            XtraReportGenerator report = new XtraReportGenerator(exportFormat, CurrentUserFeature.Title, string.Empty);
            report.CenterHeaderData.Add("Site Name:", this.DxLinkSiteName.Text);
            report.CenterHeaderData.Add("Site URL:", this.DxLinkSiteUrl.Text);

            // A null ReportName matches no case and reaches the default branch, so an export
            // without a report name throws.
            switch (this.SessionDataObject.ReportName)
            {
                case "SiteCollectionOverview":
                    // Titles have two lines, a scope line ("Site Collection" or "Site") and then
                    // the session's report title.
                    report.ReportTitle = "Site Collection" + Environment.NewLine + this.SessionDataObject.ReportTitle;
                    // Overview reports export as label/value pairs read from the display text
                    // boxes. The two entries with an empty value start the two groups of fields.
                    List<KeyValuePair<string, string>> scOverview = new List<KeyValuePair<string, string>>();
                    scOverview.Add("Site Collection Details", string.Empty);
                    scOverview.Add("Name:", this.TextSCName.Text);
                    scOverview.Add("Date Created:", this.TextSCDateCreated.Text);
                    scOverview.Add("Web Application Name:", this.TextSCWebAppName.Text);
                    scOverview.Add("Database Name:", this.TextSCDatabaseName.Text);
                    scOverview.Add("Quota Name and Size:", this.TextSCQuotaName.Text);
                    scOverview.Add("Size Against Quota:", this.TextSCQuoteSize.Text);
                    scOverview.Add("Size (SharePoint enterprise manager Real Size):", this.TextSCSPEMSize.Text);
                    scOverview.Add("Bandwidth:", this.TextSCBandwidth.Text);
                    scOverview.Add("Users:", this.TextSCUserCount.Text);
                    scOverview.Add("Groups:", this.TextSCGroupCount.Text);
                    scOverview.Add("SharePoint Group:", this.TextSCSPGroupCount.Text);
                    scOverview.Add("Site Collection Properties", string.Empty);
                    scOverview.Add("Sites (Webs):", this.TextSCSitesCount.Text);
                    scOverview.Add("Lists:", this.TextSCListsCount.Text);
                    scOverview.Add("Documents:", this.TextSCDocumentsCount.Text);
                    scOverview.Add("List Items:", this.TextSCListItemsCount.Text);
                    scOverview.Add("Alerts:", this.TextSCAlertsCount.Text);
                    scOverview.Add("Recycle Bin (End User):", this.TextSCRecycleBinEndUserCount.Text);
                    scOverview.Add("Recycle Bin (Site Collection):", this.TextSCRecycleBinSiteCollectionCount.Text);

                    report.SetExportGridView(scOverview);
                    // The name-value mode and the 500 width are set only for the two overview
                    // exports. Grid and table exports keep the generator's defaults.
                    report.IsNameValueExport = true;
                    report.CustomTableWidth = 500;

                    break;
                case "SiteCollectionTotalSitesCount":
                    report.ReportTitle = "Site Collection" + Environment.NewLine + this.SessionDataObject.ReportTitle;
                    // The bar chart is turned into a two-column string table. Reading Series[0]
                    // needs the chart to hold the series that LoadSCTotalSitesCount adds, or it
                    // throws ArgumentOutOfRangeException.
                    DataTable scTotalSites = new DataTable();
                    scTotalSites.Columns.Add("Created", typeof(string));
                    scTotalSites.Columns.Add("SiteCount", typeof(string));

                    foreach (SeriesPoint pt in this.DxChartSCTotalSitesCount.Series[0].Points)
                    {
                        // Each point's argument is the row title and its first value the count.
                        // For example, point ("A", 12) becomes the row "A", "12".
                        scTotalSites.Rows.Add(new object[] { pt.Argument, pt.Values[0].ToString() });
                    }

                    report.SetExportGridView(scTotalSites);
                    break;
                case "SiteCollectionSitesComposition":
                    report.ReportTitle = "Site Collection" + Environment.NewLine + this.SessionDataObject.ReportTitle;
                    // The grid is passed as it is, so the export uses the sorted table bound by
                    // LoadSCSitesComposition.
                    report.SetExportGridView(this.DxGridViewSCSitesComposition);
                    break;
                case "SiteCollectionDocumentCompositionSizing":
                    report.ReportTitle = "Site Collection" + Environment.NewLine + this.SessionDataObject.ReportTitle;

                    report.SetExportGridView(this.DxGridViewSCDocComposition);
                    // Seven columns fit on each page. The IconUrl column is left out, and a second
                    // column bound to FileExtension, captioned like the grid's "Type" column, is
                    // added at position 6. The grid must have a "Type" column, or reading Caption
                    // throws NullReferenceException.
                    report.NumberOfColumnsPerPage = 7;
                    report.HiddenGridViewColumnNames.Add("IconUrl");
                    report.AddedGridViewColumns.Add(
                        "DuplicateFileExtensionColumn",
                        "FileExtension",
                        this.DxGridViewSCDocComposition.Columns["Type"].Caption,
                        6);
                    break;
                case "SiteCollectionDocumentSizeGroupings":
                    report.ReportTitle = "Site Collection" + Environment.NewLine + this.SessionDataObject.ReportTitle;
                    // Turns the grouped bar chart into a pivot table. Column one holds the series
                    // name and each later column is one size group, taken from the first series'
                    // point arguments. For example, groups "A" and "B" with Published values 5 and
                    // 7 give the row "Published", "5", "7".
                    DataTable scDocSizing = new DataTable();
                    scDocSizing.Columns.Add("Document Status", typeof(string));
                    foreach (SeriesPoint pt in this.DxChartSCDocGroupSizing.Series[0].Points)
                    {
                        // DataTable rejects two columns with the same name, so two points in the
                        // first series with equal arguments would make Columns.Add throw
                        // DuplicateNameException.
                        scDocSizing.Columns.Add(pt.Argument, typeof(string));
                    }

                    foreach (Series currentSeries in this.DxChartSCDocGroupSizing.Series)
                    {
                        // The row starts with only the series name set. The other cells stay
                        // DBNull until the loop below fills them.
                        var newRow = scDocSizing.Rows.Add(new object[] { currentSeries.Name });
                        foreach (SeriesPoint pt in currentSeries.Points)
                        {
                            // Cells are found by argument name, which works because the loader
                            // gives all four series the same arguments in the same order.
                            newRow[pt.Argument] = pt.Values[0].ToString();
                        }
                    }

                    report.SetExportGridView(scDocSizing);
                    break;
                case "SiteSpecificOverview":
                    report.ReportTitle = "Site" + Environment.NewLine + this.SessionDataObject.ReportTitle;
                    List<KeyValuePair<string, string>> siteOverview = new List<KeyValuePair<string, string>>();
                    siteOverview.Add("Site Details", string.Empty);
                    siteOverview.Add("Site Name:", this.TextSSSiteName.Text);
                    siteOverview.Add("Date Created:", this.TextSSDateCreated.Text);
                    siteOverview.Add("Site Collection Name:", this.TextSSSiteCollectionName.Text);
                    siteOverview.Add("Web Application Name:", this.TextSSWebAppName.Text);
                    siteOverview.Add("Database Name:", this.TextSSDatabaseName.Text);
                    siteOverview.Add("Size (SharePoint enterprise manager Real Size):", this.TextSSSPEMSize.Text);
                    siteOverview.Add("Users:", this.TextSSUserCount.Text);
                    siteOverview.Add("Groups:", this.TextSSGroupCount.Text);
                    siteOverview.Add("SharePoint Group:", this.TextSSSPGroupCount.Text);
                    siteOverview.Add("Site Properties", string.Empty);
                    siteOverview.Add("Lists:", this.TextSSListsCount.Text);
                    siteOverview.Add("Documents:", this.TextSSDocumentsCount.Text);
                    siteOverview.Add("List Items:", this.TextSSListItemsCount.Text);
                    siteOverview.Add("Alerts:", this.TextSSAlertsCount.Text);
                    siteOverview.Add("Recycle Bin (End User):", this.TextSSRecycleBinEndUserCount.Text);
                    siteOverview.Add("Recycle Bin (Site Collection):", this.TextSSRecycleBinSiteCollectionCount.Text);

                    report.SetExportGridView(siteOverview);
                    report.IsNameValueExport = true;
                    report.CustomTableWidth = 500;
                    break;
                case "SiteSpecificDocumentCompositionSizing":
                    report.ReportTitle = "Site" + Environment.NewLine + this.SessionDataObject.ReportTitle;
                    // Same export set-up as the site collection case, but it reads the site-level
                    // grid and its "Type" caption.
                    report.SetExportGridView(this.DxGridViewSSDocComposition);
                    report.NumberOfColumnsPerPage = 7;
                    report.HiddenGridViewColumnNames.Add("IconUrl");
                    report.AddedGridViewColumns.Add(
                        "DuplicateFileExtensionColumn",
                        "FileExtension",
                        this.DxGridViewSSDocComposition.Columns["Type"].Caption,
                        6);
                    break;
                case "SiteSpecificDocumentSizeGroupings":
                    report.ReportTitle = "Site" + Environment.NewLine + this.SessionDataObject.ReportTitle;
                    DataTable ssDocSizing = new DataTable();
                    ssDocSizing.Columns.Add("Document Status", typeof(string));
                    // Same pivot as the site collection grouping, built from the site-level chart.
                    // It needs that chart to hold at least one series.
                    foreach (SeriesPoint pt in this.DxChartSSDocGroupSizing.Series[0].Points)
                    {
                        ssDocSizing.Columns.Add(pt.Argument, typeof(string));
                    }

                    foreach (Series currentSeries in this.DxChartSSDocGroupSizing.Series)
                    {
                        var newRow = ssDocSizing.Rows.Add(new object[] { currentSeries.Name });
                        foreach (SeriesPoint pt in currentSeries.Points)
                        {
                            newRow[pt.Argument] = pt.Values[0].ToString();
                        }
                    }

                    report.SetExportGridView(ssDocSizing);
                    break;
                default:
                    // Reached for any report name not handled above, including null and the "None"
                    // placeholder value.
                    throw new NotImplementedException(string.Format("ExportReport: unknown ReportName '{0}'", this.SessionDataObject.ReportName));
            }

            // Runs only after the chosen case has set the title and the data source.
            report.Generate();
        }

        /// <summary>
        /// Shows key figures for the site collection of the selected node. With no node, every
        /// report panel and the no-site panel are hidden and PanelSite is left as it is. Otherwise
        /// the values are read with elevated privileges and only this report's panel is shown.
        /// </summary>
        private void LoadSCSiteCollectionOverview()
        {
            if (this.SessionDataObject.NodeData == null)
            {
                this.PanelNoSite.Visible = false;
                this.PanelSCSiteCollectionOverview.Visible = false;
                this.PanelSCTotalSitesCount.Visible = false;
                this.PanelSCSitesComposition.Visible = false;
                this.PanelSCDocComposition.Visible = false;
                this.PanelSCDocGroupSizing.Visible = false;
                this.PanelSSSiteOverview.Visible = false;
                this.PanelSSDocComposition.Visible = false;
                this.PanelSSDocGroupSizing.Visible = false;
                return;
            }

            // The lambda captures the page and writes straight into its controls. It runs under
            // SPSecurity.RunWithElevatedPrivileges below.
            SPSecurity.CodeToRunElevated method = () =>
                {
                    var site = this.CurrentAppManager.GetCacheSite(this.SessionDataObject.NodeData.SiteGuid);
                    var scOverview = new Core.SPEM.Reports.SitesOverview(site, this.CurrentAppManager.DatabaseManager);
                    this.TextSCName.Text = scOverview.Name;
                    // Dates use the current culture's short format. "N2" gives two decimals with
                    // group separators and "N0" rounds to a whole number, so in en-US 1234.5
                    // becomes "1,234.50" and "1,235".
                    this.TextSCDateCreated.Text = scOverview.DateCreated.ToShortDateString();
                    this.TextSCWebAppName.Text = scOverview.WebApplicationName;
                    this.TextSCDatabaseName.Text = scOverview.DatabaseName;
                    this.TextSCQuotaName.Text = scOverview.QuotaName;
                    this.TextSCQuoteSize.Text = scOverview.QuotaSize.ToString("N2");
                    // Only this size gets an " MB" suffix. Quota size and bandwidth are shown as
                    // bare numbers.
                    this.TextSCSPEMSize.Text = scOverview.SitesSizeMB.ToString("N2") + " MB";
                    this.TextSCBandwidth.Text = scOverview.Bandwidth.ToString("N2");
                    this.TextSCUserCount.Text = scOverview.SecurityUsersCount.ToString("N0");
                    this.TextSCGroupCount.Text = scOverview.SecurityGroupsCount.ToString("N0");
                    this.TextSCSPGroupCount.Text = scOverview.SharePointGroupsCount.ToString("N0");
                    this.TextSCSitesCount.Text = scOverview.SiteCount.ToString("N0");
                    this.TextSCListsCount.Text = scOverview.ListCount.ToString("N0");
                    this.TextSCDocumentsCount.Text = scOverview.DocumentCount.ToString("N0");
                    this.TextSCListItemsCount.Text = scOverview.ItemCount.ToString("N0");
                    this.TextSCAlertsCount.Text = scOverview.AlertCount.ToString("N0");
                    this.TextSCRecycleBinEndUserCount.Text = scOverview.RecycleBinEndUserCount.ToString("N0");
                    this.TextSCRecycleBinSiteCollectionCount.Text = scOverview.RecycleBinSiteCollectionCount.ToString("N0");
                    // The timestamp is the server's local time at the moment of loading, not the
                    // time the data was collected.
                    this.LabelReportTimeSCSiteCollectionOverview.Text = "Report Time: " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
                };
            SPSecurity.RunWithElevatedPrivileges(method);

            // Exactly one of the nine report panels is shown after a load, and the no-site panel
            // is hidden.
            this.PanelNoSite.Visible = false;
            this.PanelSCSiteCollectionOverview.Visible = true;
            this.PanelSCTotalSitesCount.Visible = false;
            this.PanelSCSitesComposition.Visible = false;
            this.PanelSCDocComposition.Visible = false;
            this.PanelSCDocGroupSizing.Visible = false;
            this.PanelSSSiteOverview.Visible = false;
            this.PanelSSDocComposition.Visible = false;
            this.PanelSSDocGroupSizing.Visible = false;
        }

        /// <summary>
        /// Draws one bar series named "Series 1", with one point per row of the report table: the
        /// Title column as the argument and the Count column as the value.
        /// </summary>
        private void LoadSCTotalSitesCount()
        {
            if (this.SessionDataObject.NodeData == null)
            {
                this.PanelNoSite.Visible = false;
                this.PanelSCSiteCollectionOverview.Visible = false;
                this.PanelSCTotalSitesCount.Visible = false;
                this.PanelSCSitesComposition.Visible = false;
                this.PanelSCDocComposition.Visible = false;
                this.PanelSCDocGroupSizing.Visible = false;
                this.PanelSSSiteOverview.Visible = false;
                this.PanelSSDocComposition.Visible = false;
                this.PanelSSDocGroupSizing.Visible = false;
                return;
            }

            SPSecurity.CodeToRunElevated method = () =>
                {
                    var site = this.CurrentAppManager.GetCacheSite(this.SessionDataObject.NodeData.SiteGuid);
                    var rpt = new Core.SPEM.Reports.SitesTotalSitesCount(site, this.CurrentAppManager.DatabaseManager);
                    Series historySeries = new Series("Series 1", ViewType.Bar);

                    var dt = rpt.GetDataTable();
                    foreach (DataRow row in dt.Rows)
                    {
                        string newTitle = row.GetStringValue("Title");
                        // Count is read as an int and widened to double, because SeriesPoint
                        // values are doubles.
                        int newCount = row.GetIntValue("Count");

                        historySeries.Points.Add(new SeriesPoint(newTitle, new double[] { newCount }));
                    }

                    // The series added here is the Series[0] that ExportReport reads for this
                    // report.
                    this.DxChartSCTotalSitesCount.Series.Add(historySeries);
                    this.LabelReportTimeSCTotalSitesCount.Text = "Report Time: " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
                };
            SPSecurity.RunWithElevatedPrivileges(method);

            this.PanelNoSite.Visible = false;
            this.PanelSCSiteCollectionOverview.Visible = false;
            this.PanelSCTotalSitesCount.Visible = true;
            this.PanelSCSitesComposition.Visible = false;
            this.PanelSCDocComposition.Visible = false;
            this.PanelSCDocGroupSizing.Visible = false;
            this.PanelSSSiteOverview.Visible = false;
            this.PanelSSDocComposition.Visible = false;
            this.PanelSSDocGroupSizing.Visible = false;
        }

        /// <summary>
        /// Lists the composition of sites in the collection, using the farm's web templates, in a
        /// grid sorted by the sort expression "Count DESC, Title".
        /// </summary>
        private void LoadSCSitesComposition()
        {
            if (this.SessionDataObject.NodeData == null)
            {
                this.PanelNoSite.Visible = false;
                this.PanelSCSiteCollectionOverview.Visible = false;
                this.PanelSCTotalSitesCount.Visible = false;
                this.PanelSCSitesComposition.Visible = false;
                this.PanelSCDocComposition.Visible = false;
                this.PanelSCDocGroupSizing.Visible = false;
                this.PanelSSSiteOverview.Visible = false;
                this.PanelSSDocComposition.Visible = false;
                this.PanelSSDocGroupSizing.Visible = false;
                return;
            }

            SPSecurity.CodeToRunElevated method = () =>
                {
                    var site = this.CurrentAppManager.GetCacheSite(this.SessionDataObject.NodeData.SiteGuid);
                    var rpt = new Core.SPEM.Reports.SitesComposition(this.CurrentAppManager.GetFarmWebTemplates(), site, this.CurrentAppManager.DatabaseManager);
                    // The sort expression puts the highest Count first and breaks ties by Title.
                    var orderedDt = rpt.CurrentDataTable.SortDataTable("Count DESC, Title");

                    this.DxGridViewSCSitesComposition.KeyFieldName = "Title";
                    this.DxGridViewSCSitesComposition.DataSource = orderedDt;
                    this.DxGridViewSCSitesComposition.DataBind();

                    this.LabelReportTimeSCSitesComposition.Text = "Report Time: " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
                };
            SPSecurity.RunWithElevatedPrivileges(method);

            this.PanelNoSite.Visible = false;
            this.PanelSCSiteCollectionOverview.Visible = false;
            this.PanelSCTotalSitesCount.Visible = false;
            this.PanelSCSitesComposition.Visible = true;
            this.PanelSCDocComposition.Visible = false;
            this.PanelSCDocGroupSizing.Visible = false;
            this.PanelSSSiteOverview.Visible = false;
            this.PanelSSDocComposition.Visible = false;
            this.PanelSSDocGroupSizing.Visible = false;
        }

        /// <summary>
        /// Binds the document composition table of the site collection to its grid without sorting
        /// it.
        /// </summary>
        private void LoadSCDocComposition()
        {
            if (this.SessionDataObject.NodeData == null)
            {
                this.PanelNoSite.Visible = false;
                this.PanelSCSiteCollectionOverview.Visible = false;
                this.PanelSCTotalSitesCount.Visible = false;
                this.PanelSCSitesComposition.Visible = false;
                this.PanelSCDocComposition.Visible = false;
                this.PanelSCDocGroupSizing.Visible = false;
                this.PanelSSSiteOverview.Visible = false;
                this.PanelSSDocComposition.Visible = false;
                this.PanelSSDocGroupSizing.Visible = false;
                return;
            }

            SPSecurity.CodeToRunElevated method = () =>
            {
                var site = this.CurrentAppManager.GetCacheSite(this.SessionDataObject.NodeData.SiteGuid);
                var rpt = new Core.SPEM.Reports.SitesDocComp(site, this.CurrentAppManager.DatabaseManager);

                // The key field changes from the "Title" set by ClearAllReports to
                // "FileExtension", the column the export also copies into its extra column.
                this.DxGridViewSCDocComposition.KeyFieldName = "FileExtension";
                this.DxGridViewSCDocComposition.DataSource = rpt.CurrentDataTable;
                this.DxGridViewSCDocComposition.DataBind();

                this.LabelReportTimeSCDocComposition.Text = "Report Time: " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
            };
            SPSecurity.RunWithElevatedPrivileges(method);

            this.PanelNoSite.Visible = false;
            this.PanelSCSiteCollectionOverview.Visible = false;
            this.PanelSCTotalSitesCount.Visible = false;
            this.PanelSCSitesComposition.Visible = false;
            this.PanelSCDocComposition.Visible = true;
            this.PanelSCDocGroupSizing.Visible = false;
            this.PanelSSSiteOverview.Visible = false;
            this.PanelSSDocComposition.Visible = false;
            this.PanelSSDocGroupSizing.Visible = false;
        }

        /// <summary>
        /// Draws four bar series (Published, Working Drafts, Versions, Recycle Bin) with one point
        /// each for every size group row. For example, a row with Text "A" and values 10, 2, 4, 0
        /// gives four bars at "A".
        /// </summary>
        private void LoadSCDocGroupSizing()
        {
            if (this.SessionDataObject.NodeData == null)
            {
                this.PanelNoSite.Visible = false;
                this.PanelSCSiteCollectionOverview.Visible = false;
                this.PanelSCTotalSitesCount.Visible = false;
                this.PanelSCSitesComposition.Visible = false;
                this.PanelSCDocComposition.Visible = false;
                this.PanelSCDocGroupSizing.Visible = false;
                this.PanelSSSiteOverview.Visible = false;
                this.PanelSSDocComposition.Visible = false;
                this.PanelSSDocGroupSizing.Visible = false;
                return;
            }

            SPSecurity.CodeToRunElevated method = () =>
            {
                var site = this.CurrentAppManager.GetCacheSite(this.SessionDataObject.NodeData.SiteGuid);
                var rpt = new Core.SPEM.Reports.SitesDocSizes(site, this.CurrentAppManager.DatabaseManager);
                Series publishedSeries = new Series("Published", ViewType.Bar);
                Series workingDraftsSeries = new Series("Working Drafts", ViewType.Bar);
                Series versionsSeries = new Series("Versions", ViewType.Bar);
                Series recyclebinSeries = new Series("Recycle Bin", ViewType.Bar);

                // Row order sets both the bar order on the x-axis and the column order of the
                // exported pivot table.
                var dt = rpt.CurrentDataTable;
                foreach (DataRow row in dt.Rows)
                {
                    string newText = row.GetStringValue("Text");
                    // Values are read as long and widened to double for the chart. Very large
                    // counts may lose precision there.
                    long newPublished = row.GetLongValue("Published");
                    long newWorkingDrafts = row.GetLongValue("WorkingDrafts");
                    long newVersions = row.GetLongValue("Versions");
                    long newRecycleBin = row.GetLongValue("RecycleBin");

                    publishedSeries.Points.Add(new SeriesPoint(newText, new double[] { newPublished }));
                    workingDraftsSeries.Points.Add(new SeriesPoint(newText, new double[] { newWorkingDrafts }));
                    versionsSeries.Points.Add(new SeriesPoint(newText, new double[] { newVersions }));
                    recyclebinSeries.Points.Add(new SeriesPoint(newText, new double[] { newRecycleBin }));
                }

                // Series are added in this order, which becomes the row order of the exported
                // pivot table.
                this.DxChartSCDocGroupSizing.Series.Add(publishedSeries);
                this.DxChartSCDocGroupSizing.Series.Add(workingDraftsSeries);
                this.DxChartSCDocGroupSizing.Series.Add(versionsSeries);
                this.DxChartSCDocGroupSizing.Series.Add(recyclebinSeries);

                this.LabelReportTimeSCDocGroupSizing.Text = "Report Time: " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
            };
            SPSecurity.RunWithElevatedPrivileges(method);

            this.PanelNoSite.Visible = false;
            this.PanelSCSiteCollectionOverview.Visible = false;
            this.PanelSCTotalSitesCount.Visible = false;
            this.PanelSCSitesComposition.Visible = false;
            this.PanelSCDocComposition.Visible = false;
            this.PanelSCDocGroupSizing.Visible = true;
            this.PanelSSSiteOverview.Visible = false;
            this.PanelSSDocComposition.Visible = false;
            this.PanelSSDocGroupSizing.Visible = false;
        }

        /// <summary>
        /// Web-level version of the overview. It finds the web by both GUIDs and shows the site
        /// collection name in place of quota and bandwidth.
        /// </summary>
        private void LoadSSSiteOverview()
        {
            if (this.SessionDataObject.NodeData == null)
            {
                this.PanelNoSite.Visible = false;
                this.PanelSCSiteCollectionOverview.Visible = false;
                this.PanelSCTotalSitesCount.Visible = false;
                this.PanelSCSitesComposition.Visible = false;
                this.PanelSCDocComposition.Visible = false;
                this.PanelSCDocGroupSizing.Visible = false;
                this.PanelSSSiteOverview.Visible = false;
                this.PanelSSDocComposition.Visible = false;
                this.PanelSSDocGroupSizing.Visible = false;
                return;
            }

            SPSecurity.CodeToRunElevated method = () =>
                {
                    var web = this.CurrentAppManager.GetCacheWeb(this.SessionDataObject.NodeData.SiteGuid, this.SessionDataObject.NodeData.WebGuid);
                    var ssOverview = new Core.SPEM.Reports.SiteOverview(web, this.CurrentAppManager.DatabaseManager);
                    this.TextSSSiteName.Text = ssOverview.Name;
                    this.TextSSDateCreated.Text = ssOverview.DateCreated.ToShortDateString();
                    this.TextSSSiteCollectionName.Text = ssOverview.SiteCollectionName;
                    this.TextSSWebAppName.Text = ssOverview.WebApplicationName;
                    this.TextSSDatabaseName.Text = ssOverview.DatabaseName;
                    // Size is formatted with two decimals and an " MB" suffix. All counts below
                    // use "N0".
                    this.TextSSSPEMSize.Text = ssOverview.SiteSizeMB.ToString("N2") + " MB";
                    this.TextSSUserCount.Text = ssOverview.SecurityUsersCount.ToString("N0");
                    this.TextSSGroupCount.Text = ssOverview.SecurityGroupsCount.ToString("N0");
                    this.TextSSSPGroupCount.Text = ssOverview.SharePointGroupsCount.ToString("N0");
                    this.TextSSListsCount.Text = ssOverview.ListCount.ToString("N0");
                    this.TextSSDocumentsCount.Text = ssOverview.DocumentCount.ToString("N0");
                    this.TextSSListItemsCount.Text = ssOverview.ItemCount.ToString("N0");
                    this.TextSSAlertsCount.Text = ssOverview.AlertCount.ToString("N0");
                    this.TextSSRecycleBinEndUserCount.Text = ssOverview.RecycleBinEndUserCount.ToString("N0");
                    this.TextSSRecycleBinSiteCollectionCount.Text = ssOverview.RecycleBinSiteCollectionCount.ToString("N0");
                    this.LabelReportTimeSSSiteOverview.Text = "Report Time: " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
                };
            SPSecurity.RunWithElevatedPrivileges(method);

            this.PanelNoSite.Visible = false;
            this.PanelSCSiteCollectionOverview.Visible = false;
            this.PanelSCTotalSitesCount.Visible = false;
            this.PanelSCSitesComposition.Visible = false;
            this.PanelSCDocComposition.Visible = false;
            this.PanelSCDocGroupSizing.Visible = false;
            this.PanelSSSiteOverview.Visible = true;
            this.PanelSSDocComposition.Visible = false;
            this.PanelSSDocGroupSizing.Visible = false;
        }

        /// <summary>
        /// Binds the document composition table of the selected web to the site-level grid, keyed
        /// by file extension, without sorting it.
        /// </summary>
        private void LoadSSDocComposition()
        {
            if (this.SessionDataObject.NodeData == null)
            {
                this.PanelNoSite.Visible = false;
                this.PanelSCSiteCollectionOverview.Visible = false;
                this.PanelSCTotalSitesCount.Visible = false;
                this.PanelSCSitesComposition.Visible = false;
                this.PanelSCDocComposition.Visible = false;
                this.PanelSCDocGroupSizing.Visible = false;
                this.PanelSSSiteOverview.Visible = false;
                this.PanelSSDocComposition.Visible = false;
                this.PanelSSDocGroupSizing.Visible = false;
                return;
            }

            SPSecurity.CodeToRunElevated method = () =>
            {
                var web = this.CurrentAppManager.GetCacheWeb(this.SessionDataObject.NodeData.SiteGuid, this.SessionDataObject.NodeData.WebGuid);
                var rpt = new Core.SPEM.Reports.SiteDocComp(web, this.CurrentAppManager.DatabaseManager);

                this.DxGridViewSSDocComposition.KeyFieldName = "FileExtension";
                this.DxGridViewSSDocComposition.DataSource = rpt.CurrentDataTable;
                this.DxGridViewSSDocComposition.DataBind();

                this.LabelReportTimeSSDocComposition.Text = "Report Time: " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
            };
            SPSecurity.RunWithElevatedPrivileges(method);

            this.PanelNoSite.Visible = false;
            this.PanelSCSiteCollectionOverview.Visible = false;
            this.PanelSCTotalSitesCount.Visible = false;
            this.PanelSCSitesComposition.Visible = false;
            this.PanelSCDocComposition.Visible = false;
            this.PanelSCDocGroupSizing.Visible = false;
            this.PanelSSSiteOverview.Visible = false;
            this.PanelSSDocComposition.Visible = true;
            this.PanelSSDocGroupSizing.Visible = false;
        }

        /// <summary>
        /// Web-level version of the grouped sizing chart, with the same four series and one point
        /// per row for each.
        /// </summary>
        private void LoadSSDocGroupSizing()
        {
            if (this.SessionDataObject.NodeData == null)
            {
                this.PanelNoSite.Visible = false;
                this.PanelSCSiteCollectionOverview.Visible = false;
                this.PanelSCTotalSitesCount.Visible = false;
                this.PanelSCSitesComposition.Visible = false;
                this.PanelSCDocComposition.Visible = false;
                this.PanelSCDocGroupSizing.Visible = false;
                this.PanelSSSiteOverview.Visible = false;
                this.PanelSSDocComposition.Visible = false;
                this.PanelSSDocGroupSizing.Visible = false;
                return;
            }

            SPSecurity.CodeToRunElevated method = () =>
            {
                var web = this.CurrentAppManager.GetCacheWeb(this.SessionDataObject.NodeData.SiteGuid, this.SessionDataObject.NodeData.WebGuid);
                var rpt = new Core.SPEM.Reports.SiteDocSizes(web, this.CurrentAppManager.DatabaseManager);
                Series publishedSeries = new Series("Published", ViewType.Bar);
                Series workingDraftsSeries = new Series("Working Drafts", ViewType.Bar);
                Series versionsSeries = new Series("Versions", ViewType.Bar);
                Series recyclebinSeries = new Series("Recycle Bin", ViewType.Bar);

                var dt = rpt.CurrentDataTable;
                // Every row adds the same argument to all four series. The export relies on this
                // when it fills cells by argument name.
                foreach (DataRow row in dt.Rows)
                {
                    string newText = row.GetStringValue("Text");
                    long newPublished = row.GetLongValue("Published");
                    long newWorkingDrafts = row.GetLongValue("WorkingDrafts");
                    long newVersions = row.GetLongValue("Versions");
                    long newRecycleBin = row.GetLongValue("RecycleBin");

                    publishedSeries.Points.Add(new SeriesPoint(newText, new double[] { newPublished }));
                    workingDraftsSeries.Points.Add(new SeriesPoint(newText, new double[] { newWorkingDrafts }));
                    versionsSeries.Points.Add(new SeriesPoint(newText, new double[] { newVersions }));
                    recyclebinSeries.Points.Add(new SeriesPoint(newText, new double[] { newRecycleBin }));
                }

                this.DxChartSSDocGroupSizing.Series.Add(publishedSeries);
                this.DxChartSSDocGroupSizing.Series.Add(workingDraftsSeries);
                this.DxChartSSDocGroupSizing.Series.Add(versionsSeries);
                this.DxChartSSDocGroupSizing.Series.Add(recyclebinSeries);

                this.LabelReportTimeSSDocGroupSizing.Text = "Report Time: " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
            };
            SPSecurity.RunWithElevatedPrivileges(method);

            this.PanelNoSite.Visible = false;
            this.PanelSCSiteCollectionOverview.Visible = false;
            this.PanelSCTotalSitesCount.Visible = false;
            this.PanelSCSitesComposition.Visible = false;
            this.PanelSCDocComposition.Visible = false;
            this.PanelSCDocGroupSizing.Visible = false;
            this.PanelSSSiteOverview.Visible = false;
            this.PanelSSDocComposition.Visible = false;
            this.PanelSSDocGroupSizing.Visible = true;
        }

        /// <summary>
        /// Handles client callbacks whose parameter is a command and its arguments joined by ';'.
        /// Report commands need at least three tokens. A shorter parameter raises
        /// IndexOutOfRangeException, which is logged and rethrown. BasePageLoad has already run
        /// LoadReport in this request, so the commands below clear and rebuild controls a second
        /// time.
        /// </summary>
        protected void DxCallbackPanelMain_Callback(object sender, DevExpress.Web.ASPxClasses.CallbackEventArgsBase e)
        {
            SPSecurity.RunWithElevatedPrivileges(() =>
            {
                try
                {
                    // The first token is the command. The report commands pass two more tokens to
                    // Verify.
                    string[] eParameters = e.Parameter.Split(';');

                    if (eParameters[0].Equals("SiteSelected"))
                    {
                        this.DxToolbarSite.Items.FindByName("Schedule").Enabled = false;
                        this.DxToolbarSite.Items.FindByName("Export").Enabled = false;
                        // The report name is dropped before the node is checked, so any tree click
                        // ends the current report, even one on an invalid node.
                        this.SessionDataObject.ReportName = null;
                        this.SaveSessionState(this.SessionDataObject);

                        // A null selected node or node data changes nothing past the cleared
                        // report name.
                        var node = this.DxTreeViewMain.SelectedNode;
                        if (node != null)
                        {
                            var nodeData = node.GetTreeNodeData();
                            if (nodeData != null)
                            {
                                // Only site collection and site nodes can be reported on. Every
                                // other node type clears the selection below.
                                if (nodeData.Type == NodeDataType.SiteCollection || nodeData.Type == NodeDataType.Site)
                                {
                                    // The new node has to be in the session before LoadSiteData
                                    // runs, since that method reads it.
                                    this.SessionDataObject.NodeData = nodeData;
                                    this.LoadSiteData();
                                    this.PanelSite.Visible = true;
                                    this.PanelNoSite.Visible = false;
                                    this.PanelSCSiteCollectionOverview.Visible = false;
                                    this.PanelSCTotalSitesCount.Visible = false;
                                    this.PanelSCSitesComposition.Visible = false;
                                    this.PanelSCDocComposition.Visible = false;
                                    this.PanelSCDocGroupSizing.Visible = false;
                                    this.PanelSSSiteOverview.Visible = false;
                                    this.PanelSSDocComposition.Visible = false;
                                    this.PanelSSDocGroupSizing.Visible = false;
                                    // Both dropdowns go back to the placeholder, because the new
                                    // node has no report chosen yet.
                                    this.DxListSiteReports.SelectedIndex = 0;
                                    this.DxListWebReports.SelectedIndex = 0;
                                    this.SaveSessionState(this.SessionDataObject);
                                }
                                else
                                {
                                    // NodeData becomes null, so LoadSiteData and every loader
                                    // return early on later requests until a valid node is chosen.
                                    this.SessionDataObject.NodeData = null;
                                    this.SessionDataObject.Completed = false;
                                    this.SaveSessionState(this.SessionDataObject);
                                    this.PanelNoSite.Visible = true;
                                    this.PanelSite.Visible = false;
                                    this.PanelSCSiteCollectionOverview.Visible = false;
                                    this.PanelSCTotalSitesCount.Visible = false;
                                    this.PanelSCSitesComposition.Visible = false;
                                    this.PanelSCDocComposition.Visible = false;
                                    this.PanelSCDocGroupSizing.Visible = false;
                                    this.PanelSSSiteOverview.Visible = false;
                                    this.PanelSSDocComposition.Visible = false;
                                    this.PanelSSDocGroupSizing.Visible = false;
                                    // The tree selection is removed, so an invalid node does not
                                    // stay highlighted.
                                    this.DxTreeViewMain.SelectedNode = null;
                                }
                            }
                        }
                    }
                    else if (eParameters[0].Equals("SiteReportSelected"))
                    {
                        // Verify receives the third and second tokens, in that order. When it
                        // returns true, LoadReport rebuilds the report from the session object,
                        // which is then saved.
                        if (this.SessionDataObject.Verify(eParameters[2], eParameters[1]))
                        {
                            this.LoadReport();
                            this.PanelSite.Visible = true;
                            this.PanelNoSite.Visible = false;

                            // The other list goes back to the placeholder, so only the list used
                            // last shows a selection.
                            this.DxListWebReports.SelectedIndex = 0;
                            this.SaveSessionState(this.SessionDataObject);
                        }
                        else
                        {
                            // When Verify returns false, the site header is shown with every
                            // report panel hidden.
                            this.LoadSiteData();
                            this.PanelSite.Visible = true;
                            this.PanelNoSite.Visible = false;
                            this.PanelSCSiteCollectionOverview.Visible = false;
                            this.PanelSCTotalSitesCount.Visible = false;
                            this.PanelSCSitesComposition.Visible = false;
                            this.PanelSCDocComposition.Visible = false;
                            this.PanelSCDocGroupSizing.Visible = false;
                            this.PanelSSSiteOverview.Visible = false;
                            this.PanelSSDocComposition.Visible = false;
                            this.PanelSSDocGroupSizing.Visible = false;
                        }
                    }
                    else if (eParameters[0].Equals("WebReportSelected"))
                    {
                        if (this.SessionDataObject.Verify(eParameters[2], eParameters[1]))
                        {
                            this.LoadReport();
                            this.PanelSite.Visible = true;
                            this.PanelNoSite.Visible = false;

                            this.DxListSiteReports.SelectedIndex = 0;
                            this.SaveSessionState(this.SessionDataObject);
                        }
                        else
                        {
                            this.LoadSiteData();
                            this.PanelSite.Visible = true;
                            this.PanelNoSite.Visible = false;
                            this.PanelSCSiteCollectionOverview.Visible = false;
                            this.PanelSCTotalSitesCount.Visible = false;
                            this.PanelSCSitesComposition.Visible = false;
                            this.PanelSCDocComposition.Visible = false;
                            this.PanelSCDocGroupSizing.Visible = false;
                            this.PanelSSSiteOverview.Visible = false;
                            this.PanelSSDocComposition.Visible = false;
                            this.PanelSSDocGroupSizing.Visible = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged with its context and rethrown with a bare throw, which
                    // keeps the original stack trace.
                    Logger.Instance.Error("SiteReports.DxCallbackPanelMain_Callback: unhandled exception", ex);
                    throw;
                }
            });
        }

        /// <summary>
        /// Handles toolbar items that post back. Only the four export item names lead to action,
        /// and each maps to a ReportExportFormat before ExportReport runs. Other items do nothing
        /// on the server.
        /// </summary>
        protected void DxToolbarSite_ItemClick(object source, DevExpress.Web.ASPxMenu.MenuItemEventArgs e)
        {
            string clickedItemName = e.Item.Name;

            if (clickedItemName.Equals("ExportCSV", StringComparison.InvariantCultureIgnoreCase)
                || clickedItemName.Equals("ExportPDF", StringComparison.InvariantCultureIgnoreCase)
                || clickedItemName.Equals("ExportRTF", StringComparison.InvariantCultureIgnoreCase)
                || clickedItemName.Equals("ExportXLS", StringComparison.InvariantCultureIgnoreCase))
            {
                ReportExportFormat format;
                switch (clickedItemName)
                {
                    case "ExportCSV":
                        format = ReportExportFormat.CSV;
                        break;
                    case "ExportPDF":
                        format = ReportExportFormat.PDF;
                        break;
                    case "ExportRTF":
                        format = ReportExportFormat.RTF;
                        break;
                    case "ExportXLS":
                        format = ReportExportFormat.XLS;
                        break;
                    default:
                        throw new NotImplementedException();
                }

                // Exports the report rebuilt by LoadReport during BasePageLoad of this same
                // postback.
                this.ExportReport(format);
            }
        }

        /// <summary>
        /// Scheduler properties are set on each popup callback, so the schedule name reflects the
        /// report title at that moment.
        /// </summary>
        protected void DxPopupWindowSchedule_WindowCallback(object source, DevExpress.Web.ASPxPopupControl.PopupWindowCallbackArgs e)
        {
            this.InitScheduleProps();
        }

        /// <summary>
        /// Saves a schedule for the current report. A schedule session is created from the user's
        /// current session, wrapped with the schedule taken from the control, the destination, the
        /// feature id and the owner, and stored. The popup is then closed.
        /// </summary>
        protected void DxButtonScheduleSave_Click(object sender, EventArgs e)
        {
            // The returned id becomes ReportSessionId, linking the saved schedule to that session.
            int sessionId = Process.CreateScheduleSessionFromExistingSession(this.CurrentUser.Login);
            Core.SPEM.Data.Schedule.ScheduleBase newSchedule = this.CtrlFeatureSchedulerMain.GetSchedule();

            ExtendedFeatureSchedule extSchedule = new ExtendedFeatureSchedule();
            extSchedule.DestinationAddress = this.CtrlFeatureSchedulerMain.Destination;
            extSchedule.FeatureId = this.CurrentUserFeature.FeatureID;
            extSchedule.Owner = this.CurrentUser.Login;
            extSchedule.ReportSessionId = sessionId;
            extSchedule.Schedule = newSchedule;

            // The destination type follows the control's flag, which InitScheduleProps set to
            // email by default.
            if (this.CtrlFeatureSchedulerMain.IsDestinationEmail)
            {
                extSchedule.DestinationType = FeatureScheduleDestinationType.Email;
            }
            else
            {
                extSchedule.DestinationType = FeatureScheduleDestinationType.DocumentLibrary;
            }

            Process.SaveFeatureSchedule(extSchedule);

            // ShowOnPageLoad is turned off so the popup does not open again when the page renders.
            this.DxPopupWindowSchedule.ShowOnPageLoad = false;
        }
    }
}
