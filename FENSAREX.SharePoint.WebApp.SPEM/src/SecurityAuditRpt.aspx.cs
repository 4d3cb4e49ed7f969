/*
 * Builds a SharePoint security audit report page. On load it either reads new audit parameters
 * from the request, runs the audit and stores the results in session state, or shows again the
 * results of a completed audit held in a SecurityAuditData object. The Load* methods copy that
 * session object into labels, links, combo boxes and grids for a web, list or item audit. Three
 * callback handlers change the selected permission level or group and save the session again.
 * SetSessionReportValues records the active tab as a report name and a multi-line title, which the
 * export paths (a grid-based XtraReport, or an XSL-driven PDF of all sections) and the schedule
 * popup then read. Nearly every handler ends with SaveSessionState, so the session object is the
 * only state carried between requests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Session;
using FENSAREX.SharePoint.WebApp.SPEM.XtraReports;
using DevExpress.Data;
using DevExpress.Web.ASPxEditors;
using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    /// <summary>
    /// A SecurityAuditData object kept in session holds the audit parameters, results and current
    /// selections; each request reloads it into propSessionDataObject before any control is filled.
    /// </summary>
    public class SecurityAuditRpt : FeatureBasePage
    {
        /// <summary>
        /// Backing field for SessionDataObject. It is assigned once per request in BasePageLoad and
        /// passed by ref into ProcessSessionDataObject from the long-running audit delegate.
        /// </summary>
        SecurityAuditData propSessionDataObject;
        protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowSchedule;
        protected DevExpress.Web.ASPxPopupControl.PopupControlContentControl PopupControlContentControlSchedule;
        /// <summary>
        /// Holds the client-set "ScheduleType" entry; the value "ScheduleAll" turns a saved
        /// schedule into an export-all schedule and replaces its description.
        /// </summary>
        protected DevExpress.Web.ASPxHiddenField.ASPxHiddenField DxScheduleExportTypeHiddenField;
        protected FENSAREX.SharePoint.WebApp.SPEM.Controls.CtrlFeatureScheduler CtrlFeatureSchedulerMain;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonScheduleSave;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonScheduleCancel;
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelGeneral;
        protected Panel PanelSiteGeneral;
        protected ASPxLabel DxLabelSiteName;
        protected ASPxHyperLink DxLinkSiteName;
        protected ASPxLabel DxLabelSiteUrl;
        protected ASPxHyperLink DxLinkSiteUrl;
        protected ASPxLabel DxLabelSiteTemplate;
        protected ASPxLabel DxTextSiteTemplate;
        protected ASPxLabel DxLabelSitePrimaryOwner;
        protected ASPxLabel DxTextSitePrimaryOwnerName;
        protected ASPxLabel DxTextSitePrimaryOwnerLogin;
        protected ASPxHyperLink DxLinkSitePrimaryOwnerEmail;
        protected ASPxLabel DxLabelSiteSecondaryOwner;
        protected ASPxLabel DxTextSiteSecondaryOwnerName;
        protected ASPxLabel DxTextSiteSecondaryOwnerLogin;
        protected ASPxHyperLink DxLinkSiteSecondaryOwnerEmail;
        protected Panel PanelListItemGeneral;
        protected ASPxLabel DxLabelListItemName;
        protected ASPxHyperLink DxLinkListItemName;
        protected ASPxLabel DxLabelListItemUrl;
        protected ASPxHyperLink DxLinkListItemUrl;
        protected ASPxLabel DxLabelListItemVersion;
        protected ASPxLabel DxTextListItemVersion;
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelSettings;
        protected Panel PanelSiteSettings;
        protected ASPxLabel DxLabelInheritSecurity;
        protected ASPxLabel DxTextInheritSecurity;
        protected ASPxLabel DxLabelSiteInheritTitle;
        protected ASPxLabel DxTextSiteInheritTitle;
        protected ASPxHyperLink DxLinkSiteInheritUrl;
        protected ASPxLabel DxLabelInheritPermissions;
        protected ASPxLabel DxTextInheritPermissions;
        protected ASPxLabel DxLabelTotalListsCount;
        protected ASPxLabel DxTextTotalListsCount;
        protected ASPxLabel DxLabelTotalSubSitesCount;
        protected ASPxLabel DxTextTotalSubSitesCount;
        protected ASPxLabel DxLabelAnonymousAccess;
        protected ASPxLabel DxTextAnonymousAccess;
        protected ASPxLabel DxLabelTotalListsInheritCount;
        protected ASPxLabel DxTextTotalListsInheritCount;
        protected ASPxLabel DxLabelTotalSubSitesInheritCount;
        protected ASPxLabel DxTextTotalSubSitesInheritCount;
        protected ASPxLabel DxLabelTotalListsUniqueCount;
        protected ASPxLabel DxTextTotalListsUniqueCount;
        protected ASPxLabel DxLabelTotalSubSitesUniqueCount;
        protected ASPxLabel DxTextTotalSubSitesUniqueCount;
        protected Panel PanelListItemSettings;
        protected ASPxLabel DxLabelListItemInheritsSecurity;
        protected ASPxLabel DxTextListItemInheritsSecurity;
        protected ASPxLabel DxLabelListItemInheritTitle;
        protected ASPxLabel DxTextListItemInheritTitle;
        protected ASPxHyperLink DxLinkListItemInheritUrl;
        protected DevExpress.Web.ASPxMenu.ASPxMenu DxToolbarSite;
        /// <summary>
        /// The active tab's Name becomes the report name. The tab names used in
        /// SetAuditSectionVisibility, SetSessionReportValues and ExportXtraReport must match the
        /// names defined on this control.
        /// </summary>
        protected DevExpress.Web.ASPxTabControl.ASPxPageControl DxPageControlMain;
        /// <summary>
        /// Inner tabs for users, security groups and SharePoint groups, addressed by index 0 to 2
        /// in LoadSecurity. When Security Settings is active, the Name of this control's active tab
        /// replaces the report name.
        /// </summary>
        protected DevExpress.Web.ASPxTabControl.ASPxPageControl DxPageControlSecurity;
        protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewSecurityUsers;
        protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewSecurityGroups;
        protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewSPGroups;
        protected DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel DxCallbackPanelRoles;
        protected ASPxLabel DxLabelListRoles;
        protected ASPxComboBox DxListRoles;
        protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewRoles;
        protected DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel DxCallbackPanelSecurityGroups;
        protected ASPxLabel DxLabelListSecurityGroups;
        protected ASPxComboBox DxListSecurityGroups;
        protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewSecurityGroupMembership;
        protected DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel DxCallbackPanelSPGroups;
        protected ASPxLabel DxLabelListSPGroups;
        protected ASPxComboBox DxListSPGroups;
        protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewSPGroupMembership;
        protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewSCAdmins;
        protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewWAPolicies;

        public override string FeatureKey
        {
            get { return "SecurityAudit"; }
        }

        #region Properties

        /// <summary>
        /// Read-only to callers and null until BasePageLoad has called GetSessionData, so no
        /// handler that uses it may run before that point.
        /// </summary>
        protected internal SecurityAuditData SessionDataObject
        {
            get { return propSessionDataObject; }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Runs on every request. It fetches the session object, then either starts a new audit or
        /// binds the stored results, applies the tab visibility flags, and exports when the request
        /// only asks for a file.
        /// </summary>
        public override void BasePageLoad()
        {
            // Must come first, because every later step, the visibility flags included, reads
            // SessionDataObject.
            propSessionDataObject = GetSessionData();

            // Check if we have new auditing parameteres
            string auditType = GetParameter("AuditType");
            // An AuditType parameter marks a request for a fresh audit. Only then are the target
            // ids and section flags overwritten; otherwise the values from the previous request
            // stay in force.
            if (!string.IsNullOrEmpty(auditType))
            {
                SessionDataObject.AuditType = auditType;
                SessionDataObject.SiteGuid = GetGuidParameter("SiteGuid");
                SessionDataObject.WebGuid = GetGuidParameter("WebGuid");
                SessionDataObject.ListGuid = GetGuidParameter("ListGuid");
                SessionDataObject.DocGuid = GetGuidParameter("DocGuid");
                SessionDataObject.ItemID = GetIntParameter("ItemID");

                // Each flag drives one tab in SetAuditSectionVisibility: Sec the security settings
                // tab, Perm the roles tab, SGM security group membership, SPGM SharePoint group
                // membership, SCA site collection admins, WAP web application policies.
                SessionDataObject.ShowSitePermissions = GetBoolParameter("Sec");
                SessionDataObject.ShowPermissionLevels = GetBoolParameter("Perm");
                SessionDataObject.ShowSecurityGroups = GetBoolParameter("SGM"); 
                SessionDataObject.ShowSharePointGroups = GetBoolParameter("SPGM");
                SessionDataObject.ShowSiteCollectionAdmins = GetBoolParameter("SCA");
                SessionDataObject.ShowWebApplicationPolicies = GetBoolParameter("WAP");

                // The audit runs inside DoLongRunningOperation. This branch does not bind any
                // results to controls.
                ProcessAudit();
            }
            else
            {
                // Without new parameters, results are shown only for an audit marked complete.
                // "List" and "Item" share one loader, which checks AuditType again; any other
                // value leaves the controls unfilled.
                if (SessionDataObject.IsAuditComplete)
                {
                    if (SessionDataObject.AuditType.Equals("Web"))
                    {
                        LoadWebAuditResults();
                    }
                    else if (SessionDataObject.AuditType.Equals("List"))
                    {
                        LoadListItemAuditResults();
                    }
                    else if (SessionDataObject.AuditType.Equals("Item"))
                    {
                        LoadListItemAuditResults();
                    }
                }
            }

            // Runs on every path, so the tabs follow whatever flags the session object holds,
            // including those of a newly created object.
            SetAuditSectionVisibility();
            
            // Export-only requests reach this point after GetSessionData has already reprocessed
            // the audit and after any stored results were bound, so the grids the exporters read
            // are filled.
            if (ExportOnly)
            {
                ExportReport(ExportFormat);
            }
        }

        /// <summary>
        /// Each tab is looked up by Name in DxPageControlMain, and each one is paired with its own
        /// section flag from the session object.
        /// </summary>
        void SetAuditSectionVisibility()
        {
            SetAuditSectionTabVisibility(DxPageControlMain.TabPages.FindByName("DxTabPageSecuritySettings"), SessionDataObject.ShowSitePermissions);
            SetAuditSectionTabVisibility(DxPageControlMain.TabPages.FindByName("DxTabPageRoles"), SessionDataObject.ShowPermissionLevels);
            SetAuditSectionTabVisibility(DxPageControlMain.TabPages.FindByName("DxTabPageSecurityGroupMembership"), SessionDataObject.ShowSecurityGroups);
            SetAuditSectionTabVisibility(DxPageControlMain.TabPages.FindByName("DxTabPageSPGroupMembership"), SessionDataObject.ShowSharePointGroups);
            SetAuditSectionTabVisibility(DxPageControlMain.TabPages.FindByName("DxTabPageSCAdmins"), SessionDataObject.ShowSiteCollectionAdmins);
            SetAuditSectionTabVisibility(DxPageControlMain.TabPages.FindByName("DxTabPageWSPolicies"), SessionDataObject.ShowWebApplicationPolicies);
        }

        /// <summary>
        /// Enabled is set together with Visible, so a hidden tab is also disabled and not only left
        /// out of the layout.
        /// </summary>
        void SetAuditSectionTabVisibility(DevExpress.Web.ASPxTabControl.TabPage tabPage, bool visible)
        {
            tabPage.Visible = visible;
            tabPage.Enabled = visible;
        }

        /// <summary>
        /// Gets the audit object from session. When the session is empty or holds an object of
        /// another type, a new SecurityAuditData is created and saved at once, so later requests
        /// find the right type.
        /// </summary>
        SecurityAuditData GetSessionData()
        {
            SecurityAuditData auditData = null;

            try
            {
                object sessionDataObj = GetSessionState();
                if (sessionDataObj == null)
                {
                    auditData = new SecurityAuditData();
                    SaveSessionState(auditData);
                }
                else if (sessionDataObj is SecurityAuditData)
                {
                    auditData = (SecurityAuditData) sessionDataObj;
                    if (ExportOnly)
                    {
                        // For export-only requests the stored audit is run again on its saved
                        // parameters. This refreshes the results and clears the role and group
                        // selections before the file is built.
                        ProcessSessionDataObject(ref auditData);
                    }
                }
                else
                {
                    auditData = new SecurityAuditData();
                    SaveSessionState(auditData);
                }

                return auditData;
            }
            catch
            {
                // When exporting, errors reach the caller. Interactive pages instead fall back to
                // a fresh, empty audit object, which drops any earlier results.
                if (ExportOnly)
                {
                    throw;
                }

                auditData = new SecurityAuditData();
                SaveSessionState(auditData);
                return auditData;
            }
        }

        /// <summary>
        /// Fills the schedule popup defaults from the current feature and user. It relies on
        /// SetSessionReportValues having set ReportTitle first, because the title lines supply the
        /// schedule name and description.
        /// </summary>
        void InitScheduleProps()
        {
            CtrlFeatureSchedulerMain.HeaderText = CurrentUserFeature.Title;
            CtrlFeatureSchedulerMain.OwnerLogin = CurrentUser.Login;
            CtrlFeatureSchedulerMain.FeatureTitle = CurrentUserFeature.Title;
            CtrlFeatureSchedulerMain.Destination = CurrentAppManager.HostWeb.CurrentUser.Email;
            CtrlFeatureSchedulerMain.IsDestinationEmail = true;

            CtrlFeatureSchedulerMain.ScheduleName = CurrentUserFeature.Title;
            CtrlFeatureSchedulerMain.ScheduleDescription = string.Empty;

            //SecurityAudit has three line strings with line breaks
            var reportTitles = SessionDataObject.ReportTitle.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            if (reportTitles.Length > 0)
            {
                CtrlFeatureSchedulerMain.ScheduleName += " - " + reportTitles[0];

                if (reportTitles.Length > 1)
                {
                    CtrlFeatureSchedulerMain.ScheduleDescription = reportTitles[1];

                    if (reportTitles.Length > 2)
                    {
                        CtrlFeatureSchedulerMain.ScheduleDescription += " - " + reportTitles[2];
                    }
                }

            }

            // An export-all schedule replaces any description built from the title lines with the
            // fixed text "Export All".
            if (this.DxScheduleExportTypeHiddenField["ScheduleType"].ToString() == "ScheduleAll") // export all selected
            {
                CtrlFeatureSchedulerMain.ScheduleDescription = "Export All"; 
            }

            // Called last, so the scheduler control sees every property set above.
            CtrlFeatureSchedulerMain.LoadSchedules();
        }

        /// <summary>
        /// Fills the general and settings panels for a list or item audit, then binds all section
        /// grids, running under elevated SharePoint privileges.
        /// </summary>
        void LoadListItemAuditResults()
        {
            SPSecurity.RunWithElevatedPrivileges(() =>
                {
                    // Any exception in the block is swallowed, so a failure leaves the controls
                    // filled only up to the step that failed, and the page still renders.
                    try
                    {
                        // Only "List" takes this branch; every other AuditType, "Item" included,
                        // is shown with the item fields below.
                        if (SessionDataObject.AuditType.Equals("List"))
                        {
                            DxRoundPanelGeneral.HeaderImage.Url = SessionDataObject.WebIconUrl;

                            DxLabelListItemName.Text = "List Name:";
                            DxLabelListItemUrl.Text = "List Url:";
                            DxLabelListItemVersion.Text = "List Version:";

                            DxLinkListItemName.Text = SessionDataObject.ListTitle;
                            DxLinkListItemName.NavigateUrl = SessionDataObject.ListDefaultViewUrl;
                            DxLinkListItemUrl.Text = SessionDataObject.ListDefaultViewUrl;
                            DxLinkListItemUrl.NavigateUrl = SessionDataObject.ListDefaultViewUrl;
                            DxTextListItemVersion.Text = SessionDataObject.ListVersion.ToString();

                            // The site panels are hidden and the shared list/item panels are
                            // shown. The same labels serve both audit types, which is why their
                            // captions are set here.
                            PanelSiteGeneral.Visible = false;
                            PanelListItemGeneral.Visible = true;

                            DxLabelListItemInheritsSecurity.Text = "List Inherits Security:";
                            // When the list does not inherit, the inherit caption and link are
                            // cleared, so no values are left over from an earlier render.
                            if (SessionDataObject.ListInheritSecurity)
                            {
                                DxTextListItemInheritsSecurity.Text = "True";
                                DxLabelListItemInheritTitle.Text = "List Inherits Security From:";
                                DxTextListItemInheritTitle.Text = SessionDataObject.ListInheritSecurityTitle;
                                DxLinkListItemInheritUrl.Text = SessionDataObject.ListInheritSecurityUrl;
                                DxLinkListItemInheritUrl.NavigateUrl = SessionDataObject.ListInheritSecurityUrl;
                            }
                            else
                            {
                                DxTextListItemInheritsSecurity.Text = "False";
                                DxLabelListItemInheritTitle.Text = string.Empty;
                                DxTextListItemInheritTitle.Text = string.Empty;
                                DxLinkListItemInheritUrl.Text = string.Empty;
                                DxLinkListItemInheritUrl.NavigateUrl = string.Empty;
                            }
                        }
                        else
                        {
                            DxRoundPanelGeneral.HeaderImage.Url = SessionDataObject.WebIconUrl;

                            DxLabelListItemName.Text = "Item Name:";
                            DxLabelListItemUrl.Text = "Item Url:";
                            DxLabelListItemVersion.Text = "Item Version:";

                            DxLinkListItemName.Text = SessionDataObject.ItemTitle;
                            DxLinkListItemName.NavigateUrl = SessionDataObject.ItemUrl;
                            DxLinkListItemUrl.Text = SessionDataObject.ItemUrl;
                            DxLinkListItemUrl.NavigateUrl = SessionDataObject.ItemUrl;
                            DxTextListItemVersion.Text = SessionDataObject.ItemVersion.ToString();

                            PanelSiteGeneral.Visible = false;
                            PanelListItemGeneral.Visible = true;

                            DxLabelListItemInheritsSecurity.Text = "Item Inherits Security:";
                            if (SessionDataObject.ItemInheritSecurity)
                            {
                                DxTextListItemInheritsSecurity.Text = "True";
                                DxLabelListItemInheritTitle.Text = "Item Inherits Security From:";
                                DxTextListItemInheritTitle.Text = SessionDataObject.ItemInheritSecurityTitle;
                                DxLinkListItemInheritUrl.Text = SessionDataObject.ItemInheritSecurityUrl;
                                DxLinkListItemInheritUrl.NavigateUrl = SessionDataObject.ItemInheritSecurityUrl;
                            }
                            else
                            {
                                DxTextListItemInheritsSecurity.Text = "False";
                                DxLabelListItemInheritTitle.Text = string.Empty;
                                DxTextListItemInheritTitle.Text = string.Empty;
                                DxLinkListItemInheritUrl.Text = string.Empty;
                                DxLinkListItemInheritUrl.NavigateUrl = string.Empty;
                            }
                        }

                        // The settings panels are switched the same way as the general panels
                        // above, before the section grids are bound.
                        PanelSiteSettings.Visible = false;
                        PanelListItemSettings.Visible = true;

                        // Each loader binds one group of controls from tables already held in the
                        // session object; none of them queries SharePoint.
                        LoadSecurity();
                        LoadRoles();
                        LoadSecurityGroupMemberships();
                        LoadSharePointGroupMemberships();
                        LoadSiteCollectionAdmins();
                        LoadWebAppPolicies();
                    }
                    catch
                    {
                    }
                });            
        }

        /// <summary>
        /// Binds the three permission grids, puts the row count in each grid title, and sets the
        /// inner tab captions by fixed index 0, 1 and 2.
        /// </summary>
        void LoadSecurity()
        {
            // Users
            DxGridViewSecurityUsers.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewSecurityUsers.DataSource = SessionDataObject.DataTableSecurityUsers;
            DxGridViewSecurityUsers.DataBind();
            // The count is formatted with "N0" in the current culture; for example, 1234 rows
            // gives "Security Users (1,234)" under en-US.
            DxGridViewSecurityUsers.SettingsText.Title = "Security Users (" + SessionDataObject.DataTableSecurityUsers.Rows.Count.ToString("N0") + ")";
            DxPageControlSecurity.TabPages[0].Text = "Security Users";

            // Groups
            DxGridViewSecurityGroups.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewSecurityGroups.DataSource = SessionDataObject.DataTableSecurityGroups;
            DxGridViewSecurityGroups.DataBind();
            DxGridViewSecurityGroups.SettingsText.Title = "Security Groups (" + SessionDataObject.DataTableSecurityGroups.Rows.Count.ToString("N0") + ")";
            DxPageControlSecurity.TabPages[1].Text = "Security Groups";

            // SharePoint Groups
            DxGridViewSPGroups.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewSPGroups.DataSource = SessionDataObject.DataTableSharePointGroups;
            DxGridViewSPGroups.DataBind();
            DxGridViewSPGroups.SettingsText.Title = "SharePoint Groups (" + SessionDataObject.DataTableSharePointGroups.Rows.Count.ToString("N0") + ")";
            DxPageControlSecurity.TabPages[2].Text = "SharePoint Groups";
        }

        /// <summary>
        /// Refills the security group combo box and rebinds the member grid for the group stored as
        /// the current selection.
        /// </summary>
        void LoadSecurityGroupMemberships()
        {
            DxListSecurityGroups.Items.Clear();
            // The placeholder item has an empty value, so choosing it sends an empty parameter,
            // which the security group callback treats as clearing the selection.
            DxListSecurityGroups.Items.Add("---- Select Group ----",string.Empty);
            foreach (AuditSecurityGroup group in SessionDataObject.SecurityGroupsMembers)
            {
                // Item values are group logins, the same key that GetSecurityGroupByLogin resolves
                // in the callback.
                DxListSecurityGroups.Items.Add(group.Name, group.Login);
            }

            // With no selection the login is empty, so the title reads " Group Members".
            DxGridViewSecurityGroupMembership.SettingsText.EmptyDataRow = "No " + SessionDataObject.CurrentSelectedSecurityGroupLogin + " Group Members Found.";
            DxGridViewSecurityGroupMembership.SettingsText.Title = SessionDataObject.CurrentSelectedSecurityGroupLogin + " Group Members";

            DxGridViewSecurityGroupMembership.DataSource = SessionDataObject.DataTableCurrentSecurityGroupMembers;
            DxGridViewSecurityGroupMembership.DataBind();
        }

        /// <summary>
        /// Same pattern as the security groups, except that both the text and the value of each
        /// item are the group Name.
        /// </summary>
        void LoadSharePointGroupMemberships()
        {
            DxListSPGroups.Items.Clear();
            DxListSPGroups.Items.Add("---- Select Group ----", string.Empty);
            foreach (AuditSharePointGroup group in SessionDataObject.SharePointGroupsMembers)
            {
                DxListSPGroups.Items.Add(group.Name, group.Name);
            }

            // Titles come from the stored selected name; the grid shows the member table saved by
            // the SharePoint group callback, or no rows when it is null.
            DxGridViewSPGroupMembership.SettingsText.EmptyDataRow = "No " + SessionDataObject.CurrentSelectedSharePointGroupName + " Group Members Found.";
            DxGridViewSPGroupMembership.SettingsText.Title = SessionDataObject.CurrentSelectedSharePointGroupName + " Group Members";

            DxGridViewSPGroupMembership.DataSource = SessionDataObject.DataTableCurrentSPGroupMembers;
            DxGridViewSPGroupMembership.DataBind();
        }

        /// <summary>
        /// Lists the permission levels by DisplayName and rebinds the permission grid for the level
        /// selected earlier.
        /// </summary>
        void LoadRoles()
        {
            DxListRoles.Items.Clear();
            DxListRoles.Items.Add("---- Select Permission Level ----", string.Empty);
            foreach (DataRow dr in SessionDataObject.DataTableRoles.Rows)
            {
                // The value is the DisplayName, which the roles callback uses as the key into
                // web.RoleDefinitions.
                DxListRoles.Items.Add(dr["DisplayName"].ToString(), dr["DisplayName"]);
            }

            // Title format is "<name> - <description>"; with no selection the title is cleared.
            if (!SessionDataObject.CurrentSelectedRoleName.IsNullOrEmpty())
            { DxGridViewRoles.SettingsText.Title = string.Format("{0} - {1}", SessionDataObject.CurrentSelectedRoleName, SessionDataObject.CurrentSelectedRoleDescription); }
            else
            { DxGridViewRoles.SettingsText.Title = string.Empty; }

            DxGridViewRoles.DataSource = SessionDataObject.DataTableCurrentRolePermissions;
            DxGridViewRoles.DataBind();
        }

        void LoadSiteCollectionAdmins()
        {
            DxGridViewSCAdmins.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewSCAdmins.DataSource = SessionDataObject.DataTableSiteCollectionAdmins;
            DxGridViewSCAdmins.DataBind();
            DxGridViewSCAdmins.SettingsText.Title = "Site Collection Administrators (" + SessionDataObject.DataTableSiteCollectionAdmins.Rows.Count.ToString("N0") + ")";
        }

        void LoadWebAppPolicies()
        {
            DxGridViewWAPolicies.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewWAPolicies.DataSource = SessionDataObject.DataTableWebApplicationPolicies;
            DxGridViewWAPolicies.DataBind();
            DxGridViewWAPolicies.SettingsText.Title = "Web Application Policies (" + SessionDataObject.DataTableWebApplicationPolicies.Rows.Count.ToString("N0") + ")";
        }

        /// <summary>
        /// Fills the site panels from the web audit results and binds all section grids, under
        /// elevated privileges. Any exception is swallowed, as in the list/item loader.
        /// </summary>
        void LoadWebAuditResults()
        {
            SPSecurity.RunWithElevatedPrivileges(() =>
                {
                    try
                    {
                          DxRoundPanelGeneral.HeaderImage.Url = SessionDataObject.WebIconUrl;

                          DxLinkSiteName.Text = SessionDataObject.WebTitle;
                          DxLinkSiteName.NavigateUrl = SessionDataObject.WebUrl;
                          DxLinkSiteUrl.Text = SessionDataObject.WebUrl;
                          DxLinkSiteUrl.NavigateUrl = SessionDataObject.WebUrl;
                          DxTextSiteTemplate.Text = SessionDataObject.WebTypeName;
                          DxTextSitePrimaryOwnerName.Text = SessionDataObject.PrimaryOwnerTitle;
                          DxTextSitePrimaryOwnerLogin.Text = SessionDataObject.PrimaryOwnerLogin;
                          DxLinkSitePrimaryOwnerEmail.Text = SessionDataObject.PrimaryOwnerEmail;
                          // The email is prefixed with "mailto:" so the link opens a mail client;
                          // with an empty email the link is just "mailto:".
                          DxLinkSitePrimaryOwnerEmail.NavigateUrl = "mailto:" + SessionDataObject.PrimaryOwnerEmail;
                          DxTextSiteSecondaryOwnerName.Text = SessionDataObject.SecondaryOwnerTitle;
                          DxTextSiteSecondaryOwnerLogin.Text = SessionDataObject.SecondaryOwnerLogin;
                          DxLinkSiteSecondaryOwnerEmail.Text = SessionDataObject.SecondaryOwnerEmail;
                          DxLinkSiteSecondaryOwnerEmail.NavigateUrl = "mailto:" + SessionDataObject.SecondaryOwnerEmail;
                          PanelSiteGeneral.Visible = true;
                          PanelListItemGeneral.Visible = false;
                          
                          // Unique role assignments mean the site does not inherit security, so
                          // the "inherits from" caption and link are cleared.
                          if (SessionDataObject.HasUniqueRoleAssingments)
                          {
                              DxTextInheritSecurity.Text = "False";
                              DxLabelSiteInheritTitle.Text = string.Empty;
                              DxTextSiteInheritTitle.Text = string.Empty;
                              DxLinkSiteInheritUrl.Text = string.Empty;
                              DxLinkSiteInheritUrl.NavigateUrl = string.Empty;
                          }
                          else
                          {
                              DxTextInheritSecurity.Text = "True";
                              DxLabelSiteInheritTitle.Text = "Site Inherits Security From:";
                              DxTextSiteInheritTitle.Text = SessionDataObject.InheritSecuritySiteTitle;
                              DxLinkSiteInheritUrl.Text = SessionDataObject.InheritSecuritySiteUrl;
                              DxLinkSiteInheritUrl.NavigateUrl = SessionDataObject.InheritSecuritySiteUrl;
                          }
                          
                          // Inherit Permissions shows the negated flag: a site with no unique role
                          // definitions shows "True".
                          DxTextInheritPermissions.Text = (!SessionDataObject.HasUniqueRoleDefinitions).ToString();
                          DxTextAnonymousAccess.Text = SessionDataObject.AnonymousAccessEnabled.ToString();
                          
                          // Total, inheriting and unique counts are shown side by side, each
                          // formatted with "N0" separators.
                          DxTextTotalListsCount.Text = SessionDataObject.TotalListCount.ToString("N0");
                          DxTextTotalListsInheritCount.Text = SessionDataObject.TotalListInheritCount.ToString("N0");
                          DxTextTotalListsUniqueCount.Text = SessionDataObject.TotalListUniqueCount.ToString("N0");
                          
                          DxTextTotalSubSitesCount.Text = SessionDataObject.TotalSubSitesCount.ToString("N0");
                          DxTextTotalSubSitesInheritCount.Text = SessionDataObject.TotalSubSitesInheritCount.ToString("N0");
                          DxTextTotalSubSitesUniqueCount.Text = SessionDataObject.TotalSubSitesUniqueCount.ToString("N0");
                          PanelSiteSettings.Visible = true;
                          PanelListItemSettings.Visible = false;

                          LoadSecurity();
                          LoadRoles();
                          LoadSecurityGroupMemberships();
                          LoadSharePointGroupMemberships();
                          LoadSiteCollectionAdmins();
                          LoadWebAppPolicies();
                    }
                    catch
                    {
                    }
                });            
        }

        /// <summary>
        /// Starts a new audit. The processing message is stored in the session object, and the work
        /// runs in a delegate passed to DoLongRunningOperation along with the URL-encoded report
        /// URL.
        /// </summary>
        void ProcessAudit()
        {
            SessionDataObject.ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(CurrentUserFeature.Title);

            DoLongRunningOperation(SessionDataObject.ProcessLeadingHtml, SessionDataObject.ProcessTrailingHtml,
                Microsoft.SharePoint.Utilities.SPEncode.UrlEncodeAsUrl(CurrentUserFeature.ReportUrl), true,
                () =>
                    {
                        // The results are saved only after processing, so the session holds the
                        // completed audit together with the cleared selections.
                        ProcessSessionDataObject(ref propSessionDataObject);
                        SaveSessionState(SessionDataObject);
                    });
        }

        /// <summary>
        /// Clears every stored role and group selection, then runs the audit matching AuditType. An
        /// unrecognised type clears the selections but processes nothing.
        /// </summary>
        void ProcessSessionDataObject(ref SecurityAuditData securityAuditData)
        {
            // Selections from an earlier audit would refer to roles or groups that may not exist
            // in the new results, so they are reset before processing.
            securityAuditData.CurrentSelectedSecurityGroupLogin = string.Empty;
            securityAuditData.CurrentSelectedSharePointGroupName = string.Empty;
            securityAuditData.DataTableCurrentSecurityGroupMembers = null;
            securityAuditData.DataTableCurrentSPGroupMembers = null;
            securityAuditData.CurrentSelectedRoleName = string.Empty;
            securityAuditData.CurrentSelectedRoleDescription = string.Empty;
            securityAuditData.DataTableCurrentRolePermissions = null;

            if (securityAuditData.AuditType.Equals("Web"))
            {
                securityAuditData.ProcessWebAudit(CurrentSecurityManager, CurrentAppManager);
            }
            else if (securityAuditData.AuditType.Equals("List"))
            {
                securityAuditData.ProcessListAudit(CurrentSecurityManager, CurrentAppManager);
            }
            else  if (securityAuditData.AuditType.Equals("Item"))
            {
                securityAuditData.ProcessItemAudit(CurrentSecurityManager, CurrentAppManager);
            }
        }

        /// <summary>
        /// Handles a permission level choice. It looks up the role on the audited web, binds its
        /// permissions sorted by name, and stores the selection so later loads show the same grid.
        /// </summary>
        protected void DxCallbackPanelRoles_Callback(object sender, DevExpress.Web.ASPxClasses.CallbackEventArgsBase e)
        {
            string roleName = string.Empty;
            string roleDescription = string.Empty;
            DataTable tablePermissions = null;

            var paramString = e.Parameter;
            if (!string.IsNullOrEmpty(paramString))
            {
                SPWeb web = null;

                // Only the web lookup runs elevated; the role lookup and the table build below run
                // under the caller's context, using the web object returned here.
                SPSecurity.RunWithElevatedPrivileges(() =>
                    {
                        web = this.CurrentAppManager.GetCacheWeb(this.SessionDataObject.SiteGuid, this.SessionDataObject.WebGuid);
                    });

                if (web != null)
                {
                    SPRoleDefinition role = null;
                    // A name that is not found raises SPException, which is caught so that it
                    // counts as no role.
                    try
                    { role = web.RoleDefinitions[paramString]; }
                    catch (SPException)
                    { }

                    if (role != null)
                    {
                        var roleDefinitionData = new RoleDefinitionData(role);
                        roleName = paramString;
                        roleDescription = role.Description;
                        tablePermissions = SessionDataObject.GetRolePermissionsDataTable(roleDefinitionData);
                    }
                }
            }
            
            // The title is set only when a role was found; an empty or unknown name clears the
            // title and binds a null data source.
            if (!string.IsNullOrEmpty(roleName))
            {
                DxGridViewRoles.SettingsText.Title = string.Format("{0} - {1}", roleName, roleDescription);
            }
            else
            {
                DxGridViewRoles.SettingsText.Title = string.Empty;
            }

            DxGridViewRoles.DataSource = tablePermissions;
            DxGridViewRoles.DataBind();
            // Sorting is applied after DataBind, ascending on the PermissionName column.
            DxGridViewRoles.SortBy(DxGridViewRoles.Columns["PermissionName"], ColumnSortOrder.Ascending);

            SessionDataObject.CurrentSelectedRoleName = roleName;
            SessionDataObject.CurrentSelectedRoleDescription = roleDescription;
            // An empty DataTable is stored in place of null, so the session always holds a table
            // for this selection.
            SessionDataObject.DataTableCurrentRolePermissions = tablePermissions ?? new DataTable();

            SaveSessionState(SessionDataObject);
        }

        /// <summary>
        /// Handles a security group choice by login, stores the group's member table as the current
        /// selection, and saves the session on every path.
        /// </summary>
        protected void DxCallbackPanelSecurityGroups_Callback(object sender, DevExpress.Web.ASPxClasses.CallbackEventArgsBase e)
        {
            string paramString = e.Parameter;
            // An empty parameter only resets the session selection; the grid is not rebound during
            // this callback.
            if (paramString == null || paramString.Length == 0)
            {
                SessionDataObject.CurrentSelectedSecurityGroupLogin = string.Empty;
                SessionDataObject.DataTableCurrentSecurityGroupMembers = null;
            }
            else
            {
                // An unknown login is handled the same way as an empty one, except that the grid
                // below is rebound with no rows.
                AuditSecurityGroup group = SessionDataObject.GetSecurityGroupByLogin(paramString);
                if (group == null)
                {
                    SessionDataObject.CurrentSelectedSecurityGroupLogin = string.Empty;
                    SessionDataObject.DataTableCurrentSecurityGroupMembers = null;
                }
                else
                {
                    SessionDataObject.CurrentSelectedSecurityGroupLogin = paramString;
                    SessionDataObject.DataTableCurrentSecurityGroupMembers = group.DataTableMembers;
                }

                // For example, the login "DOMAIN\Staff" gives the empty-row text "No DOMAIN\Staff
                // Group Members Found."; a login not found gives "No  Group Members Found.".
                DxGridViewSecurityGroupMembership.SettingsText.EmptyDataRow = string.Format("No {0} Group Members Found.", SessionDataObject.CurrentSelectedSecurityGroupLogin);
                DxGridViewSecurityGroupMembership.SettingsText.Title = string.Format("{0} Group Members", SessionDataObject.CurrentSelectedSecurityGroupLogin);

                DxGridViewSecurityGroupMembership.DataSource = SessionDataObject.DataTableCurrentSecurityGroupMembers;
                DxGridViewSecurityGroupMembership.DataBind();
            }

            SaveSessionState(SessionDataObject);
        }

        /// <summary>
        /// Handles a SharePoint group choice by name, in the same way as the security group
        /// callback.
        /// </summary>
        protected void DxCallbackPanelSPGroups_Callback(object sender, DevExpress.Web.ASPxClasses.CallbackEventArgsBase e)
        {
            string paramString = e.Parameter;
            if (paramString == null || paramString.Length == 0)
            {
                // Here the stored name is the parameter itself, null or empty, and not
                // string.Empty.
                SessionDataObject.CurrentSelectedSharePointGroupName = paramString;
                SessionDataObject.DataTableCurrentSPGroupMembers = null;
            }
            else
            {
                AuditSharePointGroup group = SessionDataObject.GetSharePointGroupName(paramString);
                if (group == null)
                {
                    // Unlike the security group handler, the requested name is kept even when no
                    // group matches, so the grid title still names it.
                    SessionDataObject.CurrentSelectedSharePointGroupName = paramString;
                    SessionDataObject.DataTableCurrentSPGroupMembers = null;
                }
                else
                {
                    SessionDataObject.CurrentSelectedSharePointGroupName = paramString;
                    SessionDataObject.DataTableCurrentSPGroupMembers = group.DataTableMembers;
                }

                DxGridViewSPGroupMembership.SettingsText.EmptyDataRow = "No " + SessionDataObject.CurrentSelectedSharePointGroupName + " Group Members Found.";
                DxGridViewSPGroupMembership.SettingsText.Title = SessionDataObject.CurrentSelectedSharePointGroupName + " Group Members";

                DxGridViewSPGroupMembership.DataSource = SessionDataObject.DataTableCurrentSPGroupMembers;
                DxGridViewSPGroupMembership.DataBind();
            }

            SaveSessionState(SessionDataObject);
        }

        /// <summary>
        /// Maps the toolbar button to an export format, records the active report in the session,
        /// and then exports.
        /// </summary>
        protected void DxToolbarSite_ItemClick(object source, DevExpress.Web.ASPxMenu.MenuItemEventArgs e)
        {
            ReportExportFormat exportFormat;
            switch (e.Item.Name)
            {
                case "ExportCSV":
                    exportFormat = ReportExportFormat.CSV;
                    break;
                case "ExportPDF":
                    exportFormat = ReportExportFormat.PDF;
                    break;
                case "ExportRTF":
                    exportFormat = ReportExportFormat.RTF;
                    break;
                case "ExportXLS":
                    exportFormat = ReportExportFormat.XLS;
                    break;
                case "ExportAll":
                    exportFormat = ReportExportFormat.ExportAll;
                    break;
                default:
                    // Any button not listed stops the request with an exception.
                    throw new ArgumentException("The toolbar button is unknown.");
            }

            // Must run before the export, since ExportXtraReport chooses its grid by the
            // ReportName set here.
            SetSessionReportValues();
            ExportReport(exportFormat);
        }

        /// <summary>
        /// Derives the report name and title from the active tabs and the current combo box
        /// selections, then saves them to the session for the exporters and the scheduler.
        /// </summary>
        void SetSessionReportValues()
        {
            string auditName;
            switch (SessionDataObject.AuditType)
            {
                case "Web":
                    auditName = "Site Audit";
                    break;
                case "List":
                    auditName = "List Audit";
                    break;
                case "Item":
                    auditName = "Item Audit";
                    break;
                default:
                    // An audit type other than Web, List or Item raises an exception, so no report
                    // values are saved.
                    throw new NotImplementedException(string.Format("Unexpected AuditType value '{0}'", SessionDataObject.AuditType));
            }

            // Set Report Name
            SessionDataObject.ReportName = DxPageControlMain.ActiveTabPage.Name;
            // Set Report Title
            SessionDataObject.ReportTitle = string.Format("{0}{1}{2}", auditName, Environment.NewLine, DxPageControlMain.ActiveTabPage.Text);

            // For the security settings tab, the inner tab's Name becomes the report name, for
            // example "DxTabPageSecurityUsers", and the title gets a third line such as "Site
            // Audit / Security Settings / Security Users".
            if ("DxTabPageSecuritySettings" == SessionDataObject.ReportName)
            {
                SessionDataObject.ReportName = DxPageControlSecurity.ActiveTabPage.Name;
                SessionDataObject.ReportTitle += Environment.NewLine + DxPageControlSecurity.ActiveTabPage.Text;
            }
            else if ("DxTabPageRoles" == SessionDataObject.ReportName)
            {
                // The combo box's selected value becomes the third title line; the admins and
                // policies tabs keep a two-line title.
                SessionDataObject.ReportTitle += Environment.NewLine + DxListRoles.GetSelectedStringValue();
            }
            else if ("DxTabPageSecurityGroupMembership" == SessionDataObject.ReportName)
            {
                SessionDataObject.ReportTitle += Environment.NewLine + DxListSecurityGroups.GetSelectedStringValue();
            }
            else if ("DxTabPageSPGroupMembership" == SessionDataObject.ReportName)
            {
                SessionDataObject.ReportTitle += Environment.NewLine + DxListSPGroups.GetSelectedStringValue();
            }

            SaveSessionState(SessionDataObject);
        }

        /// <summary>
        /// CSV, PDF, RTF and XLS go through the grid-based report; ExportAll builds one PDF from
        /// XML; any other value raises an exception.
        /// </summary>
        void ExportReport(ReportExportFormat exportFormat)
        {
            if (exportFormat == ReportExportFormat.CSV
                || exportFormat == ReportExportFormat.PDF
                || exportFormat == ReportExportFormat.RTF
                || exportFormat == ReportExportFormat.XLS)
            {
                ExportXtraReport(exportFormat);
            }
            else if (exportFormat == ReportExportFormat.ExportAll)
            {
                ExportExportAllReport();
            }
            else
            {
                throw new NotImplementedException(string.Format("Unknown export format '{0}'", exportFormat.ToString()));
            }
        }

        /// <summary>
        /// Builds one PDF that covers the whole audit by turning the session data's XML with an
        /// embedded XSL stylesheet, then sends it to the client.
        /// </summary>
        void ExportExportAllReport()
        {
            // Called before any ibex4 object is created.
            Common.SetIbexRuntimeKey();

            SPSecurity.RunWithElevatedPrivileges(() =>
                {
                    // The stylesheet is read from a manifest resource by its full name, which must
                    // match the resource embedded in this assembly.
                    using (System.IO.Stream xsltStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("FENSAREX.SharePoint.WebApp.SPEM.XMLReports.SecurityAudit.xsl"))
                    using (System.IO.MemoryStream xmlStream = new System.IO.MemoryStream())
                    using (System.IO.MemoryStream responseStream = new System.IO.MemoryStream())
                    {
                        var xml = SessionDataObject.GetXmlData(CurrentUser);
                        xml.Save(xmlStream);
                        // Rewound after Save, so generate reads the XML from its start.
                        xmlStream.Position = 0;

                        ibex4.FODocument doc = new ibex4.FODocument();
                        // Transforms the XML through the stylesheet and writes the output into
                        // responseStream.
                        doc.generate(xmlStream, xsltStream, responseStream, false);

                        string fileName = Common.GetExportFileNameWithoutExtension(CurrentUserFeature.Title);
                        // The format name passed is "PDF", whatever the button, since this path
                        // produces only PDF.
                        Page.SendFileToClient(ReportExportFormat.PDF.ToString(), fileName, responseStream);
                    }
                });
        }

        /// <summary>
        /// Builds a report from one grid. The audit type picks the header block, and the saved
        /// ReportName picks the grid, hidden link columns, added columns and column widths.
        /// </summary>
        void ExportXtraReport(ReportExportFormat exportFormat)
        {
            XtraReportGenerator xtraReportGenerator = new XtraReportGenerator(exportFormat, CurrentUserFeature.Title, string.Empty);

            // An AuditType other than Web, List or Item leaves CenterHeaderData unset.
            switch (SessionDataObject.AuditType)
            {
                case "Web":
                    xtraReportGenerator.CenterHeaderData = GetSiteAuditCenterHeaderData();
                    break;
                case "List":
                    xtraReportGenerator.CenterHeaderData = GetListAuditCenterHeaderData();
                    break;
                case "Item":
                    xtraReportGenerator.CenterHeaderData = GetItemAuditCenterHeaderData();
                    break;
            }

            xtraReportGenerator.ReportTitle = SessionDataObject.ReportTitle;

            // Each case name must equal a tab Name recorded by SetSessionReportValues; an unlisted
            // name raises an exception.
            switch (SessionDataObject.ReportName)
            {
                case "DxTabPageSecurityUsers":
                    xtraReportGenerator.SetExportGridView(DxGridViewSecurityUsers);
                    // URL columns are hidden, and the account and permission columns are added at
                    // positions 0 and 2 with the captions of the grid's own columns.
                    xtraReportGenerator.HiddenGridViewColumnNames.Add("EditUserUrl");
                    xtraReportGenerator.HiddenGridViewColumnNames.Add("ViewUserUrl");
                    xtraReportGenerator.HiddenGridViewColumnNames.Add("EditPermissionsUrl");
                    xtraReportGenerator.AddedGridViewColumns.Add("AccountName", DxGridViewSecurityUsers.Columns["Account Name"].Caption, 0);
                    xtraReportGenerator.AddedGridViewColumns.Add("Permissions", DxGridViewSecurityUsers.Columns["Permissions"].Caption, 2);
                    break;
                case "DxTabPageSecurityGroups":
                    xtraReportGenerator.SetExportGridView(DxGridViewSecurityGroups);
                    xtraReportGenerator.HiddenGridViewColumnNames.Add("EditUserUrl");
                    xtraReportGenerator.HiddenGridViewColumnNames.Add("ViewUserUrl");
                    xtraReportGenerator.HiddenGridViewColumnNames.Add("EditPermissionsUrl");
                    xtraReportGenerator.AddedGridViewColumns.Add("AccountName", DxGridViewSecurityGroups.Columns["Account Name"].Caption, 0);
                    xtraReportGenerator.AddedGridViewColumns.Add("Permissions", DxGridViewSecurityGroups.Columns["Permissions"].Caption, 2);
                    break;
                case "DxTabPageSPGroups":
                    xtraReportGenerator.SetExportGridView(DxGridViewSPGroups);
                    xtraReportGenerator.HiddenGridViewColumnNames.Add("EditSettingUrl");
                    xtraReportGenerator.HiddenGridViewColumnNames.Add("ViewMembersUrl");
                    xtraReportGenerator.HiddenGridViewColumnNames.Add("EditPermissionsUrl");
                    xtraReportGenerator.AddedGridViewColumns.Add("DisplayName", DxGridViewSPGroups.Columns["Display Name"].Caption, 0);
                    xtraReportGenerator.AddedGridViewColumns.Add("Permissions", DxGridViewSPGroups.Columns["Permissions"].Caption, 1);
                    break;
                case "DxTabPageRoles":
                    xtraReportGenerator.SetExportGridView(DxGridViewRoles);
                    xtraReportGenerator.HiddenGridViewColumnNames.Add("EditSettingUrl");
                    // Widths are given per field name: 250 for the description, 50 for the type.
                    xtraReportGenerator.CustomColumnWidths.Add("PermissionDescription", 250);
                    xtraReportGenerator.CustomColumnWidths.Add("PermissionType", 50);
                    break;
                case "DxTabPageSecurityGroupMembership":
                    xtraReportGenerator.SetExportGridView(DxGridViewSecurityGroupMembership);
                    break;
                case "DxTabPageSPGroupMembership":
                    xtraReportGenerator.SetExportGridView(DxGridViewSPGroupMembership);
                    xtraReportGenerator.HiddenGridViewColumnNames.Add("EditUserUrl");
                    xtraReportGenerator.HiddenGridViewColumnNames.Add("ViewUserUrl");
                    xtraReportGenerator.AddedGridViewColumns.Add("AccountName", DxGridViewSPGroupMembership.Columns["Account Name"].Caption, 0);
                    break;
                case "DxTabPageSCAdmins":
                    xtraReportGenerator.SetExportGridView(DxGridViewSCAdmins);
                    xtraReportGenerator.HiddenGridViewColumnNames.Add("ImageUrl");
                    break;
                case "DxTabPageWSPolicies":
                    xtraReportGenerator.SetExportGridView(DxGridViewWAPolicies);
                    xtraReportGenerator.HiddenGridViewColumnNames.Add("ImageUrl");
                    break;
                default:
                    throw new NotImplementedException(string.Format("ExportReport: unknown ReportName '{0}'", SessionDataObject.ReportName));
            }

            xtraReportGenerator.Generate();
        }

        /// <summary>
        /// Reads the site header values back from the bound controls, so the web loader must have
        /// filled them during this request.
        /// </summary>
        List<KeyValuePair<string, string>> GetSiteAuditCenterHeaderData()
        {
            var list = new List<KeyValuePair<string, string>>();

            list.Add("Site Name:", DxLinkSiteName.Text);
            list.Add("Site URL:", DxLinkSiteUrl.NavigateUrl);
            list.Add("Site Template:", DxTextSiteTemplate.Text);

            // Name and login are joined with no separator, exactly as the two labels hold them.
            list.Add("Primary Owner:", DxTextSitePrimaryOwnerName.Text + DxTextSitePrimaryOwnerLogin.Text);

            string secondOwner = string.Empty;
            // The secondary owner entry is empty unless a name is present; the login alone is
            // never shown.
            if (!DxTextSiteSecondaryOwnerName.Text.IsNullOrEmpty())
            { secondOwner = DxTextSiteSecondaryOwnerName.Text + DxTextSiteSecondaryOwnerLogin.Text; }
            list.Add("Secondary Owner:", secondOwner);

            return list;
        }

        /// <summary>
        /// Header rows for a list audit, read from the shared list/item controls filled earlier in
        /// the request.
        /// </summary>
        List<KeyValuePair<string, string>> GetListAuditCenterHeaderData()
        {
            var list = new List<KeyValuePair<string, string>>();

            list.Add("List Name:", DxLinkListItemName.Text);
            list.Add("List URL:", DxLinkListItemUrl.NavigateUrl);
            list.Add("List Version:", DxTextListItemVersion.Text);

            // For a list with unique security, "From:" shows "N/A" in place of a source title.
            if (SessionDataObject.ListInheritSecurity)
            {
                list.Add("List Security:", "Inherited");
                list.Add("From:", DxTextListItemInheritTitle.Text);
            }
            else
            {
                list.Add("List Security:", "Unique");
                list.Add("From:", "N/A");
            }
            
            return list;
        }

        /// <summary>
        /// Same layout as the list header, using the item's own inherit flag.
        /// </summary>
        List<KeyValuePair<string, string>> GetItemAuditCenterHeaderData()
        {
            var list = new List<KeyValuePair<string, string>>();

            list.Add("Item Name:", DxLinkListItemName.Text);
            list.Add("Item URL:", DxLinkListItemUrl.NavigateUrl);
            list.Add("Item Version:", DxTextListItemVersion.Text);

            if (SessionDataObject.ItemInheritSecurity)
            {
                list.Add("Item Security:", "Inherited");
                list.Add("From:", DxTextListItemInheritTitle.Text);
            }
            else
            {
                list.Add("Item Security:", "Unique");
                list.Add("From:", "N/A");
            }

            return list;
        }

        /// <summary>
        /// Order matters: SetSessionReportValues sets ReportTitle, which InitScheduleProps then
        /// splits to name and describe the schedule.
        /// </summary>
        protected void DxPopupWindowSchedule_WindowCallback(object source, DevExpress.Web.ASPxPopupControl.PopupWindowCallbackArgs e)
        {
            SetSessionReportValues();

            InitScheduleProps();
        }

        /// <summary>
        /// Saves a schedule for the current report. It ties the schedule to a report session
        /// created from this user's current session and sets its owner, destination and format.
        /// </summary>
        protected void DxButtonScheduleSave_Click(object sender, EventArgs e)
        {
            // Process is called with the current user's login to get the report session id stored
            // on the schedule.
            var reportSessionId = Process.CreateScheduleSessionFromExistingSession(CurrentUser.Login);

            var oSchedule = CtrlFeatureSchedulerMain.GetSchedule();

            var feature = new ExtendedFeatureSchedule();
            feature.DestinationAddress = CtrlFeatureSchedulerMain.Destination;
            feature.FeatureId = CurrentUserFeature.FeatureID;
            feature.Owner = CurrentUser.Login;

            feature.ReportSessionId = reportSessionId;
            feature.Schedule = oSchedule;

            // The hidden field is checked for null first; only "ScheduleAll" sets ExportAll, and
            // otherwise ReportFormat is left as the new object has it.
            if (this.DxScheduleExportTypeHiddenField.Get("ScheduleType") != null  && this.DxScheduleExportTypeHiddenField.Get("ScheduleType").ToString() == "ScheduleAll")  // export all selected
            { feature.ReportFormat = ReportExportFormat.ExportAll; }

            // The destination type follows the scheduler control: email when IsDestinationEmail is
            // set, otherwise a document library.
            if (CtrlFeatureSchedulerMain.IsDestinationEmail)
            { feature.DestinationType = FeatureScheduleDestinationType.Email; }
            else
            { feature.DestinationType = FeatureScheduleDestinationType.DocumentLibrary; }

            Process.SaveFeatureSchedule(feature);

            // Set after saving, so the popup does not open on the next page load.
            DxPopupWindowSchedule.ShowOnPageLoad = false;
        }
        #endregion
    }
}
