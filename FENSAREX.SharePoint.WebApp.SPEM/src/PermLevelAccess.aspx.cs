/*
 * Runs a permission level site access report: the run handler stores the chosen role, security
 * object types and tree view options in a PermLevelAccessData object, then processes it in a
 * long-running operation that saves it back to session state. Every request first reads that
 * object from session and refills the role list. When the object is completed, its table is bound
 * to the results grid, and on first load that flag picks the input or report panel. Exports are
 * generated from the bound grid, so binding must happen before export. A popup saves a schedule
 * for the feature.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Session;
using FENSAREX.SharePoint.WebApp.SPEM.XtraReports;
using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using DevExpress.Web.ASPxEditors;
using System.Collections.Generic;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    /// <summary>
    /// Page: PermLevelAccess.aspx
    /// 
    /// Generates permission level reports by site.
    /// </summary>
    public partial class PermLevelAccess : FeatureBasePage
    {
        #region Constructor/Destructor

        public PermLevelAccess() : base(true, true, false) { }

        #endregion

        #region Properties

        /// <summary>
        /// The feature key that should be loaded into the current session
        /// </summary>
        public override string FeatureKey { get { return "PermLevelAccess"; } }

        protected internal PermLevelAccessData SessionDataObject { get { return this.propSessionDataObject; } }
        /// <summary>
        /// Stays null until BasePageLoad assigns it, and every other method reads the object
        /// through SessionDataObject afterwards.
        /// </summary>
        private PermLevelAccessData propSessionDataObject = null;

        #endregion

        #region Methods - Page Event Handlers

        public override void BasePageLoad()
        {
            // This must come first, because the panel switch, LoadResults, the export and the
            // click handlers all read SessionDataObject.
            this.propSessionDataObject = GetSessionData();

            // Runs on first loads and postbacks alike, clearing and refilling the list from the
            // database each time.
            LoadRoleNames();

            if (!IsPostBack)
            {
                // A completed session shows the stored report straight away, with its start and
                // process times, instead of the input form.
                if (SessionDataObject.Completed)
                {
                    LoadResults();

                    // holds the Completed label
                    DxLabelReportTime.Text = this.SessionDataObject.ProcessTimeStartDisplay;
                    DxLabelProcessTime.Text = this.SessionDataObject.ProcessTimeDisplay;

                    // hide the input div and show the output div
                    this.PanelInput.Visible = false;
                    this.PanelReport.Visible = true;
                }
                else
                {
                    // show the input div and hide the output div
                    this.PanelInput.Visible = true;
                    this.PanelReport.Visible = false;
                }
            }
            else
            {
                // The grid's data source is set in code, so a completed report is bound again on
                // every postback.
                if (SessionDataObject.Completed)
                {
                    LoadResults();
                }
            }

            if (ExportOnly)
            {   
                // This runs after LoadResults, because ExportReport builds its output from the
                // already bound DxGridViewResultsSite.
                ExportReport(ExportFormat);
            }
        }

        /// <summary>
        /// Loads the session data as a strongly typed object from session state
        /// </summary>
        /// <returns>The strongly typed session data object</returns>
        private PermLevelAccessData GetSessionData()
        {
            PermLevelAccessData sessionDataObject = null;

            try
            {
                object sessionData = this.GetSessionState();
                // A first visit finds nothing stored, so an empty object is created and saved.
                if (sessionData == null) //no session data, create new
                {
                    sessionDataObject = new PermLevelAccessData();
                    this.SaveSessionState(sessionDataObject); //for safety, save empty session data object
                }
                else if (sessionData is PermLevelAccessData) //existing session data
                {
                    sessionDataObject = (PermLevelAccessData)sessionData;

                    if (this.ExportOnly) //for a report export, we need to rebuild the datatable since it cannot be serialized/deserialized
                    {
                        // The options are reset before Process runs again, so the rebuilt table
                        // comes from the same inputs as the original run.
                        sessionDataObject.ProcessOptions.RestoreToPreProcessingState();
                        sessionDataObject.Process(this.CurrentUserFeature, this.CurrentAppManager);
                    }
                }
                else //unknown session data type (??), create new
                {
                    sessionDataObject = new PermLevelAccessData();
                    this.SaveSessionState(sessionDataObject); //for safety, save empty session data object
                }

                return sessionDataObject;
            }
            catch
            {
                // A failed export re-run is raised; otherwise any failure while reading or
                // rebuilding the session replaces it with a fresh empty object, so the page falls
                // back to the input screen instead of erroring.
                if (this.ExportOnly)
                {
                    throw;
                }

                sessionDataObject = new PermLevelAccessData();
                this.SaveSessionState(sessionDataObject); //for safety, save empty session data object
                return sessionDataObject;
            }
        }

        private void InitScheduleProps()
        {
            // Fills the scheduler control from the current feature and user before it loads its
            // schedules.
            CtrlFeatureSchedulerMain.HeaderText = this.CurrentUserFeature.Title;
            CtrlFeatureSchedulerMain.OwnerLogin = this.CurrentUser.Login;
            CtrlFeatureSchedulerMain.FeatureTitle = this.CurrentUserFeature.Title;
            // For a feature titled X, the default schedule name becomes "X - Schedule".
            CtrlFeatureSchedulerMain.ScheduleName = string.Format("{0} - Schedule", this.CurrentUserFeature.Title);
            CtrlFeatureSchedulerMain.ScheduleDescription = "";
            // The destination defaults to the host web user's email, with the email destination
            // flag set to match.
            CtrlFeatureSchedulerMain.Destination = CurrentAppManager.HostWeb.CurrentUser.Email;
            CtrlFeatureSchedulerMain.IsDestinationEmail = true;
            // Called last, after the owner and feature properties it may depend on are set.
            CtrlFeatureSchedulerMain.LoadSchedules();
        }

        #endregion

        #region Methods - Input Page Event Handlers

        /// <summary>
        /// Loads the role names
        /// </summary>
        private void LoadRoleNames()
        {
            DxListRoleName.Items.Clear();
            // One row per role from the database, read through its RoleName column.
            DataTable dt = this.CurrentAppManager.DatabaseManager.GetUniqueRoles(this.CurrentUserFeature);
            foreach (DataRow dr in dt.Rows)
            {
                string roleName = dr.GetStringValue("RoleName");
                // Rows whose role name is empty are left out of the list.
                if (roleName.Length > 0)
                {
                    // Text and value are both the role name, which DxButtonRun_Click later casts
                    // back to a string from SelectedItem.Value.
                    ListEditItem li = new ListEditItem(roleName, roleName, "/_layouts/spem/assets/images/sprole.png");
                    DxListRoleName.Items.Add(li);
                }
            }
        }

        /// <summary>
        /// Loads the results
        /// </summary>
        private void LoadResults()
        {
            // Results: site report
            DxGridViewResultsSite.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;
            // The title carries the stored role, so role R gives "Permission Level Site Access
            // Report (R)".
            DxGridViewResultsSite.SettingsText.Title = "Permission Level Site Access Report (" + SessionDataObject.RoleName + ")";
            // WebGuid is the row key, the same column GetSiteImageUrl reads for each row.
            DxGridViewResultsSite.KeyFieldName = "WebGuid";
            DxGridViewResultsSite.DataSource = this.SessionDataObject.CurrentDataTable;
            DxGridViewResultsSite.DataBind();
        }

        #endregion

        #region Methods - Output Page Event Handlers

        /// <summary>
        /// Exports the report to the specified format
        /// </summary>
        /// <param name="exportFormat">The exported file format</param>
        private void ExportReport(ReportExportFormat exportFormat)
        {
            // The report is built from the grid itself, so it holds whatever LoadResults bound,
            // with the feature title as its title.
            XtraReportGenerator report = new XtraReportGenerator(DxGridViewResultsSite, exportFormat, this.CurrentUserFeature.Title, string.Empty);
            report.CenterHeaderData.Add("Permission Level:", this.SessionDataObject.RoleName);
            report.CenterHeaderData.Add("Security Objects:", this.GetSecurityObjectsHeaderElement());
            report.CenterHeaderData.Add("Scope:", this.SessionDataObject.ProcessOptions.GetSiteScopeTextElement());
            // The two image URL columns are hidden so that icon paths do not appear in the
            // exported file.
            report.HiddenGridViewColumnNames.Add("WebImageUrl");
            report.HiddenGridViewColumnNames.Add("TypeImageUrl");
            report.Generate();
        }

        /// <summary>
        /// Gets the security objects header element
        /// </summary>
        /// <returns>Security objects header element</returns>
        private string GetSecurityObjectsHeaderElement()
        {
            // Entries are added in a fixed order (SharePoint groups, then Active Directory users,
            // then groups) whatever order the boxes were ticked in.
            List<string> selectedObjects = new List<string>();

            if (this.SessionDataObject.ShowSPGroups)
            {
                selectedObjects.Add("SharePoint Groups");
            }

            if (this.SessionDataObject.ShowSecurityUsers)
            {
                selectedObjects.Add("Active Directory Users");
            }
            
            if (this.SessionDataObject.ShowSecurityGroups)
            {
                selectedObjects.Add("Active Directory Groups");
            }

            // The chosen names are joined into one header string by the AddAndAndCommaSeparate
            // extension.
            return selectedObjects.AddAndAndCommaSeparate();
        }

        /// <summary>
        /// Gets the site icon URL for the grid
        /// </summary>
        /// <returns>Site icon URL</returns>
        protected string GetSiteImageUrl(GridViewDataItemTemplateContainer container)
        {
            try
            {
                // Each cast throws if the column is missing or its value is not exactly that type
                // (a DBNull, for example), and the catch then returns the error icon.
                DevExpress.Web.Data.WebDataRow dataRow = ((DevExpress.Web.Data.WebDataRow)container.DataItem);
                Guid webGuid = (Guid)dataRow["WebGuid"];
                Guid webSecurityGuid = (Guid)dataRow["WebSecurityGuid"];
                int templateId = (int)dataRow["WebTemplateID"];
                int configId = (int)dataRow["WebConfigID"];
                return this.CurrentAppManager.GetSiteIcon(templateId, configId, webGuid, webSecurityGuid);
            }
            catch
            {
                return "/_layouts/spem/assets/images/error.png";
            }
        }

        #endregion

        #region Methods - Event Handlers

        /// <summary>
        /// Raised when the run button is clicked and starts scanning
        /// </summary>
        protected void DxButtonRun_Click(object sender, EventArgs e)
        {
            // Clears earlier messages so that only this run's validation errors show.
            DxLabelRoleNameError.Text = "";
            DxLabelObjectTypeError.Text = "";

            // With no permission level chosen, the run stops with an error and a reset tree view.
            if (DxListRoleName.SelectedItem == null)
            {
                DxLabelRoleNameError.Text = Assets.Resources.PermLevelAccess.NoPermissionLevelSelectedErrorMessage;
                DxTreeViewMain.ResetTreeView();
                return;
            }
            else
            {
                // The role is stored before the remaining checks, so a later failed check leaves
                // it set on the session object.
                this.SessionDataObject.RoleName = (string)DxListRoleName.SelectedItem.Value;
            }

            // This page reports site access only, so the list and item flags are always cleared.
            this.SessionDataObject.ShowSiteAccess = true;
            this.SessionDataObject.ShowListAccess = false;
            this.SessionDataObject.ShowItemAccess = false;

            this.SessionDataObject.ShowSPGroups = DxCheckSPGroup.Checked;
            this.SessionDataObject.ShowSecurityUsers = DxCheckADUsers.Checked;
            this.SessionDataObject.ShowSecurityGroups = DxCheckADGroups.Checked;

            // The tree view's selection is captured here and checked for items below.
            this.SessionDataObject.ProcessOptions = DxTreeViewMain.GetProcessOptions();

            // This catches a selected item whose value is an empty string.
            if (SessionDataObject.RoleName.Length == 0)
            {
                DxLabelRoleNameError.Text = Assets.Resources.PermLevelAccess.NoPermissionLevelSelectedErrorMessage;
                DxTreeViewMain.ResetTreeView();
                return; //no user name so do not validate or process
            }

            // At least one security object type must be ticked; otherwise the run stops with an
            // error.
            if (!this.SessionDataObject.ShowSPGroups && !this.SessionDataObject.ShowSecurityUsers && !this.SessionDataObject.ShowSecurityGroups)
            {
                DxLabelObjectTypeError.Text = Assets.Resources.PermLevelAccess.NoSecurityObjectSelectedErrorMessage;
                DxTreeViewMain.ResetTreeView();
                return;
            }
            else if (!this.SessionDataObject.ProcessOptions.HasItems)
            {
                DxLabelSitesError.Text = Assets.Resources.Global.ReportObjectSelectionErrorMessage;
                DxTreeViewMain.ResetTreeView();
                return;
            }

            // A session that already holds a completed report is not processed again; the run
            // returns early with an error message.
            if (SessionDataObject.Completed)
            {
                DxLabelSitesError.Text = Assets.Resources.PermLevelAccess.NoSiteCollectionSelectedErrorMessage;
                DxTreeViewMain.ResetTreeView();
                return;
            }
            else
            {
                // The leading HTML is kept on the session object and passed to the long-running
                // operation with the trailing HTML and feature URL.
                SessionDataObject.ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(this.CurrentUserFeature.Title);
                this.DoLongRunningOperation(SessionDataObject.ProcessLeadingHtml, SessionDataObject.ProcessTrailingHtml, this.CurrentUserFeature.Url, true,
                    () =>
                    {
                        // Processing and saving happen together in the callback, which is the only
                        // place this handler writes the results to session state.
                        SessionDataObject.Process(this.CurrentUserFeature, this.CurrentAppManager);
                        this.SaveSessionState(SessionDataObject);
                    }
                );
            }
        }

        /// <summary>
        /// Raised when the Cancel button is clicked to close the page
        /// </summary>
        protected void DxButtonCancel_Click(object sender, EventArgs e)
        {
            // Session state is cleared before leaving for the dashboard.
            ClearSessionState();
            RedirectToUrl("Default.aspx");
        }

        /// <summary>
        /// Changes to input or output screens
        /// </summary>
        protected void DxMenuMain_ItemClick(object source, DevExpress.Web.ASPxMenu.MenuItemEventArgs e)
        {
            // After the New and Cancel branches, their names fall to the switch's default case,
            // which returns without exporting.
            if (e.Item.Name.Equals("New"))
            {
                // New Report (go to input page the existing object)
                ClearSessionState();
                Response.Redirect(this.CurrentUserFeature.Url);
            }
            else if (e.Item.Name.Equals("Cancel"))
            {
                // Exit (go to the dashboard)
                ClearSessionState();
                RedirectToUrl("Default.aspx");
            }
            // Stays None only on paths where the switch's default case returns first.
            ReportExportFormat reportExportFormat = ReportExportFormat.None;

            switch (e.Item.Name)
            {
                // Each export item maps to one format; "ExportPDF", for example, gives
                // ReportExportFormat.PDF and then runs ExportReport.
                case "ExportCSV":
                    reportExportFormat = ReportExportFormat.CSV;
                    break;
                case "ExportPDF":
                    reportExportFormat = ReportExportFormat.PDF;
                    break;
                case "ExportRTF":
                    reportExportFormat = ReportExportFormat.RTF;
                    break;
                case "ExportXLS":
                    reportExportFormat = ReportExportFormat.XLS;
                    break;
                default:
                    return;
            }
            ExportReport(reportExportFormat);
        }

        #endregion

        #region Methods - Page Event Handlers - Schedules Popup

        protected void DxPopupWindowSchedule_WindowCallback(object source, DevExpress.Web.ASPxPopupControl.PopupWindowCallbackArgs e)
        {
            // Every popup callback fills the scheduler control again from the current feature and
            // user.
            InitScheduleProps();
        }

        protected void DxButtonScheduleSave_Click(object sender, EventArgs e)
        {
            // The returned ID links the new schedule to a report session created from the user's
            // existing session.
            int reportSessionId = Core.SPEM.Data.Process.CreateScheduleSessionFromExistingSession(this.CurrentUser.Login);
            Core.SPEM.Data.Schedule.ScheduleBase schedule = CtrlFeatureSchedulerMain.GetSchedule();
            Core.SPEM.Data.ExtendedFeatureSchedule extschedule = new Core.SPEM.Data.ExtendedFeatureSchedule();
            extschedule.DestinationAddress = CtrlFeatureSchedulerMain.Destination;
            extschedule.FeatureId = this.CurrentUserFeature.FeatureID;
            extschedule.Owner = CurrentUser.Login;
            extschedule.ReportSessionId = reportSessionId;
            extschedule.Schedule = schedule;

            // The control's email flag picks email delivery; otherwise the schedule goes to a
            // document library.
            if (CtrlFeatureSchedulerMain.IsDestinationEmail)
            {
                extschedule.DestinationType = FeatureScheduleDestinationType.Email;
            }
            else
            {
                extschedule.DestinationType = FeatureScheduleDestinationType.DocumentLibrary;
            }

            // The schedule is saved before the popup is hidden.
            Core.SPEM.Data.Process.SaveFeatureSchedule(extschedule);

            //close the popup
            DxPopupWindowSchedule.ShowOnPageLoad = false;

            
        }
        #endregion
    }
}
