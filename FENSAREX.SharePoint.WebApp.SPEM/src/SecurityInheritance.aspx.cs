/*
 * Lets a user search selected SharePoint sites for sites, lists and items that either inherit
 * permissions or hold their own, show the hits in grids, and, in reset mode, reset chosen hits to
 * inherit from their parent. All state lives in one session object that BasePageLoad loads through
 * GetSessionData before any event handler runs, so the handlers read and change it and then save
 * it. A Run click stores the options and processes them inside a long-running operation; a later
 * load sees Completed or HasError and shows the report or the error. A reset fills Succeeded and
 * Failed tables that appear as extra tabs, and the menu exports the active tab's grid or saves a
 * schedule for the report.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxMenu;
using DevExpress.Web.ASPxPopupControl;
using DevExpress.Web.ASPxRoundPanel;
using DevExpress.Web.ASPxTabControl;
using DevExpress.Web.ASPxTreeView;
using DevExpress.Web.Data;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Data.Schedule;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Controls;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.XtraReports;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    /// <summary>
    /// Code-behind page for the security inheritance feature; its markup controls are the protected
    /// fields below and its data is the session object.
    /// </summary>
    public class SecurityInheritance : FeatureBasePage
    {
        public override string FeatureKey { get { return "SecurityInheritance"; } }

        public SecurityInheritance() : base(true, true, false) { }

        /// <summary>
        /// Read-only access to the session object; it is null until BasePageLoad assigns it, and
        /// every handler below depends on it.
        /// </summary>
        protected internal Session.SecurityInheritanceData SessionDataObject { get { return propSessionDataObject; } }
        private Session.SecurityInheritanceData propSessionDataObject;

        /// <summary>
        /// ASP.NET wires these protected fields to the controls with the same IDs in the page
        /// markup, so renaming a field without renaming the control leaves it null.
        /// </summary>
        protected ASPxPopupControl DxPopupWindowSchedule;
        protected PopupControlContentControl PopupControlContentControlSchedule;
        protected CtrlFeatureScheduler CtrlFeatureSchedulerMain;
        protected ASPxButton DxButtonScheduleSave;
        protected ASPxButton DxButtonScheduleCancel;
        protected ASPxPopupControl DxPopupWindowReset;
        protected PopupControlContentControl PopupControlContentControlReset;
        protected System.Web.UI.WebControls.Label LabelSelectionCount;
        protected ASPxButton DxButtonResetRun;
        protected ASPxButton DxButtonResetClose;
        protected System.Web.UI.WebControls.Panel PanelError;
        protected ASPxRoundPanel DxRoundPanelError;
        protected ASPxLabel DxLabelErrorMessage;
        protected System.Web.UI.WebControls.Panel PanelInput;
        protected ASPxLabel DxLabelType;
        protected ASPxImage DxImageTypeInherit;
        protected ASPxRadioButton DxRadioTypeInherit;
        protected ASPxImage DxImageTypeUnique;
        protected ASPxRadioButton DxRadioTypeUnique;
        protected ASPxLabel DxLabelTypeError;
        protected ASPxLabel DxLabelLevel;
        protected ASPxImage DxImageLevelSites;
        protected ASPxCheckBox DxCheckLevelSites;
        protected ASPxImage DxImageLevelLists;
        protected ASPxCheckBox DxCheckLevelLists;
        protected ASPxImage DxImageLevelItems;
        protected ASPxCheckBox DxCheckLevelItems;
        protected ASPxLabel DxLabelLevelError;
        protected ASPxLabel DxLabelFilter;
        protected ASPxImage DxImageFilterSites;
        protected ASPxCheckBox DxCheckFilterSites;
        protected ASPxImage DxImageFilterLists;
        protected ASPxCheckBox DxCheckFilterLists;
        protected ASPxLabel DxLabelFilterError;
        protected ASPxLabel DxLabelSiteCollections;
        protected ASPxTreeView DxTreeViewMain;
        protected ASPxLabel DxLabelSitesError;
        protected ASPxButton DxButtonRun;
        protected ASPxButton DxButtonCancel;
        protected System.Web.UI.WebControls.Panel PanelReport;
        protected ASPxMenu DxMenuMain;
        protected ASPxLabel DxLabelReportTime;
        protected ASPxLabel DxLabelProcessTime;
        protected System.Web.UI.WebControls.Panel PanelMainReport;
        protected ASPxPageControl DxPageControlMain;
        protected ASPxGridView DxGridViewResultsMain;
        protected ASPxGridView DxGridViewResultsSucceeded;
        protected ASPxGridView DxGridViewResultsFailed;

        #region Private Methods

        public override void BasePageLoad()
        {
            propSessionDataObject = GetSessionData();
            // The stored search type drives the layout; a type of Unknown matches no case and
            // leaves the default tab and menu state.
            switch (SessionDataObject.InheritanceType)
            {
                // Inherit mode offers no reset, so the Reset menu item is disabled and the
                // Succeeded (index 1) and Failed (index 2) tabs are both hidden and disabled.
                case PermissionsType.Inherit:
                    MenuItem miReset = DxMenuMain.Items.FindByName("Reset");
                    miReset.Enabled = false;
                    DxGridViewResultsMain.Columns[0].Visible = false;
                    DxPageControlMain.TabPages[1].Visible = false;
                    DxPageControlMain.TabPages[2].Visible = false;
                    DxPageControlMain.TabPages[1].Enabled = false;
                    DxPageControlMain.TabPages[2].Enabled = false;
                    break;
                // Reset mode keeps the result tabs hidden until a reset has run; after one, only
                // the first non-postback load sets their captions and picks the active tab.
                case PermissionsType.Reset:
                    MenuItem miSchedule = DxMenuMain.Items.FindByName("Schedule");
                    if (!SessionDataObject.ResetRun)
                    {
                        DxPageControlMain.TabPages[1].Visible = false;
                        DxPageControlMain.TabPages[2].Visible = false;
                        DxPageControlMain.TabPages[1].Enabled = false;
                        DxPageControlMain.TabPages[2].Enabled = false;
                    }
                    else if (!Page.IsPostBack)
                    {
                        DxPageControlMain.TabPages[1].Visible = true;
                        DxPageControlMain.TabPages[2].Visible = true;
                        DxPageControlMain.TabPages[1].Enabled = true;
                        DxPageControlMain.TabPages[2].Enabled = true;

                        // N0 formats with group separators and no decimals, so 1234 succeeded rows
                        // under an English culture gives the caption "Succeeded (1,234)".
                        DxPageControlMain.TabPages[1].Text = "Succeeded (" + SessionDataObject.SucceededDataTable.Rows.Count.ToString("N0") + ")";
                        DxPageControlMain.TabPages[2].Text = "Failed (" + SessionDataObject.FailedDataTable.Rows.Count.ToString("N0") + ")";
                        // Succeeded wins over Failed when choosing the tab, and either one
                        // disables the Schedule item on the client; if both tables are empty the
                        // active tab and the Schedule item stay as they are.
                        if (SessionDataObject.SucceededDataTable.Rows.Count > 0)
                        {
                            DxPageControlMain.ActiveTabIndex = 1;
                            miSchedule.ClientEnabled = false;
                        }
                        else if (SessionDataObject.FailedDataTable.Rows.Count > 0)
                        {
                            DxPageControlMain.ActiveTabIndex = 2;
                            miSchedule.ClientEnabled = false;
                        }
                    }
                    break;
            }

            // On a first load exactly one of three layouts is chosen; Completed is checked before
            // HasError, so a completed result is shown even if an error is also recorded.
            if (!IsPostBack)
            {
                PanelInput.Visible = true;
                PanelReport.Visible = false;

                if (SessionDataObject.Completed)
                {
                    LoadResults();

                    DxLabelReportTime.Text = SessionDataObject.ProcessTimeStartDisplay;
                    DxLabelProcessTime.Text = SessionDataObject.ProcessTimeDisplay;

                    //display report, hide entry form
                    PanelError.Visible = false;
                    PanelInput.Visible = false;
                    PanelReport.Visible = true;
                }
                else if (SessionDataObject.HasError)
                {
                    ShowErrorPanel();
                }
                else
                {
                    DxLabelReportTime.Text = "";
                    DxLabelProcessTime.Text = "";
                    DxLabelErrorMessage.Text = "";

                    //display entry form, hide report
                    PanelError.Visible = false;
                    PanelInput.Visible = true;
                    PanelReport.Visible = false;
                }
            }
            else
            {
                // The grids get their data in code, so on postbacks they are bound again while a
                // result exists; paging, selection and export read rows from this binding.
                if (SessionDataObject.Completed)
                    LoadResults();
            }

            // Export-only requests build the report straight from this load, after GetSessionData
            // has already run the stored search again.
            if (ExportOnly)
                ExportReport(ExportFormat);
        }

        /// <summary>
        /// Returns the session object, making a new one whenever the stored state is missing or of
        /// another type. Each new object gets the physical path of /_layouts/images/ and is saved
        /// at once, so later loads find it.
        /// </summary>
        private Session.SecurityInheritanceData GetSessionData()
        {
            Session.SecurityInheritanceData sessDataObj = null;
            try
            {
                object obj = GetSessionState();
                if (obj == null)
                {
                    sessDataObj = new Session.SecurityInheritanceData();
                    sessDataObj.ImagesServerPath = Request.MapPath("/_layouts/images/");
                    SaveSessionState(sessDataObj);
                }
                else if (obj is Session.SecurityInheritanceData)
                {
                    sessDataObj = (Session.SecurityInheritanceData)obj;
                    // An export-only request runs the stored search again before the report is
                    // built.
                    if (ExportOnly)
                        sessDataObj.Process(CurrentUserFeature, CurrentAppManager);
                }
                else
                {
                    sessDataObj = new Session.SecurityInheritanceData();
                    sessDataObj.ImagesServerPath = Request.MapPath("/_layouts/images/");
                    SaveSessionState(sessDataObj);
                }

                return sessDataObj;
            }
            catch
            {
                // In export mode the error is rethrown rather than hidden behind an empty result.
                if (ExportOnly)
                {
                    throw;
                }

                sessDataObj = new Session.SecurityInheritanceData();
                sessDataObj.ImagesServerPath = Request.MapPath("/_layouts/images/");
                // The fallback object is written through the database manager, keyed by the user's
                // login and the page's type name, instead of SaveSessionState.
                CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, Page.ToString(), sessDataObj);
                return sessDataObj;
            }
        }

        /// <summary>
        /// Fills the scheduler control before it is shown: its titles come from the feature, its
        /// owner is the current login, and its destination is the email of the host web's current
        /// user.
        /// </summary>
        private void InitScheduleProps()
        {
            CtrlFeatureSchedulerMain.HeaderText = CurrentUserFeature.Title;
            CtrlFeatureSchedulerMain.OwnerLogin = CurrentUser.Login;
            CtrlFeatureSchedulerMain.FeatureTitle = CurrentUserFeature.Title;
            CtrlFeatureSchedulerMain.ScheduleName = string.Format("{0} - Schedule", CurrentUserFeature.Title);
            CtrlFeatureSchedulerMain.ScheduleDescription = ""; //do not allow a shared description, not appropriate
            CtrlFeatureSchedulerMain.Destination = CurrentAppManager.HostWeb.CurrentUser.Email; //the email of the person currently viewing the report
            CtrlFeatureSchedulerMain.IsDestinationEmail = true;
            CtrlFeatureSchedulerMain.LoadSchedules();
        }

        /// <summary>
        /// Binds the three result grids to the current, succeeded and failed tables, giving all
        /// three the same page size, title and key.
        /// </summary>
        private void LoadResults()
        {
            //populate results grid
            DxGridViewResultsMain.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewResultsMain.SettingsText.Title = string.Format(Assets.Resources.SecurityInheritance.ResultsGridViewTitleText,
                                                                     GetScopeTitleTextElement(), GetScopeLevelTitleElement());
            // A semicolon-separated composite key: a row is identified by web application, site,
            // web, list and item id together, and grid selection relies on that key.
            DxGridViewResultsMain.KeyFieldName = "WebAppGuid;SiteGuid;WebGuid;ListGuid;ItemID";
            DxGridViewResultsMain.DataSource = SessionDataObject.CurrentDataTable;
            DxGridViewResultsMain.DataBind();

            DxGridViewResultsSucceeded.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewResultsSucceeded.SettingsText.Title = string.Format(Assets.Resources.SecurityInheritance.ResultsGridViewTitleText,
                                                                     GetScopeTitleTextElement(), GetScopeLevelTitleElement());
            DxGridViewResultsSucceeded.KeyFieldName = "WebAppGuid;SiteGuid;WebGuid;ListGuid;ItemID";
            DxGridViewResultsSucceeded.DataSource = SessionDataObject.SucceededDataTable;
            DxGridViewResultsSucceeded.DataBind();

            DxGridViewResultsFailed.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewResultsFailed.SettingsText.Title = string.Format(Assets.Resources.SecurityInheritance.ResultsGridViewTitleText,
                                                                     GetScopeTitleTextElement(), GetScopeLevelTitleElement());
            DxGridViewResultsFailed.KeyFieldName = "WebAppGuid;SiteGuid;WebGuid;ListGuid;ItemID";
            DxGridViewResultsFailed.DataSource = SessionDataObject.FailedDataTable;
            DxGridViewResultsFailed.DataBind();
        }

        /// <summary>
        /// Shows the error panel together with the input form so the user can change options and
        /// run again, while the report stays hidden.
        /// </summary>
        private void ShowErrorPanel()
        {
            DxLabelReportTime.Text = "";
            DxLabelProcessTime.Text = "";

            // The empty catch leaves the message label as it was when no exception is stored.
            try { DxLabelErrorMessage.Text = SessionDataObject.CurrentException.Message; }
            catch { }

            //special headers:
            if (SessionDataObject.MaxRecordCountExceeded)
                DxRoundPanelError.HeaderText = "Search: Too many results";
            else
                DxRoundPanelError.HeaderText = "Search Error";

            PanelError.Visible = true;
            PanelInput.Visible = true;
            PanelReport.Visible = false;
        }

        /// <summary>
        /// Builds the level part of the grid title in the fixed order Sites, Lists, Items; for
        /// example, Sites and Items checked gives the list ["Sites", "Items"] for the extension to
        /// join.
        /// </summary>
        private string GetScopeLevelTitleElement()
        {
            List<string> tags = new List<string>();
            if (SessionDataObject.ShowSites) tags.Add("Sites");
            if (SessionDataObject.ShowLists) tags.Add("Lists");
            if (SessionDataObject.ShowItems) tags.Add("Items");

            return tags.AddAndAndCommaSeparate();
        }

        /// <summary>
        /// Picks the scope part of the title. Selected sites take priority: one gives its Title and
        /// several give the shared "multiple" text. With none, the tree node display names follow
        /// the same rule, and if both are empty the result is an empty string.
        /// </summary>
        private string GetScopeTitleTextElement()
        {
            string result = string.Empty;

            // Example: 0 selected sites and 2 tree node names go to the else branch and return the
            // multiple-site text.
            int pocnt = SessionDataObject.ProcessOptions.SelectedSites.Count;
            if (pocnt == 1)
                result = SessionDataObject.ProcessOptions.SelectedSites.First().Title;
            else if (pocnt > 1)
                result = Assets.Resources.SecurityInheritance.MultipleSiteScopeTitleElementText;
            else
            {
                pocnt = SessionDataObject.ProcessOptions.TreeNodeDisplayNames.Count;
                if (pocnt == 1)
                    result = SessionDataObject.ProcessOptions.TreeNodeDisplayNames.First().Value;
                else if (pocnt > 1)
                    result = Assets.Resources.SecurityInheritance.MultipleSiteScopeTitleElementText;
            }
            return result;
        }

        /// <summary>
        /// Called from the grid's item template to pick a row's site icon from the web's template
        /// id, configuration id, web id and security id.
        /// </summary>
        protected string GetSiteImageUrl(GridViewDataItemTemplateContainer container)
        {
            try
            {
                WebDataRow data = (WebDataRow)container.DataItem;
                Guid webId = (Guid)data["WebGuid"];
                Guid webSecurityId = (Guid)data["WebSecurityGuid"];
                Int32 templateId = (Int32)data["WebTemplateID"];
                Int32 webConfig = (Int32)data["WebConfigID"];

                return CurrentAppManager.GetSiteIcon(templateId, webConfig, webId, webSecurityId);
            }
            catch
            {
                // Any failed cast or missing column in the row falls back to the error icon
                // instead of breaking the grid render.
                return "/_layouts/spem/assets/images/error.png";
            }
        }

        /// <summary>
        /// Builds and generates a report of the grid on the active tab, with scope level and scope
        /// in the header.
        /// </summary>
        private void ExportReport(ReportExportFormat exportFormat)
        {
            XtraReportGenerator report = new XtraReportGenerator(exportFormat, CurrentUserFeature.Title, string.Empty);

            //report metadata
            report.CenterHeaderData.Add("Scope Level:", GetScopeLevelTitleElement());
            report.CenterHeaderData.Add("Scope:", SessionDataObject.ProcessOptions.GetSiteScopeTextElement());

            //rest of setup
            report.HiddenGridViewColumnNames.Add("ImageUrl");
            // The image and URL columns are hidden in the export, and a DisplayText column is
            // added with the caption taken from the grid's DisplayUrl column.
            report.HiddenGridViewColumnNames.Add("DisplayUrl");
            report.AddedGridViewColumns.Add("DisplayText", DxGridViewResultsMain.Columns["DisplayUrl"].Caption, 2); //after DisplayText column 

            // The active tab's name picks the grid; the Results tab keeps the title given to the
            // constructor, while the other two set their own.
            switch (DxPageControlMain.ActiveTabPage.Name)
            {
                case "DxTabPageResults":
                    report.SetExportGridView(DxGridViewResultsMain);
                    break;
                case "DxTabPageSucceeded":
                    report.ReportTitle = "Reset Permissions - Succeeded";
                    report.SetExportGridView(DxGridViewResultsSucceeded);
                    break;
                case "DxTabPageFailed":
                    report.ReportTitle = "Reset Permissions - Failed";
                    report.SetExportGridView(DxGridViewResultsFailed);
                    break;
                // A tab name that matches no case throws, so a new tab needs its own case here.
                default:
                    throw new NotImplementedException(string.Format("ExportReport: unknown reportName '{0}'", DxPageControlMain.ActiveTabPage.Name));
            }

            //run report
            report.Generate();
        }

        #endregion

        #region Control Evemts, Click, etc

        /// <summary>
        /// Stores the form's options in the session, checks them, and then runs the search. A new
        /// run clears ResetRun, so the Succeeded and Failed tabs stay hidden until another reset.
        /// </summary>
        protected void DxButtonRun_Click(object sender, EventArgs e)
        {
            //set generic props
            DxLabelTypeError.Text = "";
            DxLabelLevelError.Text = "";
            DxLabelSitesError.Text = "";
            SessionDataObject.ResetRun = false;

            // The unique radio maps to Reset mode; with neither radio checked the type becomes
            // Unknown, which this method does not reject.
            if (DxRadioTypeInherit.Checked)
                SessionDataObject.InheritanceType = PermissionsType.Inherit;
            else if (DxRadioTypeUnique.Checked)
                SessionDataObject.InheritanceType = PermissionsType.Reset;
            else
                SessionDataObject.InheritanceType = PermissionsType.Unknown;
            SessionDataObject.ShowSites = DxCheckLevelSites.Checked;
            SessionDataObject.ShowLists = DxCheckLevelLists.Checked;
            SessionDataObject.ShowItems = DxCheckLevelItems.Checked;
            SessionDataObject.IncludeRootSites = DxCheckFilterSites.Checked;
            SessionDataObject.IncludeSpecialLists = DxCheckFilterLists.Checked;

            // The tree's checked nodes become the process options; HasItems is read before the
            // GUID lists are built from them.
            SessionDataObject.ProcessOptions = DxTreeViewMain.GetProcessOptions();
            bool anyNodeChecked = SessionDataObject.ProcessOptions.HasItems;
            SessionDataObject.ProcessOptions.CreateGuidLists(CurrentUserFeature, CurrentAppManager);

            //validation
            if (!SessionDataObject.ShowSites && !SessionDataObject.ShowLists && !SessionDataObject.ShowItems)
            {
                // Levels are validated before the tree; each failure shows its message, resets the
                // tree view and returns without processing.
                DxLabelLevelError.Text = Assets.Resources.Global.ReportObjectSelectionErrorMessage;
                DxTreeViewMain.ResetTreeView();
                return;
            }
            else if (!anyNodeChecked)
            {
                DxLabelSitesError.Text = Assets.Resources.SecurityInheritance.ScopeLevelSelectionNoInputErrorMessage;
                DxTreeViewMain.ResetTreeView();
                return;
            }

            //process
            SessionDataObject.ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(CurrentUserFeature.Title);
            // The delegate processes and then saves the session, so the next load finds Completed
            // or HasError set and shows the report or the error.
            DoLongRunningOperation(SessionDataObject.ProcessLeadingHtml, SessionDataObject.ProcessTrailingHtml, CurrentUserFeature.Url, true, () =>
            {
                SessionDataObject.Process(CurrentUserFeature, CurrentAppManager);
                SaveSessionState(SessionDataObject);
            });
        }

        /// <summary>
        /// Cancel clears the session before leaving, so returning starts from an empty form.
        /// </summary>
        protected void DxButtonCancel_Click(object sender, EventArgs e)
        {
            ClearSessionState();
            RedirectToUrl("Default.aspx");
        }

        /// <summary>
        /// Handles the menu items that post back; any name without a case throws
        /// NotImplementedException.
        /// </summary>
        protected void DxMenuMain_ItemClick(object source, MenuItemEventArgs e)
        {
            switch (e.Item.Name)
            {
                // New clears the session and reloads the feature URL, which creates a fresh
                // session object and shows the entry form.
                case "New":
                    ClearSessionState();
                    Response.Redirect(CurrentUserFeature.Url);
                    break;
                case "Cancel":
                    ClearSessionState();
                    RedirectToUrl("Default.aspx");
                    break;
                case "ExportCSV":
                    ExportReport(ReportExportFormat.CSV);
                    break;
                case "ExportPDF":
                    ExportReport(ReportExportFormat.PDF);
                    break;
                case "ExportRTF":
                    ExportReport(ReportExportFormat.RTF);
                    break;
                case "ExportXLS":
                    ExportReport(ReportExportFormat.XLS);
                    break;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Fills the reset confirmation with the count of rows selected in the main grid; 1234
        /// selected reads "reset the 1,234 selected item(s)" under an English culture.
        /// </summary>
        protected void DxPopupWindowReset_WindowCallback(object source, PopupWindowCallbackArgs e)
        {
            //set form props
            int count = DxGridViewResultsMain.Selection.Count;
            string messageText = "This will reset the " + count.ToString("N0") + " selected item(s) to inherit permissions " +
                                 "from their parent object. Are you sure you wish to continue?";
            LabelSelectionCount.Text = messageText;
        }

        /// <summary>
        /// Resets the selected rows to inherit permissions and sorts each row into the Succeeded or
        /// Failed table, removing successful rows from the current table.
        /// </summary>
        protected void DxButtonResetRun_Click(object sender, EventArgs e)
        {
            // Clone copies the schema and none of the rows, so both tables start empty with the
            // current table's columns; only the failed one gets the extra Message column.
            SessionDataObject.SucceededDataTable = SessionDataObject.CurrentDataTable.Clone(); //format of table
            SessionDataObject.FailedDataTable = SessionDataObject.CurrentDataTable.Clone(); //format of table
            SessionDataObject.FailedDataTable.Columns.Add("Message", typeof(string));
            // The order of this array fixes the index of each value in every selected row's object
            // array (0 WebAppGuid through 12 PermissionsLinkUrl); the loop and AddResetProcessRow
            // read by these indexes, so reordering it breaks both.
            string[] columns = new string[] { "WebAppGuid", "WebAppUrl", "SiteGuid", "WebGuid", "WebTitle", "WebUrl",
                                              "DisplayText", "DisplayUrl", "TypeName", "ImageUrl", "ListGuid", "ItemID",
                                              "PermissionsLinkUrl" };
            // Selected values are read here, before the long-running delegate, while the grid is
            // still bound.
            List<object> listSelectedRows = DxGridViewResultsMain.GetSelectedFieldValues(columns);

            //reset security on selected items
            if (!SPUtility.ValidateFormDigest())
                throw new Exception("Unable to Validate Form Digest in Reset Permissions");

            // The form digest is validated before any change; if it fails the method throws and
            // nothing is reset.
            DoLongRunningOperation(SessionDataObject.ProcessLeadingHtml, SessionDataObject.ProcessTrailingHtml, CurrentUserFeature.Url, true, () =>
            {
                ISecurableObject so = null;
                // Each row is handled on its own: any exception sends that row to Failed with its
                // message and the loop moves to the next row.
                foreach (object obj in listSelectedRows)
                {
                    SPSite tmpSite = null;
                    SPWeb tmpWeb = null;
                    SPWeb tmpRootWeb = null;
                    try
                    {
                        so = null;

                        // Type comes from TypeName, and the special-list check below reads index
                        // 7, which is DisplayUrl.
                        string type = ((object[])obj)[8].ToString();
                        string siteGuid = ((object[])obj)[2].ToString();
                        string webGuid = ((object[])obj)[3].ToString();
                        string webUrl = ((object[])obj)[7].ToString();
                        string listGuid = ((object[])obj)[10].ToString();
                        string itemId = ((object[])obj)[11].ToString();

                        //get context
                        tmpSite = new SPSite(new Guid(siteGuid));
                        // The web is opened by GUID inside the site collection opened by GUID;
                        // unsafe updates are allowed on both for the duration of the change.
                        tmpSite.AllowUnsafeUpdates = true;
                        tmpRootWeb = tmpSite.RootWeb;
                        tmpWeb = tmpSite.OpenWeb(new Guid(webGuid));
                        tmpWeb.AllowUnsafeUpdates = true;
                        so = tmpWeb;

                        //apply changes
                        SPList tmpList = null;
                        SPListItem tmpItem = null;
                        // The target starts as the web and narrows to the list for List rows and
                        // to the item for Item rows.
                        if (type == "List" || type == "Item")
                        {
                            tmpList = tmpWeb.Lists[new Guid(listGuid)];
                            so = tmpList;
                            if (type == "Item")
                            {
                                // If GetItemById on the list's items throws, the id is looked up
                                // among the list's folders.
                                try { tmpItem = tmpList.Items.GetItemById(Convert.ToInt32(itemId)); }
                                catch { tmpItem = tmpList.Folders.GetItemById(Convert.ToInt32(itemId)); }
                                so = (ISecurableObject)tmpItem;
                            }
                        }

                        //Reset Inheritance for Site Collection must not allowed - Checking for root Site
                        if (so != null)
                        {
                            // The root web of a site collection and URLs under /_catalogs/users/
                            // are refused by throwing, which lands the row in Failed with that
                            // message.
                            if (type == "Site" && tmpWeb.ID == tmpRootWeb.ID)
                                throw new Exception("Security can not be reset on the root of a site collection.");
                            else if (webUrl.Contains("/_catalogs/users/"))
                                throw new Exception("Security can not be reset on SharePoint special lists.");

                            // After the inheritance reset, Update is called on the one object that
                            // matches the row's type.
                            so.ResetRoleInheritance();
                            if (type == "Item") tmpItem.Update();
                            if (type == "List") tmpList.Update();
                            if (type == "Site") tmpWeb.Update();

                            //add to succeded data table
                            AddResetProcessRow(SessionDataObject.SucceededDataTable, obj, true, null);

                            //remove row from main datatable
                            DataRow[] drs = SessionDataObject.CurrentDataTable.Select("SiteGuid = '" + siteGuid + "' AND " +
                                                "WebGuid = '" + webGuid + "' AND ListGuid = '" + listGuid + "' AND " +
                                                 "ItemID = " + itemId);
                            // The filter matches the row by site, web, list and item id, quoting
                            // the GUIDs and leaving ItemID as a number, for example ItemID = 5;
                            // the first match is removed.
                            SessionDataObject.CurrentDataTable.Rows.Remove(drs[0]);
                        }
                    }
                    catch (Exception ex)
                    {
                        //add to failed data table
                        AddResetProcessRow(SessionDataObject.FailedDataTable, obj, false, ex.Message);
                    }
                    finally
                    {
                        // Unsafe updates are switched off again and the web is disposed before its
                        // site, whether the row succeeded or not.
                        if (tmpWeb != null) { tmpWeb.AllowUnsafeUpdates = false; tmpWeb.Dispose(); }
                        if (tmpSite != null) { tmpSite.AllowUnsafeUpdates = false; tmpSite.Dispose(); }
                    }
                }

                // Setting ResetRun and saving makes the next load in Reset mode show the Succeeded
                // and Failed tabs with their counts.
                SessionDataObject.ResetRun = true;
                SaveSessionState(SessionDataObject);
            });
        }

        /// <summary>
        /// helper call as this is used twice... dup code cleanup
        /// </summary>
        private static void AddResetProcessRow(DataTable dt, object o, bool success, string message)
        {
            // Rows.Add() with no values appends an empty row, which is then filled from the
            // selected values by the indexes fixed in DxButtonResetRun_Click.
            DataRow dr = dt.Rows.Add();
            dr["WebAppGuid"] = ((object[])o)[0];
            dr["WebAppUrl"] = ((object[])o)[1];
            dr["SiteGuid"] = ((object[])o)[2];
            dr["WebGuid"] = ((object[])o)[3];
            dr["WebTitle"] = ((object[])o)[4];
            dr["WebUrl"] = ((object[])o)[5];
            dr["DisplayText"] = ((object[])o)[6];
            dr["DisplayUrl"] = ((object[])o)[7];
            dr["TypeName"] = ((object[])o)[8];
            // Failed rows keep their original icon; successful rows get the inherit icon to show
            // their new state.
            if (!success) 
                dr["ImageUrl"] = ((object[])o)[9];
            else
                dr["ImageUrl"] = "/_layouts/spem/assets/images/Inherit.png";
            dr["ListGuid"] = ((object[])o)[10];
            dr["ItemID"] = ((object[])o)[11];
            dr["PermissionsLinkUrl"] = ((object[])o)[12];
            // Only failures pass a message, and only the failed table has the Message column.
            if (message != null) dr["Message"] = message;
        }

        /// <summary>
        /// The schedule popup's callback fills the scheduler control before the user edits it.
        /// </summary>
        protected void DxPopupWindowSchedule_WindowCallback(object source, PopupWindowCallbackArgs e)
        {
            InitScheduleProps();
        }

        /// <summary>
        /// Saves a schedule that points at a copy of the current report session, created for the
        /// user and identified by the returned id.
        /// </summary>
        protected void DxButtonScheduleSave_Click(object sender, EventArgs e)
        {
            //create and save new schedule
            int rsid = Process.CreateScheduleSessionFromExistingSession(CurrentUser.Login);

            ScheduleBase schedule = CtrlFeatureSchedulerMain.GetSchedule();

            ExtendedFeatureSchedule sched = new ExtendedFeatureSchedule();
            sched.DestinationAddress = CtrlFeatureSchedulerMain.Destination;
            sched.FeatureId = CurrentUserFeature.FeatureID;
            sched.Owner = CurrentUser.Login;
            sched.ReportSessionId = rsid;
            sched.Schedule = schedule;

            // The control's email flag picks the destination type: email when set, otherwise a
            // document library.
            if (CtrlFeatureSchedulerMain.IsDestinationEmail)
                sched.DestinationType = FeatureScheduleDestinationType.Email;
            else
                sched.DestinationType = FeatureScheduleDestinationType.DocumentLibrary;

            // Once the schedule is saved, the popup is no longer shown on the next page load.
            Process.SaveFeatureSchedule(sched);

            //close window
            DxPopupWindowSchedule.ShowOnPageLoad = false; //close window on click
        }

        #endregion
    }
}
