/*
 * Renders the permissions a SharePoint group holds on one list item, along with details about the
 * item's site, list and item. A caller passes the group, item and web to LoadSPGroupAccess. That
 * method fills the labels and links, picks where the access records come from, binds them to
 * GridViewAccess and shows one outcome panel; SetEmptyUserAccess instead hides everything. Binding
 * raises GridViewAccess_RowDataBound once per data row, which styles the row and adds its
 * UserAccess record to _userAccessList. The toolbar's ExportAll item reads the label texts and
 * that collected list back to build a report, so the report reflects what was last loaded.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using DevExpress.Web.ASPxMenu;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Web.ASPxRoundPanel;
using DevExpress.Utils;
using Microsoft.SharePoint;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;

namespace FENSAREX.SharePoint.WebApp.SPEM.Controls
{
    public class CtrlSPGroupItemAccess : BaseControl
    {
        /// <summary>
        /// PanelDetailsMain holds the site, list and item details. Together with PanelDetailsAccess
        /// (the grid), PanelDetailsNoAccess and PanelErrorMain, it forms the set of panels whose
        /// visibility LoadSPGroupAccess and SetEmptyUserAccess set as a group.
        /// </summary>
        protected System.Web.UI.WebControls.Panel PanelDetailsMain;
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelGroupInfo;
        protected ASPxLabel DxLabelGroupName;
        protected ASPxLabel DxTextGroupName;
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelSiteInfo;
        protected ASPxHyperLink DxLinkSiteTitle;
        protected ASPxHyperLink DxLinkSiteUrl;
        protected ASPxLabel DxTextSitePermissions;
        protected ASPxLabel DxTextSiteRoles;
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelListInfo;
        protected ASPxHyperLink DxLinkListTitle;
        protected ASPxLabel DxTextListPermissions;
        protected ASPxLabel DxTextListContentApproval;
        protected ASPxLabel DxTextListVersioning;
        protected ASPxLabel DxTextListDraftItemPermissions;
        protected ASPxLabel DxTextListRequireCheckout;
        protected ASPxLabel DxTextListAccessRequest;
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelItemInfo;
        protected ASPxHyperLink DxLinkItemTitle;
        protected ASPxLabel DxTextItemPermissions;
        protected ASPxLabel DxTextItemDateModified;
        protected ASPxLabel DxTextItemEditor;
        protected ASPxLabel DxTextItemDateCreated;
        protected ASPxLabel DxTextItemAuthor;
        /// <summary>
        /// Toolbar whose ExportAll item is handled by DxToolbarItem_ItemClick.
        /// </summary>
        protected DevExpress.Web.ASPxMenu.ASPxMenu DxToolbarItem;
        /// <summary>
        /// Its text becomes the title of the access section in the export.
        /// </summary>
        protected ASPxLabel DxLabelAccessTitle;
        protected System.Web.UI.WebControls.Panel PanelDetailsAccess;
        protected System.Web.UI.WebControls.GridView GridViewAccess;
        protected System.Web.UI.WebControls.Panel PanelDetailsNoAccess;
        /// <summary>
        /// Pointed at the web's people page when no access records are found.
        /// </summary>
        protected System.Web.UI.WebControls.HyperLink LinkNoAccess;
        protected System.Web.UI.WebControls.Panel PanelErrorMain;
        /// <summary>
        /// Shows the exception message when loading fails.
        /// </summary>
        protected System.Web.UI.WebControls.Label LabelErrorUserAccess;

        #region Protected Methods

        /// <summary>
        /// Does nothing on first load or on postback; the control's contents come only from
        /// LoadSPGroupAccess.
        /// </summary>
        public override void BaseControlLoad()
        {
            if (!IsPostBack)
            {
            }
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Fills every panel for the group on oItem within oWeb and chooses whether the access,
        /// no-access or error view is shown. strGroupName is only displayed; oGroup is what the
        /// access lookups use. Any exception thrown along the way, including one caused by a null
        /// argument or a missing item field, is caught and turns the control into the error view.
        /// </summary>
        public void LoadSPGroupAccess(string strGroupName, SPGroup oGroup, SPListItem oItem, SPWeb oWeb)
        {
            try
            {
                this.DxTextGroupName.Text = strGroupName;

                // Site Panel
                this.DxRoundPanelSiteInfo.HeaderImage.Url = AppManager.GetSiteIcon(oWeb);
                // The site title link and the URL link both navigate to oWeb.Url.
                this.DxLinkSiteTitle.Text = oWeb.Title;
                this.DxLinkSiteTitle.NavigateUrl = oWeb.Url;
                this.DxLinkSiteUrl.Text = oWeb.Url;
                this.DxLinkSiteUrl.NavigateUrl = oWeb.Url;
                // Values are shown as formatted text, e.g. "Site Has Unique Permissions: True".
                // The export later reads these exact strings, prefixes included.
                this.DxTextSitePermissions.Text = String.Format("Site Has Unique Permissions: {0}", oWeb.HasUniqueRoleAssignments);
                this.DxTextSiteRoles.Text = String.Format("Site Has Unique Permission Levels: {0}", oWeb.HasUniqueRoleDefinitions);

                // List Panel
                this.DxRoundPanelListInfo.HeaderImage.Url = oItem.ParentList.ImageUrl;
                // Every list fact is read from oItem.ParentList, so the list panel describes the
                // list that contains the item.
                this.DxLinkListTitle.Text = oItem.ParentList.Title;
                this.DxLinkListTitle.NavigateUrl = oItem.ParentList.GetListUrl();
                this.DxTextListPermissions.Text = String.Format("List Has Unique Permissions: {0}", oItem.ParentList.HasUniqueRoleAssignments);
                this.DxTextListContentApproval.Text = String.Format("Content Approval: {0}", oItem.ParentList.EnableModeration);
                this.DxTextListVersioning.Text = String.Format("Versioning: {0}", oItem.ParentList.EnableVersioning);
                this.DxTextListDraftItemPermissions.Text = String.Format("Draft Item Security: {0}", oItem.ParentList.DraftVersionVisibility);
                this.DxTextListRequireCheckout.Text = String.Format("Require Checkout: {0}", oItem.ParentList.ForceCheckout);
                this.DxTextListAccessRequest.Text = String.Format("Access Request: {0}", oItem.ParentList.RequestAccessEnabled);

                // Set Folder 
                if (oItem.File != null)
                {
                    // Items with a file use that file's icon name under /_layouts/images, while
                    // folders and plain items get fixed SPEM images. In all three branches the
                    // title links to GetListViewItemUrl.
                    this.DxRoundPanelItemInfo.HeaderImage.Url = String.Format("/_layouts/images/{0}", oItem.File.IconUrl);
                    this.DxLinkItemTitle.NavigateUrl = oItem.GetListViewItemUrl();                 
                }
                else if (oItem.Folder != null)
                {
                    this.DxRoundPanelItemInfo.HeaderImage.Url = "/_layouts/spem/assets/images/Folder.png";
                    this.DxLinkItemTitle.NavigateUrl = oItem.GetListViewItemUrl();
                }
                else
                {
                    this.DxRoundPanelItemInfo.HeaderImage.Url = "/_layouts/spem/assets/images/Item.png";
                    this.DxLinkItemTitle.NavigateUrl = oItem.GetListViewItemUrl();
                }

                // Item Access
                bool accessFound = false;
                // Stays null only if the chosen lookup returns null, which is then handled like an
                // empty result.
                ICollection<UserAccess> accessList = null;

                this.DxLinkItemTitle.Text = oItem.DisplayName;
                this.DxTextItemPermissions.Text = String.Format("Has Unique Permissions: {0}", oItem.HasUniqueRoleAssignments);
                // Modified and Created are formatted straight from the field values. Editor and
                // Author go through ToString and CleanUserString, so a null value in those fields
                // throws and the catch shows the error view.
                this.DxTextItemDateModified.Text = String.Format("Date Modified: {0}", oItem["Modified"]);
                this.DxTextItemEditor.Text = String.Format("Modified By: {0}", oItem["Editor"].ToString().CleanUserString());
                this.DxTextItemDateCreated.Text = String.Format("Date Created: {0}", oItem["Created"]);
                this.DxTextItemAuthor.Text = String.Format("Created By: {0}", oItem["Author"].ToString().CleanUserString());

                // Get the SP access object for the user
                if (oItem.HasUniqueRoleAssignments)
                {
                    // Follows permission inheritance: the item's own assignments if it has unique
                    // ones, else the parent list's if that list has unique ones, else the web's.
                    // For example, an item inheriting from a list with unique permissions is
                    // evaluated at list level through GetSPGroupListAccess.
                    accessList = oItem.GetSPGroupItemAccess(oGroup);
                }
                else if (oItem.ParentList.HasUniqueRoleAssignments)
                {
                    accessList = oItem.ParentList.GetSPGroupListAccess(oGroup);
                }
                else
                {
                    accessList = oWeb.GetSPGroupSiteAccess(oGroup);
                }

                if (accessList != null)
                {   
                    this.GridViewAccess.DataSource = accessList;
                    // DataBind raises GridViewAccess_RowDataBound for each record, and that
                    // handler is what fills _userAccessList for the export.
                    this.GridViewAccess.DataBind();

                    // If the access list is empty then no access was found
                    if (accessList.Count > 0)
                    {                       
                        // Any record at all counts as access found.
                        accessFound = true;
                    }
                    else
                    {
                        accessFound = false;
                    }

                    //  We found access objects set empty data message
                    //  Otherwise we found no access show empty
                    if (accessFound)
                    {
                        this.PanelDetailsMain.Visible = true;
                        this.PanelDetailsAccess.Visible = true;
                        this.PanelDetailsNoAccess.Visible = false;
                        this.PanelErrorMain.Visible = false;
                    }
                    else
                    {
                        // With no records, the link points to the web's people.aspx page and opens
                        // in a new window. The no-access panel is shown while the detail panels
                        // stay visible.
                        this.LinkNoAccess.NavigateUrl = String.Format("{0}/_layouts/people.aspx", oWeb.Url);                        
                        this.LinkNoAccess.Target = "_blank";                        
                        this.PanelDetailsMain.Visible = true;
                        this.PanelDetailsAccess.Visible = false;
                        this.PanelDetailsNoAccess.Visible = true;
                        this.PanelErrorMain.Visible = false;
                    }
                }
                else
                {
                    // A null list is treated the same as an empty one, except that the grid is not
                    // bound here.
                    this.LinkNoAccess.NavigateUrl = String.Format("{0}/_layouts/people.aspx", oWeb.Url);
                    this.LinkNoAccess.Target = "_blank";
                    this.PanelDetailsMain.Visible = true;
                    this.PanelDetailsAccess.Visible = false;
                    this.PanelDetailsNoAccess.Visible = true;
                    this.PanelErrorMain.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // Only the message is shown; all other panels are hidden, so partly filled details
                // do not appear.
                this.LabelErrorUserAccess.Text = ex.Message;
                this.PanelDetailsMain.Visible = false;
                this.PanelDetailsAccess.Visible = false;
                this.PanelDetailsNoAccess.Visible = false;
                this.PanelErrorMain.Visible = true;
            }
        }

        /// <summary>
        /// Hides all four panels so nothing of the control is visible. The labels and the grid keep
        /// whatever they already held.
        /// </summary>
        public void SetEmptyUserAccess()
        {
            this.PanelDetailsMain.Visible = false;
            this.PanelDetailsAccess.Visible = false;
            this.PanelDetailsNoAccess.Visible = false;
            this.PanelErrorMain.Visible = false;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Runs once per grid row during DataBind; the RowType check skips header and footer rows.
        /// Each data row's UserAccess is appended to _userAccessList, so the list mirrors the grid
        /// rows in binding order.
        /// </summary>
        protected void GridViewAccess_RowDataBound(object oSender, GridViewRowEventArgs oEventArgs)
        {
            if (oEventArgs.Row.RowType == DataControlRowType.DataRow)
            {
                UserAccess userAccess = (UserAccess)oEventArgs.Row.DataItem;
                this._userAccessList.Add(userAccess);

                // Template controls are looked up by ID, and each one is used only when it is
                // found, so a template missing any of them still binds.
                System.Web.UI.WebControls.Image imageIcon = (System.Web.UI.WebControls.Image)oEventArgs.Row.FindControl("ImageTitleIcon");
                System.Web.UI.WebControls.Label labelMulti = (System.Web.UI.WebControls.Label)oEventArgs.Row.FindControl("LabelTitleMulti");
                Control tableAccessLevel = oEventArgs.Row.FindControl("TableAccessLevel");
                Control tableAccessLevelHeader = oEventArgs.Row.FindControl("TableAccessLevelHeader");
                System.Web.UI.WebControls.Label labelPermissions = (System.Web.UI.WebControls.Label)oEventArgs.Row.FindControl("LabelTitlePermissions");
                System.Web.UI.WebControls.Panel panelInnerDetails = (System.Web.UI.WebControls.Panel)(object)oEventArgs.Row.FindControl("PanelInnerDetails");

                // Set the icons for the user account
                if (imageIcon != null)
                {
                    // The SharePoint group check comes first, so a record flagged as both group
                    // kinds gets the SharePoint group icon. A record that is neither kind is shown
                    // as a user account.
                    if (userAccess.IsSharePointGroup)
                    {
                        imageIcon.ImageUrl = "/_layouts/spem/assets/images/SPGroup.png";
                        imageIcon.AlternateText = "SharePoint Group";
                    }
                    else if (userAccess.IsDomainGroup)
                    {
                        imageIcon.ImageUrl = "/_layouts/spem/assets/images/ADGroup.png";
                        imageIcon.AlternateText = "AD Group";
                    }
                    else
                    {
                        imageIcon.ImageUrl = "/_layouts/spem/assets/images/ADUser.png";
                        imageIcon.AlternateText = "AD User Account";
                    }
                }

                // Set the multi label visible
                if (userAccess.UserAccounts.Count > 1 && labelMulti != null)
                {
                    // Shown in red bold only when the record covers more than one user account.
                    labelMulti.Visible = true;
                    labelMulti.ForeColor = Color.Red;
                    labelMulti.Font.Bold = true;
                }

                // Set the permission label
                if (labelPermissions != null)
                {
                    // UserRoleNames is displayed as it is.
                    labelPermissions.Text = userAccess.UserRoleNames;
                }

                // Set the details panel
                if (panelInnerDetails != null)
                {
                    // The accounts table is added only when the record has accounts. The
                    // permissions table is added for every record, so the panel always gets at
                    // least one table.
                    UserAccountsTable accountTable;

                    // If users exist add user account table 
                    if (userAccess.UserAccounts.Count > 0)
                    {
                        accountTable = new UserAccountsTable(userAccess);
                        panelInnerDetails.Controls.Add(accountTable);
                    }

                    // Add permission table
                    PermissionsTable permTable = new PermissionsTable(userAccess);
                    panelInnerDetails.Controls.Add(permTable);
                }

                // Apply css for web application policy
                if (tableAccessLevel != null && tableAccessLevel is HtmlTable)
                {                    
                    // Policy records get one of three classes: deny and grant together give
                    // policymix, deny alone gives policydeny, and any other case gives
                    // policygrant, including a policy with neither flag set. Non-policy records
                    // use the plain idf-useraccess class.
                    HtmlTable permTable = (HtmlTable)tableAccessLevel;
                    if (userAccess.IsWebAppPolicy)
                    {
                        if (userAccess.HasDenyPolicy && userAccess.HasGrantPolicy)
                        {
                            permTable.Attributes.Add("class", "idf-useraccess-policymix");
                        }
                        else
                        {
                            if (userAccess.HasDenyPolicy)
                            {
                                permTable.Attributes.Add("class", "idf-useraccess-policydeny");
                            }
                            else
                            {
                                permTable.Attributes.Add("class", "idf-useraccess-policygrant");
                            }
                        }
                    }
                    else
                    {
                        permTable.Attributes.Add("class", "idf-useraccess");
                    }
                }

                // Apply css for web application policy
                if (tableAccessLevelHeader != null && tableAccessLevelHeader is HtmlTable)
                {
                    // Makes the same decision as the table above, applied to the header table with
                    // the useraccessheader class names.
                    HtmlTable permTable = (HtmlTable)tableAccessLevelHeader;
                    if (userAccess.IsWebAppPolicy)
                    {
                        if (userAccess.HasDenyPolicy && userAccess.HasGrantPolicy)
                        {
                            permTable.Attributes.Add("class", "idf-useraccessheader-policymix");
                        }
                        else
                        {
                            if (userAccess.HasDenyPolicy)
                            {
                                permTable.Attributes.Add("class", "idf-useraccessheader-policydeny");
                            }
                            else
                            {
                                permTable.Attributes.Add("class", "idf-useraccessheader-policygrant");
                            }
                        }
                    }
                    else
                    {
                        permTable.Attributes.Add("class", "idf-useraccessheader");
                    }
                }
            }
        }

        /// <summary>
        /// Only the toolbar item named ExportAll, compared case-insensitively, does anything; other
        /// items are ignored.
        /// </summary>
        protected void DxToolbarItem_ItemClick(object source, DevExpress.Web.ASPxMenu.MenuItemEventArgs e)
        {
            if (e.Item.Name.Equals("ExportAll", StringComparison.InvariantCultureIgnoreCase))
            {
                // The title joins the export-all and item-access resource titles as "{export
                // title} - {item title}". The report is built from the label texts already on the
                // control, not from SharePoint, so every value still carries its display prefix,
                // e.g. "Versioning: True".
                AccountSecurityRptXml xmlReporting = new AccountSecurityRptXml(
                      String.Format("{0} - {1}", Assets.Resources.AccountSecurityRpt.ExportAllReportTitle, Assets.Resources.AccountSecurityRpt.ItemAccessReportTitle)
                    );

                // Group Information
                xmlReporting.GroupInfo = new AccountSecurityGroupInfo(
                    this.DxTextGroupName.Text
                    );

                // Site Information
                xmlReporting.SiteInfo = new AccountSecuritySiteInfo(
                    this.DxLinkSiteTitle.Text,
                    this.DxLinkSiteUrl.Text,
                    this.DxTextSitePermissions.Text,
                    this.DxTextSiteRoles.Text
                    );

                // List Information
                xmlReporting.ListInfo = new AccountSecurityListInfo(
                    this.DxLinkListTitle.Text,
                    this.DxTextListPermissions.Text,
                    this.DxTextListContentApproval.Text,
                    this.DxTextListVersioning.Text,
                    this.DxTextListDraftItemPermissions.Text,
                    this.DxTextListRequireCheckout.Text,
                    this.DxTextListAccessRequest.Text
                );

                // List Item Information
                xmlReporting.ItemInfo = new AccountSecurityItemInfo(
                    this.DxLinkItemTitle.Text,
                    this.DxTextItemPermissions.Text,
                    this.DxTextItemDateModified.Text,
                    this.DxTextItemEditor.Text,
                    this.DxTextItemDateCreated.Text,
                    this.DxTextItemAuthor.Text
                );

                // Access Information
                xmlReporting.AccessInfo = new AccountSecurityAccessInfo(
                    this.DxLabelAccessTitle.Text,
                    this._userAccessList
                    );

                // Passes the page to ExportXmlToPdf once every section has been set.
                xmlReporting.ExportXmlToPdf(this.Page);
            }
        }

        #endregion

        /// <summary>
        /// Collects the UserAccess records bound to the grid. It starts empty for each control
        /// instance, and the code here only adds to it and never clears it.
        /// </summary>
        private List<UserAccess> _userAccessList = new List<UserAccess>();

    }
}
