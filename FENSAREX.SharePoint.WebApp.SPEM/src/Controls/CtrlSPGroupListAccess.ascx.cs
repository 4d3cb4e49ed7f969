/*
 * Shows how one SharePoint group gets access to a list. It displays the group name, site and list
 * settings, and a grid of access entries with detail tables, and it can export the same
 * information as a PDF report. A caller fills the control through LoadSPGroupAccess, or blanks it
 * through SetEmptyUserAccess. Binding GridViewAccess raises RowDataBound for each entry, which
 * decorates the templated row and also appends the entry to _userAccessList. The ExportAll toolbar
 * item later builds an AccountSecurityRptXml report from that list and the label texts. Four
 * panels (details, access, no access and error) are switched together so that each outcome shows
 * its own combination.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using DevExpress.Utils;
using DevExpress.Web.ASPxRoundPanel;
using DevExpress.Web.Data;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxMenu;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Data;

namespace FENSAREX.SharePoint.WebApp.SPEM.Controls
{
    public class CtrlSPGroupListAccess : BaseControl
    {
        #region Controls

        protected System.Web.UI.WebControls.Panel PanelDetailsMain;
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelGroupInfo;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelGroupName;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextGroupName;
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
        protected DevExpress.Web.ASPxMenu.ASPxMenu DxToolbarList;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelAccessTitle;
        protected System.Web.UI.WebControls.Panel PanelDetailsAccess;
        protected System.Web.UI.WebControls.GridView GridViewAccess;
        protected System.Web.UI.WebControls.Panel PanelDetailsNoAccess;
        protected System.Web.UI.WebControls.HyperLink LinkNoAccess;
        protected System.Web.UI.WebControls.Panel PanelErrorMain;
        protected System.Web.UI.WebControls.Label LabelErrorUserAccess;

        #endregion

        #region Members

        /// <summary>
        /// Filled only by GridViewAccess_RowDataBound, so it holds just the entries bound during
        /// the current request; ExportAll sees an empty list unless the grid was bound earlier in
        /// that same request.
        /// </summary>
        private List<UserAccess> _userAccessList = new List<UserAccess>();

        #endregion

        #region Methods

        public override void BaseControlLoad()
        {
            if (!IsPostBack)
            {
            }
        }

        /// <summary>
        /// The group's display name is passed separately from the SPGroup. oGroup is used only to
        /// look up access, and oWeb supplies the site panel and the no-access link. Any exception
        /// in here is shown through LabelErrorUserAccess, with the other panels hidden.
        /// </summary>
        public void LoadSPGroupAccess(string strGroupName, SPGroup oGroup, SPList oList, SPWeb oWeb)
        {
            try
            {
                DxTextGroupName.Text = strGroupName;

                DxRoundPanelSiteInfo.HeaderImage.Url = AppManager.GetSiteIcon(oWeb);
                DxLinkSiteTitle.Text = oWeb.Title;
                DxLinkSiteTitle.NavigateUrl = oWeb.Url;
                DxLinkSiteUrl.Text = oWeb.Url;
                DxLinkSiteUrl.NavigateUrl = oWeb.Url;
                // The boolean properties are formatted into the text, e.g. "Site Has Unique
                // Permissions: True"; ExportAll later copies these exact strings into the report.
                DxTextSitePermissions.Text = string.Format("Site Has Unique Permissions: {0}", oWeb.HasUniqueRoleAssignments);
                DxTextSiteRoles.Text = string.Format("Site Has Unique Permission Levels: {0}", oWeb.HasUniqueRoleDefinitions);

                DxRoundPanelListInfo.HeaderImage.Url = oList.ImageUrl;
                DxLinkListTitle.Text = oList.Title;
                DxLinkListTitle.NavigateUrl = oList.GetListUrl();
                DxTextListPermissions.Text = string.Format("List Has Unique Permissions: {0}", oList.HasUniqueRoleAssignments);
                DxTextListContentApproval.Text = string.Format("Content Approval: {0}", oList.EnableModeration);
                DxTextListVersioning.Text = string.Format("Versioning: {0}", oList.EnableVersioning);
                DxTextListDraftItemPermissions.Text = string.Format("Draft Item Security: {0}", oList.DraftVersionVisibility);
                DxTextListRequireCheckout.Text = string.Format("Require Checkout: {0}", oList.ForceCheckout);
                DxTextListAccessRequest.Text = string.Format("Access Request: {0}", oList.RequestAccessEnabled);

                var bHasAccess = false;

                ICollection<UserAccess> aUserAccess = null;

                // A list with its own role assignments is checked directly; a list that inherits
                // permissions is checked through the group's access on its parent web.
                if (oList.HasUniqueRoleAssignments)
                {
                    aUserAccess = oList.GetSPGroupListAccess(oGroup);
                }
                else
                {
                    aUserAccess = oList.ParentWeb.GetSPGroupSiteAccess(oGroup);
                }

                // A null result and an empty collection both end in the no-access panel; only a
                // collection with at least one entry shows the access grid.
                if (aUserAccess != null)
                {
                    // This DataBind raises GridViewAccess_RowDataBound once per entry, which is
                    // what fills _userAccessList for the export.
                    GridViewAccess.DataSource = aUserAccess;
                    GridViewAccess.DataBind();

                    if (aUserAccess.Count > 0)
                    {
                        bHasAccess = true;
                    }
                    else
                    {
                        bHasAccess = false;
                    }

                    if (bHasAccess)
                    {
                        PanelDetailsMain.Visible = true;
                        PanelDetailsAccess.Visible = true;
                        PanelDetailsNoAccess.Visible = false;
                        PanelErrorMain.Visible = false;
                    }
                    else
                    {
                        // The no-access link points to the people page under _layouts of the same
                        // web, and opens in a new window.
                        LinkNoAccess.NavigateUrl = string.Format("{0}/_layouts/people.aspx", oWeb.Url);
                        LinkNoAccess.Target = "_blank";

                        PanelDetailsMain.Visible = true;
                        PanelDetailsAccess.Visible = false;
                        PanelDetailsNoAccess.Visible = true;
                        PanelErrorMain.Visible = false;
                    }
                }
                else
                {
                    LinkNoAccess.NavigateUrl = string.Format("{0}/_layouts/people.aspx", oWeb.Url);
                    LinkNoAccess.Target = "_blank";

                    PanelDetailsMain.Visible = true;
                    PanelDetailsAccess.Visible = false;
                    PanelDetailsNoAccess.Visible = true;
                    PanelErrorMain.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is shown, not its stack trace.
                LabelErrorUserAccess.Text = ex.Message;

                PanelDetailsMain.Visible = false;
                PanelDetailsAccess.Visible = false;
                PanelDetailsNoAccess.Visible = false;
                PanelErrorMain.Visible = true;
            }
        }

        public void SetEmptyUserAccess()
        {
            // Hides all four panels, including the error panel, so nothing of the control is
            // displayed.
            PanelDetailsMain.Visible = false;
            PanelDetailsAccess.Visible = false;
            PanelDetailsNoAccess.Visible = false;
            PanelErrorMain.Visible = false;
        }

        protected void GridViewAccess_RowDataBound(object oSender, GridViewRowEventArgs oEventArgs)
        {
            // Header, footer and pager rows are skipped; only data rows carry a UserAccess item.
            if (oEventArgs.Row.RowType == DataControlRowType.DataRow)
            {
                var oUserAccess = (UserAccess)oEventArgs.Row.DataItem;
                // Collected in binding order for the ExportAll report.
                _userAccessList.Add(oUserAccess);

                // Each templated control is looked up by ID and null-checked below, so a row
                // template that lacks one of them only skips that part.
                var oImageTitleIcon = (System.Web.UI.WebControls.Image)oEventArgs.Row.FindControl("ImageTitleIcon");
                var oLabelTitleMulti = (System.Web.UI.WebControls.Label)oEventArgs.Row.FindControl("LabelTitleMulti");
                var oTableAccessLevel = oEventArgs.Row.FindControl("TableAccessLevel");
                var oTableAccessLevelHeader = oEventArgs.Row.FindControl("TableAccessLevelHeader");
                var oLabelTitlePermissions = (System.Web.UI.WebControls.Label)oEventArgs.Row.FindControl("LabelTitlePermissions");
                var oPanelInnerDetails = (System.Web.UI.WebControls.Panel)oEventArgs.Row.FindControl("PanelInnerDetails");

                if (oImageTitleIcon != null)
                {
                    // Checked in order: a SharePoint group wins over a domain group, and anything
                    // that is neither is shown as a user account.
                    if (oUserAccess.IsSharePointGroup)
                    {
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

                // The label is only switched on, in bold red, when an entry has more than one
                // account; with zero or one account it keeps the visibility set in the template.
                if ((oUserAccess.UserAccounts.Count > 1) && (oLabelTitleMulti != null))
                {
                    oLabelTitleMulti.Visible = true;
                    oLabelTitleMulti.ForeColor = System.Drawing.Color.Red;
                    oLabelTitleMulti.Font.Bold = true;
                }

                if (oLabelTitlePermissions != null)
                {
                    oLabelTitlePermissions.Text = oUserAccess.UserRoleNames;
                }

                // Inner Details
                if (oPanelInnerDetails != null)
                {
                    // User Accounts Detail
                    if(oUserAccess.UserAccounts.Count > 0)
                    {
                        var oUserAccountTable = new UserAccountsTable(oUserAccess);
                        oPanelInnerDetails.Controls.Add(oUserAccountTable);
                    }

                    // Permissions detail
                    var oPermissionTable = new PermissionsTable(oUserAccess);
                    oPanelInnerDetails.Controls.Add(oPermissionTable);
                }

                // Only a server-side HtmlTable gets the class; if FindControl returns some other
                // control type, that control is left unchanged.
                if ((oTableAccessLevel != null) && (oTableAccessLevel is HtmlTable))
                {
                    HtmlTable oHtmlTable = (HtmlTable)oTableAccessLevel;

                    // For web-application policy entries the class depends on the policy flags:
                    // deny and grant together give policymix, deny alone gives policydeny, and
                    // anything else, including neither flag set, gives policygrant. Entries that
                    // are not policies get the plain class.
                    if (oUserAccess.IsWebAppPolicy)
                    {
                        if (oUserAccess.HasDenyPolicy && oUserAccess.HasGrantPolicy)
                        {
                            oHtmlTable.Attributes.Add("class", "idf-useraccess-policymix");
                        }
                        else if (oUserAccess.HasDenyPolicy)
                        {
                            oHtmlTable.Attributes.Add("class", "idf-useraccess-policydeny");
                        }
                        else
                        {
                            oHtmlTable.Attributes.Add("class", "idf-useraccess-policygrant");
                        }
                    }
                    else
                    {
                        oHtmlTable.Attributes.Add("class", "idf-useraccess");
                    }
                }

                if ((oTableAccessLevelHeader != null) && (oTableAccessLevelHeader is HtmlTable))
                {
                    HtmlTable oHtmlTable = (HtmlTable)oTableAccessLevelHeader;

                    // Same choice as for the body table, using the header versions of the class
                    // names.
                    if (oUserAccess.IsWebAppPolicy)
                    {
                        if (oUserAccess.HasDenyPolicy && oUserAccess.HasGrantPolicy)
                        {
                            oHtmlTable.Attributes.Add("class", "idf-useraccessheader-policymix");
                        }
                        else if (oUserAccess.HasDenyPolicy)
                        {
                            oHtmlTable.Attributes.Add("class", "idf-useraccessheader-policydeny");
                        }
                        else
                        {
                            oHtmlTable.Attributes.Add("class", "idf-useraccessheader-policygrant");
                        }
                    }
                    else
                    {
                        oHtmlTable.Attributes.Add("class", "idf-useraccessheader");
                    }
                }
            }
        }

        protected void DxToolbarList_ItemClick(object source, MenuItemEventArgs e)
        {
            // The item name is compared case-insensitively under the invariant culture; other
            // toolbar items do nothing.
            if (e.Item.Name.Equals("ExportAll", StringComparison.InvariantCultureIgnoreCase))
            {
                // The report title joins the two resource strings with " - ".
                var oAccountSecurityReport = new AccountSecurityRptXml(Assets.Resources.AccountSecurityRpt.ExportAllReportTitle + " - " + Assets.Resources.AccountSecurityRpt.ListAccessReportTitle);
                oAccountSecurityReport.GroupInfo = new AccountSecurityGroupInfo(DxTextGroupName.Text);
                // The report is built from the label texts rather than from the SharePoint
                // objects, so it repeats what LoadSPGroupAccess displayed, prefixes included.
                oAccountSecurityReport.SiteInfo = new AccountSecuritySiteInfo(DxLinkSiteTitle.Text, DxLinkSiteUrl.Text, DxTextSitePermissions.Text, DxTextSiteRoles.Text);
                oAccountSecurityReport.ListInfo = new AccountSecurityListInfo(DxLinkListTitle.Text, DxTextListPermissions.Text, DxTextListContentApproval.Text, DxTextListVersioning.Text, DxTextListDraftItemPermissions.Text, DxTextListRequireCheckout.Text, DxTextListAccessRequest.Text);
                oAccountSecurityReport.AccessInfo = new AccountSecurityAccessInfo(DxLabelAccessTitle.Text, _userAccessList);
                oAccountSecurityReport.ExportXmlToPdf(this.Page);
            }
        }

        #endregion
    }
}
