/*
 * Shows one account's access to a SharePoint list. LoadSecurityAccountAccess fills the site and
 * list labels, then picks one of three loaders by the member's runtime type. Each loader fills the
 * account panel and binds GridViewAccess: from list-level entries when the list has unique role
 * assignments, otherwise from the parent web's entries. The loader returns whether any entry came
 * back, and that decides whether the access panel or the no-access panel is shown; any exception
 * shows only the error panel instead. While the grid binds, GridViewAccess_RowDataBound styles
 * each row, adds detail tables and appends the entry to _userAccessList. The toolbar's ExportAll
 * item turns the displayed label texts and that list into a PDF report.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Collections.Generic;

using Microsoft.SharePoint;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxMenu;
using DevExpress.Web.ASPxRoundPanel;


using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

using FENSAREX.SharePoint.WebApp.SPEM.Assets;
using FENSAREX.SharePoint.Core.SPEM.Security;

namespace FENSAREX.SharePoint.WebApp.SPEM.Controls
{

    public class CtrlAccountListAccess : BaseControl
    {
        // Member Variables
        private List<UserAccess> _userAccessList = new List<UserAccess>();

        // Controls
        protected Panel PanelDetailsMain;
        protected ASPxRoundPanel DxRoundPanelUserInfo;
        protected ASPxLabel DxLabelAccountLogin;
        protected ASPxLabel DxTextAccountLogin;
        protected ASPxLabel DxLabelAccountName;
        protected ASPxLabel DxTextAccountName;
        protected ASPxLabel DxLabelAccountEmail;
        protected ASPxHyperLink DxLinkAccountEmail;
        protected ASPxRoundPanel DxRoundPanelSiteInfo;
        protected ASPxHyperLink DxLinkSiteTitle;
        protected ASPxHyperLink DxLinkSiteUrl;
        protected ASPxLabel DxTextSitePermissions;
        protected ASPxLabel DxTextSiteRoles;
        protected ASPxRoundPanel DxRoundPanelListInfo;
        protected ASPxHyperLink DxLinkListTitle;
        protected ASPxLabel DxTextListPermissions;
        protected ASPxLabel DxTextListContentApproval;
        protected ASPxLabel DxTextListVersioning;
        protected ASPxLabel DxTextListDraftItemPermissions;
        protected ASPxLabel DxTextListRequireCheckout;
        protected ASPxLabel DxTextListAccessRequest;
        protected ASPxMenu DxToolbarList;
        protected ASPxLabel DxLabelAccessTitle;
        /// <summary>
        /// After LoadSecurityAccountAccess only one of PanelDetailsAccess, PanelDetailsNoAccess and
        /// PanelErrorMain is visible, and PanelDetailsMain is hidden only on error.
        /// </summary>
        protected Panel PanelDetailsAccess;
        protected GridView GridViewAccess;
        protected Panel PanelDetailsNoAccess;
        protected HyperLink LinkNoAccess;
        protected Panel PanelErrorMain;
        protected Label LabelErrorUserAccess;

        /// <summary>
        /// Empty, so the control shows nothing until a caller invokes LoadSecurityAccountAccess.
        /// </summary>
        public override void BaseControlLoad()
        {
        }

        /// <summary>
        /// Fills the account panel for a user and binds the grid. It returns true only when at
        /// least one access entry is found, so an empty collection leads to the no-access panel.
        /// </summary>
        private bool LoadSecurityUserAccess(SecurityUser oSecurityUser, SPUser oUser, SPList oList, SPWeb oWeb)
        {
            // User Settings
            string sLogin = oSecurityUser.Login;
            // Without a matching SPUser the name falls back to the security login, so the login
            // and name labels show the same text and the email stays empty.
            string sName = oSecurityUser.Login;
            string sEmail = "";

            // When the SPUser exists, its login, name and email replace the defaults, so the panel
            // shows SharePoint's own values.
            if (oUser != null)
            {
                sLogin = oUser.LoginName;
                sName = oUser.Name;
                sEmail = oUser.Email;
            }

            DxRoundPanelUserInfo.HeaderImage.Url = "/_layouts/spem/assets/images/aduser.png";
            DxTextAccountLogin.Text = sLogin;
            DxTextAccountName.Text = sName;
            DxLinkAccountEmail.Text = sEmail;
            DxLinkAccountEmail.NavigateUrl = String.Format("mailto:{0}", sEmail);

            // Permission Settings
            if (oList.HasUniqueRoleAssignments)
            {
                // The list has its own role assignments, so this user's entries are read from the
                // list itself.
                ICollection<UserAccess> collectionUserAccess = oList.GetSecurityUserListAccess(oSecurityUser);

                GridViewAccess.DataSource = collectionUserAccess;
                GridViewAccess.DataBind();

                // A null collection would throw here, and LoadSecurityAccountAccess would catch it
                // and show the error panel.
                if (collectionUserAccess.Count > 0)
                    return true;
                else
                    return false;
            }
            else
            {
                // The list inherits its permissions, so the user's entries are read from the
                // parent web instead of the list.
                ICollection<UserAccess> collectionUserAccess = oList.ParentWeb.GetSecurityUserSiteAccess(oSecurityUser);

                GridViewAccess.DataSource = collectionUserAccess;
                GridViewAccess.DataBind();

                if (collectionUserAccess.Count > 0)
                    return true;
                else
                    return false;
            }

        }

        /// <summary>
        /// Same flow as the user loader, but the account panel always takes login and name from the
        /// group, and the email link is cleared in both text and target.
        /// </summary>
        private bool LoadSecurityGroupAccess(SecurityGroup oSecurityGroup, SPUser oUser, SPList oList, SPWeb oWeb)
        {
            // Group Settings
            DxRoundPanelUserInfo.HeaderImage.Url = "/_layouts/spem/assets/images/adgroup.png";
            DxTextAccountLogin.Text = oSecurityGroup.Login;
            DxTextAccountName.Text = oSecurityGroup.Name;
            DxLinkAccountEmail.Text = "";
            DxLinkAccountEmail.NavigateUrl = "";

            // Permission Settings
            if (oList.HasUniqueRoleAssignments)
            {
                // The group's login is passed alongside the group itself to the list-level lookup.
                ICollection<UserAccess> collectionUserAccess = oList.GetSecurityGroupListAccess(oSecurityGroup.Login, oSecurityGroup);

                GridViewAccess.DataSource = collectionUserAccess;
                GridViewAccess.DataBind();

                if (collectionUserAccess.Count > 0)
                    return true;
                else
                    return false;
            }
            else
            {
                // An inherited list falls back to the parent web's group entries, as in the user
                // loader.
                ICollection<UserAccess> collectionUserAccess = oList.ParentWeb.GetSecurityGroupSiteAccess(oSecurityGroup);

                GridViewAccess.DataSource = collectionUserAccess;
                GridViewAccess.DataBind();

                if (collectionUserAccess.Count > 0)
                    return true;
                else
                    return false;
            }

        }

        /// <summary>
        /// Fallback for members that are neither users nor groups. Only the login is known, so the
        /// name and email are blanked and a not-found icon is shown.
        /// </summary>
        private bool LoadSecurityMemberAccess(SecurityMember oSecurityMember, SPList oList, SPWeb oWeb)
        {
            // Member Settings
            DxRoundPanelUserInfo.HeaderImage.Url = "/_layouts/spem/assets/images/adusernotfound.png";
            DxTextAccountLogin.Text = oSecurityMember.Login;
            DxTextAccountName.Text = "";
            DxLinkAccountEmail.Text = "";
            DxLinkAccountEmail.NavigateUrl = "";

            // Permission Settings
            if (oList.HasUniqueRoleAssignments)
            {
                ICollection<UserAccess> collectionUserAccess = oList.GetSecurityMemberListAccess(oSecurityMember);

                GridViewAccess.DataSource = collectionUserAccess;
                GridViewAccess.DataBind();

                if (collectionUserAccess.Count > 0)
                    return true;
                else
                    return false;
            }
            else
            {
                // Same inheritance rule: without unique list permissions the entries come from the
                // parent web.
                ICollection<UserAccess> collectionUserAccess = oList.ParentWeb.GetSecurityMemberSiteAccess(oSecurityMember);

                GridViewAccess.DataSource = collectionUserAccess;
                GridViewAccess.DataBind();

                if (collectionUserAccess.Count > 0)
                    return true;
                else
                    return false;
            }

        }

        /// <summary>
        /// Entry point. A null member, list or web, like any other failure inside, is caught below
        /// and reported through the error panel rather than propagated to the caller.
        /// </summary>
        protected internal void LoadSecurityAccountAccess(SecurityMember oSecurityMember, SPUser oUser, SPList oList, SPWeb oWeb)
        {
            try
            {
                // Site Info
                DxRoundPanelSiteInfo.HeaderImage.Url = AppManager.GetSiteIcon(oWeb);
                DxLinkSiteTitle.Text = oWeb.Title;
                DxLinkSiteTitle.NavigateUrl = oWeb.Url;
                DxLinkSiteUrl.Text = oWeb.Url;
                DxLinkSiteUrl.NavigateUrl = oWeb.Url;

                // These texts embed the boolean as True or False and are later copied verbatim
                // into the export, so changing the wording also changes the report.
                DxTextSitePermissions.Text = String.Format("Site Has Unique Permissions: {0}", oWeb.HasUniqueRoleAssignments);
                DxTextSiteRoles.Text = String.Format("Site Has Unique Permission Levels: {0}", oWeb.HasUniqueRoleDefinitions);

                // List Info
                DxRoundPanelListInfo.HeaderImage.Url = oList.ImageUrl;
                DxLinkListTitle.Text = oList.Title;
                DxLinkListTitle.NavigateUrl = oList.GetListUrl();

                // The list texts follow the same pattern; DraftVersionVisibility prints its enum
                // member name.
                DxTextListPermissions.Text = String.Format("List Has Unique Permissions: {0}", oList.HasUniqueRoleAssignments);
                DxTextListContentApproval.Text = String.Format("Content Approval: {0}", oList.EnableModeration);
                DxTextListVersioning.Text = String.Format("Versioning: {0}", oList.EnableVersioning);
                DxTextListDraftItemPermissions.Text = String.Format("Draft Item Security: {0}", oList.DraftVersionVisibility);
                DxTextListRequireCheckout.Text = String.Format("Require Checkout: {0}", oList.ForceCheckout);
                DxTextListAccessRequest.Text = String.Format("Access Request: {0}", oList.RequestAccessEnabled);

                // Permission Info
                bool bHasAccess = false;

                // The user test runs first and the group test second; any other member type takes
                // the generic path.
                if (oSecurityMember is SecurityUser)
                {
                    DxLabelAccessTitle.Text = "User Access on List";
                    // The loader fills the account panel and the grid, and reports whether any
                    // entry was bound.
                    bHasAccess = this.LoadSecurityUserAccess((SecurityUser)oSecurityMember, oUser, oList, oWeb);
                }
                else if (oSecurityMember is SecurityGroup)
                {
                    DxLabelAccessTitle.Text = "Group Access on List";
                    bHasAccess = this.LoadSecurityGroupAccess((SecurityGroup)oSecurityMember, oUser, oList, oWeb);
                }
                else
                {
                    DxLabelAccessTitle.Text = "User/Group Access on List";
                    bHasAccess = this.LoadSecurityMemberAccess(oSecurityMember, oList, oWeb);
                }

                // Final Page Setup
                if (bHasAccess)
                {
                    // Access found: show the grid panel and hide the no-access and error panels.
                    PanelDetailsMain.Visible = true;
                    PanelDetailsAccess.Visible = true;
                    PanelDetailsNoAccess.Visible = false;
                    PanelErrorMain.Visible = false;
                }
                else
                {
                    // Links to the list's permission page under the web URL, with the list ID used
                    // as both the obj and list query values, e.g. web URL +
                    // /_layouts/user.aspx?obj=<id>,list&list=<id>. The link opens in a new window.
                    LinkNoAccess.NavigateUrl = String.Format("{0}/_layouts/user.aspx?obj={1},list&list={1}", oWeb.Url, oList.ID);
                    LinkNoAccess.Target = "_blank";

                    PanelDetailsMain.Visible = true;
                    PanelDetailsAccess.Visible = false;
                    PanelDetailsNoAccess.Visible = true;
                    PanelErrorMain.Visible = false;
                }
            }
            catch (Exception exc)
            {
                // Only the exception message is shown. All detail panels are hidden so that partly
                // filled labels are not displayed.
                LabelErrorUserAccess.Text = exc.Message;

                PanelDetailsMain.Visible = false;
                PanelDetailsAccess.Visible = false;
                PanelDetailsNoAccess.Visible = false;
                PanelErrorMain.Visible = true;
            }
        }

        // Events - Access List
        protected void GridViewAccess_RowDataBound(object oSender, GridViewRowEventArgs oEventArgs)
        {
            // Header, footer and pager rows are skipped because only data rows carry a UserAccess
            // item. Each data row is appended to _userAccessList for the export; nothing clears
            // that list, so binding twice on the same instance adds the rows again.
            if (oEventArgs.Row.RowType == DataControlRowType.DataRow)
            {
                // Fix Up the Row Output
                UserAccess oUserAccess = (UserAccess)oEventArgs.Row.DataItem;

                // Access Report Export
                _userAccessList.Add(oUserAccess);

                // Fix Up the Row Output
                Image oImageTitleIcon = (Image)oEventArgs.Row.FindControl("ImageTitleIcon");
                // Each template control is looked up by ID and is null if the template lacks it,
                // so every block below checks it before use.
                Label oLabelTitleMulti = (Label)oEventArgs.Row.FindControl("LabelTitleMulti");
                // The access tables are fetched as plain Control and type-checked before styling,
                // so a template element of another type is simply left unstyled.
                Control oControlTableAccess = oEventArgs.Row.FindControl("TableAccessLevel");
                Control oControlTableAccessHeader = oEventArgs.Row.FindControl("TableAccessLevelHeader");

                Label oLabelTitlePermissions = (Label)oEventArgs.Row.FindControl("LabelTitlePermissions");
                Panel oPanelInnerDetails = (Panel)oEventArgs.Row.FindControl("PanelInnerDetails");

                // Inner Details
                if (oImageTitleIcon != null)
                {
                    // Icon User Text
                    if (oUserAccess.IsSharePointGroup)
                    {
                        // Icon precedence: a SharePoint group wins over a domain group, and
                        // anything that is neither is shown as a user account.
                        oImageTitleIcon.ImageUrl = "/_layouts/spem/assets/images/SPGroup.png";
                        oImageTitleIcon.AlternateText = "SharePoint Group";
                    }
                    else if (oUserAccess.IsDomainGroup)
                    {
                        oImageTitleIcon.ImageUrl = "/_layouts/spem/assets/images/ADGroup.png";
                        oImageTitleIcon.AlternateText = "AD Group";
                    }
                    else
                    {
                        oImageTitleIcon.ImageUrl = "/_layouts/spem/assets/images/ADUser.png";
                        oImageTitleIcon.AlternateText = "AD User Account";
                    }
                }

                // Multi User Text
                if (oUserAccess.UserAccounts.Count > 1 && oLabelTitleMulti != null)
                {
                    // The multi marker is shown and highlighted only when the entry covers two or
                    // more accounts; with one or none it keeps the template's setting.
                    oLabelTitleMulti.Visible = true;

                    oLabelTitleMulti.ForeColor = System.Drawing.Color.Red;
                    oLabelTitleMulti.Font.Bold = true;
                }

                // Permission Level Text
                if (oLabelTitlePermissions != null)
                {
                    oLabelTitlePermissions.Text = oUserAccess.UserRoleNames;
                }

                // User Accounts/Permission Security Table
                if (oPanelInnerDetails != null)
                {
                    // Do we need a User Accounts List
                    if (oUserAccess.IsSharePointGroup && oUserAccess.UserAccounts.Count > 0)
                    {
                        // The member table is added only for SharePoint groups with at least one
                        // account, while the permissions table is added for every entry.
                        UserAccountsTable oUserTable = new UserAccountsTable(oUserAccess);
                        oPanelInnerDetails.Controls.Add(oUserTable);
                    }

                    // Permission Level Table
                    PermissionsTable oPermissionTable = new PermissionsTable(oUserAccess);
                    oPanelInnerDetails.Controls.Add(oPermissionTable);
                }

                // Background Colors
                if (oControlTableAccess != null && oControlTableAccess is HtmlTable)
                {
                    // Class choice: a web app policy is checked first. Deny with grant gives
                    // policymix, deny alone gives policydeny, and otherwise policygrant applies,
                    // even when neither flag is set. Next comes the site collection admin class,
                    // then the standard class.
                    HtmlTable tblCtrlTableAccess = (HtmlTable)oControlTableAccess;
                    if (oUserAccess.IsWebAppPolicy)
                    {
                        // Web App Policy
                        if (oUserAccess.HasDenyPolicy == true && oUserAccess.HasGrantPolicy == true)
                        {
                            tblCtrlTableAccess.Attributes.Add("class", "idf-useraccess-policymix");
                        }
                        else if (oUserAccess.HasDenyPolicy == true)
                        {
                            tblCtrlTableAccess.Attributes.Add("class", "idf-useraccess-policydeny");
                        }
                        else
                        {
                            tblCtrlTableAccess.Attributes.Add("class", "idf-useraccess-policygrant");
                        }
                    }
                    else if (oUserAccess.IsSiteCollectionAdmin)
                    {
                        // Site Collection Admin
                        tblCtrlTableAccess.Attributes.Add("class", "idf-useraccess-sitecollectionadmin");
                    }
                    else
                    {
                        // Standard
                        tblCtrlTableAccess.Attributes.Add("class", "idf-useraccess");
                    }
                }
                // The header table uses the same precedence with the useraccessheader prefix, so
                // the two tables of a row get matching styles.
                if (oControlTableAccessHeader != null && oControlTableAccessHeader is HtmlTable)
                {
                    HtmlTable tblCtrlTableAccessHeader = (HtmlTable)oControlTableAccessHeader;
                    if (oUserAccess.IsWebAppPolicy)
                    {
                        // Web App Policy
                        if (oUserAccess.HasDenyPolicy == true && oUserAccess.HasGrantPolicy == true)
                        {
                            tblCtrlTableAccessHeader.Attributes.Add("class", "idf-useraccessheader-policymix");
                        }
                        else if (oUserAccess.HasDenyPolicy == true)
                        {
                            tblCtrlTableAccessHeader.Attributes.Add("class", "idf-useraccessheader-policydeny");
                        }
                        else
                        {
                            tblCtrlTableAccessHeader.Attributes.Add("class", "idf-useraccessheader-policygrant");
                        }
                    }
                    else if (oUserAccess.IsSiteCollectionAdmin)
                    {
                        // Site Collection Admin
                        tblCtrlTableAccessHeader.Attributes.Add("class", "idf-useraccessheader-sitecollectionadmin");
                    }
                    else
                    {
                        // Standard
                        tblCtrlTableAccessHeader.Attributes.Add("class", "idf-useraccessheader");
                    }
                }
            }
        }

        /// <summary>
        /// Only the item named ExportAll, matched case-insensitively, triggers an export; other
        /// items do nothing here.
        /// </summary>
        protected void DxToolbarList_ItemClick(object source, MenuItemEventArgs e)
        {
            if (e.Item.Name.Equals("ExportAll", StringComparison.InvariantCultureIgnoreCase))
            {
                // The report title joins two resource strings with " - ".
                AccountSecurityRptXml oAccountAccessRpt = new AccountSecurityRptXml(String.Format("{0} - {1}", Assets.Resources.AccountSecurityRpt.ExportAllReportTitle, Assets.Resources.AccountSecurityRpt.ListAccessReportTitle));
                // Values are read from the labels' current texts, including prefixes such as
                // "Versioning: ", so the report mirrors what was displayed.
                oAccountAccessRpt.UserInfo = new AccountSecurityUserInfo(DxTextAccountLogin.Text, DxTextAccountName.Text, DxLinkAccountEmail.Text);
                oAccountAccessRpt.SiteInfo = new AccountSecuritySiteInfo(DxLinkSiteTitle.Text, DxLinkSiteUrl.Text, DxTextSitePermissions.Text, DxTextSiteRoles.Text);
                oAccountAccessRpt.ListInfo = new AccountSecurityListInfo(DxLinkListTitle.Text, DxTextListPermissions.Text, DxTextListContentApproval.Text, DxTextListVersioning.Text, DxTextListDraftItemPermissions.Text, DxTextListRequireCheckout.Text, DxTextListAccessRequest.Text);
                // The access section uses _userAccessList, which holds only the entries appended
                // during row binding on this control instance.
                oAccountAccessRpt.AccessInfo = new AccountSecurityAccessInfo(DxLabelAccessTitle.Text, _userAccessList);

                // The PDF is produced through the current page.
                oAccountAccessRpt.ExportXmlToPdf(this.Page);
            }
        }
    }
}
