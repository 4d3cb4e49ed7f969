/*
 * Code-behind for a security audit page. The user picks a site or web in a scope tree, the page
 * lists that web's lists and libraries in a grid, and picking a list shows its folders and items
 * in a tree list that can be filtered by unique or inherited security. Page state lives in a
 * session data object: BasePageLoad fetches it and rebinds the grid and tree list from it on every
 * request, and each callback branch that changes it saves it back. The main callback runs with
 * elevated privileges and chooses its action from the first semicolon-separated token of its
 * parameter. Every audit link on the page gets query parameters taken from six section checkboxes,
 * and the site toolbar can export the active tab.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using DevExpress.Web.ASPxCallbackPanel;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxMenu;
using DevExpress.Web.ASPxTabControl;
using DevExpress.Web.ASPxTreeList;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    /// <summary>
    /// Security audit class.
    /// </summary>
    public class SecurityAudit : FeatureBasePage
    {
        #region Global Variables

        /// <summary>
        /// Session Data Object 
        /// </summary>
        private Session.SecurityAuditData propSessionDataObject;

        /// <summary>
        /// DxRoundPanelAuditSections Control
        /// </summary>
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelAuditSections;

        /// <summary>
        /// DxLabelAuditSection Control
        /// </summary>
        protected ASPxLabel DxLabelAuditSection;

        /// <summary>
        /// DxAuditSectionSecuritySettingsCheckBox Control
        /// </summary>
        protected ASPxCheckBox DxAuditSectionSecuritySettingsCheckBox;

        /// <summary>
        /// DxAuditSectionPermissionLevelsCheckBox Control
        /// </summary>
        protected ASPxCheckBox DxAuditSectionPermissionLevelsCheckBox;

        /// <summary>
        /// DxAuditSectionSecurityGroupMembershipCheckBox Control
        /// </summary>
        protected ASPxCheckBox DxAuditSectionSecurityGroupMembershipCheckBox;

        /// <summary>
        /// DxAuditSectionSharePointGroupMembershipCheckBox Control
        /// </summary>
        protected ASPxCheckBox DxAuditSectionSharePointGroupMembershipCheckBox;

        /// <summary>
        /// DxAuditSectionSiteCollectionAdministratorsCheckBox Control
        /// </summary>
        protected ASPxCheckBox DxAuditSectionSiteCollectionAdministratorsCheckBox;

        /// <summary>
        /// DxAuditSectionWebApplicationPoliciesCheckBox Control
        /// </summary>
        protected ASPxCheckBox DxAuditSectionWebApplicationPoliciesCheckBox;

        /// <summary>
        /// FarmTree Control
        /// </summary>
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelFarmTree;

        /// <summary>
        /// The scope selection tree view
        /// </summary>
        protected global::FENSAREX.SharePoint.WebApp.SPEM.Controls.ScopeSelectionTreeView.CtrlScopeSelectionTreeView ScopeSelectionTreeView;

        /// <summary>
        /// DxCallbackPanelMain Control
        /// </summary>
        protected ASPxCallbackPanel DxCallbackPanelMain;

        /// <summary>
        /// PanelNoSite Control
        /// </summary>
        protected System.Web.UI.WebControls.Panel PanelNoSite;

        /// <summary>
        /// DxRoundPanelNoSite Control
        /// </summary>
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelNoSite;

        /// <summary>
        /// PanelSite Control
        /// </summary>
        protected System.Web.UI.WebControls.Panel PanelSite;

        /// <summary>
        /// DxToolbarSite Control
        /// </summary>
        protected ASPxMenu DxToolbarSite;

        /// <summary>
        /// DxRoundPanelSite Control
        /// </summary>
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelSite;

        /// <summary>
        /// DxImageSiteIcon Control
        /// </summary>
        protected ASPxImage DxImageSiteIcon;

        /// <summary>
        /// DxLinkSiteName Control
        /// </summary>
        protected ASPxHyperLink DxLinkSiteName;

        /// <summary>
        /// DxLinkSiteUrl Control
        /// </summary>
        protected ASPxHyperLink DxLinkSiteUrl;

        /// <summary>
        /// DxPageControlMain Control
        /// </summary>
        protected ASPxPageControl DxPageControlMain;

        /// <summary>
        /// DxGridViewSiteLists Control
        /// </summary>
        protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewSiteLists;

        /// <summary>
        /// ButtonViewListItems Custom Command Button
        /// </summary>
        protected DevExpress.Web.ASPxGridView.GridViewCommandColumnCustomButton ButtonViewListItems;

        /// <summary>
        /// DxMenuListItems Control
        /// </summary>
        protected ASPxMenu DxMenuListItems;

        /// <summary>
        /// DxTreeListItems Control
        /// </summary>
        protected ASPxTreeList DxTreeListItems;

        #endregion Global Variables

        #region Feature Settings

        #region Base

        /// <summary>
        /// Gets the key value for this feature.
        /// </summary>
        /// <value>The key value for this feature.</value>
        public override string FeatureKey => "SecurityAudit";

        /// <summary>
        /// Initializes all fields and property values that require
        /// initialization before the <see cref="E:System.Web.UI.Page.Init"/> event for
        /// a .aspx file (page) run.
        /// </summary>
        public SecurityAudit()
            : base(false, false, true)
        { }

        #endregion Base

        #region Session Data

        /// <summary>
        /// Gets page session data.
        /// </summary>
        /// <value>The session data.</value>
        protected internal Session.SecurityAuditData SessionDataObject => propSessionDataObject;

        #endregion Session Data

        #endregion Feature Settings

        #region General Methods & Functions
        #region Scopes Helper Methods

        /// <summary>
        /// Appends one query parameter per audit section checkbox, each holding the checkbox's
        /// Checked value as "True" or "False". For example, with only the first box checked,
        /// "...&amp;WebGuid=x" becomes
        /// "...&amp;WebGuid=x&amp;Sec=True&amp;Perm=False&amp;SGM=False&amp;SPGM=False&amp;SCA=False&amp;WAP=False".
        /// </summary>
        private string AddAuditSectionsSelectionUrlParameters(string currentUrl)
        {
            StringBuilder additionUrl = new StringBuilder(currentUrl);

            // Each parameter is appended only when its "&name=" text is absent, so calling this
            // again on the same URL adds nothing. A value already in the URL keeps what it had,
            // even if the checkbox has changed since.
            if (!currentUrl.Contains("&Sec=")) additionUrl.Append("&Sec=" + this.DxAuditSectionSecuritySettingsCheckBox.Checked.ToString());
            if (!currentUrl.Contains("&Perm=")) additionUrl.Append("&Perm=" + this.DxAuditSectionPermissionLevelsCheckBox.Checked.ToString());
            if (!currentUrl.Contains("&SGM=")) additionUrl.Append("&SGM=" + this.DxAuditSectionSecurityGroupMembershipCheckBox.Checked.ToString());
            if (!currentUrl.Contains("&SPGM=")) additionUrl.Append("&SPGM=" + this.DxAuditSectionSharePointGroupMembershipCheckBox.Checked.ToString());
            if (!currentUrl.Contains("&SCA=")) additionUrl.Append("&SCA=" + this.DxAuditSectionSiteCollectionAdministratorsCheckBox.Checked.ToString());
            if (!currentUrl.Contains("&WAP=")) additionUrl.Append("&WAP=" + this.DxAuditSectionWebApplicationPoliciesCheckBox.Checked.ToString());

            return additionUrl.ToString();
        }

        #endregion Scopes Helper Methods

        #region BasePage Methods

        /// <summary>
        /// Does page Init events.
        /// </summary>
        public override void BasePageLoad()
        {
            // Must run before the steps below, which all read SessionDataObject through this
            // field.
            this.propSessionDataObject = this.GetSessionData();

            // The tree control gets the same application manager, user and feature objects that
            // this page uses.
            this.ScopeSelectionTreeView.ApplicationManager = this.CurrentAppManager;
            this.ScopeSelectionTreeView.User = this.CurrentUser;
            this.ScopeSelectionTreeView.UserFeature = this.CurrentUserFeature;

            // On the first request no site is chosen yet, so only the placeholder panel is shown.
            if (!this.IsPostBack)
            {
                this.PanelNoSite.Visible = true;
                this.PanelSite.Visible = false;
            }

            // The grid and tree list are rebound from session data on every request, including
            // callbacks, so they have their data before callback handlers or paging read from
            // them.
            if (this.SessionDataObject.HasSiteLists) this.LoadSiteLists();
            if (this.SessionDataObject.HasListItems) this.LoadListItems();
        }

        /// <summary>
        /// Gets a security audit session object.
        /// </summary>
        /// <returns><see cref="Session.SecurityAuditData"/> session data object</returns>
        private Session.SecurityAuditData GetSessionData()
        {
            // Always returns a usable object. A missing value, a value of another type, or any
            // exception while reading session state each leads to a new empty object being stored
            // and returned.
            Session.SecurityAuditData sessionDataObject = null;

            try
            {
                object sessionDataValue = GetSessionState();

                if (sessionDataValue == null)
                {
                    sessionDataObject = new Session.SecurityAuditData();
                    this.SaveSessionState(sessionDataObject);

                }
                else if (sessionDataValue is Session.SecurityAuditData)
                {
                    // The object already in session is reused as is, so changes made to it through
                    // this page's field are visible until it is saved again.
                    sessionDataObject = (Session.SecurityAuditData)sessionDataValue;

                }
                else
                {
                    sessionDataObject = new Session.SecurityAuditData();
                    this.SaveSessionState(sessionDataObject);
                }
                return sessionDataObject;

            }
            catch
            {
                // Any failure while reading or saving session state ends here and replaces the
                // stored value with a fresh object.
                sessionDataObject = new Session.SecurityAuditData();
                this.SaveSessionState(sessionDataObject);

                return sessionDataObject;
            }
        }
        /// <summary>
        /// Loads the site lists.
        /// </summary>
        private void LoadSiteLists()
        {
            // The tooltip column is added only once, because the same DataTable held in session is
            // processed again on each load.
            if (!this.SessionDataObject.CurrentSiteListsDataTable.Columns.Contains("SecurityImageToolTip"))
            {
                this.SessionDataObject.CurrentSiteListsDataTable.Columns.Add("SecurityImageToolTip");
            }

            foreach (DataRow SiteListsRow in this.SessionDataObject.CurrentSiteListsDataTable.Rows)
            {
                // Tooltip text is derived from each row's SecurityImageUrl, with SPWeb passed as
                // the object type.
                SiteListsRow["SecurityImageToolTip"] = Core.SPEM.ImagePath.GetIconToolTip(SiteListsRow["SecurityImageUrl"].ToString(), Core.SPEM.SharePointObjectType.SPWeb);

                // The audit URL is rewritten in the session table itself. The existence check in
                // AddAuditSectionsSelectionUrlParameters keeps repeated loads from adding the
                // parameters twice.
                SiteListsRow["ListAuditUrl"] = this.AddAuditSectionsSelectionUrlParameters(SiteListsRow["ListAuditUrl"].ToString());
            }

            this.DxGridViewSiteLists.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;

            // ListGuid is the grid key. The ListSelected callback later reads the same column from
            // the row at the index the client sends.
            this.DxGridViewSiteLists.KeyFieldName = "ListGuid";
            this.DxGridViewSiteLists.DataSource = this.SessionDataObject.CurrentSiteListsDataTable;
            DxGridViewSiteLists.DataBind();
            // Title shows the web title and the row count formatted with N0, for example 1234 rows
            // gives "(1,234)" under an English culture. ExportReport reuses this title as the
            // "Site Name:" header.
            this.DxGridViewSiteLists.SettingsText.Title = this.SessionDataObject.WebTitle + " - Lists & Libraries (" + this.SessionDataObject.CurrentSiteListsDataTable.Rows.Count.ToString("N0") + ")";
        }
        /// <summary>
        /// Binds the tree list to the session's items, filtered by ItemsFilterType, and adds the
        /// section parameters to each item's audit link.
        /// </summary>
        private void LoadListItems()
        {
            this.DxTreeListItems.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;


            List<Core.SPEM.Data.ItemData> itemsList;
            // None binds the session list itself. Unique and Inherited build new lists that hold
            // the same item objects.
            switch (this.SessionDataObject.ItemsFilterType)
            {
                case Core.SPEM.SecurityAuditReportListItemFilterType.None:
                    itemsList = this.SessionDataObject.Items;
                    break;

                case Core.SPEM.SecurityAuditReportListItemFilterType.Unique:

                    itemsList = this.SessionDataObject.Items.Where(i => i.HasUniqueSecurity == true).ToList();
                    break;

                case Core.SPEM.SecurityAuditReportListItemFilterType.Inherited:

                    itemsList = this.SessionDataObject.Items.Where(i => i.HasUniqueSecurity == false).ToList();
                    break;

                // Any filter value without a case here makes the whole load fail.
                default:
                    throw new NotImplementedException();
            }

            foreach (var item in itemsList)
            {
                // This assignment changes the item objects kept in session, so repeated loads rely
                // on the existence checks in AddAuditSectionsSelectionUrlParameters to avoid
                // adding parameters twice.
                item.ItemAuditLinkUrl = this.AddAuditSectionsSelectionUrlParameters(item.ItemAuditLinkUrl);
            }

            this.DxTreeListItems.DataSource = itemsList;
            this.DxTreeListItems.DataBind();

            // The caption counts only the filtered items, so it can be smaller than the list's
            // full item count.
            this.DxTreeListItems.Caption = this.SessionDataObject.ListTitle + " - Folders & Items (" + itemsList.Count.ToString("N0") + ")";
        }

        /// <summary>
        /// Loads the selected site.
        /// </summary>
        private void LoadSelectedSite()
        {
            // Reads the web selected by the SiteGuid and WebGuid stored in session, so those must
            // already be set.
            var web = this.CurrentAppManager.GetCacheWeb(this.SessionDataObject.SiteGuid, this.SessionDataObject.WebGuid);

            string webTemplateConfigDisplay = "";
            // If reading the template or configuration throws, the name is shown without the
            // suffix. Otherwise a template STS with configuration 0 adds " (STS#0)".
            try
            {
                webTemplateConfigDisplay = " (" + web.WebTemplate + "#" + web.Configuration + ")";
            }
            catch
            {
            }

            this.DxLinkSiteName.Text = web.Title + webTemplateConfigDisplay;
            this.DxLinkSiteName.NavigateUrl = web.Url;
            this.DxLinkSiteUrl.Text = web.Url;
            this.DxLinkSiteUrl.NavigateUrl = web.Url;

            // The site icon differs for webs with unique role definitions and for inheriting webs.
            // Both lookups parse the configuration into an int.
            if (web.HasUniqueRoleDefinitions)
            {
                this.DxImageSiteIcon.ImageUrl = this.CurrentAppManager.GetIconUniqueUrl(web.WebTemplateId, Int32.Parse(web.Configuration.ToString()));
            }
            else
            {
                this.DxImageSiteIcon.ImageUrl = this.CurrentAppManager.GetIconInheritedUrl(web.WebTemplateId, Int32.Parse(web.Configuration.ToString()));
            }

            //set the report url for the site audit
            var siteAuditUrl = this.CurrentUserFeature.ReportUrl + "?AuditType=Web&SiteGuid=" + this.SessionDataObject.SiteGuid.ToString() + "&WebGuid=" + this.SessionDataObject.WebGuid.ToString();
            // The site audit link gets the same section parameters as the list and item links.
            siteAuditUrl = this.AddAuditSectionsSelectionUrlParameters(siteAuditUrl);

            // In the client event, items directly under the menu root have a null grandparent.
            // Clicks on those are stopped in the browser, so only nested items such as the export
            // entries reach DxToolbarSite_ItemClick.
            this.DxToolbarSite.ClientSideEvents.ItemClick = "function(s,e) { if (e.item.parent.parent == null) { e.processOnServer = false; return; }}";

            // Each toolbar entry links to a standard layouts page under the session's WebUrl. The
            // site audit entry instead uses the report URL built above.
            this.SetMenuItem("DxToolbarButtonSiteSettings", this.SessionDataObject.WebUrl + "/_layouts/settings.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
            this.SetMenuItem("DxToolbarButtonSiteAudit", siteAuditUrl, "/_layouts/spem/assets/images/MenuItemAction.png", true, this.DxToolbarSite);
            this.SetMenuItem("DxToolbarButtonSitePermissions", this.SessionDataObject.WebUrl + "/_layouts/user.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
            this.SetMenuItem("DxToolbarButtonPeopleGroups", this.SessionDataObject.WebUrl + "/_layouts/people.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
            this.SetMenuItem("DxToolbarButtonAllPeople", this.SessionDataObject.WebUrl + "/_layouts/people.aspx?MembershipGroupId=0&FilterField1=ContentType&FilterValue1=Person", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
            this.SetMenuItem("DxToolbarButtonGroups", this.SessionDataObject.WebUrl + "/_layouts/groups.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
            this.SetMenuItem("DxToolbarButtonSCAdmins", this.SessionDataObject.WebUrl + "/_layouts/mngsiteadmin.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
            this.SetMenuItem("DxToolbarButtonViewAllSiteContent", this.SessionDataObject.WebUrl + "/_layouts/viewlsts.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
            this.SetMenuItem("DxToolbarButtonCreateList", this.SessionDataObject.WebUrl + "/_layouts/create.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
            this.SetMenuItem("DxToolbarButtonCreateSiteColumn", this.SessionDataObject.WebUrl + "/_layouts/fldnew.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
            this.SetMenuItem("DxToolbarButtonManageSiteColumns", this.SessionDataObject.WebUrl + "/_layouts/mngfield.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
            this.SetMenuItem("DxToolbarButtonCreateSiteContentTypes", this.SessionDataObject.WebUrl + "/_layouts/ctypenew.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
            this.SetMenuItem("DxToolbarButtonManageSiteContentTypes", this.SessionDataObject.WebUrl + "/_layouts/mngctype.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
            this.SetMenuItem("DxToolbarButtonManageSiteAlerts", this.SessionDataObject.WebUrl + "/_layouts/sitesubs.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
            this.SetMenuItem("DxToolbarButtonManageSiteFeatures", this.SessionDataObject.WebUrl + "/_layouts/managefeatures.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);

            // Rebinding the lists grid here lets callback branches use its rows right after the
            // site is shown.
            this.LoadSiteLists();

            // Swaps the placeholder for the site panel. Branches that clear the selection swap
            // them back.
            this.PanelNoSite.Visible = false;
            this.PanelSite.Visible = true;
        }

        #endregion BasePage Methods
        #endregion General Methods & Functions

        #region DxControl Event Handlers

        /// <summary>
        /// Handles the Callback event of the DxCallbackPanelMain control.
        /// </summary>
        /// <param name="sender">Event source object.</param>
        /// <param name="e">Event arguments.</param>
        protected void DxCallbackPanelMain_Callback(object sender, DevExpress.Web.ASPxClasses.CallbackEventArgsBase e)
        {
            // Every branch runs under the elevated account. Any exception is rethrown, so it
            // reaches the callback panel instead of being swallowed.
            Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                try
                {
                    // Tokens are separated by ";". The first token picks the action, and the
                    // second holds a row or tab index for the branches that need one.
                    string[] callbackParms = e.Parameter.Split(';');
                    // StartsWith is used here because the node id follows "SiteSelected" in the
                    // same token.
                    if (callbackParms[0].StartsWith("SiteSelected"))
                    {
                        // selected from the current audit sites site tree view:
                        var selectedSiteId = e.Parameter.Substring(12, e.Parameter.Length - 12);

                        // The 12 characters removed are exactly "SiteSelected". An empty remainder
                        // means the tree node was deselected.
                        if (!selectedSiteId.IsNullOrEmpty())
                        {
                            var selectedScope = global::FENSAREX.SharePoint.WebApp.SPEM.Controls.ScopeSelectionTreeView.SPEMTreeViewNode.CreateNode(selectedSiteId);

                            // Only site and web nodes load a site. Any other node type clears the
                            // selection the same way as a deselect does.
                            if (selectedScope.Type == global::FENSAREX.SharePoint.WebApp.SPEM.Controls.ScopeSelectionTreeView.TreeViewNodeType.Site | selectedScope.Type == global::FENSAREX.SharePoint.WebApp.SPEM.Controls.ScopeSelectionTreeView.TreeViewNodeType.Web)
                            {
                                this.SessionDataObject.SiteGuid = selectedScope.SiteGuid;
                                this.SessionDataObject.WebGuid = selectedScope.WebGuid;

                                // Builds the lists data for the chosen web in session.
                                // LoadSelectedSite then binds it, so this call must come first.
                                SessionDataObject.ProcessSelectedSite(this.CurrentUserFeature.ReportUrl, this.CurrentAppManager, null);

                                // Paging is reset so the new web's lists start on the first page.
                                this.DxGridViewSiteLists.PageIndex = 0;
                                this.LoadSelectedSite();

                                this.SaveSessionState(this.SessionDataObject);

                                //disable the list items tab, make the site tab active
                                this.DxPageControlMain.TabPages[1].Enabled = false;
                                // Tab 0 holds the site lists and tab 1 the list items. The items
                                // tab stays disabled until a list is picked.
                                this.DxPageControlMain.ActiveTabIndex = this.DxPageControlMain.TabPages[0].Index;
                            }
                            else
                            {
                                this.SessionDataObject.SiteGuid = Guid.Empty;
                                this.SessionDataObject.WebGuid = Guid.Empty;

                                // Clearing Completed together with both GUIDs leaves the session
                                // with no site, so the placeholder panel is shown again.
                                this.SessionDataObject.Completed = false;

                                this.SaveSessionState(this.SessionDataObject);

                                this.PanelNoSite.Visible = true;
                                this.PanelSite.Visible = false;

                                // Clears the tree selection so it matches the now empty session
                                // state.
                                this.ScopeSelectionTreeView.SelectedNode = null;
                            }


                        }
                        else
                        {// deselected a web

                            this.SessionDataObject.SiteGuid = Guid.Empty;
                            this.SessionDataObject.WebGuid = Guid.Empty;

                            this.SessionDataObject.Completed = false;

                            this.SaveSessionState(this.SessionDataObject);

                            this.PanelNoSite.Visible = true;
                            this.PanelSite.Visible = false;

                            this.ScopeSelectionTreeView.SelectedNode = null;
                        }
                    }
                    else if (callbackParms[0].Equals("ListSelected"))
                    {
                        // Stores the web's title and URL in session again before the site view is
                        // rebuilt.
                        var web = this.CurrentAppManager.GetCacheWeb(this.SessionDataObject.SiteGuid, this.SessionDataObject.WebGuid);
                        this.SessionDataObject.WebTitle = web.Title;
                        this.SessionDataObject.WebUrl = web.Url;

                        // Rebinds the grid before GetDataRow below, so the row index the client
                        // sent points into current data.
                        this.LoadSelectedSite();

                        // The second token is the grid's visible row index, for example
                        // "ListSelected;3" reads row 3.
                        var selectedListRow = this.DxGridViewSiteLists.GetDataRow(Convert.ToInt32(callbackParms[1]));

                        this.SessionDataObject.ListGuid = selectedListRow.GetGuidValue("ListGuid");

                        // Loads the chosen list's items into session. LoadListItems then binds
                        // them with the current filter.
                        this.SessionDataObject.ProcessSelectedList(this.CurrentUserFeature, this.CurrentAppManager, null);

                        //now update the cached objects in the tree list
                        this.DxTreeListItems.PageIndex = 0;
                        this.LoadListItems();

                        this.SaveSessionState(this.SessionDataObject);

                        //enable the list items tab, make the list items tab active
                        this.DxPageControlMain.TabPages[1].Enabled = true;
                        this.DxPageControlMain.ActiveTabIndex = this.DxPageControlMain.TabPages[1].Index;
                    }
                    else if (callbackParms[0].Equals("ListItemsView"))
                    {
                        var web = this.CurrentAppManager.GetCacheWeb(this.SessionDataObject.SiteGuid, this.SessionDataObject.WebGuid);
                        this.SessionDataObject.WebTitle = web.Title;
                        this.SessionDataObject.WebUrl = web.Url;

                        this.LoadSelectedSite();

                        // The filter is taken from the list items menu's selected item. Any other
                        // name leaves the previous filter in place.
                        var viewType = this.DxMenuListItems.SelectedItem.Name;
                        if (viewType.Equals("DxToolbarButtonViewAll"))
                        {
                            this.SessionDataObject.ItemsFilterType = Core.SPEM.SecurityAuditReportListItemFilterType.None;
                        }
                        else if (viewType.Equals("DxToolbarButtonViewInherit"))
                        {
                            this.SessionDataObject.ItemsFilterType = Core.SPEM.SecurityAuditReportListItemFilterType.Inherited;
                        }
                        else if (viewType.Equals("DxToolbarButtonViewUnique"))
                        {
                            this.SessionDataObject.ItemsFilterType = Core.SPEM.SecurityAuditReportListItemFilterType.Unique;
                        }

                        //now update the cached objects in the tree list
                        this.DxTreeListItems.PageIndex = 0;
                        // Paging is reset because the filter can change how many items are shown.
                        this.LoadListItems();

                        this.SaveSessionState(this.SessionDataObject);

                        //enable the list items tab, make the list items tab active
                        this.DxPageControlMain.TabPages[1].Enabled = true;
                        this.DxPageControlMain.ActiveTabIndex = this.DxPageControlMain.TabPages[1].Index;
                    }
                    else if (callbackParms[0].Equals("TabIndexChanged"))
                    {
                        var web = this.CurrentAppManager.GetCacheWeb(this.SessionDataObject.SiteGuid, this.SessionDataObject.WebGuid);

                        // Both views are rebuilt so whichever tab becomes active shows bound data.
                        this.LoadSelectedSite();
                        this.LoadListItems();

                        var tabIndex = Convert.ToInt32(callbackParms[1]);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            );
        }
        #endregion DxControl Event Handlers

        #region Toolbar Event Handlers
        /// <summary>
        /// Handles the ItemClick event of the DxToolbarSite control.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="e">The e.</param>
        protected void DxToolbarSite_ItemClick(object source, MenuItemEventArgs e)
        {
            // Only the four export item names lead to an export. Any other item click does nothing
            // here.
            string itemName = e.Item.Name;

            // This check ignores case, but the switch below does not. A name such as "exportcsv"
            // passes the check and then reaches the default case, which throws.
            if (itemName.Equals("ExportCSV", StringComparison.InvariantCultureIgnoreCase)
             || itemName.Equals("ExportPDF", StringComparison.InvariantCultureIgnoreCase)
             || itemName.Equals("ExportRTF", StringComparison.InvariantCultureIgnoreCase)
             || itemName.Equals("ExportXLS", StringComparison.InvariantCultureIgnoreCase)
            )
            {
                Core.SPEM.ReportExportFormat exportFormat;
                switch (itemName)
                {
                    case "ExportCSV":
                        exportFormat = Core.SPEM.ReportExportFormat.CSV;
                        break;
                    case "ExportPDF":
                        exportFormat = Core.SPEM.ReportExportFormat.PDF;
                        break;
                    case "ExportRTF":
                        exportFormat = Core.SPEM.ReportExportFormat.RTF;
                        break;
                    case "ExportXLS":
                        exportFormat = Core.SPEM.ReportExportFormat.XLS;
                        break;
                    default:
                        throw new NotImplementedException();
                }
                // The export is built from whichever tab is active when the click happens.
                ExportReport(exportFormat);
            }
        }
        /// <summary>
        /// Sets up a report generator titled with the feature title and the active tab's text,
        /// fills in headers and column rules for that tab's view, and then generates the output.
        /// </summary>
        private void ExportReport(Core.SPEM.ReportExportFormat exportFormat)
        {
            var generator = new XtraReports.XtraReportGenerator(exportFormat, this.CurrentUserFeature.Title, this.DxPageControlMain.ActiveTabPage.Text);

            switch (this.DxPageControlMain.ActiveTabPage.Name)
            {
                // For the lists tab, headers come from the grid title and the session WebUrl. Link
                // and button columns are hidden, and a Display Name column is added at index 1.
                case "DxTabPageSiteLists":
                    generator.CenterHeaderData.Add("Site Name:", this.DxGridViewSiteLists.SettingsText.Title);
                    generator.CenterHeaderData.Add("Site URL:", this.SessionDataObject.WebUrl);

                    generator.AddedGridViewColumns.Add("DisplayName", "Display Name", 1);

                    generator.HiddenGridViewColumnNames.Add("ListSettingsUrl");
                    generator.HiddenGridViewColumnNames.Add("ListPermissionsUrl");
                    generator.HiddenGridViewColumnNames.Add("ListAuditUrl");
                    generator.HiddenGridViewColumnNames.Add("Buttons");
                    generator.HiddenGridViewColumnNames.Add("ListUrl");

                    generator.SetExportGridView(this.DxGridViewSiteLists);
                    break;

                case "DxTabPageListItems":
                    // The "Site Name:" header reuses the lists grid title, which is set only when
                    // site lists are loaded.
                    generator.CenterHeaderData.Add("Site Name:", this.DxGridViewSiteLists.SettingsText.Title);
                    generator.CenterHeaderData.Add("List Item Name:", this.DxTreeListItems.Caption);
                    generator.CenterHeaderData.Add("Site URL:", this.SessionDataObject.WebUrl);

                    // Adds a Permissions column at position 0, bound to ImagePermissionsMeaning,
                    // to the exported item view.
                    DevExpress.Web.ASPxGridView.GridViewDataColumn imageColumn = new DevExpress.Web.ASPxGridView.GridViewDataColumn("ImagePermissionsMeaning", "Permissions")
                    {
                        Name = "ImagePermissionsMeaning",
                        VisibleIndex = 0
                    };
                    generator.AddedGridViewColumns.Add(imageColumn);

                    // LeafName is dropped from the export and Title is forced to show.
                    generator.HiddenGridViewColumnNames.Add("LeafName");
                    generator.ShownGridViewColumnNames.Add("Title");

                    generator.SetExportGridView(this.DxTreeListItems);
                    break;

                // Any tab other than the two named above throws, with the tab name in the message.
                default:
                    throw new NotImplementedException(string.Format("ExportReport: unknown reportName '{0}'",this.DxPageControlMain.ActiveTabPage.Name));
            }

            // Called only after one of the cases above has set the headers and the source view.
            generator.Generate();
        }
        #endregion Toolbar Event Handlers
    }
}
