/*
 * Runs the document search feature page, which searches by name, document state, type and created
 * or modified date ranges over the sites chosen in a tree view. The criteria, results and any
 * error are kept in one DocSearchData object held in session state. Each request fetches or
 * creates that object first, and on the first request it then chooses whether to show the input,
 * error or report panel. The Run button copies the inputs into the object, validates them and runs
 * the search inside a long-running operation, then saves the object back. Exports build a report
 * from the bound results grid, and the schedule popup saves a schedule tied to a copy of the
 * user's session.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using DevExpress.Web;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxPopupControl;
using DevExpress.Web.ASPxTreeView;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Data.Schedule;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Session;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class DocSearch : FeatureBasePage
    {
        #region MEMBERS
        /// <summary>
        /// Assigned at the start of every BasePageLoad from GetSessionData. All handlers read and
        /// change the search through SessionDataObject, and only SaveSessionState calls store it
        /// back.
        /// </summary>
        private DocSearchData propSessionDataObject;
        #endregion MEMBERS

        #region PROPERTIES
        public override string FeatureKey
        {
            get
            {
                // Besides identifying the feature, this value names the root XML element that each
                // search run passes to Process.
                return "DocSearch";
            }
        }

        protected internal DocSearchData SessionDataObject
        {
            get
            {
                return this.propSessionDataObject;
            }
        }
        #endregion PROPERTIES

        #region CONSTRUCTOR
        public DocSearch()
            : base(true, true, false)
        {
        }
        #endregion CONSTRUCTOR

        #region FEATURE BASE METHODS
        /// <summary>
        /// On the first request, the session flags pick one of three layouts: Completed shows the
        /// report, HasError shows the error panel with the input, and anything else shows a blank
        /// input form. On postbacks, a completed search is bound to the grid again so that later
        /// handlers in the same request, such as the export that reads DxGridViewResults, see the
        /// rows.
        /// </summary>
        public override void BasePageLoad()
        {
            // This must come before anything reads SessionDataObject. For export-only requests it
            // also runs the stored search again.
            this.propSessionDataObject = GetSessionData();

            if (!this.IsPostBack)
            {
                // Set datetime filter max dates
                this.DxDateCreatedStart.MaxDate = DateTime.Now;
                this.DxDateCreatedEnd.MaxDate = DateTime.Now;
                this.DxDateModifiedStart.MaxDate = DateTime.Now;
                this.DxDateModifiedEnd.MaxDate = DateTime.Now;

                // Completed is tested before HasError, so if both flags are set the results are
                // shown.
                if (this.SessionDataObject.Completed)
                {
                    // Show results from session
                    LoadResults();

                    DxLabelReportTime.Text = this.SessionDataObject.ProcessTimeStartDisplay;
                    DxLabelProcessTime.Text = this.SessionDataObject.ProcessTimeDisplay;
                    // The three labels and three panels are set together in each branch, so each
                    // layout fully decides what is visible.
                    DxLabelErrorMessage.Text = "";

                    this.PanelError.Visible = false;
                    this.PanelInput.Visible = false;
                    this.PanelReport.Visible = true;
                }
                else if (this.SessionDataObject.HasError)
                {
                    ShowErrorPanel();
                }
                else
                {
                    this.DxLabelReportTime.Text = "";
                    this.DxLabelProcessTime.Text = "";
                    this.DxLabelErrorMessage.Text = "";

                    this.PanelError.Visible = false;
                    this.PanelInput.Visible = true;
                    this.PanelReport.Visible = false;
                }
            }
            else if (this.SessionDataObject.Completed)
            {
                LoadResults();
            }

            // The export runs after the grid has been bound above, so it works on both a first
            // request and a postback.
            if (this.ExportOnly)
            {
                ExportReport(this.ExportFormat);
            }
        }
        #endregion FEATURE BASE METHODS

        #region PRIVATE METHODS
        /// <summary>
        /// Returns the DocSearchData stored in session when there is one. If session holds nothing,
        /// holds another type, or reading it throws, a new empty search titled after the feature is
        /// created and saved. For export-only requests the stored search is reset and processed
        /// again against a fresh XML root before it is returned, so the export reflects data as of
        /// this request.
        /// </summary>
        private DocSearchData GetSessionData()
        {
            DocSearchData sessionDataObject = null;

            try
            {
                object objSessionDataObject = this.GetSessionState();

                if (objSessionDataObject == null)
                {
                    // Create a new Spc objects data
                    sessionDataObject = new DocSearchData(this.CurrentUserFeature.Title);

                    // Save session info
                    SaveSessionState(sessionDataObject);
                }
                else if (objSessionDataObject is DocSearchData)
                {
                    sessionDataObject = (DocSearchData)objSessionDataObject;

                    if (this.ExportOnly)
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        XmlElement root = xmlDoc.CreateElement(this.FeatureKey);
                        xmlDoc.AppendChild(root);

                        // The old rows are cleared and the processing state restored before
                        // Process runs again with the same criteria and site options.
                        sessionDataObject.CurrentDataList.Clear();
                        sessionDataObject.ProcessOptions.RestoreToPreProcessingState();
                        sessionDataObject.Process(this.CurrentUserFeature, this.CurrentAppManager, root);
                    }
                }
                else // We have old or invalid object type - create new session object
                {
                    // Create a new Spc objects data
                    sessionDataObject = new DocSearchData(this.CurrentUserFeature.Title);

                    // Save session info
                    SaveSessionState(sessionDataObject);
                }

                return sessionDataObject;
            }
            catch
            {
                // A failed rerun for an export-only request keeps the stored search and is raised.
                if (this.ExportOnly && sessionDataObject != null)
                {
                    throw;
                }

                // Create a new Spc objects data
                sessionDataObject = new DocSearchData(this.CurrentUserFeature.Title);

                // Save session info
                SaveSessionState(sessionDataObject);

                // Failures that are not covered by the rethrow above, such as GetSessionState
                // itself throwing, end with a fresh empty search that overwrites whatever session
                // held.
                return sessionDataObject;
            }
        }

        /// <summary>
        /// Prefills the scheduler control and then loads its schedules, so the values are in place
        /// before LoadSchedules runs. For a feature titled "Documents" the schedule name becomes
        /// "Documents - Schedule". The description is empty, and the destination is the email
        /// address of the host web's current user, marked as an email destination.
        /// </summary>
        private void InitScheduleProps()
        {
            this.CtrlFeatureSchedulerMain.HeaderText = this.CurrentUserFeature.Title;
            this.CtrlFeatureSchedulerMain.OwnerLogin = this.CurrentUser.Login;
            this.CtrlFeatureSchedulerMain.FeatureTitle = this.CurrentUserFeature.Title;
            this.CtrlFeatureSchedulerMain.ScheduleName = String.Format("{0} - Schedule", this.CurrentUserFeature.Title);
            this.CtrlFeatureSchedulerMain.ScheduleDescription = "";

            this.CtrlFeatureSchedulerMain.Destination = this.CurrentAppManager.HostWeb.CurrentUser.Email;
            this.CtrlFeatureSchedulerMain.IsDestinationEmail = true;

            this.CtrlFeatureSchedulerMain.LoadSchedules();
        }

        /// <summary>
        /// Binds the grid to the session's result list, keyed on ItemGuid, with the user's default
        /// page size. The title carries the row count.
        /// </summary>
        private void LoadResults()
        {
            this.DxGridViewResults.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;
            this.DxGridViewResults.KeyFieldName = "ItemGuid";
            this.DxGridViewResults.DataSource = this.SessionDataObject.CurrentDataList;
            this.DxGridViewResults.DataBind();
            // Set title
            try
            {
                // The N0 format adds group separators and no decimals under the current culture,
                // so 1234 rows shows "Documents Search (1,234)" with an English culture. If
                // reading the count throws, the fallback title below is used instead.
                this.DxGridViewResults.SettingsText.Title = "Documents Search (" + this.SessionDataObject.CurrentDataList.Count.ToString("N0") + ")";
            }
            catch
            {
                this.DxGridViewResults.SettingsText.Title = "Documents Search (Error)";
            }
        }

        /// <summary>
        /// Used when the stored search failed. It shows the error next to the input panel, refilled
        /// with the saved criteria, so the user can correct the criteria and run again. The report
        /// panel stays hidden.
        /// </summary>
        private void ShowErrorPanel()
        {
            this.DxLabelReportTime.Text = "";
            this.DxLabelProcessTime.Text = "";

            // Display error
            try
            {
                // If CurrentException is null, the exception is swallowed and the label keeps
                // whatever text it already had.
                this.DxLabelErrorMessage.Text = this.SessionDataObject.CurrentException.Message;
            }
            catch
            {
            }
            
            // A search stopped by the record limit gets its own header, while every other failure
            // uses the generic one.
            if (this.SessionDataObject.MaxRecordCountExceeded)
            {
                this.DxRoundPanelError.HeaderText = "Search: Too many results";
            }
            else
            {
                this.DxRoundPanelError.HeaderText = "Search Error";
            }

            // Load default page values from session
            LoadDefaultValues();

            this.PanelError.Visible = true;
            this.PanelInput.Visible = true;
            this.PanelReport.Visible = false;
        }

        /// <summary>
        /// This method issues saved search properties to page controls.        
        /// </summary>
        private void LoadDefaultValues()
        {
            // Document search properties
            this.DxTextDocName.SetTextBoxValue(this.SessionDataObject.DocName);
            this.DxCheckStatePublished.SetCheckBoxState(this.SessionDataObject.DocStatePublished);
            this.DxCheckStateDrafts.SetCheckBoxState(this.SessionDataObject.DocStateDrafts);
            this.DxCheckStateVersions.SetCheckBoxState(this.SessionDataObject.DocStateVersions);
            this.DxCheckStateDeleted.SetCheckBoxState(this.SessionDataObject.DocStateDeleted);
            this.DxTextDocTypes.Text = this.SessionDataObject.DocType;
            // SetDateValue leaves an editor unchanged when the stored date is exactly the SQL
            // datetime minimum or maximum.
            this.DxDateCreatedStart.SetDateValue(this.SessionDataObject.DateCreatedStart);
            this.DxDateCreatedEnd.SetDateValue(this.SessionDataObject.DateCreatedEnd);
            this.DxDateModifiedStart.SetDateValue(this.SessionDataObject.DateModifiedStart);
            this.DxDateModifiedEnd.SetDateValue(this.SessionDataObject.DateModifiedEnd);
        }

        /// <summary>
        /// Only CSV, PDF, RTF and XLS are accepted, and all four go through the same report
        /// generator. Any other format value throws NotImplementedException naming the value.
        /// </summary>
        private void ExportReport(ReportExportFormat exportFormat)
        {
            if (exportFormat == ReportExportFormat.CSV ||
                exportFormat == ReportExportFormat.PDF ||
                exportFormat == ReportExportFormat.RTF ||
                exportFormat == ReportExportFormat.XLS)
            {
                ExportXtraReport(exportFormat);
            }
            else
            {
                throw new NotImplementedException(string.Format("Unknown export format '{0}'", exportFormat.ToString()));
            }
        }

        /// <summary>
        /// Builds the report from the results grid with four columns per page. The header lists
        /// each search criterion and the site scope, and the three icon and URL columns are left
        /// out of the output.
        /// </summary>
        private void ExportXtraReport(ReportExportFormat exportFormat)
        {
            var sessionData = this.GetSessionData();

            var xtraReport = new XtraReports.XtraReportGenerator(this.DxGridViewResults, exportFormat, this.CurrentUserFeature.Title, String.Empty);
            xtraReport.NumberOfColumnsPerPage = 4;

            xtraReport.CenterHeaderData.Add("Document Name:", XtraReports.XtraReportGenerator.GetStringHeaderElement(this.SessionDataObject.DocName));
            // The document state header is built by GetDocumentStateHeaderElement. For example,
            // Published and Deleted checked gives "Published/Deleted".
            xtraReport.CenterHeaderData.Add("Document State:", GetDocumentStateHeaderElement());
            xtraReport.CenterHeaderData.Add("Document Type:", XtraReports.XtraReportGenerator.GetStringHeaderElement(this.SessionDataObject.DocType));
            xtraReport.CenterHeaderData.Add("Created Date:", XtraReports.XtraReportGenerator.GetDateHeaderElement(this.SessionDataObject.DateCreatedStart, this.SessionDataObject.DateCreatedEnd));
            xtraReport.CenterHeaderData.Add("Modified Date:", XtraReports.XtraReportGenerator.GetDateHeaderElement(this.SessionDataObject.DateModifiedStart, this.SessionDataObject.DateModifiedEnd));
            xtraReport.CenterHeaderData.Add("Scope:", this.SessionDataObject.ProcessOptions.GetSiteScopeTextElement());

            xtraReport.HiddenGridViewColumnNames.Add("ReportIcon");
            xtraReport.HiddenGridViewColumnNames.Add("SiteIconUrl");
            xtraReport.HiddenGridViewColumnNames.Add("ItemIconUrl");

            xtraReport.Generate();
        }

        /// <summary>
        /// Joins the checked states in a fixed order with "/". Drafts and Versions together give
        /// "Drafts/Versions", and no checked state gives an empty string.
        /// </summary>
        private string GetDocumentStateHeaderElement()
        {
            List<string> displayStates = new List<string>();
            if (this.SessionDataObject.DocStatePublished) { displayStates.Add("Published"); }
            if (this.SessionDataObject.DocStateDrafts) { displayStates.Add("Drafts"); }
            if (this.SessionDataObject.DocStateVersions) { displayStates.Add("Versions"); }
            if (this.SessionDataObject.DocStateDeleted) { displayStates.Add("Deleted"); }

            return string.Join("/", displayStates.ToArray());
        }
        #endregion PRIVATE METHODS

        #region EVENT HANDLERS
        /// <summary>
        /// All inputs and the tree view selection are copied into the session object before any
        /// check. Validation then stops at the first failure, in this order: no document state,
        /// created start after end, modified start after end, no site selected. A failure writes
        /// its message, resets the tree view and returns without running the search.
        /// </summary>
        protected void DxButtonRun_Click(object sender, EventArgs e)
        {
            // Both error labels are cleared first so that a message from an earlier failed run
            // does not linger after a later one.
            this.DxLabelDocSearchPropertiesError.Text = "";
            this.DxLabelDocSiteCollectionsError.Text = "";

            this.SessionDataObject.DocName = this.DxTextDocName.Text;
            this.SessionDataObject.DocStatePublished = this.DxCheckStatePublished.Checked;
            this.SessionDataObject.DocStateDrafts = this.DxCheckStateDrafts.Checked;
            this.SessionDataObject.DocStateVersions = this.DxCheckStateVersions.Checked;
            this.SessionDataObject.DocStateDeleted = this.DxCheckStateDeleted.Checked;
            this.SessionDataObject.DocType = this.DxTextDocTypes.Text;
            this.SessionDataObject.DateCreatedStart = this.DxDateCreatedStart.Date;
            this.SessionDataObject.DateCreatedEnd = this.DxDateCreatedEnd.Date;
            this.SessionDataObject.DateModifiedStart = this.DxDateModifiedStart.Date;
            this.SessionDataObject.DateModifiedEnd = this.DxDateModifiedEnd.Date;

            this.SessionDataObject.ProcessOptions = this.DxTreeViewMain.GetProcessOptions();

            if (!this.SessionDataObject.DocStatePublished && !this.SessionDataObject.DocStateDrafts && !this.SessionDataObject.DocStateVersions && !this.SessionDataObject.DocStateDeleted)
            {
                this.DxLabelDocSearchPropertiesError.Text = Assets.Resources.Global.DocumentStateNoInputErrorMessage;
                this.DxTreeViewMain.ResetTreeView();
                return;
            }

            // A start date equal to its end date passes this check; only a start strictly later
            // than the end is rejected.
            if (this.SessionDataObject.DateCreatedStart > this.SessionDataObject.DateCreatedEnd)
            {
                this.DxLabelDocSearchPropertiesError.Text = Assets.Resources.DocSearch.CreatedStartDateGreaterEndDateErrorMessage;
                this.DxTreeViewMain.ResetTreeView();
                return;
            }

            if (this.SessionDataObject.DateModifiedStart > this.SessionDataObject.DateModifiedEnd)
            {
                this.DxLabelDocSearchPropertiesError.Text = Assets.Resources.DocSearch.ModifiedStartDateGreaterEndDateErrorMessage;
                this.DxTreeViewMain.ResetTreeView();
                return;
            }

            if (!this.SessionDataObject.ProcessOptions.HasItems)
            {
                this.DxLabelDocSiteCollectionsError.Text = Assets.Resources.Global.ReportObjectSelectionErrorMessage;
                this.DxTreeViewMain.ResetTreeView();
                return;
            }
            
            // The search runs inside the delegate. On success the session object, now holding
            // results, is saved. On failure the exception is stored with HasError instead of being
            // rethrown, so BasePageLoad later takes its error branch and ShowErrorPanel can show
            // the message.
            this.DoLongRunningOperation(this.SessionDataObject.ProcessLeadingHtml, this.SessionDataObject.ProcessTrailingHtml, this.CurrentUserFeature.Url, true, () =>
            {
                try
                {
                    // Each run gets a fresh XML document whose root is named by FeatureKey.
                    XmlDocument xmlDoc = new XmlDocument();
                    XmlElement root = xmlDoc.CreateElement(this.FeatureKey);
                    xmlDoc.AppendChild(root);

                    this.SessionDataObject.Process(this.CurrentUserFeature, this.CurrentAppManager, root);
                    // Save session info
                    SaveSessionState(this.SessionDataObject);
                }
                catch (Exception ex)
                {
                    this.SessionDataObject.CurrentException = ex;
                    this.SessionDataObject.HasError = true;

                    // Save session info
                    SaveSessionState(this.SessionDataObject);
                }
            });
        }

        /// <summary>
        /// Clearing session state means the next visit to this page starts a new, empty search.
        /// </summary>
        protected void DxButtonCancel_Click(object sender, EventArgs e)
        {
            ClearSessionState();
            RedirectToUrl("Default.aspx");
        }

        /// <summary>
        /// New clears the session and reloads this feature's own URL, which starts a blank search.
        /// Cancel matches the Cancel button. Each Export item maps to one report format.
        /// </summary>
        protected void DxMenuMain_ItemClick(object source, DevExpress.Web.ASPxMenu.MenuItemEventArgs e)
        {
            if (e.Item.Name.Equals("New"))
            {
                ClearSessionState();
                Response.Redirect(this.CurrentUserFeature.Url);
            }
            else if (e.Item.Name.Equals("Cancel"))
            {
                ClearSessionState();
                RedirectToUrl("Default.aspx");
            }

            if (e.Item.Name.Equals("ExportCSV"))
            {
                ExportReport(ReportExportFormat.CSV);
            }
            else if (e.Item.Name.Equals("ExportPDF"))
            {
                ExportReport(ReportExportFormat.PDF);
            }
            else if (e.Item.Name.Equals("ExportRTF"))
            {
                ExportReport(ReportExportFormat.RTF);
            }
            else if (e.Item.Name.Equals("ExportXLS"))
            {
                ExportReport(ReportExportFormat.XLS);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// The scheduler is filled in when the popup calls back, not on every page load.
        /// </summary>
        protected void DxPopupWindowSchedule_WindowCallback(object source, PopupWindowCallbackArgs e)
        {
            // Init schedule properties
            InitScheduleProps();
        }

        /// <summary>
        /// Creates a schedule session from the user's existing session first, because the schedule
        /// stores the id it returns. The scheduler's schedule is then wrapped with the destination,
        /// feature, owner and that id. The destination type follows IsDestinationEmail, falling
        /// back to a document library. After saving, the popup is closed.
        /// </summary>
        protected void DxButtonScheduleSave_Click(object sender, EventArgs e)
        {
            int reportSessionId = global::FENSAREX.SharePoint.Core.SPEM.Data.Process.CreateScheduleSessionFromExistingSession(this.CurrentUser.Login);
            ScheduleBase featureSchedule = this.CtrlFeatureSchedulerMain.GetSchedule();

            ExtendedFeatureSchedule schedule = new ExtendedFeatureSchedule();
            schedule.DestinationAddress = this.CtrlFeatureSchedulerMain.Destination;
            schedule.FeatureId = this.CurrentUserFeature.FeatureID;
            schedule.Owner = this.CurrentUser.Login;
            schedule.ReportSessionId = reportSessionId;
            schedule.Schedule = featureSchedule;
            if (this.CtrlFeatureSchedulerMain.IsDestinationEmail)
            {
                schedule.DestinationType = FeatureScheduleDestinationType.Email;
            }
            else
            {
                schedule.DestinationType = FeatureScheduleDestinationType.DocumentLibrary;
            }

            global::FENSAREX.SharePoint.Core.SPEM.Data.Process.SaveFeatureSchedule(schedule);

            this.DxPopupWindowSchedule.ShowOnPageLoad = false;
        }

        #endregion EVENT HANDLERS
    }
}
