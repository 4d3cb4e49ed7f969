/*
 * Runs the activity report page: one ActivityReportsData object held in session state carries the
 * user's inputs, the processed results and the column settings between requests. Each load fetches
 * or creates that object through GetSessionData, then shows either the input panel or the report
 * panel depending on its Completed flag. Running a report validates the inputs, copies them into
 * the session object, runs Process inside DoLongRunningOperation and saves the object back. While
 * results exist, LoadResults binds the grid on every request, so the grid already holds data when
 * ExportReport builds a file from it. Saving a schedule stores a schedule record that points to a
 * session created from the current one.
 */
using System;
using System.Data;
using System.Xml;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxTreeView;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Controls;
using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;
using FENSAREX.SharePoint.WebApp.SPEM.XtraReports;
using FENSAREX.SharePoint.WebApp.SPEM.Session;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;


namespace FENSAREX.SharePoint.WebApp.SPEM
{
    /// <summary>
    /// Displays the Activity Reports feature.
    /// </summary>
    public partial class ActivityReports : FeatureBasePage
    {
        /// <summary>
        /// Object stored in session
        /// </summary>
        private ActivityReportsData propSessionDataObject;

        /// <summary>
        /// The feature key.
        /// </summary>
        public override string FeatureKey
        {
            get
            {
                // The same key also names the root element of the XML container that is passed to
                // Process.
                return "ActivityReports";
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ActivityReports(): base(true, true, false) { }

        /// <summary>
        /// Gets the SessionDataObject associated with this Feature.
        /// </summary>
        protected internal ActivityReportsData SessionDataObject
        {
            get
            {
                return this.propSessionDataObject;
            }
        }

        /// <summary>
        /// Initializes the page, is called after any base page (the shared functionality)
        /// has initialized, refer to <see cref="FeatureBasePage.BasePageLoad"/>
        /// </summary>
        public override void BasePageLoad()
        {
            // This must run first, because every later step reads SessionDataObject, which stays
            // null until it is assigned here.
            this.propSessionDataObject = this.GetSessionData();

            // A data source set on the grid is not kept between requests, so postbacks only rebind
            // the grid while a completed result exists, and skip the date and panel setup.
            if (this.IsPostBack == false)
            {
                this.LoadMinMaxDateRange();

                // A completed result in session opens straight onto the report panel; otherwise
                // the input form is shown and the timing labels are blanked.
                if (this.SessionDataObject.Completed == true)
                {
                    this.LoadResults();

                    this.DxGridViewResults.SettingsText.Title = this.SessionDataObject.ReportTitle;

                    // ProcessTimeStart is shown with the default DateTime formatting, so it
                    // follows the current culture.
                    this.DxLabelReportTime.Text = this.SessionDataObject.ProcessTimeStart.ToString();
                    this.DxLabelProcessTime.Text = this.SessionDataObject.ProcessTimeDisplay;

                    this.PanelInput.Visible = false;
                    this.PanelReport.Visible = true;
                }
                else
                {
                    this.DxLabelReportTime.Text = "";
                    this.DxLabelProcessTime.Text = "";

                    this.PanelInput.Visible = true;
                    this.PanelReport.Visible = false;
                }
            }
            else
            {
                if (this.SessionDataObject.Completed == true)
                {
                    this.LoadResults();
                }
            }

            // misc inits
            this.DxLabelReportTypeDescr.Text = Common.ApplicationActivityPageTypeDescription;

            // Exporting comes after LoadResults, so the grid handed to XtraReportGenerator is
            // already bound; in export-only mode GetSessionData has just reprocessed the stored
            // options.
            if (this.ExportOnly == true)
            {
                this.ExportReport(this.ExportFormat);
            }
        }

        /// <summary>
        /// Gets the session data for this page or intializes it if not found.
        /// </summary>
        /// <returns>ActivityReportsData object.</returns>
        private ActivityReportsData GetSessionData()
        {
            ActivityReportsData sessionData = null;
            // Marks whether the failure came from export reprocessing rather than from reading the
            // stored state, which decides what the catch block does.
            bool exportProcessing = false;
            
            try
            {
                object sessionState = this.GetSessionState();
                
                // There are three outcomes: nothing stored, a stored ActivityReportsData, or some
                // other object; the first and the last both create a fresh object titled with the
                // feature title and save it.
                if (sessionState == null)
                {
                    sessionData = new ActivityReportsData(this.CurrentUserFeature.Title);

                    this.SaveSessionState(sessionData);
                }
                else if (sessionState is ActivityReportsData)
                {
                    sessionData = (ActivityReportsData)sessionState;
                    
                    // For export-only requests, the stored options are reset with
                    // RestoreToPreProcessingState and Process runs again into a new XML container,
                    // so the exported rows come from a fresh run of those options.
                    if (this.ExportOnly == true)
                    {
                        XmlDocument xmlDocument = new XmlDocument();
                        XmlElement xmlProcessContainer = xmlDocument.CreateElement(this.FeatureKey);

                        xmlDocument.AppendChild(xmlProcessContainer);
                        
                        sessionData.ProcessOptions.RestoreToPreProcessingState();
                        // This is set before Process, so an exception thrown inside it is rethrown
                        // by the catch block instead of being swallowed by a session reset.
                        exportProcessing = true;
                        sessionData.Process(this.CurrentUserFeature, this.CurrentAppManager, xmlProcessContainer);
                    }
                }
                else
                {
                    sessionData = new ActivityReportsData(this.CurrentUserFeature.Title);

                    this.SaveSessionState(sessionData);
                }

                return sessionData;
            }
            catch // this will occur when the session state object has changed with a new build
            {
                // Export failures propagate to the caller; any other failure replaces the session
                // object with a new one.
                if (exportProcessing == true)
                {
                    throw;
                }

                sessionData = new ActivityReportsData(this.CurrentUserFeature.Title);

                // The replacement is written through UpdateSession, keyed by the user's login and
                // the page's ToString value.
                this.CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, this.Page.ToString(), sessionData);

                return sessionData;
            }
        }

        /// <summary>
        /// Loads the max and min date values in the database and sets the current values.
        /// </summary>
        private void LoadMinMaxDateRange()
        {
            // Only the first row is read, and it must carry MinDate and MaxDate; with no rows, the
            // date editors keep whatever bounds the markup gives them.
            DataTable dataTable = this.CurrentAppManager.DatabaseManager.GetUsageMinMaxDateDataTable();

            if (dataTable.Rows.Count > 0)
            {
                DataRow dataRow = dataTable.Rows[0];

                DateTime minDate = dataRow.GetDateTimeValue("MinDate");
                DateTime maxDate = dataRow.GetDateTimeValue("MaxDate");

                // Both editors get the same bounds, converted to local time and cut to the day;
                // for example, a stored minimum of 22:30 UTC read in a zone two hours ahead falls
                // on the next calendar day.
                this.DxDateStart.MinDate = minDate.ToLocalTime().Date;
                this.DxDateStart.MaxDate = maxDate.ToLocalTime().Date;

                this.DxDateEnd.MinDate = minDate.ToLocalTime().Date;
                this.DxDateEnd.MaxDate = maxDate.ToLocalTime().Date;

                // By default the selection covers the whole stored range, from the earliest day to
                // the latest.
                this.DxDateStart.Date = this.DxDateStart.MinDate;
                this.DxDateEnd.Date = this.DxDateEnd.MaxDate;
            }
        }

        /// <summary>
        /// Initializes the Schedule window properties
        /// </summary>
        private void InitScheduleProps()
        {
            // These defaults name the schedule "<feature title> - Schedule" and send it to the
            // current user's email address; LoadSchedules runs last so it sees the values set
            // here.
            this.CtrlFeatureSchedulerMain.HeaderText = this.CurrentUserFeature.Title;
            this.CtrlFeatureSchedulerMain.OwnerLogin = this.CurrentUser.Login;
            this.CtrlFeatureSchedulerMain.FeatureTitle = this.CurrentUserFeature.Title;
            this.CtrlFeatureSchedulerMain.ScheduleName = string.Format("{0} - Schedule", this.CurrentUserFeature.Title);
            this.CtrlFeatureSchedulerMain.ScheduleDescription = string.Empty;
            this.CtrlFeatureSchedulerMain.Destination = this.CurrentAppManager.HostWeb.CurrentUser.Email;
            this.CtrlFeatureSchedulerMain.IsDestinationEmail = true;

            this.CtrlFeatureSchedulerMain.LoadSchedules();
        }

        /// <summary>
        /// Loads the results grid view
        /// </summary>
        private void LoadResults()
        {
            // Column visibility comes from flags on the session object, and each name used here
            // must match a column defined in the page markup.
            this.DxGridViewResults.Columns["FullDate"].Visible = this.SessionDataObject.ShowColumnFullDate;
            this.DxGridViewResults.Columns["WebAppIconUrl"].Visible = this.SessionDataObject.ShowColumnWebAppIconUrl;
            this.DxGridViewResults.Columns["WebAppTitle"].Visible = this.SessionDataObject.ShowColumnWebAppTitle;
            this.DxGridViewResults.Columns["SiteIconUrl"].Visible = this.SessionDataObject.ShowColumnSiteIconUrl;
            this.DxGridViewResults.Columns["SiteTitle"].Visible = this.SessionDataObject.ShowColumnSiteTitle;
            this.DxGridViewResults.Columns["SiteUrl"].Visible = this.SessionDataObject.ShowColumnSiteUrl;
            this.DxGridViewResults.Columns["WebIconUrl"].Visible = this.SessionDataObject.ShowColumnWebIconUrl;
            this.DxGridViewResults.Columns["WebTitle"].Visible = this.SessionDataObject.ShowColumnWebTitle;
            this.DxGridViewResults.Columns["WebUrl"].Visible = this.SessionDataObject.ShowColumnWebUrl;
            this.DxGridViewResults.Columns["DocIconUrl"].Visible = this.SessionDataObject.ShowColumnDocIconUrl;
            this.DxGridViewResults.Columns["DocName"].Visible = this.SessionDataObject.ShowColumnDocName;
            this.DxGridViewResults.Columns["DocUrl"].Visible = this.SessionDataObject.ShowColumnDocUrl;
            this.DxGridViewResults.Columns["UserIconUrl"].Visible = this.SessionDataObject.ShowColumnUserIconUrl;
            this.DxGridViewResults.Columns["UserName"].Visible = this.SessionDataObject.ShowColumnUserName;

            // KeyFieldName and the page size are set before DataBind, so row keys and paging
            // follow the session's key column and the user's rows-per-page setting.
            this.DxGridViewResults.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;
            this.DxGridViewResults.KeyFieldName = this.SessionDataObject.KeyFieldName;
            this.DxGridViewResults.DataSource = this.SessionDataObject.CurrentDataTable;
            this.DxGridViewResults.DataBind();
        }

        /// <summary>
        /// Generates the report using the XtraReportGenerator and the selected output format
        /// </summary>
        /// <param name="exportFormat"></param>
        private void ExportReport(ReportExportFormat exportFormat)
        {
            // The generator works from the bound grid, titled with the feature title; the header
            // entries below appear in the order they are added.
            XtraReportGenerator xtraReportGenerator = new XtraReportGenerator(this.DxGridViewResults, exportFormat, this.CurrentUserFeature.Title, string.Empty);

            xtraReportGenerator.CenterHeaderData.Add("Report Type:", this.SessionDataObject.ReportType);
            xtraReportGenerator.CenterHeaderData.Add("Date Range:", XtraReportGenerator.GetDateHeaderElement(this.SessionDataObject.SelectedDateRangeStart, this.SessionDataObject.SelectedDateRangeEnd));
            xtraReportGenerator.CenterHeaderData.Add("User Login:", this.SessionDataObject.UserName);

            // The display name is read from column index 6 of the first row after duplicate users
            // are removed, so the lookup must return at least one row for the stored user name.
            DataTable userDataTable = this.CurrentAppManager.DatabaseManager.GetDatabaseDistinctUsers(this.SessionDataObject.UserName, string.Empty, string.Empty, (ProcessOptions)null);
            DataTable cleanedUserDataTable = DatabaseManager.CleanDuplicateUsersDataTable(userDataTable);

            xtraReportGenerator.CenterHeaderData.Add("Display Name:", cleanedUserDataTable.Rows[0][6].ToString());
            xtraReportGenerator.CenterHeaderData.Add("Scope:", this.SessionDataObject.ProcessOptions.GetSiteScopeTextElement());

            // Icon URL columns are left out of the exported file, while the text columns stay in.
            xtraReportGenerator.HiddenGridViewColumnNames.Add("WebAppIconUrl");
            xtraReportGenerator.HiddenGridViewColumnNames.Add("SiteIconUrl");
            xtraReportGenerator.HiddenGridViewColumnNames.Add("WebIconUrl");
            xtraReportGenerator.HiddenGridViewColumnNames.Add("DocIconUrl");
            xtraReportGenerator.HiddenGridViewColumnNames.Add("UserIconUrl");

            xtraReportGenerator.Generate();
        }

        /// <summary>
        /// Event handler for ASPxCallbackPanel callback event.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">CallbackEventArgs object.</param>
        protected void DxCallbackPanelUserSearch_Callback(object sender, CallbackEventArgsBase e)
        {
            // An empty filter shows an error and skips the search; more than 1000 matches are
            // rejected without rebinding, so 1000 rows bind but 1001 do not; zero matches bind an
            // empty list and show the not-found message.
            string filter = this.DxTextUserSearchFilter.Text;

            if (filter.Length == 0)
            {
                this.DxLabelUserSearchError.Text = Assets.Resources.Global.ADUserSearchNameNoInputErrorMessage;

                return;
            }

            DataTable dataTable = this.CurrentAppManager.DatabaseManager.SearchUsageUsers(filter);

            if (dataTable.Rows.Count > 1000)
            {
                this.DxLabelUserSearchError.Text = Assets.Resources.Global.ADUserSearchTooManyResultsErrorMessage;

                return;
            }

            this.DxListBoxSearchResults.DataSource = dataTable;
            this.DxListBoxSearchResults.DataBindItems();

            if (dataTable.Rows.Count == 0)
            {
                this.DxLabelUserSearchError.Text = Assets.Resources.Global.ADUserSearchUserNotFoundErrorMessage;
            }
        }

        /// <summary>
        /// Event handler for ASPxButton Click event.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">EventArgs object.</param>
        protected void DxButtonRun_Click(object sender, EventArgs e)
        {
            // Both error labels are cleared first, so messages from an earlier attempt do not
            // linger after a successful run.
            this.DxLabelControlsOneError.Text = string.Empty;
            this.DxLabelControlsTwoError.Text = string.Empty;

            if (this.DxListReportTypes.SelectedItem == null)
            {
                this.DxLabelControlsOneError.Text = Assets.Resources.Global.ReportTypeNoInputErrorMessage;
                return;
            }

            // The report type is stored before the remaining checks, so it stays in session even
            // when a later check fails.
            this.SessionDataObject.ReportType = (string)this.DxListReportTypes.SelectedItem.Value;

            // An empty date editor reports DateTime.MinValue; it then falls back to the bounds set
            // by LoadMinMaxDateRange, so an unset range covers all stored data.
            if (this.DxDateStart.Date == DateTime.MinValue)
            {
                this.DxDateStart.Date = this.DxDateStart.MinDate;
            }

            if (this.DxDateEnd.Date == DateTime.MinValue)
            {
                this.DxDateEnd.Date = this.DxDateEnd.MaxDate;
            }

            this.SessionDataObject.SelectedDateRangeStart = this.DxDateStart.Date;
            this.SessionDataObject.SelectedDateRangeEnd = this.DxDateEnd.Date;

            this.SessionDataObject.UserName = this.DxTextUserName.Text;

            // The process options are read from the tree before validation, and every failed check
            // below resets the tree view before returning.
            this.SessionDataObject.ProcessOptions = this.DxTreeViewMain.GetProcessOptions();

            if (this.SessionDataObject.UserName.Length == 0)
            {
                this.DxLabelControlsOneError.Text = Assets.Resources.ActivityReports.UserNameNoInputErrorMessage;

                this.DxTreeViewMain.ResetTreeView();

                return;
            }

            if (this.SessionDataObject.ProcessOptions.HasItems == false)
            {
                this.DxLabelControlsTwoError.Text = Assets.Resources.Global.ReportObjectSelectionErrorMessage;

                this.DxTreeViewMain.ResetTreeView();

                return;
            }

            // VerifyUserName resolves the entered name against the application data; a UserID
            // below 1 afterwards means no user matched.
            this.SessionDataObject.VerifyUserName(this.CurrentAppManager);

            if (this.SessionDataObject.UserID < 1)
            {
                this.DxLabelControlsOneError.Text = Assets.Resources.ActivityReports.UserNotFoundErrorMessage;

                this.DxTreeViewMain.ResetTreeView();

                return;
            }

            // The lambda builds a fresh XML container, runs Process and only then saves the
            // session object, so the saved object includes the results and the Completed state
            // that later loads read.
            this.DoLongRunningOperation(this.SessionDataObject.ProcessLeadingHtml, this.SessionDataObject.ProcessTrailingHtml, this.CurrentUserFeature.Url, false, () =>
            {
                XmlDocument xmlDocument = new XmlDocument();

                XmlElement xmlProcessContainer = xmlDocument.CreateElement(this.FeatureKey);

                xmlDocument.AppendChild(xmlProcessContainer);

                this.SessionDataObject.Process(this.CurrentUserFeature, this.CurrentAppManager, xmlProcessContainer);
                this.SaveSessionState(this.SessionDataObject);
            });
        }

        /// <summary>
        /// Event handler for ASPxButton Click event.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">EventArgs object.</param>
        protected void DxButtonCancel_Click(object sender, EventArgs e)
        {
            // The session is cleared before leaving, so a later visit starts from a new
            // ActivityReportsData object.
            this.ClearSessionState();

            base.RedirectToUrl("Default.aspx");
        }

        /// <summary>
        /// Event handler for ASPxMenu ItemClick event.
        /// </summary>
        /// <param name="source">Sender object.</param>
        /// <param name="e">MenuItemEventArgs object.</param>
        protected void DxMenuMain_ItemClick(object source, DevExpress.Web.ASPxMenu.MenuItemEventArgs e)
        {
            // "New" clears the session and reloads the feature URL, which takes GetSessionData's
            // empty-state path; "Cancel" behaves like the Cancel button.
            if (e.Item.Name.Equals("New") == true)
            {
                this.ClearSessionState();

                this.Response.Redirect(this.CurrentUserFeature.Url);

                return;
            }
            else if (e.Item.Name.Equals("Cancel") == true)
            {
                this.ClearSessionState();

                base.RedirectToUrl("Default.aspx");

                return;
            }

            ReportExportFormat exportFormat;

            // Menu item names not listed here return without exporting anything.
            switch (e.Item.Name)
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
                    return;
            }

            // The grid was rebound in BasePageLoad during this postback, so the export reflects
            // the session's current results.
            this.ExportReport(exportFormat);
        }

        /// <summary>
        /// Event handler for ASPxPopupControl WindowCallback event.
        /// </summary>
        /// <param name="source">The source object.</param>
        /// <param name="e">The PopupWindowCallbackArgs object.</param>
        protected void DxPopupWindowSchedule_WindowCallback(object source, DevExpress.Web.ASPxPopupControl.PopupWindowCallbackArgs e)
        {
            // The scheduler defaults are filled in each time the popup calls back, so it opens
            // with the current user's and feature's values.
            this.InitScheduleProps();
        }

        /// <summary>
        /// Event handler for ASPxButton Click event.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">EventArgs object.</param>
        protected void DxButtonScheduleSave_Click(object sender, EventArgs e)
        {
            // A schedule session is created from the user's existing session, and its ID links the
            // schedule record to those report settings.
            int reportSessionId = Process.CreateScheduleSessionFromExistingSession(this.CurrentUser.Login);

            FENSAREX.SharePoint.Core.SPEM.Data.Schedule.ScheduleBase scheduleBase = this.CtrlFeatureSchedulerMain.GetSchedule();

            FENSAREX.SharePoint.Core.SPEM.Data.ExtendedFeatureSchedule extendedFeatureSchedule = new FENSAREX.SharePoint.Core.SPEM.Data.ExtendedFeatureSchedule();

            extendedFeatureSchedule.DestinationAddress = this.CtrlFeatureSchedulerMain.Destination;
            extendedFeatureSchedule.FeatureId = this.CurrentUserFeature.FeatureID;
            extendedFeatureSchedule.Owner = this.CurrentUser.Login;
            extendedFeatureSchedule.ReportSessionId = reportSessionId;
            extendedFeatureSchedule.Schedule = scheduleBase;

            // The destination type follows the scheduler's email flag; when the flag is off,
            // output goes to a document library.
            if (this.CtrlFeatureSchedulerMain.IsDestinationEmail == true)
            {
                extendedFeatureSchedule.DestinationType = FeatureScheduleDestinationType.Email;
            }
            else
            {
                extendedFeatureSchedule.DestinationType = FeatureScheduleDestinationType.DocumentLibrary;
            }

            Process.SaveFeatureSchedule(extendedFeatureSchedule);

            // The popup is closed only after SaveFeatureSchedule returns, so it stays open if
            // saving throws.
            this.DxPopupWindowSchedule.ShowOnPageLoad = false;
        }
    }
}
