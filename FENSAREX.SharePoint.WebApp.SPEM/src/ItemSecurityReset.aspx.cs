/*
 * Runs a five-step wizard over one SharePoint list: the user picks one site, then one list, then
 * folders and items, and reviews the picked rows whose security scope differs from their parent's
 * before SessionDataObject.Process is run on them. Each step's choices and data tables live in an
 * ItemSecurityResetData object, which GetSessionData loads per user login and page from the SPEM
 * database on every request; handlers change it and then call SaveSessionState. Each SetupStepN
 * method sets WizardStep, binds that step's control and shows only that step's panel. On postback,
 * BasePageLoad reads WizardStep to rebind the same control before the button events run. The run
 * goes through DoLongRunningOperation, and a later non-postback load with Completed set shows the
 * Step 5 results.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.SharePoint.Utilities;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Web.ASPxTreeView;
using DevExpress.Web.ASPxCallbackPanel;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;
using FENSAREX.SharePoint.WebApp.SPEM.Session;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    /// <summary>
    /// Item Security Reset
    /// </summary>
    public class ItemSecurityReset : FeatureBasePage
    {
        #region Controls
        /// <summary>
        /// Step 1 controls: the site tree view, title and name labels, an error label, and Cancel
        /// and Next buttons. Each step panel below follows the same pattern, and the SetupStepN
        /// methods keep only one panel visible at a time.
        /// </summary>
        protected Panel PanelStep1Wizard;
        protected ASPxLabel DxLabelStep1MainTitle;
        protected ASPxLabel DxLabelStep1MainName;
        protected ASPxLabel DxLabelStep1SubTitle;
        protected ASPxLabel DxLabelStep1SubName;
        /// <summary>
        /// Site picker read by DxButtonStep1Next_Click through GetSelectedWebs. Only a selection of
        /// exactly one site lets the wizard move on to Step 2.
        /// </summary>
        protected ASPxTreeView DxTreeViewMain;
        /// <summary>
        /// Step 1 Next writes a resource message here when the number of selected sites is zero or
        /// more than one.
        /// </summary>
        protected ASPxLabel DxLabelStep1Error;
        protected ASPxButton DxButtonStep1Cancel;
        protected ASPxButton DxButtonStep1Next;
        /// <summary>
        /// Step 2 controls: the list grid, an error label, and Cancel, Previous and Next buttons.
        /// </summary>
        protected Panel PanelStep2Wizard;
        protected ASPxLabel DxLabelStep2MainTitle;
        protected ASPxLabel DxLabelStep2MainName;
        protected ASPxLabel DxLabelStep2SubTitle;
        protected ASPxLabel DxLabelStep2SubName;
        /// <summary>
        /// Grid of the chosen site's lists, bound to SiteListsDataTable. The ListGuid values of its
        /// selected rows decide the list in Step 2 Next.
        /// </summary>
        protected ASPxGridView DxGridViewStep2;
        /// <summary>
        /// Error label set by Step 2 Next when no list or more than one list is selected.
        /// </summary>
        protected ASPxLabel DxLabelStep2Error;
        protected ASPxButton DxButtonStep2Cancel;
        protected ASPxButton DxButtonStep2Previous;
        /// <summary>
        /// Next validates the grid selection and moves to Step 3. Previous calls SetupStep1 to
        /// return to the site picker.
        /// </summary>
        protected ASPxButton DxButtonStep2Next;
        protected Panel PanelStep3Wizard;
        protected ASPxLabel DxLabelStep3MainTitle;
        protected ASPxLabel DxLabelStep3MainName;
        protected ASPxLabel DxLabelStep3SubTitle;
        protected ASPxLabel DxLabelStep3SubName;
        /// <summary>
        /// Tree list over CurrentDataTable, keyed by DocGuid with ParentGuid as the parent key, so
        /// folders and items nest as they do in the list. Its selected nodes feed Step 3 Next.
        /// </summary>
        protected ASPxTreeList DxTreeListStep3;
        /// <summary>
        /// Error label for Step 3 Next, used when nothing is selected or when no selected row has
        /// its own security scope.
        /// </summary>
        protected ASPxLabel DxLabelStep3Error;
        protected ASPxButton DxButtonStep3Cancel;
        protected ASPxButton DxButtonStep3Previous;
        /// <summary>
        /// SetupStep3 enables this button only when CurrentDataTable has at least one row.
        /// </summary>
        protected ASPxButton DxButtonStep3Next;
        /// <summary>
        /// Step 4 has no error label. It only shows the pre-process review and offers Run, Previous
        /// and Cancel.
        /// </summary>
        protected Panel PanelStep4Wizard;
        protected ASPxLabel DxLabelStep4MainTitle;
        protected ASPxLabel DxLabelStep4MainName;
        protected ASPxLabel DxLabelStep4SubTitle;
        protected ASPxLabel DxLabelStep4SubName;
        /// <summary>
        /// Pre-process tree list bound to ActiveDataTable, which CreateActiveDataTable fills after
        /// Step 3 Next has flagged rows.
        /// </summary>
        protected ASPxTreeList DxTreeListStep4;
        protected ASPxButton DxButtonStep4Cancel;
        protected ASPxButton DxButtonStep4Previous;
        /// <summary>
        /// Starts the processing run through DxButtonStep4Run_Click.
        /// </summary>
        protected ASPxButton DxButtonStep4Run;
        protected Panel PanelStep5Wizard;
        protected ASPxLabel DxLabelStep5MainTitle;
        protected ASPxLabel DxLabelStep5MainName;
        protected ASPxLabel DxLabelStep5SubTitle;
        protected ASPxLabel DxLabelStep5SubName;
        /// <summary>
        /// Post-process tree list, again bound to ActiveDataTable. While WizardStep is 5,
        /// GetItemSecurityIconUrl reads the SecurityImageUrl column for Active rows.
        /// </summary>
        protected ASPxTreeList DxTreeListStep5;
        /// <summary>
        /// New clears the session state and redirects to this feature's own URL for another run.
        /// Exit clears it and redirects to Default.aspx.
        /// </summary>
        protected ASPxButton DxButtonStep5New;
        protected ASPxButton DxButtonStep5Exit;
        #endregion

        /// <summary>
        /// Feature Key
        /// </summary>
        public override string FeatureKey 
        { 
            // The key also names the root element of the audit XML built in
            // DxButtonStep4Run_Click, so changing it changes that element name in the audit log.
            get 
            {
                // .................................................................
                return "ItemSecurityReset";
                // .................................................................
            } 
        }
        /// <summary>
        /// User Page Constructor
        /// </summary>
        public ItemSecurityReset() : base(false, true, true) { }

        #region Page Events 
        /// <summary>
        /// Session Data Object backing field
        /// </summary>
        private ItemSecurityResetData propSessionDataObject;
        /// <summary>
        /// Session Data Object
        /// </summary>
        protected internal ItemSecurityResetData SessionDataObject { get { return propSessionDataObject; } }
        /// <summary>
        /// Base Page Load
        /// </summary>
        public override void BasePageLoad()
        {
            // ======================================================================================
            // I. SET TYPED DATA OBJECT
            // ======================================================================================
            propSessionDataObject = GetSessionData();
            // ======================================================================================
            // II. CHECK IF THIS IS POST BACK
            // ======================================================================================
            if (!Page.IsPostBack)
            {
                // This is the INITIAL OPEN of this Page
                // =================================================================================
                // a. If REQUEST is COMPLETE
                // =================================================================================
                if (SessionDataObject.Completed)
                {
                    // This is a COMPLETED REQUEST; show the post-process results
                    SetupStep5();
                    // Save the session state
                    this.SaveSessionState(SessionDataObject);
                }
                // =================================================================================
                // b. If REQUEST HAS NOT STARTED or NOT YET COMPLETED
                // =================================================================================
                else
                {
                    // This is either a NOT STARTED or NOT YET COMPLETED REQUEST; show Step 1
                    SetupStep1();
                }
            }
            else
            {
                // This is a POST BACK
                // =================================================================================
                // Checking the wizard step to make sure this data is configured for display
                // =================================================================================
                // Step 2
                if (SessionDataObject.WizardStep == 2)
                {
                    // A data-bound control's data source is not kept between requests, so on
                    // postback the grid is rebound here from session data before the button
                    // handlers run. Step 2 Next needs this binding to read the selected ListGuid
                    // values.
                    DxGridViewStep2.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;
                    DxGridViewStep2.DataSource = this.SessionDataObject.SiteListsDataTable;
                    // DataBind runs in the load stage, before the click handler. This lets
                    // GetSelectedFieldValues see the same rows the user saw.
                    DxGridViewStep2.DataBind();
                }
                // Step 3
                else if (SessionDataObject.WizardStep == 3)
                {
                    // Step 3 uses the same rebinding, with the same key and parent field names as
                    // SetupStep3. This keeps the node hierarchy, and the selection that Step 3
                    // Next reads through GetSelectedNodes, matching the first binding.
                    DxTreeListStep3.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;
                    DxTreeListStep3.KeyFieldName = "DocGuid";
                    DxTreeListStep3.ParentFieldName = "ParentGuid";
                    DxTreeListStep3.DataSource = this.SessionDataObject.CurrentDataTable;
                    DxTreeListStep3.DataBind();
                }
                // Step 4
                else if (SessionDataObject.WizardStep == 4)
                {
                    // Step 4 rebinds ActiveDataTable, which holds only the rows carried forward
                    // from Step 3, not the full CurrentDataTable.
                    DxTreeListStep4.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;
                    DxTreeListStep4.KeyFieldName = "DocGuid";
                    DxTreeListStep4.ParentFieldName = "ParentGuid";
                    DxTreeListStep4.DataSource = this.SessionDataObject.ActiveDataTable;
                    DxTreeListStep4.DataBind();                    
                }
                // Step 5
                else if (SessionDataObject.WizardStep == 5)
                {
                    // Step 5 rebinds the same ActiveDataTable. Unlike SetupStep5, these postback
                    // rebinds do not call ExpandAll.
                    DxTreeListStep5.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;
                    DxTreeListStep5.KeyFieldName = "DocGuid";
                    DxTreeListStep5.ParentFieldName = "ParentGuid";
                    DxTreeListStep5.DataSource = this.SessionDataObject.ActiveDataTable;
                    DxTreeListStep5.DataBind();
                }
            }
        }
        /// <summary>
        /// Get Session Data
        /// </summary>
        /// <returns></returns>
        ItemSecurityResetData GetSessionData()
        {
            // .............................................................
            ItemSecurityResetData result = null;
            // .............................................................
            try
            {
                // ..........................................................................
                // Look up the session data
                // ..........................................................................
                // NOTE: Any calls on this property, including any updates on it's child 
                //       properties, must be accompanied by a call to the SaveSessionData method.
                Object rawData = CurrentAppManager.SPEMDatabaseManager.GetSessionData(CurrentUser.Login, this.Page.ToString());
                // The stored object is keyed by the user's login and Page.ToString(). When nothing
                // is stored, a new empty object is created and written back at once, so the next
                // request finds it.
                if (rawData == null)
                {
                    result = new ItemSecurityResetData();
                    CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, this.Page.ToString(), result);
                }
                else
                {
                    // A stored object of a different type under the same key is replaced by a
                    // fresh one instead of being cast, because the cast would throw
                    // InvalidCastException.
                    if (rawData is ItemSecurityResetData)
                    {
                        // The stored instance is used as returned. Handlers change it and then
                        // call SaveSessionState, as the note above requires.
                        result = (ItemSecurityResetData)rawData;
                    }
                    else
                    {
                        result = new ItemSecurityResetData();
                        CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, this.Page.ToString(), result);
                    }
                }
                // --------------------------------------------------------------------
                return result;
                // --------------------------------------------------------------------
            }
            catch
            {
                // Any exception from the lookup is swallowed, and the wizard restarts from an
                // empty object, which is also stored under the same key.
                result = new ItemSecurityResetData();
                CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, this.Page.ToString(), result);
                // --------------------------------------------------------------------
                return result;
                // --------------------------------------------------------------------
            }
        }
        #endregion
       

        #region DxTreeListStep3

        /// <summary>
        /// Returns the icon for a tree list row. Rows whose ItemType equals DocType.Folder get the
        /// SPEM folder image. Other rows get the SharePoint icon for the leaf name's file type,
        /// resolved by SPUtility.MapToIcon against the host web and prefixed with
        /// /_layouts/images/.
        /// </summary>
        protected string GetItemDisplayIconUrl(TreeListDataCellTemplateContainer container)
        {
            // --------------------------------------------------------------------
            string leafName = "";
            // --------------------------------------------------------------------
            try
            {
                // Casting null to string works, but a DBNull value throws InvalidCastException.
                // The empty catch then keeps leafName as "", and MapToIcon receives an empty name.
                leafName = (string)container.GetValue("LeafName");
            }
            catch { }
            // --------------------------------------------------------------------
            Int32 itemType = Convert.ToInt32(container.GetValue("ItemType"));
            if (itemType == (int)DocType.Folder)
                return "/_layouts/spem/assets/images/folder.png";
            else
                return string.Concat("/_layouts/images/", Microsoft.SharePoint.Utilities.SPUtility.MapToIcon(CurrentAppManager.HostWeb, leafName, string.Empty));
        }
        /// <summary>
        /// Get Item View Link Url
        /// </summary>
        /// <param name="container"></param>
        /// <returns></returns>
        protected string GetItemViewLinkUrl(TreeListDataCellTemplateContainer container)
        {
            // Builds WebUrl + "/" + ListDisplayFormUrl + "?ID=" + ItemID; for ItemID 42 the link
            // ends in "?ID=42". This method adds its own "/", whereas GetItemLinkUrl passes its
            // relative link through CleanUrl.
            int itemID = Convert.ToInt32(container.GetValue("ItemID"));
            return string.Concat(SessionDataObject.WebUrl, "/", SessionDataObject.ListDisplayFormUrl, "?ID=", itemID.ToString());
        }
        /// <summary>
        /// Get Item Security Icon Url
        /// </summary>
        /// <param name="container"></param>
        /// <returns></returns>
        protected string GetItemSecurityIconUrl(TreeListDataCellTemplateContainer container)
        {
            // ----------------------------------------------------------------------------
            Guid docScopeGuid = new Guid(Convert.ToString(container.GetValue("DocScopeGuid")));
            // Convert.ToString turns a null value into "", and new Guid("") throws
            // FormatException. Both scope columns therefore need a value in every row that renders
            // this icon.
            Guid parentDocScopeGuid = new Guid(Convert.ToString(container.GetValue("ParentDocScopeGuid")));
            // Active is the flag that Step 3 Next sets on the rows chosen for processing.
            bool active = Convert.ToBoolean(container.GetValue("Active"));
            // ----------------------------------------------------------------------------
            if (SessionDataObject.WizardStep == 5)
            {
                // The row's own SecurityImageUrl is used only in Step 5 and only for Active rows.
                // Every other row falls through to the scope comparison: a row whose scope GUID
                // equals its parent's inherits its security and gets inherit.png, and any other
                // row gets unique.png.
                if (active)
                {
                    // The stored URL is returned as it is, with no further checks or encoding.
                    string rawUrl = Convert.ToString(container.GetValue("SecurityImageUrl"));
                    return rawUrl;
                }
            }
            // ----------------------------------------------------------------------------
            if (docScopeGuid.Equals(parentDocScopeGuid))
                return "/_layouts/spem/assets/images/inherit.png";
            else
                return "/_layouts/spem/assets/images/unique.png";
            // ----------------------------------------------------------------------------
        }
        /// <summary>
        /// Get Item Permission Link Url
        /// </summary>
        /// <param name="container"></param>
        /// <returns></returns>
        protected string GetItemPermissionsLinkUrl(TreeListDataCellTemplateContainer container)
        {
            // --------------------------------------------------------------------
            Guid docGuid = new Guid(Convert.ToString(container.GetValue("DocGuid")));
            // Builds the SharePoint _layouts/User.aspx permissions link for one list item. The obj
            // parameter takes the list GUID in "B" format (wrapped in braces), the item ID and the
            // LISTITEM marker, and the List parameter repeats the GUID. For ItemID 7 the obj value
            // reads "{list-guid},7,LISTITEM".
            int itemID = Convert.ToInt32(container.GetValue("ItemID"));
            // --------------------------------------------------------------------
            // I. Build the Item Permission Link Url
            string itemViewLinkUrl = string.Concat(this.SessionDataObject.WebUrl,
                                                   "/_layouts/User.aspx",
                                                   "?obj=",
                                                   this.SessionDataObject.SelectedListGuid.ToString("B"),
                                                   ",",
                                                   itemID,
                                                   ",LISTITEM",
                                                   "&List=",
                                                   this.SessionDataObject.SelectedListGuid.ToString("B"));
            // --------------------------------------------------------------------
            return itemViewLinkUrl;
            // --------------------------------------------------------------------
        }
        #endregion
        #region DxTreeListStep4
        /// <summary>
        /// Get Item Display Text
        /// </summary>
        /// <param name="container"></param>
        /// <returns></returns>
        protected string GetItemDisplayText(TreeListDataCellTemplateContainer container)
        {
            // --------------------------------------------------------------------
            string leafName = "";
            // Picks the label for a row. Folders always show their leaf name. Other rows show
            // ItemTitle when it is non-empty and otherwise fall back to the leaf name: an untitled
            // file named report.txt shows "report.txt", while a titled one shows its title.
            string itemTitle = "";
            // --------------------------------------------------------------------
            try
            {
                // Each cast throws InvalidCastException for a DBNull value. The empty catches keep
                // the value "", so a missing value only blanks that one piece of text.
                leafName = (string)container.GetValue("LeafName");
            }
            catch { }
            // --------------------------------------------------------------------
            try
            {
                itemTitle = (string)container.GetValue("ItemTitle");
            }
            catch { }
            // --------------------------------------------------------------------
            Int32 itemType = Convert.ToInt32(container.GetValue("ItemType"));
            // The row's integer ItemType is compared with DocType.Folder. Any other value is
            // treated as a file or item and goes to the title check.
            if (itemType == (int)DocType.Folder)
                return leafName;
            else
                if (itemTitle != null && itemTitle.Length > 0)
                    return itemTitle;
            // Also reached when ItemTitle is null or "", for example after its cast failed above.
            return leafName;
        }

        /// <summary>
        /// Get Item Link Url
        /// </summary>
        /// <param name="container"></param>
        /// <returns></returns>
        protected string GetItemLinkUrl(TreeListDataCellTemplateContainer container)
        {
            // --------------------------------------------------------------------
            // I. If the list is a document library the link will work for any item/folder type
            if (SessionDataObject.ListIsLibrary)
            {
                // In a document library every row, folder or file, is addressed by its path.
                // DocPath + "/" + LeafName is combined with WebUrl through the CleanUrl extension
                // and then encoded by SPEncode.UrlEncodeAsUrl, which escapes characters such as
                // spaces while keeping the slashes.
                string leafName = Convert.ToString(container.GetValue("LeafName"));
                string docPath = Convert.ToString(container.GetValue("DocPath"));
                // ------------------------------------------------------------------------
                string fileRef = docPath + "/" + leafName;
                string cleanFileRef = SessionDataObject.WebUrl.CleanUrl(fileRef);
                return SPEncode.UrlEncodeAsUrl(cleanFileRef);
            }
            // --------------------------------------------------------------------
            // II. If the item is a list but not a document library
            else
            {
                // In lists that are not libraries, folders are linked by path in the same way.
                // String.Format builds the same DocPath/LeafName string as the library branch.
                // Items are linked through the display form with their ID.
                int itemID = Convert.ToInt32(container.GetValue("ItemID"));
                int itemType = Convert.ToInt32(container.GetValue("ItemType"));
                // --------------------------------------------------------------------
                // For folders
                if (itemType == (int)DocType.Folder)
                {
                    string leafName = Convert.ToString(container.GetValue("LeafName"));
                    string docPath = Convert.ToString(container.GetValue("DocPath"));
                    // ------------------------------------------------------------------------
                    string fileRef = String.Format("{0}/{1}", docPath, leafName);
                    string cleanFileRef = SessionDataObject.WebUrl.CleanUrl(fileRef);
                    return SPEncode.UrlEncodeAsUrl(cleanFileRef);
                }
                // For items
                else
                {
                    // The item link is a relative "/<display form>?ID=<id>" passed through
                    // CleanUrl with WebUrl. Unlike the path links, it is not passed through
                    // UrlEncodeAsUrl. For ItemID 15 it ends in "?ID=15".
                    string linkUrl = string.Concat("/",
                                                      SessionDataObject.ListDisplayFormUrl,
                                                      "?ID=",
                                                      itemID);
                    // ............................................................................
                    return SessionDataObject.WebUrl.CleanUrl(linkUrl);
                    // ............................................................................
                }
            }
        }

        #endregion
        #region SetupStep1
        /// <summary>
        /// Setup Step 1
        /// </summary>
        void SetupStep1()
        {
            // ================================================================================
            SessionDataObject.WizardStep = 1;
            // --------------------------------------------------------------------------------
            DxLabelStep1MainTitle.Text = "Source Site Selection";
            // --------------------------------------------------------------------------------
            // Configure User Interface
            PanelStep1Wizard.Visible = true;
            // Each SetupStepN sets WizardStep first, then shows its own panel and hides the other
            // four. BasePageLoad relies on WizardStep to know which control to rebind on the next
            // postback. Step 1 binds nothing from session data, and BasePageLoad does not rebind
            // the site tree view on postback.
            PanelStep2Wizard.Visible = false;
            PanelStep3Wizard.Visible = false;
            PanelStep4Wizard.Visible = false;
            PanelStep5Wizard.Visible = false;
            // ================================================================================
        }
        #endregion
        #region SetupStep2
        /// <summary>
        /// Setup Step 2
        /// </summary>
        void SetupStep2()
        {
            // ================================================================================
            SessionDataObject.WizardStep = 2;
            // --------------------------------------------------------------------------------
            DxLabelStep2MainTitle.Text = "Source List Selection";
            // --------------------------------------------------------------------------------
            DxGridViewStep2.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;
            // SiteListsDataTable must already exist here, which is why Step 1 Next calls
            // CreateSiteListsDataTable before SetupStep2. Both the binding and the Rows.Count in
            // the title read it, and a null table would throw.
            DxGridViewStep2.DataSource = this.SessionDataObject.SiteListsDataTable;
            DxGridViewStep2.DataBind();
            // The count is formatted with "N0", so 1234 lists show as "Source Lists (1,234)" under
            // an English culture.
            DxGridViewStep2.SettingsText.Title = String.Concat("Source Lists (", this.SessionDataObject.SiteListsDataTable.Rows.Count.ToString("N0"), ")");
            // --------------------------------------------------------------------------------
            // Configure User Interface
            PanelStep1Wizard.Visible = false;
            PanelStep2Wizard.Visible = true;
            PanelStep3Wizard.Visible = false;
            PanelStep4Wizard.Visible = false;
            PanelStep5Wizard.Visible = false;
            // ================================================================================
        }
        #endregion
        #region SetupStep3
        /// <summary>
        /// Setup Step 3
        /// </summary>
        void SetupStep3()
        {
            // ================================================================================
            SessionDataObject.WizardStep = 3;
            // --------------------------------------------------------------------------------
            DxLabelStep3MainTitle.Text = "Source Items Selection";
            // --------------------------------------------------------------------------------
            DxTreeListStep3.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;
            DxTreeListStep3.KeyFieldName = "DocGuid";
            DxTreeListStep3.ParentFieldName = "ParentGuid";
            // CurrentDataTable must be built before this binding. Step 2 Next fills it through
            // CreateListItemsDataTable, and the Step 4 Previous path reuses the stored table.
            DxTreeListStep3.DataSource = this.SessionDataObject.CurrentDataTable;
            DxTreeListStep3.DataBind();
            // The caption counts every CurrentDataTable row, folders included. The Next button
            // below is enabled only when that count is above zero, so an empty list cannot reach
            // Step 3 Next.
            DxTreeListStep3.Caption = string.Concat(this.SessionDataObject.ListTitle, " - Folders & Items (", this.SessionDataObject.CurrentDataTable.Rows.Count.ToString("N0"), ")");
            // --------------------------------------------------------------------------------
            if (SessionDataObject.CurrentDataTable.Rows.Count > 0)
                DxButtonStep3Next.Enabled = true;
            else 
                DxButtonStep3Next.Enabled = false;
            // --------------------------------------------------------------------------------
            // Configure User Interface
            PanelStep1Wizard.Visible = false;
            PanelStep2Wizard.Visible = false;
            PanelStep3Wizard.Visible = true;
            PanelStep4Wizard.Visible = false;
            PanelStep5Wizard.Visible = false;
            // ================================================================================
        }
        #endregion
        #region SetupStep4
        /// <summary>
        /// Setup Step 4
        /// </summary>
        void SetupStep4()
        {
            // ================================================================================
            SessionDataObject.WizardStep = 4;
            // --------------------------------------------------------------------------------
            DxLabelStep4MainTitle.Text = "Pre-Process Summary";
            // --------------------------------------------------------------------------------
            DxTreeListStep4.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;
            DxTreeListStep4.KeyFieldName = "DocGuid";
            DxTreeListStep4.ParentFieldName = "ParentGuid";
            DxTreeListStep4.DataSource = this.SessionDataObject.ActiveDataTable;
            // ActiveDataTable is bound here after Step 3 Next has checked that it has at least one
            // row.
            DxTreeListStep4.DataBind();
            // ExpandAll opens every level of the tree, so all rows carried forward are visible for
            // review before Run is pressed.
            DxTreeListStep4.ExpandAll();
            DxTreeListStep4.Caption = string.Concat(this.SessionDataObject.ListTitle, " - Folders & Items (", this.SessionDataObject.CurrentDataTable.Rows.Count.ToString("N0"), ")");
            // --------------------------------------------------------------------------------
            // Configure User Interface
            PanelStep1Wizard.Visible = false;
            PanelStep2Wizard.Visible = false;
            PanelStep3Wizard.Visible = false;
            PanelStep4Wizard.Visible = true;
            PanelStep5Wizard.Visible = false;
            // ================================================================================
        }
        #endregion
        #region SetupStep5
        /// <summary>
        /// Setup Step 5
        /// </summary>
        void SetupStep5()
        {
            // ================================================================================
            Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                // --------------------------------------------------------------------------------
                SessionDataObject.WizardStep = 5;
                // --------------------------------------------------------------------------------
                DxLabelStep5MainTitle.Text = "Post-Process Summary";
                // --------------------------------------------------------------------------------
                DxTreeListStep5.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;
                // SetupStep5 runs its body inside RunWithElevatedPrivileges, which executes the
                // delegate synchronously under the application pool identity. The body sets
                // WizardStep to 5, binds ActiveDataTable, expands it and switches panels, in the
                // same way as SetupStep4.
                DxTreeListStep5.KeyFieldName = "DocGuid";
                DxTreeListStep5.ParentFieldName = "ParentGuid";
                DxTreeListStep5.DataSource = this.SessionDataObject.ActiveDataTable;
                DxTreeListStep5.DataBind();
                DxTreeListStep5.ExpandAll();
                DxTreeListStep5.Caption = string.Concat(this.SessionDataObject.ListTitle, " - Folders & Items (", this.SessionDataObject.CurrentDataTable.Rows.Count.ToString("N0"), ")");
                // --------------------------------------------------------------------------------
                // Configure User Interface
                PanelStep1Wizard.Visible = false;
                PanelStep2Wizard.Visible = false;
                PanelStep3Wizard.Visible = false;
                PanelStep4Wizard.Visible = false;
                PanelStep5Wizard.Visible = true;
                // --------------------------------------------------------------------------------
            });
            // ================================================================================
        }
        #endregion

        #region PanelStep1Wizard
        /// <summary>
        /// Step 1 Cancel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DxButtonStep1Cancel_Click(object sender, EventArgs e)
        {
            // ================================================================================
            // Clear the session data
            this.ClearSessionState();
            // --------------------------------------------------------------------------------
            // Forward the user back to the default page
            this.RedirectToUrl("Default.aspx");
            // ================================================================================
        }
        /// <summary>
        /// Step 1 Next
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DxButtonStep1Next_Click(object sender, EventArgs e)
        {
            // ================================================================================
            Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                // --------------------------------------------------------------------------------
                List<NodeData> sourceWebFields = DxTreeViewMain.GetSelectedWebs();
                // --------------------------------------------------------------------------------
                if (sourceWebFields.Count == 0)
                {
                    // When GetSelectedWebs returns no site, or more than one, the error message is
                    // shown. WizardStep stays 1, and nothing is stored or saved.
                    this.DxLabelStep1Error.Text = Assets.Resources.Global.NoSourceSiteSelectedErrorMessage;
                }
                // --------------------------------------------------------------------------------
                else if(sourceWebFields.Count > 1)
                {
                    this.DxLabelStep1Error.Text = Assets.Resources.Global.MultipleSourceSitesSelectedErrorMessage;
                }
                // --------------------------------------------------------------------------------
                else
                {
                    // Order matters here. The chosen site is stored and the lists table is built
                    // from the current feature URL before SetupStep2 binds SiteListsDataTable. The
                    // save comes last, so the stored object already has WizardStep 2 for the next
                    // postback's rebinding.
                    SessionDataObject.SelectedSiteData = sourceWebFields[0];
                    SessionDataObject.CreateSiteListsDataTable(this.CurrentUserFeature.Url, this.CurrentAppManager);
                    SetupStep2();
                    this.SaveSessionState(SessionDataObject);
                }
                // --------------------------------------------------------------------------------
            });
            // ================================================================================
        }
        #endregion
        #region PanelStep2Wizard
        /// <summary>
        /// Step 2 Cancel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DxButtonStep2Cancel_Click(object sender, EventArgs e)
        {
            // ================================================================================
            // Clear the session data
            this.ClearSessionState();
            // --------------------------------------------------------------------------------
            // Forward the user back to the default page
            this.RedirectToUrl("Default.aspx");
            // ================================================================================
        }
        /// <summary>
        /// Step 2 Previous
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DxButtonStep2Previous_Click(object sender, EventArgs e)
        {
            // ================================================================================
            SetupStep1();
            // ================================================================================
        }
        /// <summary>
        /// Step 2 Next
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DxButtonStep2Next_Click(object sender, EventArgs e)
        {
            // ================================================================================
            Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                // --------------------------------------------------------------------------------
                List<object> values = DxGridViewStep2.GetSelectedFieldValues("ListGuid");
                // --------------------------------------------------------------------------------
                if (values.Count == 0)
                {
                    // GetSelectedFieldValues returns one ListGuid value per selected grid row.
                    // Only a selection of exactly one row goes past these checks.
                    this.DxLabelStep2Error.Text = Assets.Resources.Global.NoSourceListSelectedErrorMessage;
                }
                // --------------------------------------------------------------------------------
                else if (values.Count > 1)
                {
                    this.DxLabelStep2Error.Text = Assets.Resources.Global.MultipleSourceListsSelectedErrorMessage;
                }
                // --------------------------------------------------------------------------------
                else
                {
                    object sourceListGuid = values[0];
                    // The value goes through ToString and back to a Guid, so the ListGuid column
                    // can hold either a Guid or its string form. Any other string throws
                    // FormatException.
                    SessionDataObject.SelectedListGuid = new Guid(sourceListGuid.ToString());
                    // CreateListItemsDataTable fills CurrentDataTable, which SetupStep3 binds and
                    // counts, so it must run before SetupStep3.
                    SessionDataObject.CreateListItemsDataTable(this.CurrentAppManager);
                    SetupStep3();
                    // The save after SetupStep3 stores the selected list, the items table and
                    // WizardStep 3 together.
                    this.SaveSessionState(SessionDataObject);
                }
                // --------------------------------------------------------------------------------
            });
            // ================================================================================
        }
        #endregion
        #region PanelStep3Wizard
        /// <summary>
        /// Step 3 Cancel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DxButtonStep3Cancel_Click(object sender, EventArgs e)
        {
            // ================================================================================
            // Clear the session data
            this.ClearSessionState();
            // --------------------------------------------------------------------------------
            // Forward the user back to the default page
            this.RedirectToUrl("Default.aspx");
            // ================================================================================
        }
        /// <summary>
        /// Step 3 Previous
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DxButtonStep3Previous_Click(object sender, EventArgs e)
        {
            // ================================================================================
            SetupStep2();
            // Going back rebinds the stored SiteListsDataTable and saves WizardStep 2, so the next
            // postback rebinds the grid instead of the Step 3 tree list.
            this.SaveSessionState(SessionDataObject);
            // ================================================================================
        }
        /// <summary>
        /// Step 3 Next
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DxButtonStep3Next_Click(object sender, EventArgs e)
        {
            // ================================================================================
            Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                // --------------------------------------------------------------------------------
                List<TreeListNode> selectedNodes = DxTreeListStep3.GetSelectedNodes();
                // --------------------------------------------------------------------------------
                if (selectedNodes.Count == 0)
                {
                    // With no node selected, the handler returns from the delegate before any flag
                    // changes or any save. The page then renders Step 3 again with this error.
                    this.DxLabelStep3Error.Text = Assets.Resources.ItemSecurityReset.NoTargetItemSelectedErrorMessage;
                    return;
                }
                // --------------------------------------------------------------------------------
                foreach (DataRow activeRow in SessionDataObject.CurrentDataTable.Rows) activeRow["Active"] = false;
                // Every row's Active flag is cleared just before this loop, so a return visit from
                // Step 4 starts from a clean selection. Each selected node is then flagged only if
                // its security scope differs from its parent's. For example, selecting three nodes
                // of which two share their parent's scope flags just one row.
                foreach(TreeListNode node in selectedNodes)
                {
                    // ........................................................................
                    Guid docGuid = (Guid)node.GetValue("DocGuid");
                    // The direct (Guid) casts expect these columns to hold Guid values. A string
                    // or DBNull value would throw InvalidCastException.
                    Guid docScopeGuid = (Guid)node.GetValue("DocScopeGuid");
                    Guid parentDocScopeGuid = (Guid)node.GetValue("ParentDocScopeGuid");
                    // ........................................................................
                    if (!docScopeGuid.Equals(parentDocScopeGuid))
                    {
                        // The row is found with a DataTable.Select filter on its DocGuid text. It
                        // is flagged only when exactly one row matches, so a DocGuid with no
                        // match, or a duplicated one, leaves nothing flagged.
                        DataRow[] dataRows = SessionDataObject.CurrentDataTable.Select("DocGuid = '" + docGuid.ToString() + "'");
                        if (dataRows.Length == 1)
                        {
                            DataRow dataRow = dataRows[0];
                            dataRow["Active"] = true;
                        }
                    }
                }
                // --------------------------------------------------------------------------------
                SessionDataObject.CreateActiveDataTable(this.CurrentAppManager);
                // --------------------------------------------------------------------------------
                if (SessionDataObject.ActiveDataTable.Rows.Count == 0)
                {
                    // CreateActiveDataTable, called just above, fills ActiveDataTable. If it has
                    // no rows, this error shows and the wizard stays on Step 3 without SetupStep4
                    // or a save.
                    DxLabelStep3Error.Text = Assets.Resources.Global.NoItemWithUniqueSecuritySelectedErrorMessage;
                    return;
                }
                // --------------------------------------------------------------------------------
                SetupStep4();
                // Saving after SetupStep4 stores the Active flags, ActiveDataTable and WizardStep
                // 4 together.
                this.SaveSessionState(SessionDataObject);
                // --------------------------------------------------------------------------------
            });
            // ================================================================================
        }
        #endregion
        #region PanelStep4Wizard
        /// <summary>
        /// Step 4 Cancel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DxButtonStep4Cancel_Click(object sender, EventArgs e)
        {
            // ================================================================================
            // Clear the session data
            this.ClearSessionState();
            // --------------------------------------------------------------------------------
            // Forward the user back to the default page
            this.RedirectToUrl("Default.aspx");
            // ================================================================================
        }
        /// <summary>
        /// Step 4 Previous
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DxButtonStep4Previous_Click(object sender, EventArgs e)
        {
            // ================================================================================
            Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                // Going back to Step 3 rebinds CurrentDataTable, which still carries the Active
                // flags set earlier; Step 3 Next clears them before flagging the new selection.
                SetupStep3();
                // Saving here stores WizardStep 3, so the next postback rebinds CurrentDataTable
                // to the Step 3 tree list.
                this.SaveSessionState(SessionDataObject);
            });
            // ================================================================================
        }
        /// <summary>
        /// Step 4 Run
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DxButtonStep4Run_Click(object sender, EventArgs e)
        {
            // ================================================================================
            XmlDocument xmlDoc = new XmlDocument();
            // The audit document's root element is named after FeatureKey. xmlRoot is handed to
            // Process, so anything Process appends under it ends up in the same document that is
            // written to the audit log.
            XmlElement xmlRoot = xmlDoc.CreateElement(this.FeatureKey);
            // DoLongRunningOperation receives the leading and trailing HTML, the feature URL and a
            // delegate. Inside the delegate, Process runs first, then the updated session object
            // is saved, and only then is the audit entry added. A later non-postback load that
            // finds Completed set shows Step 5 through BasePageLoad.
            xmlDoc.AppendChild(xmlRoot);
            // --------------------------------------------------------------------------------
            SessionDataObject.ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(this.CurrentUserFeature.Title);
            // --------------------------------------------------------------------------------
            DoLongRunningOperation(SessionDataObject.ProcessLeadingHtml, SessionDataObject.ProcessTrailingHtml, this.CurrentUserFeature.Url, true, delegate () 
            {
                // .............................................................
                // The SessionDataObject is passed in from 
                // this point out to this Page class's Session variable
                // .............................................................
                SessionDataObject.Process(this.CurrentAppManager, xmlRoot);
                // .............................................................
                // The following call saves the SessionDataObject that updated 
                // with the execute method results.
                // .............................................................
                SaveSessionState(SessionDataObject);
                // .............................................................
                this.CurrentAppManager.AddAuditLog(this.CurrentUser.ID, this.CurrentUserFeature.FeatureID, xmlDoc);
            });
            // ================================================================================
        }
        #endregion
        #region PanelStep5Wizard
        /// <summary>
        /// Step 5 New
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DxButtonStep5New_Click(object sender, EventArgs e)
        {
            // ================================================================================
            // Clear the session data
            this.ClearSessionState();
            // --------------------------------------------------------------------------------
            this.RedirectToUrl(this.CurrentUserFeature.Url);
            // ================================================================================
        }
        /// <summary>
        /// Step 5 Exit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DxButtonStep5Exit_Click(object sender, EventArgs e)
        {
            // ================================================================================
            // Clear the session data
            this.ClearSessionState();
            // --------------------------------------------------------------------------------
            // Forward the user back to the default page
            this.RedirectToUrl("Default.aspx");
            // ================================================================================
        }
        /// <summary>
        /// Tree View Node Data Bound
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void DxTreeViewFarm_NodeDataBound(object source, TreeViewNodeEventArgs e)
        {
            // ------------------------------------------------------------------------
            TreeViewNode webNode = e.Node;
            // .............................................................
            if (webNode.DataItem != null && webNode.DataItem is NodeData)
            {
                // ..............................................................
                NodeData webDataItem = (NodeData)webNode.DataItem;
                // ..............................................................
                if (webDataItem.Type != NodeDataType.Library && webDataItem.Type != NodeDataType.List)
                {
                    // A node whose NodeData type is neither Library nor List loses its check box,
                    // so only lists and libraries can be checked. Nodes without a NodeData item
                    // are left as they were bound.
                    webNode.AllowCheck = false;
                }
                // --------------------------------------------------------------
            }
            // ------------------------------------------------------------------------
        }
        #endregion

        protected void DxTreeListStep3_HtmlRowPrepared(object sender, TreeListHtmlRowEventArgs e)
        {

        }
    }
}
