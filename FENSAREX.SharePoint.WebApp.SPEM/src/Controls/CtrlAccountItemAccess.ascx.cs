/*
 * Shows one account's effective access to a single SharePoint list item: header panels describe
 * the account, its site, its list and the item, and a grid lists the access entries found.
 * LoadSecurityAccountItemAccess is the entry point. It fills the site, list and item panels, then
 * picks one of three loaders by the runtime type of the security member. Each loader fills the
 * account panel and binds GridViewAccess from the item, its list or its site, whichever is checked
 * first and has unique role assignments. Every DataBind raises GridViewAccess_RowDataBound once
 * per data row, which styles the row and appends its UserAccess to _userAccessList. The export
 * handler then reads the label texts back and pairs them with that list to build a PDF report.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Security;
using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;
using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.WebApp.SPEM.Controls
{
    /// <summary>
    /// User control for the item access view. The four panels PanelDetailsMain, PanelDetailsAccess,
    /// PanelDetailsNoAccess and PanelErrorMain are switched as a set so that exactly one outcome is
    /// visible.
    /// </summary>
    public class CtrlAccountItemAccess : BaseControl
    {
        #region Controls
        protected Panel PanelDetailsMain;
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelUserInfo;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelAccountLogin;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextAccountLogin;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelAccountName;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextAccountName;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelAccountEmail;
        protected DevExpress.Web.ASPxEditors.ASPxHyperLink DxLinkAccountEmail;
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelSiteInfo;
        protected DevExpress.Web.ASPxEditors.ASPxHyperLink DxLinkSiteTitle;
        protected DevExpress.Web.ASPxEditors.ASPxHyperLink DxLinkSiteUrl;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextSitePermissions;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextSiteRoles;
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelListInfo;
        protected DevExpress.Web.ASPxEditors.ASPxHyperLink DxLinkListTitle;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextListPermissions;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextListContentApproval;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextListVersioning;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextListDraftItemPermissions;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextListRequireCheckout;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextListAccessRequest;
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelItemInfo;
        protected DevExpress.Web.ASPxEditors.ASPxHyperLink DxLinkItemTitle;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextItemPermissions;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextItemDateModified;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextItemEditor;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextItemDateCreated;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextItemAuthor;
        protected DevExpress.Web.ASPxMenu.ASPxMenu DxToolbarItem;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelAccessTitle;
        protected Panel PanelDetailsAccess;
        protected GridView GridViewAccess;
        protected Panel PanelDetailsNoAccess;
        protected HyperLink LinkNoAccess;
        protected Panel PanelErrorMain;
        protected Label LabelErrorUserAccess;
        #endregion

        #region Properties
        /// <summary>
        /// Grows by one UserAccess per bound data row in GridViewAccess_RowDataBound, across every
        /// DataBind on this instance in the current request. DxToolbarItem_ItemClick reads it as
        /// the access section of the export, and it is never cleared in this class.
        /// </summary>
        private List<UserAccess> _userAccessList = new List<UserAccess>();
        #endregion

        #region Event Handers
        /// <summary>
        /// Does no work on either a first load or a postback. The display is filled only when
        /// LoadSecurityAccountItemAccess is called.
        /// </summary>
        public override void BaseControlLoad()
        {
            if (!IsPostBack)
            {
            }
        }
        #endregion

        #region Form Methods
        #region - Load Security -
        /// <summary>
        /// Fills the account panel for a user, then binds the grid from the most specific securable
        /// that breaks inheritance: the item, else its list, else the site. Returns true when the
        /// bound collection has at least one entry, which the caller turns into showing the access
        /// panel rather than the no-access panel.
        /// </summary>
        private bool LoadSecurityUserAccess(SecurityUser oSecurityUser, SPUser oUser, SPListItem oItem, SPWeb oWeb)
        {
            // Without an SPUser, the security member's login is shown both as the login and as the
            // display name, and the email stays empty.
            string strUserLogin = oSecurityUser.Login;
            string strUserName = oSecurityUser.Login;
            string strUserEmail = "";

            // SPUser Collection
            if (oUser != null)
            {
                // When an SPUser is supplied, its login, name and email replace all three
                // defaults.
                strUserLogin = oUser.LoginName;
                strUserName = oUser.Name;
                strUserEmail = oUser.Email;
            }

            // Form Elements
            DxRoundPanelUserInfo.HeaderImage.Url = "/_layouts/spem/assets/images/aduser.png";
            DxTextAccountLogin.Text = strUserLogin;
            DxTextAccountName.Text = strUserName;
            DxLinkAccountEmail.Text = strUserEmail;
            // With no email the link target becomes just "mailto:", because the empty string is
            // formatted in as is.
            DxLinkAccountEmail.NavigateUrl = string.Format("mailto:{0}", strUserEmail);

            // SPListItem: Has Unique Role Assignments
            if (oItem.HasUniqueRoleAssignments)
            {
                // Get User Access Collection from List Item
                ICollection<UserAccess> oUserAccessCollection = oItem.GetSecurityUserItemAccess(oSecurityUser);

                // Bind GridView
                GridViewAccess.DataSource = oUserAccessCollection;
                // DataBind raises RowDataBound for every data row, so _userAccessList is filled
                // here, before Count is checked below.
                GridViewAccess.DataBind();

                // Return List Item User Access Collection Count
                if (oUserAccessCollection.Count > 0)
                {
                    return true;
                }

                // Unique permissions on the item take precedence: the list and site are never
                // consulted, and an empty item result returns false even if the list or site would
                // grant access.
                return false;
            }

            // SPList: Has Unique Role Assignments
            if (oItem.ParentList.HasUniqueRoleAssignments)
            {
                // Get User Access Collection from List
                ICollection<UserAccess> oUserAccessCollection = oItem.ParentList.GetSecurityUserListAccess(oSecurityUser);

                // Bind GridView
                GridViewAccess.DataSource = oUserAccessCollection;
                // Reached only when the item inherits. A list with its own role assignments then
                // decides the result on its own.
                GridViewAccess.DataBind();

                // Return List User Access Collection Count
                if (oUserAccessCollection.Count > 0)
                {
                    return true;
                }

                return false;
            }

            // SPWeb (Inherit List Access from Site)
            ICollection<UserAccess> oUserSiteAccessCollection = oItem.ParentList.ParentWeb.GetSecurityUserSiteAccess(oSecurityUser);

            // Bind GridView
            GridViewAccess.DataSource = oUserSiteAccessCollection;
            // Reached when both the item and the list inherit. For example, an item inheriting
            // from a list that itself inherits is resolved against the site here.
            GridViewAccess.DataBind();

            // Return List Item User Access Collection Count
            if (oUserSiteAccessCollection.Count > 0)
            {
                return true;
            }
            // False makes the caller show PanelDetailsNoAccess instead of the grid panel.
            return false;
        }

        /// <summary>
        /// Same item, then list, then site order as LoadSecurityUserAccess, but the account panel
        /// shows the group's login and name. The item query receives the group login, an empty
        /// string and the group itself; the list query receives the login and the group. The SPUser
        /// and web arguments are not read.
        /// </summary>
        private bool LoadSecurityGroupAccess(SecurityGroup oSecurityGroup, SPUser oUser, SPListItem oItem, SPWeb oWeb)
        {
            // Form Elements
            DxRoundPanelUserInfo.HeaderImage.Url = "/_layouts/spem/assets/images/adgroup.png";
            DxTextAccountLogin.Text = oSecurityGroup.Login;
            DxTextAccountName.Text = oSecurityGroup.Name;
            // The email label and link are blanked explicitly rather than left at their previous
            // values.
            DxLinkAccountEmail.Text = "";
            DxLinkAccountEmail.NavigateUrl = "";

            // SPListItem: Has Unique Role Assignments
            if (oItem.HasUniqueRoleAssignments)
            {
                // Get User Access Collection from List Item
                ICollection<UserAccess> oUserAccessCollection = oItem.GetSecurityGroupItemAccess(oSecurityGroup.Login, "", oSecurityGroup);

                // Bind GridView
                GridViewAccess.DataSource = oUserAccessCollection;
                // Binding here also fills _userAccessList through RowDataBound before the count
                // test.
                GridViewAccess.DataBind();

                // Return List Item User Access Collection Count
                if (oUserAccessCollection.Count > 0)
                {
                    return true;
                }

                // An item that breaks inheritance but yields no entries for the group returns
                // false without checking the list or site.
                return false;
            }

            // SPList: Has Unique Role Assignments
            if (oItem.ParentList.HasUniqueRoleAssignments)
            {
                // Get User Access Collection from List
                ICollection<UserAccess> oUserAccessCollection = oItem.ParentList.GetSecurityGroupListAccess(oSecurityGroup.Login, oSecurityGroup);

                // Bind GridView
                GridViewAccess.DataSource = oUserAccessCollection;
                // Only reached when the item inherits from a list that has its own permissions.
                GridViewAccess.DataBind();

                // Return List User Access Collection Count
                if (oUserAccessCollection.Count > 0)
                {
                    return true;
                }

                return false;
            }

            // SPWeb (Inherit List Access from Site)
            ICollection<UserAccess> oUserSiteAccessCollection = oItem.ParentList.ParentWeb.GetSecurityGroupSiteAccess(oSecurityGroup);

            // Bind GridView
            GridViewAccess.DataSource = oUserSiteAccessCollection;
            // Both the item and the list inherit, so the site's assignments are evaluated.
            GridViewAccess.DataBind();

            // Return List Item User Access Collection Count
            if (oUserSiteAccessCollection.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fallback for members that are neither SecurityUser nor SecurityGroup. Only the login is
        /// shown, with a third header image, and the name and email fields are cleared. It follows
        /// the same item, list and site precedence and returns true when the chosen collection is
        /// non-empty.
        /// </summary>
        private bool LoadSecurityMemberAccess(SecurityMember oSecurityMember, SPListItem oItem, SPWeb oWeb)
        {
            // Form Elements
            DxRoundPanelUserInfo.HeaderImage.Url = "/_layouts/spem/assets/images/adusernotfound.png";
            DxTextAccountLogin.Text = oSecurityMember.Login;
            DxTextAccountName.Text = "";
            DxLinkAccountEmail.Text = "";
            DxLinkAccountEmail.NavigateUrl = "";

            // SPListItem: Has Unique Role Assignments
            if (oItem.HasUniqueRoleAssignments)
            {
                // Get User Access Collection from List Item
                ICollection<UserAccess> oUserAccessCollection = oItem.GetSecurityMemberItemAccess(oSecurityMember.Login, "", oSecurityMember);

                // Bind GridView
                GridViewAccess.DataSource = oUserAccessCollection;
                // RowDataBound runs for each row during this call and records the rows for export.
                GridViewAccess.DataBind();

                // Return List Item User Access Collection Count
                if (oUserAccessCollection.Count > 0)
                {
                    return true;
                }

                return false;
            }

            // SPList: Has Unique Role Assignments
            if (oItem.ParentList.HasUniqueRoleAssignments)
            {
                // Get User Access Collection from List
                ICollection<UserAccess> oUserAccessCollection = oItem.ParentList.GetSecurityMemberListAccess(oSecurityMember);

                // Bind GridView
                GridViewAccess.DataSource = oUserAccessCollection;
                GridViewAccess.DataBind();

                // Return List User Access Collection Count
                if (oUserAccessCollection.Count > 0)
                {
                    return true;
                }

                return false;
            }

            // SPWeb (Inherit List Access from Site)
            ICollection<UserAccess> oUserSiteAccessCollection = oItem.ParentList.ParentWeb.GetSecurityMemberSiteAccess(oSecurityMember);

            // Bind GridView
            GridViewAccess.DataSource = oUserSiteAccessCollection;
            GridViewAccess.DataBind();

            // Return List Item User Access Collection Count
            if (oUserSiteAccessCollection.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Entry point that fills the whole display for one member and one list item. Site, list
        /// and item details are written first, and then the access loader for the member's runtime
        /// type runs. The strUserLogin and strAccountType arguments are not read here.
        /// </summary>
        protected internal void LoadSecurityAccountItemAccess(string strUserLogin, string strAccountType, SecurityMember oSecurityMember, SPUser oUser, SPListItem oItem, SPWeb oWeb)
        {
            // Any exception from the SharePoint object model, the extension calls or a loader
            // lands in the catch. Labels written before the failure keep their text but end up
            // hidden.
            try
            {
                // Web Show Site/List/Item Information
                DxRoundPanelSiteInfo.HeaderImage.Url = AppManager.GetSiteIcon(oWeb);
                DxLinkSiteTitle.Text = oWeb.Title;
                DxLinkSiteTitle.NavigateUrl = oWeb.Url;
                DxLinkSiteUrl.Text = oWeb.Url;
                DxLinkSiteUrl.NavigateUrl = oWeb.Url;
                // Label texts carry fixed prefixes, for example "Site Has Unique Permissions:
                // True". The export later reads these exact strings back, prefixes included.
                DxTextSitePermissions.Text = string.Format("Site Has Unique Permissions: {0}", oWeb.HasUniqueRoleAssignments);
                DxTextSiteRoles.Text = string.Format("Site Has Unique Permission Levels: {0}", oWeb.HasUniqueRoleDefinitions);

                DxRoundPanelListInfo.HeaderImage.Url = oItem.ParentList.ImageUrl;
                DxLinkListTitle.Text = oItem.ParentList.Title;
                DxLinkListTitle.NavigateUrl = oItem.ParentList.GetListUrl();
                DxTextListPermissions.Text = string.Format("List Has Unique Permissions: {0}", oItem.ParentList.HasUniqueRoleAssignments);
                // Plain concatenation gives the same shape as the formatted lines, for example
                // "Content Approval: False".
                DxTextListContentApproval.Text = "Content Approval: " + oItem.ParentList.EnableModeration;
                DxTextListVersioning.Text = string.Format("Versioning: {0}", oItem.ParentList.EnableVersioning);
                DxTextListDraftItemPermissions.Text = string.Format("Draft Item Security: {0}", oItem.ParentList.DraftVersionVisibility);
                DxTextListRequireCheckout.Text = string.Format("Require Checkout: {0}", oItem.ParentList.ForceCheckout);
                DxTextListAccessRequest.Text = string.Format("Access Request: {0}", oItem.ParentList.RequestAccessEnabled);

                DxLinkItemTitle.Text = oItem.DisplayName;
                DxTextItemPermissions.Text = string.Format("Has Unique Permissions: {0}", oItem.HasUniqueRoleAssignments);
                // A null field value formats as an empty string after the prefix, so a missing
                // date shows as "Date Modified: ".
                DxTextItemDateModified.Text = string.Format("Date Modified: {0}", oItem["Modified"]);
                // Calling ToString on a null Editor field throws, and the catch then replaces the
                // whole view with the error panel.
                DxTextItemEditor.Text = string.Format("Modified By: {0}", oItem["Editor"].ToString().CleanUserString());
                DxTextItemDateCreated.Text = string.Format("Date Created: {0}", oItem["Created"]);
                DxTextItemAuthor.Text = string.Format("Created By: {0}", oItem["Author"].ToString().CleanUserString());

                // File is checked before Folder. Every branch sets the same title link and differs
                // only in the header image.
                if (oItem.File != null)
                {
                    // The file's IconUrl value is appended to the /_layouts/images/ path.
                    DxRoundPanelItemInfo.HeaderImage.Url = string.Format("/_layouts/images/{0}", oItem.File.IconUrl);
                    DxLinkItemTitle.NavigateUrl = oItem.GetListViewItemUrl();
                }
                else if (oItem.Folder != null)
                {
                    DxRoundPanelItemInfo.HeaderImage.Url = "/_layouts/spem/assets/images/Folder.png";
                    DxLinkItemTitle.NavigateUrl = oItem.GetListViewItemUrl();
                }
                else
                {
                    DxRoundPanelItemInfo.HeaderImage.Url = "/_layouts/spem/assets/images/Item.png";
                    DxLinkItemTitle.NavigateUrl = oItem.GetListViewItemUrl();
                }

                // Security Category
                bool showAccessData = false;

                // Dispatch follows the order SecurityUser, then SecurityGroup, then anything else.
                // A null member fails both "is" tests and reaches LoadSecurityMemberAccess, where
                // reading Login throws and the error panel is shown.
                if (oSecurityMember is SecurityUser)
                {
                    // The access title also becomes the title of the access section in the export.
                    DxLabelAccessTitle.Text = "User Access on List";
                    showAccessData = LoadSecurityUserAccess((SecurityUser)oSecurityMember, oUser, oItem, oWeb);
                }
                else if (oSecurityMember is SecurityGroup)
                {
                    DxLabelAccessTitle.Text = "Group Access on List";
                    showAccessData = LoadSecurityGroupAccess((SecurityGroup)oSecurityMember, oUser, oItem, oWeb);
                }
                else
                {
                    DxLabelAccessTitle.Text = "User/Group Access on List";
                    showAccessData = LoadSecurityMemberAccess(oSecurityMember, oItem, oWeb);
                }

                // On success the main details are always shown, and exactly one of the grid panel
                // and the no-access panel is visible, chosen by whether the loader found any
                // entries.
                if (showAccessData)
                {
                    PanelDetailsMain.Visible = true;
                    PanelDetailsAccess.Visible = true;
                    PanelDetailsNoAccess.Visible = false;
                    PanelErrorMain.Visible = false;
                }
                else
                {
                    PanelDetailsMain.Visible = true;
                    PanelDetailsAccess.Visible = false;
                    PanelDetailsNoAccess.Visible = true;
                    PanelErrorMain.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is shown. The stack trace and inner exceptions are
                // not displayed.
                LabelErrorUserAccess.Text = ex.Message;

                // Every details panel is hidden, so the partly filled labels from the try block
                // are not rendered.
                PanelDetailsMain.Visible = false;
                PanelDetailsAccess.Visible = false;
                PanelDetailsNoAccess.Visible = false;
                PanelErrorMain.Visible = true;
            }
        }
        #endregion
        #endregion

        #region Server Control Methods
        /// <summary>
        /// Runs once per grid row but acts only on data rows, so header, footer and pager rows are
        /// skipped. Each control is looked up by ID in the row template and is optional, because
        /// every use is guarded against null.
        /// </summary>
        protected void GridViewAccess_RowDataBound(object sender, GridViewRowEventArgs oEventArgs)
        {
            // Data Row
            if (oEventArgs.Row.RowType == DataControlRowType.DataRow)
            {
                // User Access Object
                UserAccess oUserAccess = (UserAccess)oEventArgs.Row.DataItem;
                // The row's UserAccess is recorded before any styling, so an exception below would
                // still leave it in the export list.
                _userAccessList.Add(oUserAccess);

                // Find Control Objects
                System.Web.UI.WebControls.Image ImageTitleIcon = (System.Web.UI.WebControls.Image)oEventArgs.Row.FindControl("ImageTitleIcon");
                Label LabelTitleMulti = (Label)oEventArgs.Row.FindControl("LabelTitleMulti");
                Control TableAccessLevel = oEventArgs.Row.FindControl("TableAccessLevel");
                Control TableAccessLevelHeader = oEventArgs.Row.FindControl("TableAccessLevelHeader");
                Label LabelTitlePermissions = (Label)oEventArgs.Row.FindControl("LabelTitlePermissions");
                Panel PanelInnerDetails = (Panel)oEventArgs.Row.FindControl("PanelInnerDetails");

                // Title Icon
                if (ImageTitleIcon != null)
                {
                    // The row icon checks SharePoint group first, then domain group, and otherwise
                    // treats the entry as a user account.
                    if (oUserAccess.IsSharePointGroup)
                    {
                        ImageTitleIcon.ImageUrl = "/_layouts/spem/assets/images/SPGroup.png";
                        ImageTitleIcon.AlternateText = "SharePoint Group";
                    }
                    else if (oUserAccess.IsDomainGroup)
                    {
                        ImageTitleIcon.ImageUrl = "/_layouts/spem/assets/images/ADGroup.png";
                        ImageTitleIcon.AlternateText = "AD Group";
                    }
                    else
                    {
                        ImageTitleIcon.ImageUrl = "/_layouts/spem/assets/images/ADUser.png";
                        ImageTitleIcon.AlternateText = "AD User Account";
                    }
                }

                // Multiple User Logins
                if (oUserAccess.UserAccounts.Count > 1 && LabelTitleMulti != null)
                {
                    // Shown only when the entry covers more than one login. For example, a Count
                    // of 2 turns the label visible, red and bold, while 0 or 1 leaves its template
                    // settings untouched.
                    LabelTitleMulti.Visible = true;
                    LabelTitleMulti.ForeColor = Color.Red;
                    LabelTitleMulti.Font.Bold = true;
                }

                // Title Permission Levels
                if (LabelTitlePermissions != null)
                {
                    // The role names come preformatted from UserAccess and are written without
                    // change.
                    LabelTitlePermissions.Text = oUserAccess.UserRoleNames;
                }

                // Content Controls on Inner Details
                if (PanelInnerDetails != null)
                {
                    // SharePoint Group and Accounts
                    if (oUserAccess.IsSharePointGroup && oUserAccess.UserAccounts.Count > 0)
                    {
                        // The member accounts table is added only for SharePoint groups that have
                        // at least one account. A group with zero accounts gets only the
                        // permissions table.
                        UserAccountsTable oUserAccountsTable = new UserAccountsTable(oUserAccess);
                        PanelInnerDetails.Controls.Add(oUserAccountsTable);
                    }

                    // Permissions Table
                    PermissionsTable oPermissionsTable = new PermissionsTable(oUserAccess);
                    // A permissions table is added for every data row whenever the inner panel
                    // exists.
                    PanelInnerDetails.Controls.Add(oPermissionsTable);
                }

                // Access Level - Border Color
                if (TableAccessLevel != null && TableAccessLevel is HtmlTable)
                {
                    // The CSS class is chosen with web application policy before site collection
                    // admin. Within a policy: deny plus grant gives policymix, deny alone gives
                    // policydeny, and anything else gives policygrant, including neither flag set.
                    // For example, HasDenyPolicy true and HasGrantPolicy false gives
                    // "idf-useraccess-policydeny". The "is HtmlTable" test also rejects null and
                    // non-table controls.
                    HtmlTable oTable = (HtmlTable)TableAccessLevel;

                    if (oUserAccess.IsWebAppPolicy)
                    {
                        if (oUserAccess.HasDenyPolicy && oUserAccess.HasGrantPolicy)
                        {
                            oTable.Attributes.Add("class", "idf-useraccess-policymix");
                        }
                        else if (oUserAccess.HasDenyPolicy)
                        {
                            oTable.Attributes.Add("class", "idf-useraccess-policydeny");
                        }
                        else
                        {
                            oTable.Attributes.Add("class", "idf-useraccess-policygrant");
                        }
                    }
                    else if (oUserAccess.IsSiteCollectionAdmin)
                    {
                        oTable.Attributes.Add("class", "idf-useraccess-sitecollectionadmin");
                    }
                    else
                    {
                        oTable.Attributes.Add("class", "idf-useraccess");
                    }
                }

                // Access Level Header - Border Color
                if (TableAccessLevelHeader != null && TableAccessLevelHeader is HtmlTable)
                {
                    // Same decision order as the body table, using the class names that carry the
                    // "header" segment, so the header and body borders always match.
                    HtmlTable oTable = (HtmlTable)TableAccessLevelHeader;

                    if (oUserAccess.IsWebAppPolicy)
                    {
                        if (oUserAccess.HasDenyPolicy && oUserAccess.HasGrantPolicy)
                        {
                            oTable.Attributes.Add("class", "idf-useraccessheader-policymix");
                        }
                        else if (oUserAccess.HasDenyPolicy)
                        {
                            oTable.Attributes.Add("class", "idf-useraccessheader-policydeny");
                        }
                        else
                        {
                            oTable.Attributes.Add("class", "idf-useraccessheader-policygrant");
                        }
                    }
                    else if (oUserAccess.IsSiteCollectionAdmin)
                    {
                        oTable.Attributes.Add("class", "idf-useraccessheader-sitecollectionadmin");
                    }
                    else
                    {
                        oTable.Attributes.Add("class", "idf-useraccessheader");
                    }
                }
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Only the menu item named "ExportAll", compared case-insensitively, triggers work. Clicks
        /// on other items do nothing.
        /// </summary>
        protected void DxToolbarItem_ItemClick(object source, DevExpress.Web.ASPxMenu.MenuItemEventArgs e)
        {
            if (e.Item.Name.Equals("ExportAll", StringComparison.InvariantCultureIgnoreCase))
            {
                // The report sections are built from the label and link texts currently on the
                // controls, so they carry the same prefixed strings the page displays.
                AccountSecurityUserInfo userinfo = new AccountSecurityUserInfo(DxTextAccountLogin.Text, DxTextAccountName.Text, DxLinkAccountEmail.Text);
                AccountSecuritySiteInfo siteinfo = new AccountSecuritySiteInfo(DxLinkSiteTitle.Text, DxLinkSiteUrl.Text, DxTextSitePermissions.Text, DxTextSiteRoles.Text);
                AccountSecurityListInfo listinfo = new AccountSecurityListInfo(DxLinkListTitle.Text, DxTextListPermissions.Text, DxTextListContentApproval.Text, DxTextListVersioning.Text, DxTextListDraftItemPermissions.Text, DxTextListRequireCheckout.Text, DxTextListAccessRequest.Text);
                AccountSecurityItemInfo iteminfo = new AccountSecurityItemInfo(DxLinkItemTitle.Text, DxTextItemPermissions.Text, DxTextItemDateModified.Text, DxTextItemEditor.Text, DxTextItemDateCreated.Text, DxTextItemAuthor.Text);
                // The access section pairs the access title with the rows collected in
                // _userAccessList during data binding on this instance.
                AccountSecurityAccessInfo accessinfo = new AccountSecurityAccessInfo(DxLabelAccessTitle.Text, _userAccessList);

                // The report title joins the two resource strings with " - " between them.
                AccountSecurityRptXml xmlExportItemAccess = new AccountSecurityRptXml(string.Format("{0} - {1}", Assets.Resources.AccountSecurityRpt.ExportAllReportTitle, Assets.Resources.AccountSecurityRpt.ItemAccessReportTitle))
                {
                    UserInfo = userinfo,
                    SiteInfo = siteinfo,
                    ListInfo = listinfo,
                    ItemInfo = iteminfo,
                    AccessInfo = accessinfo
                };

                // Passes the assembled report and the current Page to ExportXmlToPdf.
                xmlExportItemAccess.ExportXmlToPdf(Page);
            }
        }
        #endregion
    }
}
