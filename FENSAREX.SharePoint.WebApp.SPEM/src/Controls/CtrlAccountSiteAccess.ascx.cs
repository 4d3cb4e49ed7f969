/*
 * Shows one account's access to one SharePoint site and can export it as a PDF report.
 * LoadSecurityAccountAccess fills the site panel, then picks a user, group or plain-member loader
 * by the member's runtime type. Each loader fills the account panel and binds GridViewAccess with
 * its access list. GridViewAccess_RowDataBound styles each bound row and collects its UserAccess
 * into _userAccessList, which DxToolbarSite_ItemClick turns into the report together with the
 * texts currently shown in the labels. Panel visibility switches between details, no-access and
 * error, and SetEmptyUserAccess hides them all.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Security;
using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;
using FENSAREX.SharePoint.WebApp.SPEM.Controls.Models;

using DevExpress.Web.ASPxMenu;

using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.WebApp.SPEM.Controls
{
    public partial class CtrlAccountSiteAccess : BaseControl
    {
        /// <summary>
        /// Filled only by RowDataBound during a DataBind in this request. Because the control is
        /// rebuilt per request, an export on a later postback sees rows only if the access was
        /// loaded again before the click is handled.
        /// </summary>
        private readonly List<UserAccess> _userAccessList = new List<UserAccess>();

        public override void BaseControlLoad()
        {
        }

        /// <summary>
        /// When no SPUser is given, the security user's Login is used for both the login and the
        /// name, and the email is left empty. Returns whether the site access list has any entries.
        /// </summary>
        private bool LoadSecurityUserAccess(SecurityUser oSecurityUser, SPUser oUser, SPWeb oWeb)
        {
            // Load the AD user info
            var strLoginInfo = oSecurityUser.Login;
            var strNameInfo = oSecurityUser.Login;
            var strEmail = "";
            if (oUser != null)
            {
                strLoginInfo = oUser.LoginName;
                strNameInfo = oUser.Name;
                strEmail = oUser.Email;
            }

            // User Info
            DxRoundPanelUserInfo.HeaderImage.Url = @"/_layouts/spem/assets/images/aduser.png";
            DxTextAccountLogin.Text = strLoginInfo;
            DxTextAccountName.Text = strNameInfo;
            DxLinkAccountEmail.Text = strEmail;
            // With no SPUser, the link becomes a bare mailto: with no address.
            DxLinkAccountEmail.NavigateUrl = string.Format(@"mailto:{0}", strEmail);

            // Load the site access rights
            var oAccessList = oWeb.GetSecurityUserSiteAccess(oSecurityUser);
            // Binding raises GridViewAccess_RowDataBound once per data row, which is where the
            // rows reach the export list.
            GridViewAccess.DataSource = oAccessList;
            GridViewAccess.DataBind();

            // An empty list selects the no-access panel in LoadSecurityAccountAccess.
            if (oAccessList.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Group variant: shows the group's login and name, clears the email link, and reports
        /// whether any access entries were found.
        /// </summary>
        private bool LoadSecurityGroupAccess(SecurityGroup oSecurityGroup, SPWeb oWeb)
        {
            // SharePoint or AD Group
            DxRoundPanelUserInfo.HeaderImage.Url = @"/_layouts/spem/assets/images/adgroup.png";
            DxTextAccountLogin.Text = oSecurityGroup.Login;
            DxTextAccountName.Text = oSecurityGroup.Name;
            DxLinkAccountEmail.Text = "";
            DxLinkAccountEmail.NavigateUrl = "";

            // Load the site access rights
            var oAccessList = oWeb.GetSecurityGroupSiteAccess(oSecurityGroup);
            GridViewAccess.DataSource = oAccessList;
            GridViewAccess.DataBind();

            if (oAccessList.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Fallback for members that are neither users nor groups: only the login is shown, and the
        /// name and email are cleared.
        /// </summary>
        private bool LoadSecurityMemberAccess(SecurityMember oSecurityMember, SPWeb oWeb)
        {
            // User which is not in AD or a group
            DxRoundPanelUserInfo.HeaderImage.Url = @"/_layouts/spem/assets/images/adusernotfound.png";
            DxTextAccountLogin.Text = oSecurityMember.Login;
            DxTextAccountName.Text = "";
            DxLinkAccountEmail.Text = "";
            DxLinkAccountEmail.NavigateUrl = "";

            // Load the site access rights
            var oAccessList = oWeb.GetSecurityMemberSiteAccess(oSecurityMember);
            GridViewAccess.DataSource = oAccessList;
            GridViewAccess.DataBind();

            if (oAccessList.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Entry point for the host page. Site details are written first, so if a loader throws
        /// they are already set but the error panel hides them; the message of any exception goes
        /// to LabelErrorUserAccess.
        /// </summary>
        public void LoadSecurityAccountAccess(SecurityMember oSecurityMember, SPUser oUser, SPWeb oWeb)
        {
            try
            {
                // Load the site info
                DxRoundPanelSiteInfo.HeaderImage.Url = AppManager.GetSiteIcon(oWeb);
                DxLinkSiteTitle.Text = oWeb.Title;
                DxLinkSiteTitle.NavigateUrl = oWeb.Url;
                DxLinkSiteUrl.Text = oWeb.Url;
                DxLinkSiteUrl.NavigateUrl = oWeb.Url;
                DxTextSitePermissions.Text = string.Format("Site Has Unique Permissions: {0}", oWeb.HasUniqueRoleAssignments);
                DxTextSiteRoles.Text = string.Format("Site Has Unique Permission Levels: {0}", oWeb.HasUniqueRoleDefinitions);

                var hasSitePermissions = false;
                // SecurityUser and SecurityGroup are tested before the fallback, and each cast is
                // guarded by its is check. The chosen branch also sets the access title that the
                // export reuses.
                if (oSecurityMember is SecurityUser)
                {
                    DxLabelAccessTitle.Text = @"User Access on Site";
                    hasSitePermissions = LoadSecurityUserAccess((SecurityUser)oSecurityMember, oUser, oWeb);
                }
                else if (oSecurityMember is SecurityGroup)
                {
                    DxLabelAccessTitle.Text = @"Group Access on Site";
                    hasSitePermissions = LoadSecurityGroupAccess((SecurityGroup)oSecurityMember, oWeb);
                }
                else
                {
                    DxLabelAccessTitle.Text = @"User/Group Access on Site";
                    hasSitePermissions = LoadSecurityMemberAccess(oSecurityMember, oWeb);
                }

                if (hasSitePermissions)
                {
                    PanelDetailsMain.Visible = true;
                    PanelDetailsAccess.Visible = true;
                    PanelDetailsNoAccess.Visible = false;
                    PanelErrorMain.Visible = false;
                }
                else
                {
                    // Builds the link from the site URL plus /_layouts/people.aspx and opens it in
                    // a new window.
                    LinkNoAccess.NavigateUrl = string.Format(@"{0}/_layouts/people.aspx", oWeb.Url);
                    LinkNoAccess.Target = @"_blank";

                    PanelDetailsMain.Visible = true;
                    PanelDetailsAccess.Visible = false;
                    PanelDetailsNoAccess.Visible = true;
                    PanelErrorMain.Visible = false;
                }
            }
            catch (Exception e)
            {
                // Display error
                LabelErrorUserAccess.Text = e.Message;

                // On any failure only the error panel stays visible.
                PanelDetailsMain.Visible = false;
                PanelDetailsAccess.Visible = false;
                PanelDetailsNoAccess.Visible = false;
                PanelErrorMain.Visible = true;
            }
        }

        /// <summary>
        /// Hides all four panels, leaving the control blank until an account is loaded.
        /// </summary>
        public void SetEmptyUserAccess()
        {
            PanelDetailsMain.Visible = false;
            PanelDetailsAccess.Visible = false;
            PanelDetailsNoAccess.Visible = false;
            PanelErrorMain.Visible = false;
        }

        /// <summary>
        /// Runs once per bound row; header and footer rows are skipped by the DataRow check.
        /// </summary>
        protected void GridViewAccess_RowDataBound(object oSender, GridViewRowEventArgs oEventArgs)
        {
            if (oEventArgs.Row.RowType == DataControlRowType.DataRow)
            {
                // Add to the array of user access rows for the PDF
                var oUserAccess = (UserAccess)oEventArgs.Row.DataItem;
                // Rows are appended in binding order and the list is never cleared here, so a
                // second DataBind in the same request adds the rows again.
                _userAccessList.Add(oUserAccess);

                // Find the gridview control in order to set the icon and row color
                var oImageTitleIcon = (System.Web.UI.WebControls.Image)oEventArgs.Row.FindControl(@"ImageTitleIcon");
                var oLabelTitleMulti = (Label)oEventArgs.Row.FindControl(@"LabelTitleMulti");
                var oTableAccessLevel = oEventArgs.Row.FindControl(@"TableAccessLevel");
                var oTableAccessLevelHeader = oEventArgs.Row.FindControl(@"TableAccessLevelHeader");
                var oLabelTitlePermissions = (Label)oEventArgs.Row.FindControl(@"LabelTitlePermissions");
                var oPanelInnerDetails = (Panel)oEventArgs.Row.FindControl(@"PanelInnerDetails");

                if (oImageTitleIcon != null)
                {
                    // The SharePoint group flag wins over the domain group flag; anything else is
                    // shown as a user account.
                    if (oUserAccess.IsSharePointGroup)
                    {
                        oImageTitleIcon.ImageUrl = @"/_layouts/spem/assets/images/SPGroup.png";
                        oImageTitleIcon.AlternateText = @"SharePoint Group";
                    }
                    else if (oUserAccess.IsDomainGroup)
                    {
                        oImageTitleIcon.ImageUrl = @"/_layouts/spem/assets/images/ADGroup.png";
                        oImageTitleIcon.AlternateText = @"AD Group";
                    }
                    else
                    {
                        oImageTitleIcon.ImageUrl = @"/_layouts/spem/assets/images/ADUser.png";
                        oImageTitleIcon.AlternateText = @"AD User Account";
                    }
                }

                // Display multi warning error if there are multiple user accounts
                if (oUserAccess.UserAccounts.Count > 1 && oLabelTitleMulti != null)
                {
                    oLabelTitleMulti.Visible = true;
                    oLabelTitleMulti.ForeColor = Color.Red;
                    oLabelTitleMulti.Font.Bold = true;
                }

                // Display the role name(s)
                if (oLabelTitlePermissions != null)
                {
                    oLabelTitlePermissions.Text = oUserAccess.UserRoleNames;
                }

                if (oPanelInnerDetails != null)
                {
                    // Display included nested accounts for SharePoint Groups
                    if (oUserAccess.IsSharePointGroup && oUserAccess.UserAccounts.Count > 0)
                    {
                        var ctrlUserAccountsTable = new UserAccountsTable(oUserAccess);
                        oPanelInnerDetails.Controls.Add(ctrlUserAccountsTable);
                    }

                    // Display permission set for all users/groups
                    var ctrlPermissionsTable = new PermissionsTable(oUserAccess);
                    oPanelInnerDetails.Controls.Add(ctrlPermissionsTable);
                }

                // Set the user permission cell color
                if (oTableAccessLevel != null && oTableAccessLevel is HtmlTable)
                {
                    var htmlTable = (HtmlTable)oTableAccessLevel;
                    
                    // Web application policy trumps all settings
                    if (oUserAccess.IsWebAppPolicy)
                    {
                        if (oUserAccess.HasDenyPolicy && oUserAccess.HasGrantPolicy)
                        {
                            htmlTable.Attributes.Add(@"class", @"idf-useraccess-policymix");
                        }
                        else if (oUserAccess.HasDenyPolicy)
                        {
                            htmlTable.Attributes.Add(@"class", @"idf-useraccess-policydeny");
                        }
                        else
                        {
                            htmlTable.Attributes.Add(@"class", @"idf-useraccess-policygrant");
                        }
                    }
                    else if (oUserAccess.IsSiteCollectionAdmin)
                    {
                        htmlTable.Attributes.Add(@"class", @"idf-useraccess-sitecollectionadmin");
                    }
                    else
                    {
                        htmlTable.Attributes.Add(@"class", @"idf-useraccess");
                    }
                }

                // Set the user permission header cell color
                if (oTableAccessLevelHeader != null && oTableAccessLevelHeader is HtmlTable)
                {
                    var htmlTable = (HtmlTable)oTableAccessLevelHeader;
                    
                    // Web application policy trumps all settings
                    if (oUserAccess.IsWebAppPolicy)
                    {
                        if (oUserAccess.HasDenyPolicy && oUserAccess.HasGrantPolicy)
                        {
                            htmlTable.Attributes.Add(@"class", @"idf-useraccessheader-policymix");
                        }
                        else if (oUserAccess.HasDenyPolicy)
                        {
                            htmlTable.Attributes.Add(@"class", @"idf-useraccessheader-policydeny");
                        }
                        else
                        {
                            htmlTable.Attributes.Add(@"class", @"idf-useraccessheader-policygrant");
                        }
                    }
                    else if (oUserAccess.IsSiteCollectionAdmin)
                    {
                        htmlTable.Attributes.Add(@"class", @"idf-useraccessheader-sitecollectionadmin");
                    }
                    else
                    {
                        htmlTable.Attributes.Add(@"class", @"idf-useraccessheader");
                    }
                }
            }
        }

        /// <summary>
        /// The item name is matched ignoring case. The report is built from the texts the account,
        /// site and title labels currently hold, plus _userAccessList.
        /// </summary>
        protected void DxToolbarSite_ItemClick(object source, MenuItemEventArgs e)
        {
            if (e.Item.Name.Equals(@"ExportAll", StringComparison.InvariantCultureIgnoreCase))
            {
                // Export all the information to PDF including user access
                var ctrlAccountSiteAccessRpt = new AccountSecurityRptXml(Assets.Resources.AccountSecurityRpt.ExportAllReportTitle + @" - " + Assets.Resources.AccountSecurityRpt.SiteAccessReportTitle)
                {
                    UserInfo = new AccountSecurityUserInfo(DxTextAccountLogin.Text, DxTextAccountName.Text, DxLinkAccountEmail.Text),
                    SiteInfo = new AccountSecuritySiteInfo(DxLinkSiteTitle.Text, DxLinkSiteUrl.Text, DxTextSitePermissions.Text, DxTextSiteRoles.Text),
                    AccessInfo = new AccountSecurityAccessInfo(DxLabelAccessTitle.Text, _userAccessList)
                };

                ctrlAccountSiteAccessRpt.ExportXmlToPdf(Page);
            }
        }
    }
}
