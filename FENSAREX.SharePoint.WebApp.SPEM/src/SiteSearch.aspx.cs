/*
 * Runs a site search: the user enters a title or URL fragment, a creation date range and a tree
 * selection, the search runs as a long operation, and the results appear in a grid that can be
 * exported or scheduled. A SiteSearchData object kept in session state carries the inputs,
 * results, timings and error flags from one request to the next. BasePageLoad fetches that object
 * first, and the handlers then read or write it. The panel shown (input, error or report) follows
 * the Completed and HasError flags that the Run handler's operation leaves behind. Export requests
 * reprocess the stored options in GetSessionData, and ExportReport then builds the file from the
 * bound grid.
 */
using System;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Session;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxTreeView;
using DevExpress.Web.ASPxPopupControl;
using DevExpress.Web.ASPxMenu;
using DevExpress.Data.Filtering.Helpers;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class SiteSearch : FeatureBasePage
    {
        public override string FeatureKey
        {
            get { return "SiteSearch"; }
        }

        /// <summary>
        /// BasePageLoad sets this once per request; the other members read it through
        /// SessionDataObject and rely on it already being set.
        /// </summary>
        private SiteSearchData propSessionDataObject;

        public SiteSearch() : base(true, true, false) { }

        protected internal SiteSearchData SessionDataObject { get { return propSessionDataObject; } }

        public override void BasePageLoad()
        {
            // The session data must be loaded before any branch below or any later event handler
            // reads SessionDataObject.
            propSessionDataObject = GetSessionData();
            if (!IsPostBack)
            {
                // Capping both pickers at the current time stops a creation range from starting or
                // ending in the future.
                DxDateCreatedStart.MaxDate = DateTime.Now;
                DxDateCreatedEnd.MaxDate = DateTime.Now;

                // On a fresh request the stored flags pick the view: a finished search shows the
                // report panel with its timing labels, a failed one shows the error panel above
                // the input form, and anything else shows the empty input form.
                if (SessionDataObject.Completed)
                {
                    LoadResults();
                    DxLabelReportTime.Text = SessionDataObject.ProcessTimeStartDisplay;
                    DxLabelProcessTime.Text = SessionDataObject.ProcessTimeDisplay;
                    DxLabelErrorMessage.Text = "";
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
                    DxLabelErrorMessage.Text = "";
                    PanelError.Visible = false;
                    PanelInput.Visible = true;
                    PanelReport.Visible = false;
                }
            }
            else if (SessionDataObject.Completed)
            {
                // On postbacks the grid is rebound to the stored results every time, since
                // ASPxGridView needs its data source on each request to page, sort or filter.
                LoadResults();
            }

            // This runs after the binding above, so any results loaded there are already in the
            // grid that ExportXtraReport reads.
            if (ExportOnly) { ExportReport(ExportFormat); }
        }

        /// <summary>
        /// Returns the stored SiteSearchData. A missing or wrongly typed session value is replaced
        /// by a new empty object, which is saved at once. In export mode the stored options are
        /// reset to their pre-processing state and the search runs again, so the export holds
        /// freshly processed results.
        /// </summary>
        private SiteSearchData GetSessionData()
        {
            SiteSearchData sessionDataObject = null;

            try
            {
                object sessionObject = GetSessionState();

                if (sessionObject == null)
                {
                    sessionDataObject = new SiteSearchData();
                    SaveSessionState(sessionDataObject);
                }
                else if (sessionObject is SiteSearchData)
                {
                    sessionDataObject = (SiteSearchData)sessionObject;
                    if (ExportOnly)
                    {
                        sessionDataObject.ProcessOptions.RestoreToPreProcessingState();
                        sessionDataObject.Process(CurrentUserFeature, CurrentAppManager);
                    }
                }
                else
                {
                    sessionDataObject = new SiteSearchData();
                    SaveSessionState(sessionDataObject);
                }

                return sessionDataObject;
            }
            catch
            {
                // For an export the failure is rethrown to the caller; an interactive request
                // instead starts over with an empty saved object.
                if (ExportOnly)
                {
                    throw;
                }

                sessionDataObject = new SiteSearchData();
                SaveSessionState(sessionDataObject);
                return sessionDataObject;
            }
        }

        /// <summary>
        /// Prefills the scheduler control and then loads the existing schedules. The schedule name
        /// comes from the feature title, so a title of 'Sites' gives 'Sites - Schedule'. The
        /// destination is set to email, addressed to the host web's current user.
        /// </summary>
        private void InitScheduleProps()
        {
            CtrlFeatureSchedulerMain.HeaderText = CurrentUserFeature.Title;
            CtrlFeatureSchedulerMain.OwnerLogin = CurrentUser.Login;
            CtrlFeatureSchedulerMain.FeatureTitle = CurrentUserFeature.Title;
            CtrlFeatureSchedulerMain.ScheduleName = string.Format("{0} - Schedule", CurrentUserFeature.Title);
            CtrlFeatureSchedulerMain.ScheduleDescription = "";
            CtrlFeatureSchedulerMain.Destination = CurrentAppManager.HostWeb.CurrentUser.Email;
            CtrlFeatureSchedulerMain.IsDestinationEmail = true;
            CtrlFeatureSchedulerMain.LoadSchedules();
        }

        private void LoadResults()
        {
            // SiteGuid is the row key, so the grid identifies each result row by its site GUID.
            DxGridViewResults.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewResults.KeyFieldName = "SiteGuid";
            DxGridViewResults.DataSource = SessionDataObject.CurrentDataList;
            DxGridViewResults.DataBind();

            // The count is formatted with N0, so 1234 results show as 'Sites Search (1,234)' under
            // an en-US culture; if reading the count throws, for example because CurrentDataList
            // is null, the title reads '(Error)' instead.
            try
            {
                DxGridViewResults.SettingsText.Title = "Sites Search (" + SessionDataObject.CurrentDataList.Count.ToString("N0") + ")";
            }
            catch
            {
                DxGridViewResults.SettingsText.Title = "Sites Search (Error)";
            }
        }

        private void ShowErrorPanel()
        {
            DxLabelReportTime.Text = "";
            DxLabelProcessTime.Text = "";

            // Any failure while reading the message, such as a null CurrentException, leaves the
            // label empty rather than breaking the error view.
            try { DxLabelErrorMessage.Text = SessionDataObject.CurrentException.Message; }
            catch { }

            if (SessionDataObject.MaxRecordCountExceeded)
            {
                DxRoundPanelError.HeaderText = "Search: Too many results";
            }
            else
            {
                DxRoundPanelError.HeaderText = "Search Error";
            }
            // Refills the inputs with the values from the failed run and keeps the input form
            // visible next to the error, so the search can be changed and run again.
            LoadDefaultValues();
            PanelError.Visible = true;
            PanelInput.Visible = true;
            PanelReport.Visible = false;
        }

        private void LoadDefaultValues()
        {
            DxTextSiteTitle.SetTextBoxValue(SessionDataObject.SiteTitle);
            DxTextSiteUrl.SetTextBoxValue(SessionDataObject.SiteUrl);
            DxDateCreatedStart.SetDateValue(SessionDataObject.DateStart);
            DxDateCreatedEnd.SetDateValue(SessionDataObject.DateEnd);
        }

        /// <summary>
        /// Only CSV, PDF, RTF and XLS reach the report generator; any other ReportExportFormat
        /// value throws NotImplementedException with that value in the message.
        /// </summary>
        private void ExportReport(Core.SPEM.ReportExportFormat exportFormat)
        {
            if (exportFormat == Core.SPEM.ReportExportFormat.CSV ||
                exportFormat == Core.SPEM.ReportExportFormat.PDF ||
                exportFormat == Core.SPEM.ReportExportFormat.RTF ||
                exportFormat == Core.SPEM.ReportExportFormat.XLS)
            {
                ExportXtraReport(exportFormat);
            }
            else
            {
                throw new NotImplementedException(string.Format("Unknown export format '{0}'", exportFormat.ToString()));
            }
        }

        private void ExportXtraReport(Core.SPEM.ReportExportFormat exportFormat)
        {
            // The report is built from the results grid, so its rows depend on LoadResults having
            // bound the grid on this request. The header lines repeat the search criteria and
            // scope, and the WebIconUrl column is left out of the output.
            XtraReports.XtraReportGenerator generator = new XtraReports.XtraReportGenerator(DxGridViewResults, exportFormat, CurrentUserFeature.Title, string.Empty);

            generator.CenterHeaderData.Add("Site Title:", XtraReports.XtraReportGenerator.GetStringHeaderElement(SessionDataObject.SiteTitle));
            generator.CenterHeaderData.Add("Site URL:", XtraReports.XtraReportGenerator.GetStringHeaderElement(SessionDataObject.SiteUrl));
            generator.CenterHeaderData.Add("Created Date:", XtraReports.XtraReportGenerator.GetDateHeaderElement(SessionDataObject.DateStart, SessionDataObject.DateEnd));
            generator.CenterHeaderData.Add("Scope:", SessionDataObject.ProcessOptions.GetSiteScopeTextElement());

            generator.HiddenGridViewColumnNames.Add("WebIconUrl");

            generator.Generate();
        }

        /// <summary>
        /// Copies the form into the session data, validates it and only then starts the search. The
        /// checks run in order and stop at the first failure: title or URL must be non-empty, the
        /// range must not end before it starts, and the tree must have something selected. Each
        /// failure shows its message and resets the tree view.
        /// </summary>
        protected void DxButtonRun_Click(object sender, EventArgs e)
        {
            DxLabelSiteSearchPropertiesError.Text = "";
            DxLabelSitesError.Text = "";

            SessionDataObject.SiteTitle = DxTextSiteTitle.Text;
            SessionDataObject.SiteUrl = DxTextSiteUrl.Text;
            SessionDataObject.DateStart = CurrentAppManager.GetMinUTCDate(DxDateCreatedStart.Date);
            // The end bound is built from the day after the picked date, so a picked 10 March
            // reaches GetMaxUTCDate as 11 March.
            SessionDataObject.DateEnd = CurrentAppManager.GetMaxUTCDate(DxDateCreatedEnd.Date.AddDays(1));
            SessionDataObject.ProcessOptions = DxTreeViewMain.GetProcessOptions();

            if (SessionDataObject.SiteTitle.Length == 0 && SessionDataObject.SiteUrl.Length == 0)
            {
                DxLabelSiteSearchPropertiesError.Text = Assets.Resources.SiteSearch.SiteTitleUrlNoInputErrorMessage;
                DxTreeViewMain.ResetTreeView();
            }
            else if (SessionDataObject.DateEnd < SessionDataObject.DateStart)
            {
                DxLabelSiteSearchPropertiesError.Text = Assets.Resources.SiteSearch.StartDateGreaterEndDateErrorMessage;
                DxTreeViewMain.ResetTreeView();
            }
            else if (!SessionDataObject.ProcessOptions.HasItems)
            {
                DxLabelSitesError.Text = Assets.Resources.Global.ReportObjectSelectionErrorMessage;
                DxTreeViewMain.ResetTreeView();
            }
            else
            {
                SessionDataObject.ProcessLeadingHtml = Core.SPEM.Common.GetGeneralRequestIsBeingProcessedMessage(CurrentUserFeature.Title);
                // The lambda records its outcome only in session state. On success it saves the
                // processed object; on any exception it stores the exception, sets HasError and
                // saves. The next non-postback load then picks its panel from those flags.
                DoLongRunningOperation(SessionDataObject.ProcessLeadingHtml, SessionDataObject.ProcessTrailingHtml,
                                       CurrentUserFeature.Url, true, () =>
                {
                    try
                    {
                        SessionDataObject.Process(CurrentUserFeature, CurrentAppManager);
                        SaveSessionState(SessionDataObject);
                    }
                    catch (Exception ex)
                    {
                        SessionDataObject.CurrentException = ex;
                        SessionDataObject.HasError = true;
                        SaveSessionState(SessionDataObject);
                    }
                });
            }
        }

        protected void DxButtonCancel_Click(object sender, EventArgs e)
        {
            ClearSessionState();
            RedirectToUrl("Default.aspx");
        }

        /// <summary>
        /// New reloads this feature's URL and Cancel goes to Default.aspx, both after
        /// ClearSessionState, so GetSessionData then starts from a new empty object.
        /// </summary>
        protected void DxMenuMain_ItemClick(object source, MenuItemEventArgs e)
        {
            if (e.Item.Name.Equals("New"))
            {
                ClearSessionState();
                Response.Redirect(CurrentUserFeature.Url);
            }
            else if (e.Item.Name.Equals("Cancel"))
            {
                ClearSessionState();
                RedirectToUrl("Default.aspx");
            }

            // Each export item name maps to one ReportExportFormat, which is passed to
            // ExportReport.
            if (e.Item.Name.Equals("ExportCSV"))
            {
                ExportReport(Core.SPEM.ReportExportFormat.CSV);
            }
            else if (e.Item.Name.Equals("ExportPDF"))
            {
                ExportReport(Core.SPEM.ReportExportFormat.PDF);
            }
            else if (e.Item.Name.Equals("ExportRTF"))
            {
                ExportReport(Core.SPEM.ReportExportFormat.RTF);
            }
            else if (e.Item.Name.Equals("ExportXLS"))
            {
                ExportReport(Core.SPEM.ReportExportFormat.XLS);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Only the WebDateCreated column is affected: its filter builder drops Equals,
        /// DoesNotEqual, AnyOf and NoneOf, and its other operations and all other columns keep
        /// their full lists.
        /// </summary>
        protected void DxGridViewResults_FilterControlOperationVisibility(object sender, FilterControlOperationVisibilityEventArgs e)
        {
            if (e.PropertyInfo.PropertyName == "WebDateCreated")
            {
                switch (e.Operation)
                {
                    case ClauseType.Equals:
                    case ClauseType.DoesNotEqual:
                    case ClauseType.AnyOf:
                    case ClauseType.NoneOf:
                        e.Visible = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Runs on each callback of the schedule popup and resets the scheduler's defaults and
        /// schedule list.
        /// </summary>
        protected void DxPopupWindowSchedule_WindowCallback(object source, PopupWindowCallbackArgs e)
        {
            InitScheduleProps();
        }

        /// <summary>
        /// Copies the current session into a new schedule session keyed by the user's login, then
        /// saves a schedule that points at it. The destination type (email or document library)
        /// follows the scheduler's email flag. The popup is hidden only after SaveFeatureSchedule
        /// returns.
        /// </summary>
        protected void DxButtonScheduleSave_Click(object sender, EventArgs e)
        {
            int processSessionId = Core.SPEM.Data.Process.CreateScheduleSessionFromExistingSession(CurrentUser.Login);
            Core.SPEM.Data.Schedule.ScheduleBase schedule = CtrlFeatureSchedulerMain.GetSchedule();

            Core.SPEM.Data.ExtendedFeatureSchedule extendedFeatureSchedule = new Core.SPEM.Data.ExtendedFeatureSchedule();
            extendedFeatureSchedule.DestinationAddress = CtrlFeatureSchedulerMain.Destination;
            extendedFeatureSchedule.FeatureId = CurrentUserFeature.FeatureID;
            extendedFeatureSchedule.Owner = CurrentUser.Login;
            extendedFeatureSchedule.ReportSessionId = processSessionId;
            extendedFeatureSchedule.Schedule = schedule;

            if (CtrlFeatureSchedulerMain.IsDestinationEmail)
            {
                extendedFeatureSchedule.DestinationType = Core.SPEM.FeatureScheduleDestinationType.Email;
            }
            else
            {
                extendedFeatureSchedule.DestinationType = Core.SPEM.FeatureScheduleDestinationType.DocumentLibrary;
            }

            Core.SPEM.Data.Process.SaveFeatureSchedule(extendedFeatureSchedule);

            DxPopupWindowSchedule.ShowOnPageLoad = false;
        }
    }
}
