/*
 * Drives a two-stage account security report page. The input stage takes an Active Directory
 * account or SharePoint group and a selection of farm objects, validates them, and hands
 * processing to a long-running operation. The report stage then shows per-site counts and a
 * results tree that is built as nodes are expanded. All state between requests lives in one
 * AccountSecurityData object: BasePageLoad fetches it from session storage, and each handler
 * changes it and saves it back. Picking a site in the results tree, and then a list in that site's
 * grid, fires callbacks that fill the site header, the lists grid and the items tree list in that
 * order, each step relying on GUIDs stored by the one before.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxCallbackPanel;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxMenu;
using DevExpress.Web.ASPxPanel;
using DevExpress.Web.ASPxPopupControl;
using DevExpress.Web.ASPxRoundPanel;
using DevExpress.Web.ASPxTabControl;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Web.ASPxTreeView;
using DevExpress.XtraReports.UI;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Session;
using FENSAREX.SharePoint.WebApp.SPEM.XmlReports;
using FENSAREX.SharePoint.WebApp.SPEM.XtraReports;
using FENSAREX.SharePoint.Core.SPEM.Security;
using Asset_Res = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;


namespace FENSAREX.SharePoint.WebApp.SPEM
{
    /// <summary>
    /// Page class whose protected fields are wired by the ASP.NET page parser, and whose handlers
    /// and template helpers all read and write the shared session state.
    /// </summary>
    public class AccountSecurity : FeatureBasePage
    {
        /// <summary>
        /// Reference to the session-held report state, set at the start of every BasePageLoad.
        /// Handlers that change it must call SaveSessionState, or the next request will not see the
        /// change.
        /// </summary>
        private AccountSecurityData propSessionDataObject;

        /// <summary>
        /// Each field is filled by the page parser from the markup control with the same ID, so
        /// renaming one on only one side breaks the binding.
        /// </summary>
        protected ASPxPopupControl DxPopupWindowUserSearch;
        protected ASPxCallbackPanel DxCallbackPanelUserSearch;
        protected PanelContent PanelContentUserSearch;
        protected ASPxLabel DxLabelUserSearchLogin;
        protected ASPxTextBox DxTextUserSearchLogin;
        protected ASPxLabel DxLabelUserSearchTitle;
        protected ASPxTextBox DxTextUserSearchTitle;
        protected ASPxLabel DxLabelUserSearchEmail;
        protected ASPxTextBox DxTextUserSearchEmail;
        protected ASPxButton DxButtonUserSearch;
        protected ASPxListBox DxListBoxSearchResults;
        protected ASPxLabel DxLabelUserSearchError;
        protected ASPxTextBox DxTextSelectedUserName;
        protected ASPxButton DxButtonUserSearchClose;
        protected ASPxPopupControl DxPopupWindowSPGroupSearch;
        protected ASPxCallbackPanel DxCallbackPanelSPGroupSearch;
        protected PanelContent PanelContentSPGroupSearch;
        protected ASPxLabel DxLabelSPGroupSearchName;
        protected ASPxTextBox DxTextSPGroupSearchName;
        protected ASPxButton DxButtonSPGroupSearch;
        protected ASPxListBox DxListBoxSPGroupSearchResults;
        protected ASPxLabel DxLabelSPGroupSearchError;
        protected ASPxTextBox DxTextSelectedSPGroupName;
        protected ASPxButton DxButtonSPGroupSearchClose;
        protected Panel PanelInput;
        protected ASPxLabel DxLabelAccountType;
        protected ASPxRadioButtonList DxListAccount;
        protected ASPxLabel DxLabelAccount;
        protected ASPxTextBox DxTextAccountName;
        protected ASPxButton DxButtonSearchPopup;
        protected ASPxLabel DxLabelAccountExample;
        protected ASPxLabel DxLabelAccountError;
        protected ASPxLabel DxLabelSiteCollections;
        protected ASPxTreeView DxTreeViewMain;
        protected ASPxLabel DxLabelSitesError;
        protected ASPxButton DxButtonRun;
        protected ASPxButton DxButtonCancel;
        protected Panel PanelReport;
        protected ASPxMenu DxMenuMain;
        protected ASPxLabel DxLabelReportTime;
        protected ASPxLabel DxLabelProcessTime;
        protected ASPxRoundPanel DxRoundPanelUserDetails;
        protected Panel PanelMessageAccountFound;
        protected ASPxImage DxImageAccountIcon;
        protected ASPxLabel DxLabelAccountName;
        protected ASPxLabel DxLabelAccountSiteCountTotal;
        protected ASPxLabel DxLabelAccountSiteCountLimitedAccess;
        protected ASPxLabel DxLabelAccountSiteCountGeneralAccess;
        protected ASPxLabel DxLabelAccountSiteCountAdminAccess;
        protected Panel PanelMessageSPGroupNotFound;
        protected Label LabelNoSPGroup;
        protected Panel PanelMessageADNotFound;
        protected Label LabelADNotFound;
        protected ASPxRoundPanel DxRoundPanelFarmTree;
        protected ASPxTreeView DxTreeViewResults;
        protected ASPxCallbackPanel DxCallbackPanelMain;
        protected Panel PanelNoSite;
        protected ASPxRoundPanel DxRoundPanelNoSite;
        protected Panel PanelSite;
        protected ASPxMenu DxToolbarSite;
        protected ASPxRoundPanel DxRoundPanelSite;
        protected ASPxImage DxImageSiteIcon;
        protected ASPxHyperLink DxLinkSiteName;
        protected ASPxHyperLink DxLinkSiteUrl;
        protected ASPxPageControl DxPageControlMain;
        protected ASPxGridView DxGridViewSiteLists;
        protected GridViewCommandColumnCustomButton ButtonViewListItems;
        protected ASPxTreeList DxTreeListItems;

        /// <summary>
        /// Fixed identifier this page reports to its base class as its feature key.
        /// </summary>
        public override string FeatureKey
        {
            get { return "AccountSecurity"; }
        }

        public AccountSecurity()
            : base(true, true, false) { }

        /// <summary>
        /// Read-only view of the state loaded by BasePageLoad. It stays null until that method
        /// runs, so any member that uses it must not be called earlier in the page lifecycle.
        /// </summary>
        protected internal AccountSecurityData SessionDataObject
        {
            get { return this.propSessionDataObject;}
        }

        /// <summary>
        /// Runs on every request. It loads session state, sets the first layout on an initial GET,
        /// renders finished results once, and rebinds whichever site or list data the session marks
        /// as selected.
        /// </summary>
        public override void BasePageLoad()
        {
            // Must come first, because every later step reads SessionDataObject.
            this.propSessionDataObject = this.GetSessionData();

            // Initial GET only: start in the input stage with no site shown, and keep the items
            // tab disabled until a list has been picked.
            if (!this.IsPostBack)
            {
                this.PanelInput.Visible = true;
                this.PanelReport.Visible = false;
                this.PanelNoSite.Visible = true;
                this.PanelSite.Visible = false;
                this.DxPageControlMain.TabPages.FindByName("DxTabPageListItems").Enabled = false;

                // When the saved state has Completed set, the results are rendered once. The flag
                // is then cleared and saved, so a later fresh load of the page shows the input
                // stage again.
                if (this.SessionDataObject.Completed)
                {
                    // The account type picks the header renderer. Any other value leaves the
                    // header unfilled, but the report panel is still shown.
                    if (this.SessionDataObject.AccountType.Equals(Common.ADMember))
                    {
                        this.LoadSecurityAccountResults();
                    }
                    else if (this.SessionDataObject.AccountType.Equals(Common.SPGroup))
                    {
                        this.LoadSharePointGroupResults();
                    }

                    this.ShowReportPanel();

                    this.SessionDataObject.Completed = false;
                    this.SaveSessionState(this.SessionDataObject);
                }
            }

            // These rebinds also run on postbacks because a control's DataSource is not kept
            // between requests. Without them, the callback's GetDataRow lookups would find no
            // rows.
            if (this.SessionDataObject.IsSiteSelected)
            {
                this.LoadAccountSiteListsData();
            }

            // Items are rebound only once a list has been picked. Selecting a new site clears
            // IsListSelected.
            if (this.SessionDataObject.IsListSelected)
            {
                this.LoadAccountListItemsData();
            }
        }

        /// <summary>
        /// Returns the session-held state and never returns null. It creates and stores a fresh
        /// AccountSecurityData when nothing is stored, when the stored object is of another type,
        /// or when reading throws.
        /// </summary>
        private AccountSecurityData GetSessionData()
        {
            AccountSecurityData AccountSecurityData = null;

            try
            {
                object oSessionInfo = this.GetSessionState();

                if (oSessionInfo == null)
                {
                    AccountSecurityData = new AccountSecurityData();
                    this.SaveSessionState(AccountSecurityData);
                }
                else
                {
                    // A stored object of another type is replaced rather than cast, so a
                    // mismatched session entry cannot throw an InvalidCastException here.
                    if (oSessionInfo is AccountSecurityData)
                    {
                        AccountSecurityData =
                            (AccountSecurityData)oSessionInfo;
                    }
                    else
                    {
                        AccountSecurityData = new AccountSecurityData();
                        this.SaveSessionState(AccountSecurityData);
                    }
                }

                return AccountSecurityData;
            }
            catch
            {
                // Any failure while reading resets to a new, empty state instead of failing the
                // page.
                AccountSecurityData = new AccountSecurityData();
                this.SaveSessionState(AccountSecurityData);
                return AccountSecurityData;
            }
        }

        private void ShowWizardPanel()
        {
            this.PanelInput.Visible = true;
            this.PanelReport.Visible = false;
        }

        private void ShowReportPanel()
        {
            this.PanelInput.Visible = false;
            this.PanelReport.Visible = true;
        }

        /// <summary>
        /// Fills the report header for an Active Directory account. It looks up the stored name
        /// through the security manager, chooses a user, group or not-found icon, and copies the
        /// site counts and process time that processing stored in session. It runs under elevated
        /// privileges, so the lookup uses the application pool identity rather than the caller's.
        /// </summary>
        private void LoadSecurityAccountResults()
        {
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                SecurityMember sm;

                sm = this.CurrentSecurityManager.GetMember(this.SessionDataObject.AccountName, true);
                // A missing member is replaced by a placeholder with IsFound false, so the icon
                // choice below falls through to the not-found branch.
                if (sm == null)
                {
                    sm = new SecurityMember();
                    sm.Login = this.SessionDataObject.AccountName;
                    sm.IsFound = false;
                }

                string sIconUrl = "";
                string sToolTip = "";

                PanelMessageSPGroupNotFound.Visible = false;
                PanelMessageADNotFound.Visible = false;

                // A SecurityUser gets the user icon even when IsFound is false, and so does any
                // found member that is not a SecurityGroup. A SecurityGroup gets the group icon.
                // Everything else, including the placeholder, is treated as not found and shows
                // the AD message.
                if (sm is SecurityUser || (sm != null && sm.IsFound && !(sm is SecurityGroup)))
                {
                    sIconUrl = "/_layouts/spem/assets/images/24/ADUser24.png";
                    sToolTip = "Active Directory User";
                }
                else if (sm is SecurityGroup)
                {
                    sIconUrl = "/_layouts/spem/assets/images/24/ADGroup24.png";
                    sToolTip = "Active Directory Group";
                }
                else
                {
                    sIconUrl = "/_layouts/spem/assets/images/24/ADUserNotFound24.png";
                    sToolTip = "Active Directory Object Not Found";

                    PanelMessageADNotFound.Visible = true;
                }

                DxImageAccountIcon.ImageUrl = sIconUrl;
                DxImageAccountIcon.ToolTip = sToolTip;

                DxLabelAccountName.Text = this.SessionDataObject.AccountName;

                // N0 adds group separators and drops decimals; for example, 12345 becomes 12,345
                // under an en-US culture.
                DxLabelAccountSiteCountTotal.Text = "Site Count Total: " + this.SessionDataObject.UserSiteCountTotal.ToString("N0");
                DxLabelAccountSiteCountLimitedAccess.Text = "Site Count Limited Access: " + this.SessionDataObject.UserSiteCountLimitedAccess.ToString("N0");
                DxLabelAccountSiteCountGeneralAccess.Text = "Site Count General Access: " + this.SessionDataObject.UserSiteCountGeneralAccess.ToString("N0");
                DxLabelAccountSiteCountAdminAccess.Text = "Site Count Admin Access: " + this.SessionDataObject.UserSiteCountAdminAccess.ToString("N0");

                // This is when the page rendered, not when processing ran. The processing duration
                // comes from ProcessTimeDisplay.
                DxLabelReportTime.Text = "Report Time: " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
                DxLabelProcessTime.Text = this.SessionDataObject.ProcessTimeDisplay;
            }
            );
        }

        /// <summary>
        /// Fills the same header as LoadSecurityAccountResults for a SharePoint group, but without
        /// a directory lookup. The icon is fixed and both not-found messages stay hidden.
        /// </summary>
        private void LoadSharePointGroupResults()
        {
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                string sIconUrl = "";
                string sToolTip = "";

                PanelMessageSPGroupNotFound.Visible = false;
                PanelMessageADNotFound.Visible = false;

                sIconUrl = "/_layouts/spem/assets/images/24/SPGroup24.png";
                sToolTip = "SharePoint Group";

                DxImageAccountIcon.ImageUrl = sIconUrl;
                DxImageAccountIcon.ToolTip = sToolTip;

                DxLabelAccountName.Text = this.SessionDataObject.AccountName;

                DxLabelAccountSiteCountTotal.Text = "Site Count Total: " + this.SessionDataObject.UserSiteCountTotal.ToString("N0");
                DxLabelAccountSiteCountLimitedAccess.Text = "Site Count Limited Access: " + this.SessionDataObject.UserSiteCountLimitedAccess.ToString("N0");
                DxLabelAccountSiteCountGeneralAccess.Text = "Site Count General Access: " + this.SessionDataObject.UserSiteCountGeneralAccess.ToString("N0");
                DxLabelAccountSiteCountAdminAccess.Text = "Site Count Admin Access: " + this.SessionDataObject.UserSiteCountAdminAccess.ToString("N0");

                DxLabelReportTime.Text = "Report Time: " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
                DxLabelProcessTime.Text = this.SessionDataObject.ProcessTimeDisplay;
            }
            );
        }

        private void LoadSelectedSite()
        {
        }

        /// <summary>
        /// Checks the stored account before Run and writes the first failing rule to
        /// DxLabelAccountError. AD accounts must be non-empty and contain a backslash, so
        /// 'DOMAIN\name' passes and 'name' fails. Group names must be non-empty and free of
        /// Common.SPGroupNameIllegalChars. An unknown account type throws instead of returning
        /// false.
        /// </summary>
        private bool ValidateData()
        {
            bool bSuccess = true;

            if (this.SessionDataObject.AccountType.Equals(Common.ADMember))
            {
                if (this.SessionDataObject.AccountName.Length == 0)
                {
                    DxLabelAccountError.Text = Assets.Resources.Global.ADAccountNameNoInputErrorMessage;
                    bSuccess = false;
                }
                else if (this.SessionDataObject.AccountName.IndexOf('\\') == -1)
                {
                    DxLabelAccountError.Text = Assets.Resources.Global.ADAccountNameInvalidInputErrorMessage;
                    bSuccess = false;
                }
            }
            else if (this.SessionDataObject.AccountType.Equals(Common.SPGroup))
            {
                if (this.SessionDataObject.AccountName.Length == 0)
                {
                    DxLabelAccountError.Text = Assets.Resources.Global.SPGroupNameNoInputErrorMessage;
                    bSuccess = false;
                }
                else if (this.SessionDataObject.AccountName.IndexOfAny(Common.SPGroupNameIllegalChars) > -1)
                {
                    DxLabelAccountError.Text = Common.SPGroupNameIllegalCharsErrorMessage;
                    bSuccess = false;
                }
            }
            else
            {
                throw new NotImplementedException(string.Format("ValidateData: unknown AccountType '{0}'", this.SessionDataObject.AccountType));
            }

            return bSuccess;
        }

        /// <summary>
        /// Binds the lists grid to the table that ProcessSelectedSite built and titles the grid
        /// with the site. It runs on every load while a site is selected, so callbacks can read
        /// grid rows.
        /// </summary>
        private void LoadAccountSiteListsData()
        {
            this.DxGridViewSiteLists.DataSource = this.SessionDataObject.DataTableSelectedSiteLists;
            this.DxGridViewSiteLists.DataBind();

            this.DxGridViewSiteLists.SettingsText.Title = this.SessionDataObject.SiteTitle + " - Lists & Libraries";
        }

        /// <summary>
        /// Binds the items tree list to the session's item collection. It also enables the items
        /// tab, which the first load leaves disabled until a list exists.
        /// </summary>
        private void LoadAccountListItemsData()
        {
            this.DxTreeListItems.DataSource = this.SessionDataObject.Items;
            this.DxTreeListItems.DataBind();

            this.DxTreeListItems.Caption = this.SessionDataObject.ListTitle + " - Folders & Items";

            this.DxPageControlMain.TabPages.FindByName("DxTabPageListItems").Enabled = true;
        }

        /// <summary>
        /// Fills the selected-site header and toolbar from an SPWeb. This covers the title with a
        /// template suffix, the name and URL links, and an icon that depends on whether the web has
        /// unique role definitions. It also sets one toolbar URL per SharePoint settings page, then
        /// swaps the no-site panel for the site panel.
        /// </summary>
        private void LoadSiteGeneralData(SPWeb oWeb)
        {
            string sTemplateConfig = "";

            // The template suffix is optional decoration; for example, template STS with
            // configuration 0 gives ' (STS#0)'. If reading it throws, the title is shown without
            // the suffix.
            try
            {
                sTemplateConfig = string.Format(" ({0}#{1})", oWeb.WebTemplate, oWeb.Configuration);
            }
            catch { }

            this.DxLinkSiteName.Text = oWeb.Title + sTemplateConfig;
            this.DxLinkSiteName.NavigateUrl = oWeb.Url;
            this.DxLinkSiteUrl.Text = oWeb.Url;
            this.DxLinkSiteUrl.NavigateUrl = oWeb.Url;

            if (oWeb.HasUniqueRoleDefinitions)
            {
                this.DxImageSiteIcon.ImageUrl = this.CurrentAppManager.GetIconUniqueUrl(oWeb.WebTemplateId, oWeb.Configuration);
            }
            else
            {
                this.DxImageSiteIcon.ImageUrl = this.CurrentAppManager.GetIconInheritedUrl(oWeb.WebTemplateId, oWeb.Configuration);
            }

            // Each query value is URL-encoded on its own, so a login such as DOMAIN\name, or a
            // group name with spaces or '&', does not break the query string.
            string sAccessReportLinkUrl = this.CurrentUserFeature.ReportUrl +
                "?ObjectType=Site&SiteGuid=" + SPEncode.UrlEncode(oWeb.Site.ID.ToString()) +
                "&WebGuid=" + SPEncode.UrlEncode(oWeb.ID.ToString()) +
                "&AccountName=" + SPEncode.UrlEncode(this.SessionDataObject.AccountName) +
                "&AccountType=" + SPEncode.UrlEncode(this.SessionDataObject.AccountType);

            // The client handler cancels the server round trip for top-level toolbar items (those
            // whose parent's parent is null), so only nested items post back to
            // DxToolbarSite_ItemClick.
            this.DxToolbarSite.ClientSideEvents.ItemClick = "function(s,e) { if (e.item.parent.parent == null) { e.processOnServer = false; return; }}";

            // Each entry points at a standard settings page under the web URL; for example, site
            // settings becomes '<web url>/_layouts/settings.aspx'.
            this.SetMenuItem("DxToolbarButtonSiteSettings", oWeb.Url + "/_layouts/settings.aspx", "/_layouts/spem/assets/images/sp16.png", true, this.DxToolbarSite);
            this.SetMenuItem("DxToolbarButtonSiteAccess", sAccessReportLinkUrl, "/_layouts/spem/assets/images/menuitemaction.png", true, this.DxToolbarSite);
            this.SetMenuItem("DxToolbarButtonSitePermissions", oWeb.Url + "/_layouts/user.aspx", "/_layouts/spem/assets/images/sp16.png", true, this.DxToolbarSite);
            this.SetMenuItem("DxToolbarButtonPeopleGroups", oWeb.Url + "/_layouts/people.aspx", "/_layouts/spem/assets/images/sp16.png", true, this.DxToolbarSite);
            this.SetMenuItem("DxToolbarButtonAllPeople", oWeb.Url + "/_layouts/people.aspx?MembershipGroupId=0&FilterField1=ContentType&FilterValue1=Person", "/_layouts/spem/assets/images/sp16.png", true, this.DxToolbarSite);
            this.SetMenuItem("DxToolbarButtonGroups", oWeb.Url + "/_layouts/groups.aspx", "/_layouts/spem/assets/images/sp16.png", true, this.DxToolbarSite);
            this.SetMenuItem("DxToolbarButtonSCAdmins", oWeb.Url + "/_layouts/mngsiteadmin.aspx", "/_layouts/spem/assets/images/sp16.png", true, this.DxToolbarSite);
            this.SetMenuItem("DxToolbarButtonViewAllSiteContent", oWeb.Url + "/_layouts/viewlsts.aspx", "/_layouts/spem/assets/images/sp16.png", true, this.DxToolbarSite);
            this.SetMenuItem("DxToolbarButtonCreateList", oWeb.Url + "/_layouts/create.aspx", "/_layouts/spem/assets/images/sp16.png", true, this.DxToolbarSite);
            this.SetMenuItem("DxToolbarButtonCreateSiteColumn", oWeb.Url + "/_layouts/fldnew.aspx", "/_layouts/spem/assets/images/sp16.png", true, this.DxToolbarSite);
            this.SetMenuItem("DxToolbarButtonManageSiteColumns", oWeb.Url + "/_layouts/mngfield.aspx", "/_layouts/spem/assets/images/sp16.png", true, this.DxToolbarSite);
            this.SetMenuItem("DxToolbarButtonCreateSiteContentTypes", oWeb.Url + "/_layouts/ctypenew.aspx", "/_layouts/spem/assets/images/sp16.png", true, this.DxToolbarSite);
            this.SetMenuItem("DxToolbarButtonManageSiteContentTypes", oWeb.Url + "/_layouts/mngctype.aspx", "/_layouts/spem/assets/images/sp16.png", true, this.DxToolbarSite);
            this.SetMenuItem("DxToolbarButtonManageSiteAlerts", oWeb.Url + "/_layouts/sitesubs.aspx", "/_layouts/spem/assets/images/sp16.png", true, this.DxToolbarSite);
            this.SetMenuItem("DxToolbarButtonManageSiteFeatures", oWeb.Url + "/_layouts/managefeatures.aspx", "/_layouts/spem/assets/images/sp16.png", true, this.DxToolbarSite);

            this.PanelNoSite.Visible = false;
            this.PanelSite.Visible = true;
        }

        /// <summary>
        /// Template helper for an item row's access icon. Site administrators always show full
        /// access. Otherwise, a non-null ItemAccountAccessGuid means access, and a null or DBNull
        /// one means limited access if the limited-access GUID is set or no access if both are
        /// empty.
        /// </summary>
        protected string GetItemAccessImageUrl(TreeListDataCellTemplateContainer container)
        {
            bool bIsSiteAdmin = (bool)(container.GetValue("UserIsSiteAdmin"));
            object oItemAccountAccessGuid = container.GetValue("ItemAccountAccessGuid");
            object oItemAccountLimitedAccessGuid = container.GetValue("ItemAccountLimitedAccessGuid");

            if (bIsSiteAdmin)
            {
                return "/_layouts/spem/assets/images/access.png";
            }

            if (oItemAccountAccessGuid == null || oItemAccountAccessGuid == DBNull.Value)
            {
                if (oItemAccountLimitedAccessGuid == null || oItemAccountLimitedAccessGuid == DBNull.Value)
                {
                    return "/_layouts/spem/assets/images/noaccess.png";
                }
                else
                {
                    return "/_layouts/spem/assets/images/limitedaccess.png";
                }
            }
            else
            {
                return "/_layouts/spem/assets/images/access.png";
            }
        }

        /// <summary>
        /// Builds the item-level access report link from the stored site, web and list GUIDs plus
        /// the row's item GUID and ID. The whole URL is then encoded once with UrlEncodeAsUrl,
        /// rather than value by value as the site link is.
        /// </summary>
        protected string GetItemAccessLinkUrl(TreeListDataCellTemplateContainer container)
        {
            // ItemGuid must parse as a GUID: a null value becomes an empty string, and that, like
            // any malformed value, throws a FormatException.
            Guid ItemGuid = new Guid(Convert.ToString(container.GetValue("ItemGuid")));
            Int32 itemId = Convert.ToInt32(container.GetValue("ItemID"));

            string sReportUrl = this.CurrentUserFeature.ReportUrl +
                "?ObjectType=Item&SiteGuid=" + this.SessionDataObject.SelectedSiteGuid.ToString() +
                "&WebGuid=" + this.SessionDataObject.SelectedWebGuid.ToString() +
                "&ListGuid=" + this.SessionDataObject.SelectedListGuid.ToString() +
                "&ItemGuid=" + ItemGuid.ToString() + "&ItemID=" + itemId.ToString() +
                "&AccountName=" + this.SessionDataObject.AccountName + "&AccountType=" + this.SessionDataObject.AccountType;

            return SPEncode.UrlEncodeAsUrl(sReportUrl);
        }

        /// <summary>
        /// Folders get a fixed folder icon. Other items get the SharePoint icon that
        /// SPUtility.MapToIcon picks for their file name, served from /_layouts/images.
        /// </summary>
        protected string GetItemDisplayImageUrl(TreeListDataCellTemplateContainer container)
        {
            string leafName = "";

            // A failed cast, such as one on DBNull, leaves leafName empty instead of breaking the
            // row.
            try
            {
                leafName = (string)container.GetValue("ItemLeafName");
            }
            catch { }

            Int32 itemTypeId = Convert.ToInt32(container.GetValue("ItemTypeID"));

            if (itemTypeId == (int)DocType.Folder)
            {
                return "/_layouts/spem/assets/images/folder.png";
            }
            else
            {
                return "/_layouts/images/" + SPUtility.MapToIcon(this.CurrentAppManager.HostWeb, leafName, string.Empty);
            }
        }

        /// <summary>
        /// Text for an item row. Folders show their leaf name. Other items use a non-empty title
        /// and fall back to the leaf name, so a document with title '' and leaf 'a.docx' shows
        /// 'a.docx'.
        /// </summary>
        protected string GetItemDisplayText(TreeListDataCellTemplateContainer container)
        {
            string leafName = "", title = "";

            try
            {
                leafName = (string)container.GetValue("ItemLeafName");
            }
            catch { }
            
            // A null title comes through as null, while a DBNull title throws and stays empty; the
            // length check below handles both cases.
            try
            {
                title = (string)container.GetValue("ItemTitle");
            }
            catch { }

            Int32 itemTypeId = Convert.ToInt32(container.GetValue("ItemTypeID"));

            if (itemTypeId == (int)DocType.Folder)
            {
                return leafName;
            }
            else
            {
                if (title != null && title.Length > 0)
                {
                    return title;
                }
                else
                {
                    return leafName;
                }
            }
        }

        /// <summary>
        /// Link target for an item's name. In document libraries, every row, file or folder, links
        /// to path + '/' + leaf name, joined to WebUrl through CleanUrl. In other lists, folders
        /// link the same way and ordinary items link to the list display form with ?ID=.
        /// </summary>
        protected string GetItemLinkUrl(TreeListDataCellTemplateContainer container)
        {
            Int32 itemId, itemTypeId;

            if (this.SessionDataObject.ListIsLibrary)
            {
                string fileName = Convert.ToString(container.GetValue("ItemLeafName"));
                string path = Convert.ToString(container.GetValue("ItemPath"));
                string refUrl = path + "/" + fileName;

                string cleanUrl = this.SessionDataObject.WebUrl.CleanUrl(refUrl);

                return SPEncode.UrlEncodeAsUrl(cleanUrl);
            }
            else
            {
                itemId = Convert.ToInt32(container.GetValue("ItemID"));
                itemTypeId = Convert.ToInt32(container.GetValue("ItemTypeID"));

                if (itemTypeId == (int)DocType.Folder)
                {
                    string fileName = Convert.ToString(container.GetValue("ItemLeafName"));
                    string path = Convert.ToString(container.GetValue("ItemPath"));
                    string refUrl = path + "/" + fileName;

                    string cleanUrl = this.SessionDataObject.WebUrl.CleanUrl(refUrl);

                    return SPEncode.UrlEncodeAsUrl(cleanUrl);
                }
                else
                {
                    // For example, display form 'Lists/Tasks/DispForm.aspx' with ID 7 gives
                    // '/Lists/Tasks/DispForm.aspx?ID=7' before CleanUrl joins it to WebUrl.
                    return this.SessionDataObject.WebUrl.CleanUrl(
                        string.Format("/{0}?ID={1}", this.SessionDataObject.ListDisplayFormUrl, itemId));
                }
            }
        }

        /// <summary>
        /// Points at the SharePoint item permissions page. The list GUID uses the 'B' format
        /// (braces), so item 7 yields 'obj={list guid},7,LISTITEM&amp;List={list guid}'.
        /// </summary>
        protected string GetItemPermissionsLinkUrl(TreeListDataCellTemplateContainer container)
        {
            Guid ItemGuid = new Guid(Convert.ToString(container.GetValue("ItemGuid")));
            Int32 itemId = Convert.ToInt32(container.GetValue("ItemID"));

            string sUrl = this.SessionDataObject.WebUrl + "/_layouts/User.aspx?obj=" + this.SessionDataObject.SelectedListGuid.ToString("B") +
                "," + itemId + ",LISTITEM&List=" +
                this.SessionDataObject.SelectedListGuid.ToString("B");

            return sUrl;
        }

        /// <summary>
        /// Compares the row's security scope with its parent's scope. Equal scopes show the
        /// inherited icon and different ones show the unique icon. Both values must parse as GUIDs,
        /// or the row throws.
        /// </summary>
        protected string GetItemSecurityImageUrl(TreeListDataCellTemplateContainer container)
        {
            Guid itemGuid = new Guid(Convert.ToString(container.GetValue("ItemScopeGuid")));
            Guid parentItemGuid = new Guid(Convert.ToString(container.GetValue("ItemParentScopeGuid")));

            if (itemGuid.Equals(parentItemGuid))
            {
                return "/_layouts/spem/assets/images/inherit.png";
            }
            else
            {
                return "/_layouts/spem/assets/images/itemunique.png";
            }
        }

        /// <summary>
        /// Plain display-form link built as WebUrl, form URL and ?ID=; for example, ID 7 gives
        /// '&lt;web url&gt;/&lt;form url&gt;?ID=7', with no encoding or CleanUrl.
        /// </summary>
        protected string GetItemViewLinkUrl(TreeListDataCellTemplateContainer container)
        {
            Int32 id = Convert.ToInt32(container.GetValue("ItemID"));
            return string.Format("{0}/{1}?ID={2}",this.SessionDataObject.WebUrl,
                this.SessionDataObject.ListDisplayFormUrl, id);
        }

        /// <summary>
        /// Callback for the user search popup. It requires at least one of login, title or email,
        /// queries distinct users, removes duplicates, and binds the results to the list box. More
        /// than 1000 results shows an error instead, and nothing is bound.
        /// </summary>
        protected void DxCallbackPanelUserSearch_Callback(object sender, CallbackEventArgsBase e)
        {
            string sLoginName = this.DxTextUserSearchLogin.Text;
            string sTitleName = this.DxTextUserSearchTitle.Text;
            string sEmailName = this.DxTextUserSearchEmail.Text;

            if (sLoginName.Length == 0 && sTitleName.Length == 0 && sEmailName.Length == 0)
            {
                this.DxLabelUserSearchError.Text = Assets.Resources.Global.ADUserSearchMultiFieldNoInputErrorMessage;
                return;
            }

            DataTable dt = this.CurrentAppManager.DatabaseManager.GetDatabaseDistinctUsers(sLoginName, sTitleName, sEmailName, null);
            DataTable dtNoDups = DatabaseManager.CleanDuplicateUsersDataTable(dt);

            // The limit applies after duplicates are removed, so 1000 rows are bound but 1001 are
            // rejected.
            if (dtNoDups.Rows.Count > 1000)
            {
                this.DxLabelUserSearchError.Text = Assets.Resources.Global.ADUserSearchTooManyResultsErrorMessage;
                return;
            }

            this.DxListBoxSearchResults.DataSource = dtNoDups;
            this.DxListBoxSearchResults.DataBindItems();

            // Empty results are still bound before the not-found message is set.
            if (dtNoDups.Rows.Count == 0)
            {
                this.DxLabelUserSearchError.Text = Assets.Resources.Global.ADUserSearchUserNotFoundErrorMessage;
            }
        }

        /// <summary>
        /// Group search follows the same steps with one required name field and the same 1000-row
        /// limit, but it sets no message when nothing matches.
        /// </summary>
        protected void DxCallbackPanelSPGroupSearch_Callback(object sender, CallbackEventArgsBase e)
        {
            string sGroupName = this.DxTextSPGroupSearchName.Text;

            if (sGroupName.Length == 0)
            {
                this.DxLabelSPGroupSearchError.Text = Assets.Resources.Global.SPGroupNameNoInputErrorMessage;
                return;
            }

            DataTable dt = this.CurrentAppManager.DatabaseManager.SearchSharePointGroups(sGroupName);
            DataTable dtNoDups = DatabaseManager.CleanDuplicateSharePointGroupsDataTable(dt);

            if (dtNoDups.Rows.Count > 1000)
            {
                this.DxLabelSPGroupSearchError.Text = Assets.Resources.Global.SPUserSearchTooManyResultsErrorMessage;
                return;
            }

            this.DxListBoxSPGroupSearchResults.DataSource = dtNoDups;
            this.DxListBoxSPGroupSearchResults.DataBindItems();
        }

        /// <summary>
        /// Run button: copies the input stage into session state, validates the account and the
        /// tree selection, then starts processing as a long-running operation. On any validation
        /// failure, the selection tree is reset and the page stays on the input stage.
        /// </summary>
        protected void DxButtonRun_Click(object sender, EventArgs e)
        {
            this.DxLabelAccountError.Text = string.Empty;
            this.DxLabelSitesError.Text = string.Empty;

            this.SessionDataObject.AccountName = this.DxTextAccountName.Text;
            // The selected account type later decides both validation and which header
            // BasePageLoad renders.
            this.SessionDataObject.AccountType = this.DxListAccount.SelectedItem.Value.ToString();
            this.SessionDataObject.FeatureReportUrl = this.CurrentUserFeature.ReportUrl;
            this.SessionDataObject.ProcessOptions = this.DxTreeViewMain.GetProcessOptions();
            // Set to true on every run. The results tree builders read it when creating site and
            // web nodes.
            this.SessionDataObject.ShowAllSites = true;

            // The account is checked first, so at most one of the two error labels is filled per
            // click.
            if (!this.ValidateData())
            {
                this.DxTreeViewMain.ResetTreeView();
                return;
            }

            // An empty farm selection is rejected before any processing starts.
            if (!this.SessionDataObject.ProcessOptions.HasItems)
            {
                this.DxLabelSitesError.Text = Assets.Resources.Global.ReportObjectSelectionErrorMessage;
                this.DxTreeViewMain.ResetTreeView();
                return;
            }

            this.SessionDataObject.ProcessLeadingHtml =
                Common.GetGeneralRequestIsBeingProcessedMessage(this.CurrentUserFeature.Title);

            // The delegate runs Process and then saves the state. BasePageLoad renders the results
            // when the saved state has Completed set.
            this.DoLongRunningOperation(
                this.SessionDataObject.ProcessLeadingHtml,
                this.SessionDataObject.ProcessTrailingHtml,
                this.CurrentUserFeature.Url, true,

                delegate()
                {
                    SessionDataObject.Process(this.CurrentUserFeature, this.CurrentSecurityManager, this.CurrentAppManager);
                    this.SaveSessionState(SessionDataObject);
                }
            );
        }

        protected void DxButtonCancel_Click(object sender, EventArgs e)
        {
            this.RedirectToUrl("Default.aspx");
        }

        /// <summary>
        /// Builds results tree nodes on demand as they are expanded, using the node name's prefix.
        /// No name gives farm nodes; Farm gives web applications for the account; WebApp gives
        /// prefixes; Prefix gives root sites; Site or Web gives child webs. Each level draws on the
        /// tables stored in session.
        /// </summary>
        protected void DxTreeViewResults_VirtualModeCreateChildren(object source, TreeViewVirtualModeCreateChildrenEventArgs e)
        {
            ASPxTreeView tree = source as ASPxTreeView;
            if (tree == null || e == null)
                return;

            string sNodeName = e.NodeName;
            // The user's expand level applies unless the app manager's value differs from 99, in
            // which case the app value wins. So app 99 with user 2 gives 2, and app 3 with user 2
            // gives 3.
            Int32 treeExpandLevel = this.CurrentUser.DefaultTreeExpandLevel;

            if (this.CurrentAppManager.DefaultTreeExpandLevel != 99)
            {
                treeExpandLevel = this.CurrentAppManager.DefaultTreeExpandLevel;
            }

            if (string.IsNullOrEmpty(sNodeName))
            {
                e.Children = tree.GetFarmNodes(false, treeExpandLevel);
            }
            else if (sNodeName.StartsWith("Farm"))
            {
                NodeData oNodeData = new NodeData(sNodeName);

                // The member is looked up again on each farm-node expansion and passed to the web
                // application builder with the account type.
                SecurityMember sm = this.CurrentSecurityManager.GetMember(this.SessionDataObject.AccountName, true);

                e.Children = tree.GetAccessWebAppNodes(
                    false, this.SessionDataObject.AccountType, oNodeData,
                    sm, this.SessionDataObject.DataTableRootSites, 
                    this.CurrentUserFeature, this.CurrentAppManager, treeExpandLevel);
            }
            else if (sNodeName.StartsWith("WebApp"))
            {
                NodeData oNodeData = new NodeData(sNodeName);
                e.Children = tree.GetPrefixNodes(false, oNodeData, this.CurrentUserFeature, treeExpandLevel);
            }
            else if (sNodeName.StartsWith("Prefix"))
            {
                NodeData oNodeData = new NodeData(sNodeName);

                e.Children = tree.GetAccessSiteNodes(false, this.SessionDataObject.ShowAllSites, oNodeData,
                    this.SessionDataObject.DataTableRootSites, this.CurrentAppManager, treeExpandLevel);
            }
            else if (sNodeName.StartsWith("Site") || sNodeName.StartsWith("Web"))
            {
                NodeData oNodeData = new NodeData(sNodeName);

                e.Children = tree.GetAccessWebNodes(false, this.SessionDataObject.ShowAllSites, oNodeData,
                    this.SessionDataObject.DataTableChildSites, treeExpandLevel);
            }
        }

        /// <summary>
        /// Report menu handler. New clears session state and reloads the feature page in the input
        /// stage. Cancel clears it and goes to Default.aspx. ExportTree writes the current results
        /// tree and header counts to a PDF.
        /// </summary>
        protected void DxMenuMain_ItemClick(object source, MenuItemEventArgs e)
        {
            if (e.Item.Name.Equals("New"))
            {
                this.ClearSessionState();
                Response.Redirect(this.CurrentUserFeature.Url);
            }
            else if (e.Item.Name.Equals("Cancel"))
            {
                this.ClearSessionState();
                this.RedirectToUrl("Default.aspx");
            }
            else if (e.Item.Name.Equals("ExportTree"))
            {
                string tempReportName =
                    Assets.Resources.AccountSecurityRpt.ExportAllReportTitle + " - " + Asset_Res.AccountSecurity.TreeViewReportTitle;

                // The account name is taken from the rendered header label, while the display name
                // and counts come from session state.
                AccountSecurityTreeViewXml tempReportXml = new AccountSecurityTreeViewXml(tempReportName,
                    new AccountSecurityTreeViewReportParameters(this.DxLabelAccountName.Text, 
                        this.SessionDataObject.AccountDisplayName,
                        this.SessionDataObject.UserSiteCountTotal,
                        this.SessionDataObject.UserSiteCountLimitedAccess,
                        this.SessionDataObject.UserSiteCountGeneralAccess,
                        this.SessionDataObject.UserSiteCountAdminAccess),
                    new AccountSecurityTreeViewInfo(this.DxTreeViewResults), this.Page);

                tempReportXml.ExportXmlToPdf();
            }
        }

        /// <summary>
        /// Main callback, routed on the first ';'-separated token of the parameter. SiteSelected
        /// stores the chosen web and builds its lists. ListSelected rebuilds the site view, takes a
        /// grid row index from the second token and builds that list's items. TabIndexChanged
        /// rebinds the stored views. Everything runs under elevated privileges.
        /// </summary>
        protected void DxCallbackPanelMain_Callback(object sender, CallbackEventArgsBase e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                try
                {
                    string[] callbackParams = e.Parameter.Split(';');

                    if (callbackParams[0].Equals("SiteSelected"))
                    {
                        TreeViewNode selectedNode = DxTreeViewResults.SelectedNode;
                        if (selectedNode != null)
                        {
                            NodeData nodeData = selectedNode.GetTreeNodeData();
                            // Only site and web nodes lead to a site view; farm, web application
                            // and prefix nodes are ignored.
                            if (nodeData != null && (nodeData.Type == NodeDataType.Site || nodeData.Type == NodeDataType.Web))
                            {
                                SPWeb web = this.CurrentAppManager.GetCacheWeb(nodeData.SiteGuid, nodeData.WebGuid);

                                // The cached web is used only if its ID matches the node's web
                                // GUID; otherwise the selection and views stay unchanged.
                                if (web != null && web.ID == nodeData.WebGuid)
                                {
                                    // Picking a site clears any earlier list choice, so
                                    // BasePageLoad stops rebinding the old items.
                                    this.SessionDataObject.IsListSelected = false;
                                    this.SessionDataObject.IsSiteSelected = true;
                                    this.SessionDataObject.SelectedSiteGuid = nodeData.SiteGuid;
                                    this.SessionDataObject.SelectedWebGuid = nodeData.WebGuid;
                                    this.SessionDataObject.SelectedContentDatabaseGuid = web.Site.ContentDatabase.Id;
                                    this.SessionDataObject.WebUrl = web.Url;

                                    // ProcessSelectedSite must run before
                                    // LoadAccountSiteListsData, which binds the table it fills.
                                    // The state is saved last so the next request sees the new
                                    // selection.
                                    this.SessionDataObject.ProcessSelectedSite(this.CurrentUserFeature.ReportUrl, web, this.CurrentSecurityManager, this.CurrentAppManager);

                                    this.LoadSiteGeneralData(web);
                                    this.LoadAccountSiteListsData();
                                    this.DxPageControlMain.ActiveTabIndex = this.DxPageControlMain.TabPages.FindByName("DxTabPageSiteLists").Index;
                                    this.SaveSessionState(SessionDataObject);
                                }
                            }
                        }
                    }
                    else if (callbackParams[0].Equals("ListSelected"))
                    {
                        // The site header and grid are rebuilt first because GetDataRow needs the
                        // grid bound in this request.
                        SPWeb web = this.CurrentAppManager.GetCacheWeb(SessionDataObject.SelectedSiteGuid, SessionDataObject.SelectedWebGuid);
                        this.LoadSiteGeneralData(web);
                        this.LoadAccountSiteListsData();
                        // For example, 'ListSelected;3' selects the grid row at visible index 3,
                        // and that row's ListGuid picks the SPList.
                        DataRow dataRowSelected = this.DxGridViewSiteLists.GetDataRow(Convert.ToInt32(callbackParams[1]));
                        Guid listGuid = dataRowSelected.GetGuidValue("ListGuid");
                        SPList list = web.Lists[listGuid]; 

                        this.SessionDataObject.IsListSelected = true;

                        SessionDataObject.SelectedListGuid = listGuid;
                        SessionDataObject.ListDisplayFormUrl = list.Forms[PAGETYPE.PAGE_DISPLAYFORM].Url;
                        // Library status decides how GetItemLinkUrl builds item links.
                        if (list.BaseType == SPBaseType.DocumentLibrary)
                        {
                            SessionDataObject.ListIsLibrary = true;
                        }
                        else
                        {
                            SessionDataObject.ListIsLibrary = false;
                        }
                        SessionDataObject.ListTitle = list.Title;
                        // The title column name is stored together with the other list details
                        // before ProcessSelectedList runs.
                        SessionDataObject.ListTitleColumnName = list.GetTitleColName();

                        SessionDataObject.ProcessSelectedList(this.CurrentSecurityManager, this.CurrentAppManager);

                        // Paging is reset so a newly picked list opens on its first page.
                        this.DxTreeListItems.PageIndex = 0;
                        this.LoadAccountListItemsData();
                        this.DxPageControlMain.ActiveTabIndex = this.DxPageControlMain.TabPages.FindByName("DxTabPageListItems").Index;
                        this.SaveSessionState(SessionDataObject);
                    }
                    else if (callbackParams[0].Equals("TabIndexChanged"))
                    {
                        // A tab switch rebinds the site header, lists grid and items tree from the
                        // stored selection.
                        SPWeb web = this.CurrentAppManager.GetCacheWeb(SessionDataObject.SelectedSiteGuid, SessionDataObject.SelectedWebGuid);
                        this.LoadSiteGeneralData(web);
                        this.LoadAccountSiteListsData();
                        this.LoadAccountListItemsData();

                        Int32 iTabPageIndex = Convert.ToInt32(callbackParams[1]);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            );
        }

        /// <summary>
        /// Only the four export item names reach ExportReport. Any other item that posts back does
        /// nothing on the server.
        /// </summary>
        protected void DxToolbarSite_ItemClick(object source, MenuItemEventArgs e)
        {
            string sItemName = e.Item.Name;

            if (sItemName.Equals("ExportCSV", StringComparison.InvariantCultureIgnoreCase)
                || sItemName.Equals("ExportPDF", StringComparison.InvariantCultureIgnoreCase)
                || sItemName.Equals("ExportRTF", StringComparison.InvariantCultureIgnoreCase)
                || sItemName.Equals("ExportXLS", StringComparison.InvariantCultureIgnoreCase))
            {
                ReportExportFormat exportFormat;

                switch (sItemName)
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
                    default:
                        throw new NotImplementedException();
                }

                this.ExportReport(exportFormat);
            }
        }

        /// <summary>
        /// Exports the active tab through XtraReportGenerator. The header holds the account type
        /// and login, plus a display name for AD members. For each tab, the columns to add, hide or
        /// show are set before the grid or tree list is handed over and Generate runs. Any other
        /// active tab throws.
        /// </summary>
        private void ExportReport(ReportExportFormat exportFormat)
        {
            XtraReportGenerator rg = new XtraReportGenerator(exportFormat, CurrentUserFeature.Title,
                this.DxPageControlMain.ActiveTabPage.Text);

            rg.CenterHeaderData.Add("Group Type:", this.SessionDataObject.AccountType);

            rg.RightHeaderData.Add("User Login:", this.SessionDataObject.AccountName);

            // For AD members, the first deduplicated match for the login supplies the value at
            // column index 6 as the display name. If nothing matches, that header entry is left
            // out.
            if (this.SessionDataObject.AccountType == Common.ADMember)
            {
                DataTable dt = this.CurrentAppManager.DatabaseManager.GetDatabaseDistinctUsers(this.SessionDataObject.AccountName, string.Empty, string.Empty, null);
                DataTable dtNoDups = DatabaseManager.CleanDuplicateUsersDataTable(dt);
                if (dtNoDups.Rows.Count > 0)
                {
                    rg.RightHeaderData.Add("Display Name:", dtNoDups.Rows[0][6].ToString());
                }
            }

            switch (this.DxPageControlMain.ActiveTabPage.Name)
            {
                case "DxTabPageSiteLists":
                    // The title column reuses the caption of the ListUrl column, which is hidden
                    // together with the link and button columns.
                    rg.AddedGridViewColumns.Add("ListAccessImageMeaning", "User Access", 0);
                    rg.AddedGridViewColumns.Add("ListTitle", this.DxGridViewSiteLists.Columns["ListUrl"].Caption, 1);

                    rg.HiddenGridViewColumnNames.Add("ListPermissionsUrl1");
                    rg.HiddenGridViewColumnNames.Add("ListPermissionsUrl2");
                    rg.HiddenGridViewColumnNames.Add("ListAccessUrl");
                    rg.HiddenGridViewColumnNames.Add("Buttons");
                    rg.HiddenGridViewColumnNames.Add("ListSettingsUrl");
                    rg.HiddenGridViewColumnNames.Add("ListUrl");

                    rg.SetExportGridView(this.DxGridViewSiteLists);

                    rg.CenterHeaderData.Add("Scope:", this.DxGridViewSiteLists.SettingsText.Title);
                    break;
                case "DxTabPageListItems":
                    // The items export puts the access meaning column first, hides LeafName and
                    // shows Title.
                    rg.AddedGridViewColumns.Add("ImageAccessMeaning", "User Access", 0);

                    rg.HiddenGridViewColumnNames.Add("LeafName");

                    rg.ShownGridViewColumnNames.Add("Title");

                    rg.SetExportGridView(this.DxTreeListItems);

                    rg.CenterHeaderData.Add("Scope:", this.DxTreeListItems.Caption);
                    break;
                default:
                    throw new NotImplementedException(string.Format("ExportReport: unknown reportName '{0}'", 
                        this.DxPageControlMain.ActiveTabPage.Name));
            }

            rg.Generate();
        }
    }
}
