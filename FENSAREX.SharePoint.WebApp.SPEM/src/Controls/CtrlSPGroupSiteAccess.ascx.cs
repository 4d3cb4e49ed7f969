/*
 * Shows which accounts give a SharePoint group access to one site and offers a PDF export of that
 * view. LoadSPGroupAccess fills the group and site labels, binds the entries from
 * GetSPGroupSiteAccess to the grid and shows the access, no-access or error panel. While binding,
 * GridViewAccess_RowDataBound styles each row and records its UserAccess in _userAccessList. The
 * toolbar's ExportAll handler reads the labels and that list back to build the report, so the
 * export holds only rows bound during the same request.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebControls;

using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;


namespace FENSAREX.SharePoint.WebApp.SPEM.Controls {
    public partial class CtrlSPGroupSiteAccess : BaseControl {
        /// <summary>
        /// Filled only by GridViewAccess_RowDataBound; a new control instance starts empty on each
        /// request, so the list stays empty unless the grid is bound in that request.
        /// </summary>
        private List<UserAccess> _userAccessList = new List<UserAccess>();

        public override void BaseControlLoad() {
            bool bIsPostBack = IsPostBack;
        }


        /// <summary>
        /// Any exception thrown while loading hides every detail panel and shows its message in the
        /// error panel instead.
        /// </summary>
        public void LoadSPGroupAccess(string strGroupName, SPGroup oGroup, SPWeb oWeb) {
            try {
                #region Details: User Account
                DxTextGroupName.Text = strGroupName;
                #endregion

                #region Details: Site Information
                DxRoundPanelSiteInfo.HeaderImage.Url = AppManager.GetSiteIcon(oWeb);
                DxLinkSiteTitle.Text = oWeb.Title;
                DxLinkSiteTitle.NavigateUrl = oWeb.Url;
                DxLinkSiteUrl.Text = oWeb.Url;
                DxLinkSiteUrl.NavigateUrl = oWeb.Url;
                // These label texts are later copied verbatim into the PDF's site section by the
                // export handler.
                DxTextSitePermissions.Text = string.Format("Site Has Unique Permissions: {0}", oWeb.HasUniqueRoleAssignments);
                DxTextSiteRoles.Text = string.Format("Site Has Unique Permission Levels: {0}", oWeb.HasUniqueRoleDefinitions);
                #endregion

                bool bHasAccess = false;


                ICollection<UserAccess> userAccessList = FENSAREX.SharePoint.Core.SPEM.Extensions.SPWebExtensions.GetSPGroupSiteAccess(oWeb, oGroup);

                // DataBind raises RowDataBound once per data row, which is what fills
                // _userAccessList; a null source simply binds no rows.
                GridViewAccess.DataSource = userAccessList;
                GridViewAccess.DataBind();
                // Access is reported only when the list exists and holds at least one entry.
                if (userAccessList != null && userAccessList.Count > 0) {
                    bHasAccess = true;
                }
                else {
                    bHasAccess = false;
                }


                if (bHasAccess) {
                    PanelDetailsMain.Visible = true;
                    PanelDetailsAccess.Visible = true;
                    PanelDetailsNoAccess.Visible = false;
                    PanelErrorMain.Visible = false;
                }
                else {
                    // The no-access link points to the people page under the site's own URL and
                    // opens in a new window.
                    LinkNoAccess.NavigateUrl = string.Format("{0}/_layouts/people.aspx", oWeb.Url);
                    LinkNoAccess.Target = "_blank";

                    PanelDetailsMain.Visible = true;
                    PanelDetailsAccess.Visible = false;
                    PanelDetailsNoAccess.Visible = true;
                    PanelErrorMain.Visible = false;
                }

            }
            catch (Exception ex) {
                LabelErrorUserAccess.Text = ex.Message;

                PanelDetailsMain.Visible = false;
                PanelDetailsAccess.Visible = false;
                PanelDetailsNoAccess.Visible = false;
                PanelErrorMain.Visible = true;
            }
        }


        /// <summary>
        /// Hides all four panels, for callers that have no group or site to show.
        /// </summary>
        public void SetEmptyUserAccess() {
            PanelDetailsMain.Visible = false;
            PanelDetailsAccess.Visible = false;
            PanelDetailsNoAccess.Visible = false;
            PanelErrorMain.Visible = false;
        }


        #region GridView Events
        /// <summary>
        /// Runs once per grid row; header, footer and other row types are ignored. Each child
        /// control is looked up by ID and used only if found.
        /// </summary>
        protected void GridViewAccess_RowDataBound(Object oSender, GridViewRowEventArgs oEventArgs) {
            if (oEventArgs.Row.RowType == DataControlRowType.DataRow) {
                UserAccess oUserAccess = (UserAccess)oEventArgs.Row.DataItem;
                // Recording the row here is what lets the export send the same entries the grid
                // displayed, in grid order.
                _userAccessList.Add(oUserAccess);

                Image oImageTitleIcon = (Image)oEventArgs.Row.FindControl("ImageTitleIcon");
                Label oLabelTitleMulti = (Label)oEventArgs.Row.FindControl("LabelTitleMulti");
                Control oTableAccessLevel = oEventArgs.Row.FindControl("TableAccessLevel");
                Control oTableAccessLevelHeader = oEventArgs.Row.FindControl("TableAccessLevelHeader");
                Label oLabelTitlePermissions = (Label)oEventArgs.Row.FindControl("LabelTitlePermissions");
                Panel oPanelInnerDetails = (Panel)oEventArgs.Row.FindControl("PanelInnerDetails");

                if (oImageTitleIcon != null) {
                    // The checks run in order, so an entry flagged both as a SharePoint group and
                    // as a domain group gets the SharePoint group icon.
                    if (oUserAccess.IsSharePointGroup) {
                        oImageTitleIcon.ImageUrl = "/_layouts/spem/assets/images/SPGroup.png";
                        oImageTitleIcon.AlternateText = "SharePoint Group";
                    }
                    else if (oUserAccess.IsDomainGroup) {
                        oImageTitleIcon.ImageUrl = "/_layouts/spem/assets/images/ADGroup.png";
                        oImageTitleIcon.AlternateText = "AD Group";
                    }
                    else {
                        oImageTitleIcon.ImageUrl = "/_layouts/spem/assets/images/ADUser.png";
                        oImageTitleIcon.AlternateText = "AD User Account";
                    }
                }

                // The marker is shown in bold red only when more than one account lies behind the
                // entry.
                if (oUserAccess.UserAccounts.Count > 1 && oLabelTitleMulti != null) {
                    oLabelTitleMulti.Visible = true;
                    oLabelTitleMulti.ForeColor = System.Drawing.Color.Red;
                    oLabelTitleMulti.Font.Bold = true;
                }

                if (oLabelTitlePermissions != null) {
                    oLabelTitlePermissions.Text = oUserAccess.UserRoleNames;
                }

                if (oPanelInnerDetails != null) {
                    // The accounts table is added only when there is at least one account, while
                    // the permissions table is always added.
                    if (oUserAccess.UserAccounts.Count > 0) {
                        UserAccountsTable oUserAccountsTable = new UserAccountsTable(oUserAccess);
                        oPanelInnerDetails.Controls.Add(oUserAccountsTable);
                    }

                    PermissionsTable oPermissionLevelTable = new PermissionsTable(oUserAccess);
                    oPanelInnerDetails.Controls.Add(oPermissionLevelTable);
                }

                if (oTableAccessLevel != null && oTableAccessLevel is System.Web.UI.HtmlControls.HtmlTable) {
                    System.Web.UI.HtmlControls.HtmlTable oHtmlTable = (System.Web.UI.HtmlControls.HtmlTable)oTableAccessLevel;
                    // Web application policy rows pick a class by policy type: both deny and grant
                    // give policymix, deny alone gives policydeny, and everything else, even
                    // neither flag, gives policygrant.
                    if (oUserAccess.IsWebAppPolicy) {
                        if (oUserAccess.HasDenyPolicy && oUserAccess.HasGrantPolicy) {
                            oHtmlTable.Attributes.Add("class", "idf-useraccess-policymix");
                        }
                        else if (oUserAccess.HasDenyPolicy) {
                            oHtmlTable.Attributes.Add("class", "idf-useraccess-policydeny");
                        }
                        else {
                            oHtmlTable.Attributes.Add("class", "idf-useraccess-policygrant");
                        }
                    }
                    else {
                        oHtmlTable.Attributes.Add("class", "idf-useraccess");
                    }
                }

                // Same choice as above, using the header class names for the header table.
                if (oTableAccessLevelHeader != null && oTableAccessLevelHeader is System.Web.UI.HtmlControls.HtmlTable) {
                    System.Web.UI.HtmlControls.HtmlTable oHtmlTable = (System.Web.UI.HtmlControls.HtmlTable)oTableAccessLevelHeader;
                    if (oUserAccess.IsWebAppPolicy) {
                        if (oUserAccess.HasDenyPolicy && oUserAccess.HasGrantPolicy) {
                            oHtmlTable.Attributes.Add("class", "idf-useraccessheader-policymix");
                        }
                        else if (oUserAccess.HasDenyPolicy) {
                            oHtmlTable.Attributes.Add("class", "idf-useraccessheader-policydeny");
                        }
                        else {
                            oHtmlTable.Attributes.Add("class", "idf-useraccessheader-policygrant");
                        }
                    }
                    else {
                        oHtmlTable.Attributes.Add("class", "idf-useraccessheader");
                    }
                }
            }
        }
        #endregion


        #region DevExpress Events
        protected void DxToolbarSite_ItemClick(Object source, DevExpress.Web.ASPxMenu.MenuItemEventArgs e) {
            // The item name is compared ignoring case, so "exportall" also matches.
            if (e.Item.Name.Equals("ExportAll", StringComparison.InvariantCultureIgnoreCase)) {
                AccountSecurityGroupInfo oGroupInfo = new AccountSecurityGroupInfo(DxTextGroupName.Text);
                AccountSecuritySiteInfo oSiteInfo = new AccountSecuritySiteInfo(DxLinkSiteTitle.Text, DxLinkSiteUrl.Text, DxTextSitePermissions.Text, DxTextSiteRoles.Text);
                AccountSecurityAccessInfo oAccessInfo = new AccountSecurityAccessInfo(DxLabelAccessTitle.Text, _userAccessList);

                // The title joins the two resource strings with " - " between them.
                AccountSecurityRptXml oRptXml = new AccountSecurityRptXml(FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.AccountSecurityRpt.ExportAllReportTitle + " - " + FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.AccountSecurityRpt.SiteAccessReportTitle);
                oRptXml.GroupInfo = oGroupInfo;
                oRptXml.SiteInfo = oSiteInfo;
                oRptXml.AccessInfo = oAccessInfo;
                // Only the group, site and access sections are set, so the PDF has no user, list
                // or item section.
                oRptXml.ExportXmlToPdf(this.Page);
            }
        }
        #endregion


    }
}
