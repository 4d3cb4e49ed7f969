/*
 * Runs a page that searches SharePoint groups by name and minimum member count across the chosen
 * site collections, then shows, exports or schedules the result. All state lives in one
 * SPGroupSearchData object kept in session state. The run button fills it from the form, and a
 * long-running operation calls Process on it and saves it back. Each later page load reads it to
 * choose between the input form, the error panel and the result grid. Exports build a report from
 * the bound grid, and the scheduler popup saves the current session as the basis of a stored
 * schedule.
 */
using System;
using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Session;
using FENSAREX.SharePoint.WebApp.SPEM.XtraReports;
using DevExpress.Web.ASPxMenu;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public class SPGroupSearch : FeatureBasePage
    {
        /// <summary>
        /// Set at the start of each BasePageLoad and null before that, so SessionDataObject and
        /// every handler that uses it depend on BasePageLoad having run first.
        /// </summary>
        SPGroupSearchData propSessionDataObject;

        protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowSchedule;
        protected DevExpress.Web.ASPxPopupControl.PopupControlContentControl PopupControlContentControlSchedule;
        protected Controls.CtrlFeatureScheduler CtrlFeatureSchedulerMain;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonScheduleSave;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonScheduleCancel;
        protected System.Web.UI.WebControls.Panel PanelError;
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelError;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelErrorMessage;
        protected System.Web.UI.WebControls.Panel PanelInput;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelGroupName;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox DxTextGroupName;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelMembersCount;
        protected DevExpress.Web.ASPxEditors.ASPxSpinEdit DxTextMinMembersCount;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSearchPropertiesError;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSiteCollections;
        protected DevExpress.Web.ASPxTreeView.ASPxTreeView DxTreeViewMain;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSitesError;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonRun;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonCancel;
        protected System.Web.UI.WebControls.Panel PanelReport;
        protected DevExpress.Web.ASPxMenu.ASPxMenu DxMenuMain;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelReportTime;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelProcessTime;
        protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewResults;

        public override string FeatureKey => "SPGroupSearch";

        public SPGroupSearch() : base(true, true, false)
        {

        }

        protected internal SPGroupSearchData SessionDataObject
        {
            get => this.propSessionDataObject;
        }

        /// <summary>
        /// A first request picks one of three panel layouts from the session object. A postback
        /// only rebinds the grid when results exist, so the grid has its data source again for
        /// paging or sorting postbacks.
        /// </summary>
        public override void BasePageLoad()
        {
            this.propSessionDataObject = this.GetSessionData();

            if (this.IsPostBack == false)
            {
                // Binding runs before the panel visibility is set, so data-binding expressions in
                // the markup are evaluated on every first request, whichever panel ends up
                // visible.
                this.Page.DataBind();

                // Completed is tested before HasError, so a session with both flags set shows
                // results rather than the error panel.
                if (this.SessionDataObject.Completed)
                {
                    this.LoadResults();

                    this.DxLabelReportTime.Text = this.SessionDataObject.ProcessTimeStartDisplay;
                    this.DxLabelProcessTime.Text = this.SessionDataObject.ProcessTimeDisplay;
                    this.DxLabelErrorMessage.Text = "";

                    this.PanelError.Visible = false;
                    this.PanelInput.Visible = false;
                    this.PanelReport.Visible = true;
                }
                else if (this.SessionDataObject.HasError)
                {
                    this.ShowErrorPanel();
                }
                else
                {
                    this.DxLabelErrorMessage.Text = "";

                    this.PanelError.Visible = false;
                    this.PanelInput.Visible = true;
                    this.PanelReport.Visible = false;
                }
            }
            else if (this.SessionDataObject.Completed)
            {
                this.LoadResults();
            }

            // The export runs after LoadResults has bound the grid, because ExportXtraReport
            // builds its report from the grid and not from the session list.
            if(this.ExportOnly)
            {
                this.ExportReport(this.ExportFormat);
            }
        }

        /// <summary>
        /// Returns the stored session object, or creates and stores a new one when none exists or
        /// the stored object has another type. For export-only requests it clears the cached list
        /// and reruns Process, so the export is built from newly processed data. On any exception a
        /// normal request falls back to a new empty object, while an export request rethrows, so
        /// the export fails instead of producing a report from an empty object.
        /// </summary>
        SPGroupSearchData GetSessionData()
        {
            SPGroupSearchData result = null;

            try
            {
                var sessionData = this.GetSessionState();

                if (sessionData == null)
                {
                    result = new SPGroupSearchData();
                    this.SaveSessionState(result);
                }
                else if (sessionData is SPGroupSearchData)
                {
                    result = (SPGroupSearchData)sessionData;

                    if(this.ExportOnly)
                    {
                        result.CurrentDataList.Clear();
                        // The options are restored before the rerun, so the rerun starts from the
                        // options as they stood before processing rather than from the state left
                        // by the previous run.
                        result.ProcessOptions.RestoreToPreProcessingState();
                        result.Process(this.CurrentUserFeature, this.CurrentAppManager);
                    }
                }
                else
                {
                    result = new SPGroupSearchData();
                    this.SaveSessionState(result);
                }

                return result;
            }
            catch
            {
                if (this.ExportOnly)
                {
                    throw;
                }

                result = new SPGroupSearchData();
                this.SaveSessionState(result);

                return result;
            }
        }

        /// <summary>
        /// Fills the scheduler control with defaults taken from the current feature and user, using
        /// the host web user's email as the destination. It then loads the existing schedules, and
        /// it runs on each popup callback.
        /// </summary>
        void InitScheduleProps()
        {
            this.CtrlFeatureSchedulerMain.HeaderText = this.CurrentUserFeature.Title;
            this.CtrlFeatureSchedulerMain.OwnerLogin = this.CurrentUser.Login;
            this.CtrlFeatureSchedulerMain.FeatureTitle = this.CurrentUserFeature.Title;
            this.CtrlFeatureSchedulerMain.ScheduleName = $"{this.CurrentUserFeature.Title} - Schedule";
            this.CtrlFeatureSchedulerMain.ScheduleDescription = "";
            this.CtrlFeatureSchedulerMain.Destination = this.CurrentAppManager.HostWeb.CurrentUser.Email;
            this.CtrlFeatureSchedulerMain.IsDestinationEmail = true;

            this.CtrlFeatureSchedulerMain.LoadSchedules();
        }

        /// <summary>
        /// Both branches set the same page size and key field. Only the data source differs, and a
        /// null or empty list binds null, which clears the grid.
        /// </summary>
        void LoadResults()
        {
            if (this.SessionDataObject.CurrentDataList != null && this.SessionDataObject.CurrentDataList.Count > 0)
            {
                this.DxGridViewResults.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;
                // The grid uses this property name on each list item as the row key, so the result
                // items must expose a SiteGuid property.
                this.DxGridViewResults.KeyFieldName = "SiteGuid";

                this.DxGridViewResults.DataSource = this.SessionDataObject.CurrentDataList;
                this.DxGridViewResults.DataBind();
            }
            else
            {
                this.DxGridViewResults.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;
                this.DxGridViewResults.KeyFieldName = "SiteGuid";

                this.DxGridViewResults.DataSource = null;
                this.DxGridViewResults.DataBind();
            }

            // If CurrentDataList is null, reading Count throws and the catch puts the fallback
            // title in place. For example, group name "Owners" with 1234 rows gives "Owners -
            // SharePoint Group Search (1,234)" under an en-US culture.
            try
            {
                this.DxGridViewResults.SettingsText.Title = $"{this.SessionDataObject.GroupName} - SharePoint Group Search ({this.SessionDataObject.CurrentDataList.Count.ToString("N0")})";
            }
            catch
            {
                this.DxGridViewResults.SettingsText.Title = $"SharePoint Group Search (Error)";
            }
        }
        /// <summary>
        /// Shows the error panel and the input form together and hides the report. The inputs are
        /// refilled from the session so the user can change them and run again.
        /// </summary>
        void ShowErrorPanel()
        {
            this.DxLabelReportTime.Text = "";
            this.DxLabelProcessTime.Text = "";

            // The try covers a null CurrentException. In that case the message label keeps its
            // existing text.
            try
            {
                this.DxLabelErrorMessage.Text = this.SessionDataObject.CurrentException.Message;
            }
            catch
            {
                // Ignore this exception
            }

            // The header tells a result-count limit apart from any other failure. Both cases show
            // the same exception message.
            if (this.SessionDataObject.MaxRecordCountExceeded)
            {
                this.DxRoundPanelError.HeaderText = "Search: Too many results";
            }
            else
            {
                this.DxRoundPanelError.HeaderText = $"Search Error";
            }

            this.LoadDefaultValues();

            this.PanelError.Visible = true;
            this.PanelInput.Visible = true;
            this.PanelReport.Visible = false;
        }

        void LoadDefaultValues()
        {
            this.DxTextGroupName.SetTextBoxValue(this.SessionDataObject.GroupName);
            this.DxTextMinMembersCount.SetNumberSpinValue(this.SessionDataObject.MinMembersCount);
        }

        /// <summary>
        /// Only CSV, PDF, RTF and XLS reach the report generator. Any other value throws with the
        /// format name in the message.
        /// </summary>
        void ExportReport(Core.SPEM.ReportExportFormat exportFormat)
        {
            if (exportFormat == Core.SPEM.ReportExportFormat.CSV ||
                 exportFormat == Core.SPEM.ReportExportFormat.PDF ||
                 exportFormat == Core.SPEM.ReportExportFormat.RTF ||
                 exportFormat == Core.SPEM.ReportExportFormat.XLS)
            {
                this.ExportXtraReport(exportFormat);
            }
            else
            {
                throw new NotImplementedException($"Unknown export format '{exportFormat.ToString()}'");
            }
        }
        /// <summary>
        /// The report takes its rows from the grid as it is bound at the time of the call, and adds
        /// the group name and site scope as header entries. The two icon URL columns are left out
        /// of the output.
        /// </summary>
        void ExportXtraReport(Core.SPEM.ReportExportFormat exportFormat)
        {
            var xtraReportGenerator = new XtraReportGenerator
            (
                this.DxGridViewResults,
                exportFormat,
                this.CurrentUserFeature.Title,
                String.Empty
            );
            xtraReportGenerator.CenterHeaderData.Add("SharePoint Group Name:", this.SessionDataObject.GroupName);
            xtraReportGenerator.CenterHeaderData.Add("Scope:", this.SessionDataObject.ProcessOptions.GetSiteScopeTextElement());

            xtraReportGenerator.HiddenGridViewColumnNames.Add("SiteIconUrl");
            xtraReportGenerator.HiddenGridViewColumnNames.Add("IconUrl");

            xtraReportGenerator.Generate();
        }

        /// <summary>
        /// Clears old validation messages and copies the form into the session object before
        /// validating, so the stored values change even when validation fails. The group name is
        /// checked first, then the site selection, and either failure resets the tree view and
        /// skips the search.
        /// </summary>
        protected void DxButtonRun_Click(object sender, EventArgs e)
        {
            this.DxLabelSearchPropertiesError.Text = "";
            this.DxLabelSitesError.Text = "";

            this.SessionDataObject.GroupName = this.DxTextGroupName.Text;
            // A null spin value converts to 0, and the maximum is fixed at a constant, so only the
            // minimum comes from the form.
            this.SessionDataObject.MinMembersCount = Convert.ToInt32(this.DxTextMinMembersCount.Value);
            this.SessionDataObject.MaxMembersCount = 999999999;
            this.SessionDataObject.ProcessOptions = this.DxTreeViewMain.GetProcessOptions();

            if (this.SessionDataObject.GroupName.Length == 0)
            {
                this.DxLabelSearchPropertiesError.Text = Assets.Resources.Global.SPGroupNameNoInputErrorMessage;
                this.DxTreeViewMain.ResetTreeView();
            }
            else if (this.SessionDataObject.ProcessOptions.HasItems == false)
            {
                this.DxLabelSitesError.Text = Assets.Resources.Global.ReportObjectSelectionErrorMessage;
                this.DxTreeViewMain.ResetTreeView();
            }
            else
            {
                this.SessionDataObject.ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(this.CurrentUserFeature.Title);

                // The search runs inside DoLongRunningOperation with the leading and trailing HTML
                // and the feature URL. The lambda saves the session on success and on failure
                // alike, because the next page load reads the outcome from session state. A caught
                // exception is stored with HasError set, which makes that load show the error
                // panel.
                this.DoLongRunningOperation(this.SessionDataObject.ProcessLeadingHtml, this.SessionDataObject.ProcessTrailingHtml, this.CurrentUserFeature.Url, true, () => 
                {
                    try
                    {
                        this.SessionDataObject.Process(this.CurrentUserFeature, this.CurrentAppManager);
                        this.SaveSessionState(this.SessionDataObject);
                    }
                    catch (Exception exception)
                    {
                        this.SessionDataObject.CurrentException = exception;
                        this.SessionDataObject.HasError = true;
                        this.SaveSessionState(this.SessionDataObject);
                    }
                });
            }
        }
        /// <summary>
        /// Discards the whole search state before leaving, so a later visit starts with an empty
        /// session object.
        /// </summary>
        protected void DxButtonCancel_Click(object sender, EventArgs e)
        {
            this.ClearSessionState();
            this.RedirectToUrl("Default.aspx");
        }
        /// <summary>
        /// "New" clears the session and reloads the feature URL for a blank form, and "Cancel"
        /// clears it and goes to Default.aspx. Each export item maps to its format, and any other
        /// item name throws NotImplementedException.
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

            // Every case that reaches the export assigns the format, so this starting value is
            // overwritten before ExportReport is called.
            Core.SPEM.ReportExportFormat exportFormat = Core.SPEM.ReportExportFormat.CSV;

            switch (e.Item.Name)
            {
                case "ExportCSV":
                    exportFormat = Core.SPEM.ReportExportFormat.CSV; break;
                case "ExportPDF":
                    exportFormat = Core.SPEM.ReportExportFormat.PDF; break;
                case "ExportRTF":
                    exportFormat = Core.SPEM.ReportExportFormat.RTF; break;
                case "ExportXLS":
                    exportFormat = Core.SPEM.ReportExportFormat.XLS; break;
                default:
                    throw new NotImplementedException();
            }

            this.ExportReport(exportFormat);
        }

        protected void DxPopupWindowSchedule_WindowCallback(object source, DevExpress.Web.ASPxPopupControl.PopupWindowCallbackArgs e)
        {
            this.InitScheduleProps();
        }
        /// <summary>
        /// Copies the user's current session into a schedule session and stores its id on the
        /// schedule record with the feature, owner, destination and timing from the control. It
        /// then saves the record and hides the popup on the next load.
        /// </summary>
        protected void DxButtonScheduleSave_Click(object sender, EventArgs e)
        {
            var sessionID = Core.SPEM.Data.Process.CreateScheduleSessionFromExistingSession(this.CurrentUser.Login);
            var schedule = this.CtrlFeatureSchedulerMain.GetSchedule();

            var extendedFeatureSchedule = new Core.SPEM.Data.ExtendedFeatureSchedule();
            extendedFeatureSchedule.DestinationAddress = this.CtrlFeatureSchedulerMain.Destination;
            extendedFeatureSchedule.FeatureId = this.CurrentUserFeature.FeatureID;
            extendedFeatureSchedule.Owner = this.CurrentUser.Login;
            extendedFeatureSchedule.ReportSessionId = sessionID;
            extendedFeatureSchedule.Schedule = schedule;

            // Any destination other than email is stored with the document library destination
            // type.
            if (this.CtrlFeatureSchedulerMain.IsDestinationEmail == true)
            {
                extendedFeatureSchedule.DestinationType = Core.SPEM.FeatureScheduleDestinationType.Email;
            }
            else // Destination == Filesystem
            {
                extendedFeatureSchedule.DestinationType = Core.SPEM.FeatureScheduleDestinationType.DocumentLibrary;
            }

            Core.SPEM.Data.Process.SaveFeatureSchedule(extendedFeatureSchedule);

            this.DxPopupWindowSchedule.ShowOnPageLoad = false;
        }
    }
}
