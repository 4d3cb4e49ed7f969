/*
 * Web page for searching SharePoint lists. The user sets the criteria: list title, created and
 * modified date ranges, a minimum item count, list template types in general, meeting and blog
 * groups, and the site scope picked in a tree view. The page then runs the search as a
 * long-running operation, shows the matches in a grid, and can export them or schedule the report.
 * All state lives in one ListSearchData object kept in session state. GetSessionData fetches it at
 * the start of every BasePageLoad, and every handler reads and updates that same instance.
 * DxButtonRun_Click fills it, validates it and runs Process. A later GET then shows the report if
 * Completed is set, the error view if HasError is set, and the empty form otherwise.
 */
using System;
using System.Globalization;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Assets;
using FENSAREX.SharePoint.WebApp.SPEM.Controls;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Session;
using FENSAREX.SharePoint.WebApp.SPEM.XtraReports;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxMenu;
using DevExpress.Web.ASPxPopupControl;
using DevExpress.Web.ASPxTreeView;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    /// <summary>
    /// Code-behind for the list search feature. The fields below are the page's controls, and
    /// BasePageLoad decides which of the three panels is visible.
    /// </summary>
    public class ListSearch : FeatureBasePage
	{
		/// <summary>
		/// Assigned at the very start of each BasePageLoad and read by every handler through
		/// SessionDataObject, so it is null until that call has run.
		/// </summary>
		private ListSearchData propSessionDataObject;

		/// <summary>
		/// Scheduling popup; its window callback fills CtrlFeatureSchedulerMain with defaults, and
		/// DxButtonScheduleSave_Click closes it again.
		/// </summary>
		protected ASPxPopupControl DxPopupWindowSchedule;
        protected PopupControlContentControl PopupControlContentControlSchedule;
        protected CtrlFeatureScheduler CtrlFeatureSchedulerMain;
        protected ASPxButton DxButtonScheduleSave;
        protected ASPxButton DxButtonScheduleCancel;
        /// <summary>
        /// PanelError, PanelInput and PanelReport are switched together: the form alone, the error
        /// above a refilled form, or the report alone.
        /// </summary>
        protected System.Web.UI.WebControls.Panel PanelError;
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelError;
        /// <summary>
        /// Holds CurrentException.Message when the error view is shown, and is cleared in both the
        /// report and the empty-form views.
        /// </summary>
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelErrorMessage;
        protected System.Web.UI.WebControls.Panel PanelInput;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelListTitle;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox DxTextListTitle;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDateCreated;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDateCreatedBetween;
        protected DevExpress.Web.ASPxEditors.ASPxDateEdit DxDateCreatedStart;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDateCreatedAnd;
        protected DevExpress.Web.ASPxEditors.ASPxDateEdit DxDateCreatedEnd;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDateModified;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDateModifiedBetween;
        protected DevExpress.Web.ASPxEditors.ASPxDateEdit DxDateModifiedStart;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDateModifiedAnd;
        protected DevExpress.Web.ASPxEditors.ASPxDateEdit DxDateModifiedEnd;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelListMinItemCount;
        /// <summary>
        /// Read through Convert.ToInt32 when the search runs, so an empty spin value becomes 0.
        /// </summary>
        protected DevExpress.Web.ASPxEditors.ASPxSpinEdit DxTextMinItemCount;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSearchCriteriaError;
        protected ASPxLabel DxLabelGeneralListTypes;
        /// <summary>
        /// Each group has a CheckAll and an UnCheckAll box; the group's callback handler keeps the
        /// two opposite to each other and to the member boxes.
        /// </summary>
        protected ASPxCheckBox DxGeneralCheckAll;
        protected ASPxCheckBox DxGeneralUnCheckAll;
        /// <summary>
        /// Each general checkbox stands for one ListBase.Template value in both LoadDefaultValues
        /// and DxButtonRun_Click. Names and templates differ in places: CustomList is GenericList,
        /// CustomWorkflowProcess is WorkflowPrograms, DataConnectionLibrary is
        /// ODCDataConnectionsLibrary, NoCodeWorkflows is SPDWorkflowActions, XMLFormlibrary is
        /// XMLForm. Any change must be made in both methods.
        /// </summary>
        protected ASPxCheckBox DxCheckAnnouncements;
        protected ASPxCheckBox DxCheckCalendar;
        protected ASPxCheckBox DxCheckContacts;
        protected ASPxCheckBox DxCheckCustomGrid;
        protected ASPxCheckBox DxCheckCustomList;
        protected ASPxCheckBox DxCheckCustomWorkflowProcess;
        protected ASPxCheckBox DxCheckDataConnectionLibrary;
        protected ASPxCheckBox DxCheckDataSources;
        protected ASPxCheckBox DxCheckDiscussionBoard;
        protected ASPxCheckBox DxCheckDocumentLibrary;
        protected ASPxCheckBox DxCheckIssueTracking;
        protected ASPxCheckBox DxCheckLinks;
        protected ASPxCheckBox DxCheckPictureLibrary;
        protected ASPxCheckBox DxCheckProjectTasks;
        protected ASPxCheckBox DxCheckNoCodeWorkflows;
        protected ASPxCheckBox DxCheckSurvey;
        protected ASPxCheckBox DxCheckTasks;
        protected ASPxCheckBox DxCheckWikiPageLibrary;
        protected ASPxCheckBox DxCheckWorkflowHistory;
        protected ASPxCheckBox DxCheckXMLFormlibrary;
        /// <summary>
        /// Receives the "no list types" message when nothing is ticked in any of the three groups,
        /// not only in the general one.
        /// </summary>
        protected ASPxLabel DxLabelGeneralListTypesError;
        protected ASPxLabel DxLabelMeetingListTypes;
        protected ASPxCheckBox DxMeetingCheckAll;
        protected ASPxCheckBox DxMeetingUnCheckAll;
        /// <summary>
        /// Meeting group; DxCheckTextBox stands for the Content template and DxCheckAttendees for
        /// MeetingAttendees.
        /// </summary>
        protected ASPxCheckBox DxCheckAgenda;
        protected ASPxCheckBox DxCheckAttendees;
        protected ASPxCheckBox DxCheckDecisions;
        protected ASPxCheckBox DxCheckMeetingSeries;
        protected ASPxCheckBox DxCheckObjectives;
        protected ASPxCheckBox DxCheckTextBox;
        protected ASPxCheckBox DxCheckThingsToBring;
        protected ASPxCheckBox DxCheckWorkspacePages;
        protected ASPxLabel DxLabelMeetingListTypesError;
        protected ASPxLabel DxLabelBlogListTypes;
        protected ASPxCheckBox DxBlogCheckAll;
        protected ASPxCheckBox DxBlogUnCheckAll;
        /// <summary>
        /// Blog group; DxCheckCategories stands for PostCategories.
        /// </summary>
        protected ASPxCheckBox DxCheckCategories;
        protected ASPxCheckBox DxCheckComments;
        protected ASPxCheckBox DxCheckPosts;
        protected ASPxLabel DxLabelBlogListTypesError;
        protected ASPxLabel DxLabelSiteCollections;
        /// <summary>
        /// Supplies the site scope via GetProcessOptions, and is reset whenever validation in
        /// DxButtonRun_Click fails.
        /// </summary>
        protected ASPxTreeView DxTreeViewMain;
        /// <summary>
        /// Shows the global "no objects selected" message when the tree view yields no process
        /// items.
        /// </summary>
        protected ASPxLabel DxLabelSiteCollectionError;
        protected ASPxButton DxButtonRun;
        protected ASPxButton DxButtonCancel;
        protected System.Web.UI.WebControls.Panel PanelReport;
        protected ASPxMenu DxMenuMain;
        /// <summary>
        /// DxLabelReportTime and DxLabelProcessTime are filled from the session display strings for
        /// a completed search and cleared by ShowErrorPanel.
        /// </summary>
        protected ASPxLabel DxLabelReportTime;
        protected ASPxLabel DxLabelProcessTime;
        /// <summary>
        /// Bound to CurrentDataList with SiteGuid as key; exports also read it, since
        /// XtraReportGenerator is built from this grid.
        /// </summary>
        protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewResults;
		
		#region Public Properties

		/// <summary>
		/// Constant key this page reports to FeatureBasePage.
		/// </summary>
		public override string FeatureKey
		{
			get
			{
				return "ListSearch";
			}
		}

		#endregion

		#region Internal Properties

		/// <summary>
		/// Read-only access to the session object; it returns null when used before BasePageLoad
		/// has loaded it.
		/// </summary>
		protected internal ListSearchData SessionDataObject
		{
			get { return this.propSessionDataObject; }
		}

		#endregion

		#region Constructors

		public ListSearch()
			: base(true, true, false)
		{
		}

		#endregion

		#region Base Overrides

		/// <summary>
		/// GetSessionData must run first, because every branch below reads SessionDataObject. On a
		/// first GET, the state flags pick the view, and Completed is tested before HasError, so a
		/// finished result wins. On a postback the grid is bound again only when results exist: a
		/// DataSource is not kept between requests, so paging or sorting callbacks would otherwise
		/// find no data.
		/// </summary>
		public override void BasePageLoad()
		{
            this.propSessionDataObject = this.GetSessionData();

            if (!this.IsPostBack)
            {
                // Evaluates the data-binding expressions in the page markup once, on the initial
                // request only.
                this.Page.DataBind();

                if (this.SessionDataObject.Completed)
                {
                    // Binds the stored results before the labels and panels are switched to the
                    // report-only view.
                    this.LoadResults();

                    this.DxLabelReportTime.Text = this.SessionDataObject.ProcessTimeStartDisplay;
                    this.DxLabelProcessTime.Text = this.SessionDataObject.ProcessTimeDisplay;

                    this.DxLabelErrorMessage.Text = string.Empty;
                    this.PanelError.Visible = false;
                    this.PanelInput.Visible = false;
                    this.PanelReport.Visible = true;
                }
                else if (this.SessionDataObject.HasError)
                {
                    // The error view keeps the input form visible and refilled, so the user can
                    // correct the criteria and run again.
                    this.ShowErrorPanel();
                }
                else
                {
                    // No results and no error, as with a fresh or cleared session: the empty input
                    // form only.
                    this.DxLabelErrorMessage.Text = string.Empty;
                    this.PanelError.Visible = false;
                    this.PanelInput.Visible = true;
                    this.PanelReport.Visible = false;
                }
            }
            else
            {
                if (this.SessionDataObject.Completed)
                {
                    this.LoadResults();
                }
            }

            // Runs last, so that the export reads a grid LoadResults has already bound. In
            // export-only mode GetSessionData has also re-run the search from the stored options.
            if (this.ExportOnly)
            {
                this.ExportReport(this.ExportFormat);
            }
		}

		#endregion

        #region Private Methods

        /// <summary>
        /// Returns the session object, or stores and returns a new empty one when session state is
        /// missing, holds another type, or cannot be read. Outside an export-only request, any
        /// failure therefore sends the user back to an empty input form instead of an error page.
        /// </summary>
        private ListSearchData GetSessionData()
        {
            ListSearchData retval = null;

            try
            {
                // May return null, an object of some other type, or throw; each of those cases
                // ends in a new ListSearchData below.
                object sessionObject = this.GetSessionState();

                if (sessionObject == null)
                {
                    retval = new ListSearchData();
                    // The new object is stored at once, so later requests and the long-running
                    // search all see this same instance.
                    this.SaveSessionState(retval);
                }
                else if (sessionObject is ListSearchData)
                {
                    retval = (ListSearchData)sessionObject;

                    // For an export the stored search is run again. The old rows are cleared and
                    // the options restored to their pre-processing state first, so the rerun
                    // starts from the same point as the original run.
                    if (this.ExportOnly)
                    {
                        //Clear process results for export.
                        retval.CurrentDataList.Clear();
                        retval.ProcessOptions.RestoreToPreProcessingState();
                        retval.Process(this.CurrentUserFeature, this.CurrentAppManager);
                    }
                }
                else
                {
                    retval = new ListSearchData();
                    this.SaveSessionState(retval);
                }

                return retval;
            }
            catch
            {
                // Export-only requests let the failure propagate rather than return an empty
                // object, which would otherwise produce an empty report.
                if (this.ExportOnly)
                {
                    throw;
                }

                retval = new ListSearchData();
                this.SaveSessionState(retval);

                return retval;
            }
        }

        /// <summary>
        /// Called on every popup window callback. It sets the scheduler defaults from the current
        /// feature and user; for a feature titled "List Search" the schedule name becomes "List
        /// Search - Schedule". The destination defaults to the host web user's e-mail with the
        /// e-mail flag set, and LoadSchedules is called only after all properties are assigned.
        /// </summary>
        private void InitScheduleProps()
        {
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
        /// The page size comes from the user's stored preference. The title adds the row count in
        /// N0 format, so 1234 rows show as "Lists Search (1,234)" under a culture that groups with
        /// commas.
        /// </summary>
        private void LoadResults()
        {
            this.DxGridViewResults.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;
            this.DxGridViewResults.KeyFieldName = "SiteGuid";
            this.DxGridViewResults.DataSource = this.SessionDataObject.CurrentDataList;
            this.DxGridViewResults.DataBind();

            try
            {
                this.DxGridViewResults.SettingsText.Title = string.Format("Lists Search (" + this.SessionDataObject.CurrentDataList.Count.ToString("N0") + ")");
            }
            catch
            {
                this.DxGridViewResults.SettingsText.Title = string.Format("Lists Search (Error)");
            }
        }

        /// <summary>
        /// Clears both time labels, shows the exception message, and picks the header: "Too many
        /// results" when MaxRecordCountExceeded is set, otherwise a plain error. The inputs are
        /// refilled from the session and the report panel is hidden.
        /// </summary>
        private void ShowErrorPanel()
        {
            this.DxLabelReportTime.Text = string.Empty;
            this.DxLabelProcessTime.Text = string.Empty;

            try
            {
                this.DxLabelErrorMessage.Text = this.SessionDataObject.CurrentException.Message;
            }
            catch
            {
            }

            if (this.SessionDataObject.MaxRecordCountExceeded)
            {
                this.DxRoundPanelError.HeaderText = "Search: Too many results";
            }
            else
            {
                this.DxRoundPanelError.HeaderText = "Search Error";
            }

            this.LoadDefaultValues();

            this.PanelError.Visible = true;
            this.PanelInput.Visible = true;
            this.PanelReport.Visible = false;
        }

        /// <summary>
        /// Copies the stored criteria back into the input controls through the extension setters.
        /// Each of the 31 template checkboxes is only ever set to true when its template is in
        /// ListTypes; none is cleared here.
        /// </summary>
        private void LoadDefaultValues()
        {
            this.DxTextListTitle.SetTextBoxValue(this.SessionDataObject.ListTitle);
            this.DxDateCreatedStart.SetDateValue(this.SessionDataObject.DateCreatedStart);
            this.DxDateCreatedEnd.SetDateValue(this.SessionDataObject.DateCreatedEnd);
            this.DxDateModifiedStart.SetDateValue(this.SessionDataObject.DateModifiedStart);
            this.DxDateModifiedEnd.SetDateValue(this.SessionDataObject.DateModifiedEnd);
            this.DxTextMinItemCount.SetNumberSpinValue(this.SessionDataObject.MinItemCount);

            // Each flag starts true and turns false as soon as any template of its group is found.
            // At the end it sets that group's UnCheckAll box, while the CheckAll boxes are left as
            // they are.
            bool generalAll = true;
            bool meetingAll = true;
            bool blogAll = true;

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.Announcements))
            {
                generalAll = false;
                this.DxCheckAnnouncements.SetCheckBoxState(true);
            }

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.Calendar))
            {
                generalAll = false;
                this.DxCheckCalendar.SetCheckBoxState(true);
            }

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.Contacts))
            {
                generalAll = false;
                this.DxCheckContacts.SetCheckBoxState(true);
            }

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.CustomGrid))
            {
                generalAll = false;
                this.DxCheckCustomGrid.SetCheckBoxState(true);
            }

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.GenericList))
            {
                generalAll = false;
                this.DxCheckCustomList.SetCheckBoxState(true);
            }

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.WorkflowPrograms))
            {
                generalAll = false;
                this.DxCheckCustomWorkflowProcess.SetCheckBoxState(true);
            }

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.ODCDataConnectionsLibrary))
            {
                generalAll = false;
                this.DxCheckDataConnectionLibrary.SetCheckBoxState(true);
            }

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.DataSources))
            {
                generalAll = false;
                this.DxCheckDataSources.SetCheckBoxState(true);
            }

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.DiscussionBoard))
            {
                generalAll = false;
                this.DxCheckDiscussionBoard.SetCheckBoxState(true);
            }

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.Documents))
            {
                generalAll = false;
                this.DxCheckDocumentLibrary.SetCheckBoxState(true);
            }

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.IssueTracking))
            {
                generalAll = false;
                this.DxCheckIssueTracking.SetCheckBoxState(true);
            }

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.Links))
            {
                generalAll = false;
                this.DxCheckLinks.SetCheckBoxState(true);
            }

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.PictureLibrary))
            {
                generalAll = false;
                this.DxCheckPictureLibrary.SetCheckBoxState(true);
            }

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.ProjectTasks))
            {
                generalAll = false;
                this.DxCheckProjectTasks.SetCheckBoxState(true);
            }

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.SPDWorkflowActions))
            {
                generalAll = false;
                this.DxCheckNoCodeWorkflows.SetCheckBoxState(true);
            }

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.Survey))
            {
                generalAll = false;
                this.DxCheckSurvey.SetCheckBoxState(true);
            }

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.Tasks))
            {
                generalAll = false;
                this.DxCheckTasks.SetCheckBoxState(true);
            }

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.WikiPageLibrary))
            {
                generalAll = false;
                this.DxCheckWikiPageLibrary.SetCheckBoxState(true);
            }

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.WorkflowHistory))
            {
                generalAll = false;
                this.DxCheckWorkflowHistory.SetCheckBoxState(true);
            }

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.XMLForm))
            {
                generalAll = false;
                this.DxCheckXMLFormlibrary.SetCheckBoxState(true);
            }


            // Meeting group: any match here clears meetingAll only.
            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.Agenda))
            {
                meetingAll = false;
                this.DxCheckAgenda.SetCheckBoxState(true);
            }

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.MeetingAttendees))
            {
                meetingAll = false;
                this.DxCheckAttendees.SetCheckBoxState(true);
            }

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.MeetingDecisions))
            {
                meetingAll = false;
                this.DxCheckDecisions.SetCheckBoxState(true);
            }

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.MeetingSeries))
            {
                meetingAll = false;
                this.DxCheckMeetingSeries.SetCheckBoxState(true);
            }

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.MeetingObjectives))
            {
                meetingAll = false;
                this.DxCheckObjectives.SetCheckBoxState(true);
            }

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.Content))
            {
                meetingAll = false;
                this.DxCheckTextBox.SetCheckBoxState(true);
            }

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.MeetingsThingsToBring))
            {
                meetingAll = false;
                this.DxCheckThingsToBring.SetCheckBoxState(true);
            }

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.MeetingsWorkspacePages))
            {
                meetingAll = false;
                this.DxCheckWorkspacePages.SetCheckBoxState(true);
            }


            // Blog group: any match here clears blogAll only.
            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.PostCategories))
            {
                blogAll = false;
                this.DxCheckCategories.SetCheckBoxState(true);
            }

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.Comments))
            {
                blogAll = false;
                this.DxCheckComments.SetCheckBoxState(true);
            }

            if (this.SessionDataObject.ListTypes.Contains((int)ListBase.Template.Posts))
            {
                blogAll = false;
                this.DxCheckPosts.SetCheckBoxState(true);
            }

            // Example: ListTypes = {Calendar, Posts} ticks DxCheckCalendar and DxCheckPosts and
            // leaves the general and blog UnCheckAll boxes unticked. DxMeetingUnCheckAll is
            // ticked, because no meeting template was found.
            this.DxGeneralUnCheckAll.SetCheckBoxState(generalAll);
            this.DxMeetingUnCheckAll.SetCheckBoxState(meetingAll);
            this.DxBlogUnCheckAll.SetCheckBoxState(blogAll);
        }

        /// <summary>
        /// Accepts exactly CSV, PDF, RTF and XLS and hands them to ExportXtraReport; any other
        /// value throws NotImplementedException with the format name in the message.
        /// </summary>
        private void ExportReport(ReportExportFormat exportFormat)
        {
            if (exportFormat == ReportExportFormat.CSV
                || exportFormat == ReportExportFormat.PDF
                || exportFormat == ReportExportFormat.RTF
                || exportFormat == ReportExportFormat.XLS)
            {
                this.ExportXtraReport(exportFormat);
            }
            else
            {
                throw new NotImplementedException(string.Format("Unknown export format '{0}'", exportFormat.ToString()));
            }
        }

        /// <summary>
        /// Builds the report from the bound results grid with the feature title. It adds the
        /// criteria as centre header entries and leaves the two URL columns out of the output.
        /// Generate is called only after all headers and hidden columns are registered, because it
        /// reads them.
        /// </summary>
        private void ExportXtraReport(ReportExportFormat exportFormat)
        {
            XtraReportGenerator reportGenerator = new XtraReportGenerator(this.DxGridViewResults, exportFormat, this.CurrentUserFeature.Title, string.Empty);
            reportGenerator.CenterHeaderData.Add("List Title:",  XtraReportGenerator.GetStringHeaderElement(this.SessionDataObject.ListTitle));
            reportGenerator.CenterHeaderData.Add("Created Date:", XtraReportGenerator.GetDateHeaderElement(this.SessionDataObject.DateCreatedStart,this.SessionDataObject.DateCreatedEnd));
            reportGenerator.CenterHeaderData.Add("Modified Date:", XtraReportGenerator.GetDateHeaderElement(this.SessionDataObject.DateModifiedStart, this.SessionDataObject.DateModifiedEnd));
            // The scope text comes from ProcessOptions, which was restored and re-processed when
            // GetSessionData ran in export-only mode.
            reportGenerator.CenterHeaderData.Add("Scope:", this.SessionDataObject.ProcessOptions.GetSiteScopeTextElement());


            reportGenerator.HiddenGridViewColumnNames.Add("ListImageUrl");
            reportGenerator.HiddenGridViewColumnNames.Add("WebIconUrl");
            reportGenerator.Generate();
        }

		#endregion

		#region Protected Methods

		/// <summary>
		/// Callback from the general group: "CheckAll" ticks all 20 general boxes and "UnCheckAll"
		/// clears them. Any other parameter changes nothing. The two master boxes are always left
		/// opposite to each other.
		/// </summary>
		protected void DxCallbackPanelGeneral_Callback(object sender, CallbackEventArgsBase e)
        {
            if (e.Parameter.Equals("CheckAll"))
            {
                this.DxCheckAnnouncements.Checked = true;
                this.DxCheckCalendar.Checked = true;
                this.DxCheckContacts.Checked = true;
                this.DxCheckCustomGrid.Checked = true;
                this.DxCheckCustomList.Checked = true;
                this.DxCheckCustomWorkflowProcess.Checked = true;
                this.DxCheckDataConnectionLibrary.Checked = true;
                this.DxCheckDataSources.Checked = true;
                this.DxCheckDiscussionBoard.Checked = true;
                this.DxCheckDocumentLibrary.Checked = true;
                this.DxCheckIssueTracking.Checked = true;
                this.DxCheckLinks.Checked = true;
                this.DxCheckPictureLibrary.Checked = true;
                this.DxCheckProjectTasks.Checked = true;
                this.DxCheckNoCodeWorkflows.Checked = true;
                this.DxCheckSurvey.Checked = true;
                this.DxCheckTasks.Checked = true;
                this.DxCheckWikiPageLibrary.Checked = true;
                this.DxCheckWorkflowHistory.Checked = true;
                this.DxCheckXMLFormlibrary.Checked = true;
                this.DxGeneralCheckAll.Checked = true;
                this.DxGeneralUnCheckAll.Checked = false;
            }
            else if (e.Parameter.Equals("UnCheckAll"))
            {
                this.DxCheckAnnouncements.Checked = false;
                this.DxCheckCalendar.Checked = false;
                this.DxCheckContacts.Checked = false;
                this.DxCheckCustomGrid.Checked = false;
                this.DxCheckCustomList.Checked = false;
                this.DxCheckCustomWorkflowProcess.Checked = false;
                this.DxCheckDataConnectionLibrary.Checked = false;
                this.DxCheckDataSources.Checked = false;
                this.DxCheckDiscussionBoard.Checked = false;
                this.DxCheckDocumentLibrary.Checked = false;
                this.DxCheckIssueTracking.Checked = false;
                this.DxCheckLinks.Checked = false;
                this.DxCheckPictureLibrary.Checked = false;
                this.DxCheckProjectTasks.Checked = false;
                this.DxCheckNoCodeWorkflows.Checked = false;
                this.DxCheckSurvey.Checked = false;
                this.DxCheckTasks.Checked = false;
                this.DxCheckWikiPageLibrary.Checked = false;
                this.DxCheckWorkflowHistory.Checked = false;
                this.DxCheckXMLFormlibrary.Checked = false;
                this.DxGeneralCheckAll.Checked = false;
                this.DxGeneralUnCheckAll.Checked = true;
            }
        }

        /// <summary>
        /// Same pattern for the 8 meeting templates and the meeting master boxes.
        /// </summary>
        protected void DxCallbackPanelMeeting_Callback(object sender, CallbackEventArgsBase e)
        {
            if (e.Parameter.Equals("CheckAll"))
            {
                this.DxCheckAgenda.Checked = true;
                this.DxCheckAttendees.Checked = true;
                this.DxCheckDecisions.Checked = true;
                this.DxCheckMeetingSeries.Checked = true;
                this.DxCheckObjectives.Checked = true;
                this.DxCheckTextBox.Checked = true;
                this.DxCheckThingsToBring.Checked = true;
                this.DxCheckWorkspacePages.Checked = true;
                this.DxMeetingCheckAll.Checked = true;
                this.DxMeetingUnCheckAll.Checked = false;
            }
            else if (e.Parameter.Equals("UnCheckAll"))
            {
                this.DxCheckAgenda.Checked = false;
                this.DxCheckAttendees.Checked = false;
                this.DxCheckDecisions.Checked = false;
                this.DxCheckMeetingSeries.Checked = false;
                this.DxCheckObjectives.Checked = false;
                this.DxCheckTextBox.Checked = false;
                this.DxCheckThingsToBring.Checked = false;
                this.DxCheckWorkspacePages.Checked = false;
                this.DxMeetingCheckAll.Checked = false;
                this.DxMeetingUnCheckAll.Checked = true;
            }
        }

        /// <summary>
        /// Same pattern for the 3 blog templates and the blog master boxes.
        /// </summary>
        protected void DxCallbackPanelBlog_Callback(object sender, CallbackEventArgsBase e)
        {
            if (e.Parameter.Equals("CheckAll"))
            {
                this.DxCheckCategories.Checked = true;
                this.DxCheckComments.Checked = true;
                this.DxCheckPosts.Checked = true;
                this.DxBlogCheckAll.Checked = true;
                this.DxBlogUnCheckAll.Checked = false;
            }
            else if (e.Parameter.Equals("UnCheckAll"))
            {
                this.DxCheckCategories.Checked = false;
                this.DxCheckComments.Checked = false;
                this.DxCheckPosts.Checked = false;
                this.DxBlogCheckAll.Checked = false;
                this.DxBlogUnCheckAll.Checked = true;
            }
        }

        /// <summary>
        /// Starts a search. The criteria are written into the session object before validation, so
        /// the new values stay in the session even when validation fails and the method returns
        /// early.
        /// </summary>
        protected void DxButtonRun_Click(object sender, EventArgs e)
        {
            // Clears every error label first, so a message from an earlier attempt never survives
            // a new one.
            this.DxLabelSearchCriteriaError.Text = string.Empty;
            this.DxLabelGeneralListTypesError.Text = string.Empty;
            this.DxLabelMeetingListTypesError.Text = string.Empty;
            this.DxLabelBlogListTypesError.Text = string.Empty;
            this.DxLabelSiteCollectionError.Text = string.Empty;

            this.SessionDataObject.ListTitle = this.DxTextListTitle.Text;
            // The date editors hold local time; the session keeps UTC, converted by the app
            // manager.
            this.SessionDataObject.DateCreatedStart = this.CurrentAppManager.LocalTimeToUTC(this.DxDateCreatedStart.Date);
            this.SessionDataObject.DateCreatedEnd = this.CurrentAppManager.LocalTimeToUTC(this.DxDateCreatedEnd.Date);
            this.SessionDataObject.DateModifiedStart = this.CurrentAppManager.LocalTimeToUTC(this.DxDateModifiedStart.Date);
            this.SessionDataObject.DateModifiedEnd = this.CurrentAppManager.LocalTimeToUTC(this.DxDateModifiedEnd.Date);
            this.SessionDataObject.MinItemCount = Convert.ToInt32(this.DxTextMinItemCount.Value);


            // Cleared before rebuilding, so templates ticked in an earlier run do not carry over.
            this.SessionDataObject.ListTypes.Clear();

            // Each ticked box adds its template once; the mapping below must match the one in
            // LoadDefaultValues.
            if(this.DxCheckAnnouncements.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.Announcements);
            }

            if (this.DxCheckCalendar.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.Calendar);
            }

            if (this.DxCheckContacts.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.Contacts);
            }

            if (this.DxCheckCustomGrid.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.CustomGrid);
            }

            if (this.DxCheckCustomList.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.GenericList);
            }

            if (this.DxCheckCustomWorkflowProcess.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.WorkflowPrograms);
            }

            if (this.DxCheckDataConnectionLibrary.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.ODCDataConnectionsLibrary);
            }

            if (this.DxCheckDataSources.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.DataSources);
            }

            if (this.DxCheckDiscussionBoard.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.DiscussionBoard);
            }

            if (this.DxCheckDocumentLibrary.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.Documents);
            }

            if (this.DxCheckIssueTracking.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.IssueTracking);
            }

            if (this.DxCheckLinks.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.Links);
            }

            if (this.DxCheckPictureLibrary.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.PictureLibrary);
            }

            if (this.DxCheckProjectTasks.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.ProjectTasks);
            }

            if (this.DxCheckNoCodeWorkflows.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.SPDWorkflowActions);
            }

            if (this.DxCheckSurvey.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.Survey);
            }

            if (this.DxCheckTasks.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.Tasks);
            }

            if (this.DxCheckWikiPageLibrary.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.WikiPageLibrary);
            }

            if (this.DxCheckWorkflowHistory.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.WorkflowHistory);
            }

            if (this.DxCheckXMLFormlibrary.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.XMLForm);
            }


            if (this.DxCheckAgenda.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.Agenda);
            }

            if (this.DxCheckAttendees.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.MeetingAttendees);
            }

            if (this.DxCheckDecisions.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.MeetingDecisions);
            }

            if (this.DxCheckMeetingSeries.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.MeetingSeries);
            }

            if (this.DxCheckObjectives.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.MeetingObjectives);
            }

            if (this.DxCheckTextBox.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.Content);
            }

            if (this.DxCheckThingsToBring.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.MeetingsThingsToBring);
            }

            if (this.DxCheckWorkspacePages.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.MeetingsWorkspacePages);
            }


            if (this.DxCheckCategories.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.PostCategories);
            }

            if (this.DxCheckComments.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.Comments);
            }

            if (this.DxCheckPosts.Checked)
            {
                this.SessionDataObject.ListTypes.Add((int)ListBase.Template.Posts);
            }

            // Read from the tree view here, and also used by the check that follows and by the
            // scope header of exports.
            this.SessionDataObject.ProcessOptions = this.DxTreeViewMain.GetProcessOptions();

            // List types are checked before scope, so when both are missing only the list type
            // error appears.
            if (this.SessionDataObject.ListTypes.Count == 0)
            {
                this.DxLabelGeneralListTypesError.Text = Assets.Resources.ListSearch.ListTypesNoInputErrorMessage;
                this.DxTreeViewMain.ResetTreeView();
                return;
            }

            if (!this.SessionDataObject.ProcessOptions.HasItems)
            {
                this.DxLabelSiteCollectionError.Text = Assets.Resources.Global.ReportObjectSelectionErrorMessage;
                this.DxTreeViewMain.ResetTreeView();
                return;
            }

            // Only the leading HTML is built here; the trailing HTML is passed from the session
            // object as it stands.
            this.SessionDataObject.ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(this.CurrentUserFeature.Title);

            //Do long running operation dialog.

            this.DoLongRunningOperation(this.SessionDataObject.ProcessLeadingHtml, this.SessionDataObject.ProcessTrailingHtml, CurrentUserFeature.Url, true,
                () =>
                {
                    // Runs the search inside the long-running operation. Both outcomes save the
                    // session object, so the next request sees either Completed results or
                    // HasError and picks its view from that.
                    try
                    {
                        this.SessionDataObject.Process(this.CurrentUserFeature, this.CurrentAppManager);

                        this.SaveSessionState(this.SessionDataObject);
                    }
                    catch (Exception ex)
                    {
                        // The exception is kept for ShowErrorPanel, which reads its message and
                        // the MaxRecordCountExceeded flag.
                        this.SessionDataObject.CurrentException = ex;
                        this.SessionDataObject.HasError = true;

                        this.SaveSessionState(this.SessionDataObject);
                    }
                });
        }

        /// <summary>
        /// Drops the stored search and leaves the page, so returning to it starts from an empty
        /// form.
        /// </summary>
        protected void DxButtonCancel_Click(object sender, EventArgs e)
        {
            this.ClearSessionState();
            this.RedirectToUrl("Default.aspx");
        }

        /// <summary>
        /// "New" clears the session and reloads the feature page. Response.Redirect with one
        /// argument ends the response, so that path never reaches the switch below.
        /// </summary>
        protected void DxMenuMain_ItemClick(object source, MenuItemEventArgs e)
        {
            if (e.Item.Name.Equals("New"))
            {
                this.ClearSessionState();
                this.Response.Redirect(this.CurrentUserFeature.Url);
            }
            else if (e.Item.Name.Equals("Cancel"))
            {
                this.ClearSessionState();
                this.RedirectToUrl("Default.aspx");
            }

            // Menu item names map one-to-one onto export formats; any name not listed here throws
            // NotImplementedException.
            ReportExportFormat exportFormat;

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
                    throw new NotImplementedException();
            }

            this.ExportReport(exportFormat);
        }

        /// <summary>
        /// Fills the scheduler with fresh defaults whenever the popup window performs its callback.
        /// </summary>
        protected void DxPopupWindowSchedule_WindowCallback(object source, PopupWindowCallbackArgs e)
        {
            this.InitScheduleProps();
        }

        /// <summary>
        /// Gets a report session id copied from the user's existing session, then wraps the
        /// control's schedule in an ExtendedFeatureSchedule.
        /// </summary>
        protected void DxButtonScheduleSave_Click(object sender, EventArgs e)
        {
            int reportSessionId = FENSAREX.SharePoint.Core.SPEM.Data.Process.CreateScheduleSessionFromExistingSession(this.CurrentUser.Login);

            // Feature id, owner, destination and report session id are set on the new schedule
            // before it is saved.
            FENSAREX.SharePoint.Core.SPEM.Data.Schedule.ScheduleBase schedule = this.CtrlFeatureSchedulerMain.GetSchedule();

            FENSAREX.SharePoint.Core.SPEM.Data.ExtendedFeatureSchedule newSchedule = new FENSAREX.SharePoint.Core.SPEM.Data.ExtendedFeatureSchedule();
            newSchedule.DestinationAddress = this.CtrlFeatureSchedulerMain.Destination;
            newSchedule.FeatureId = this.CurrentUserFeature.FeatureID;
            newSchedule.Owner = this.CurrentUser.Login;
            newSchedule.ReportSessionId = reportSessionId;
            newSchedule.Schedule = schedule;

            // The e-mail flag chooses the destination type; when it is off, the destination is a
            // document library.
            if (this.CtrlFeatureSchedulerMain.IsDestinationEmail)
            {
                newSchedule.DestinationType = FeatureScheduleDestinationType.Email;
            }
            else
            {
                newSchedule.DestinationType = FeatureScheduleDestinationType.DocumentLibrary;
            }

            FENSAREX.SharePoint.Core.SPEM.Data.Process.SaveFeatureSchedule(newSchedule);

            // Closes the popup on the next render, once the schedule has been saved.
            this.DxPopupWindowSchedule.ShowOnPageLoad = false;
        }

		#endregion
    }
}
