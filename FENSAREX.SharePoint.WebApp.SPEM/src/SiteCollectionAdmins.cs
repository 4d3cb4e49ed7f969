/*
 * Code-behind for a page that runs the site collection administrators report, shows it in a grid,
 * exports it and saves schedules for it. State lives in a SiteCollectionAdminsData object fetched
 * from session on every load. The Run button copies the tree selection into its ProcessOptions and
 * hands DoProcess to the base long-running operation, which processes the object and saves it back
 * to session. On later loads a completed object is bound to the grid, and export-only requests
 * reprocess it before the file is generated.
 */
using System;
using System.Web.UI;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxTreeView;
using DevExpress.Web.ASPxPopupControl;
using DevExpress.Web.ASPxMenu;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports;
using DevExpress.Utils;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Session;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.XtraReports;
using FENSAREX.SharePoint.WebApp.SPEM.Controls;
using Schedule = FENSAREX.SharePoint.Core.SPEM.Data.Schedule;


namespace FENSAREX.SharePoint.WebApp.SPEM
{
    /// <summary>
    /// Code behind for the site collection administrators report page.
    /// </summary>
    public class SiteCollectionAdmins : FeatureBasePage
    {
        /// <summary>
        /// Control fields that ASP.NET binds by matching their names to the server control IDs in
        /// the page markup.
        /// </summary>
        protected ASPxPopupControl DxPopupWindowSchedule;
        protected PopupControlContentControl PopupControlContentControlSchedule;
        protected CtrlFeatureScheduler CtrlFeatureSchedulerMain;
        protected ASPxButton DxButtonScheduleSave;
        protected ASPxButton DxButtonScheduleCancel;
        protected System.Web.UI.WebControls.Panel PanelInput;
        protected ASPxLabel DxLabelSiteCollections;
        protected ASPxTreeView DxTreeViewMain;
        protected ASPxLabel DxLabelSitesError;
        protected ASPxButton DxButtonRun;
        protected ASPxButton DxButtonCancel;
        protected System.Web.UI.WebControls.Panel PanelReport;
        protected ASPxMenu DxMenuMain;
        protected ASPxLabel DxLabelReportTime;
        protected ASPxLabel DxLabelProcessTime;
        protected ASPxGridView DxGridViewResults;

        private SiteCollectionAdminsData propSessionDataObject;
        protected internal SiteCollectionAdminsData SessionDataObject
        {
            get
            {
                return propSessionDataObject;
            }
        }

        public override string FeatureKey
        {
            get
            {
                return "SiteCollectionAdmins";
            }
        }

        public SiteCollectionAdmins()
            : base(true, true, false)
        {
        }

        /// <summary>
        /// Runs on each request. On the first GET, a completed session shows the report panel with
        /// its timings; otherwise the input panel is shown. On postback the grid is rebound
        /// whenever results exist.
        /// </summary>
        public override void BasePageLoad()
        {
            propSessionDataObject = this.GetSessionData();

            if (!IsPostBack)
            {
                if (this.SessionDataObject.Completed)
                {
                    LoadResults();
                    DxLabelReportTime.Text = this.SessionDataObject.ProcessTimeStartDisplay;
                    DxLabelProcessTime.Text = this.SessionDataObject.ProcessTimeDisplay;

                    PanelInput.Visible = false;
                    PanelReport.Visible = true;
                }
                else
                {
                    PanelInput.Visible = true;
                    PanelReport.Visible = false;
                }
            }
            else if (this.SessionDataObject.Completed)
            {
                // load Grid View columns in post back or export
                LoadResults();
            }

            // Export runs after the binding above, since ExportXtraReport reads the columns and
            // data from DxGridViewResults.
            if (this.ExportOnly)
                ExportReport(ExportFormat);
        }

        /// <summary>
        /// Returns the page's state object, replacing a missing or differently typed session value
        /// with a new saved instance. For export-only requests a stored object is reprocessed from
        /// its pre-processing options, so the export is built from a fresh run.
        /// </summary>
        private SiteCollectionAdminsData GetSessionData()
        {
            try
            {
                SiteCollectionAdminsData oSavedData = null;

                object objSessionObj = this.GetSessionState();
                if (objSessionObj == null)
                {
                    oSavedData = new SiteCollectionAdminsData();
                    SaveSessionState(oSavedData);
                }
                else if (objSessionObj is SiteCollectionAdminsData)
                {
                    // return the saved state object
                    oSavedData = (SiteCollectionAdminsData)objSessionObj;
                    if (this.ExportOnly)
                    {
                        oSavedData.ProcessOptions.RestoreToPreProcessingState();
                        oSavedData.Process(this.CurrentUserFeature, this.CurrentAppManager);
                    }
                }
                else
                {
                    oSavedData = new SiteCollectionAdminsData();
                    SaveSessionState(oSavedData);
                }

                return oSavedData;
            }
            catch
            {
                // Failures during an export propagate. For normal page loads any error resets the
                // session to a new object, so the page starts over.
                if (this.ExportOnly)
                {
                    throw;
                }

                SiteCollectionAdminsData oSavedData = new SiteCollectionAdminsData();
                SaveSessionState(oSavedData);
                return oSavedData;
            }
        }

        /// <summary>
        /// Sets defaults for the scheduler popup: a name built from the feature title, an empty
        /// description, and e-mail delivery to the current SharePoint user's address. Existing
        /// schedules are loaded last, after the owner and feature are set.
        /// </summary>
        private void InitScheduleProps()
        {
            this.CtrlFeatureSchedulerMain.HeaderText = this.CurrentUserFeature.Title;
            this.CtrlFeatureSchedulerMain.OwnerLogin = this.CurrentUser.Login;
            this.CtrlFeatureSchedulerMain.FeatureTitle = this.CurrentUserFeature.Title;

            this.CtrlFeatureSchedulerMain.ScheduleName = string.Format("{0} - Schedule", this.CurrentUserFeature.Title);
            this.CtrlFeatureSchedulerMain.ScheduleDescription = "";

            this.CtrlFeatureSchedulerMain.Destination = this.CurrentAppManager.HostWeb.CurrentUser.Email;
            this.CtrlFeatureSchedulerMain.IsDestinationEmail = true;

            this.CtrlFeatureSchedulerMain.LoadSchedules();
        }

        /// <summary>
        /// Page size comes from the user's preference. SiteGuid must be a column of
        /// CurrentDataTable because the grid uses it as the row key.
        /// </summary>
        private void LoadResults()
        {
            this.DxGridViewResults.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            this.DxGridViewResults.SettingsText.Title = "Site Collection Administrators Report";
            this.DxGridViewResults.KeyFieldName = "SiteGuid";

            this.DxGridViewResults.DataSource = SessionDataObject.CurrentDataTable;
            this.DxGridViewResults.DataBind();
        }

        /// <summary>
        /// Only CSV, PDF, RTF and XLS are handled; any other ReportExportFormat value throws
        /// NotImplementedException.
        /// </summary>
        private void ExportReport(ReportExportFormat exportFormat)
        {
            switch (exportFormat)
            {
                case ReportExportFormat.CSV:
                case ReportExportFormat.PDF:
                case ReportExportFormat.RTF:
                case ReportExportFormat.XLS:
                    ExportXtraReport(exportFormat);
                    break;
                default:
                    throw new NotImplementedException(string.Format("Unknown export format '{0}'", exportFormat.ToString()));
            }
        }

        private void ExportXtraReport(ReportExportFormat exportFormat)
        {
            // The generator works from the bound grid, so LoadResults must have run in this
            // request. The scope header text comes from the stored process options.
            XtraReportGenerator xRptGenerator = new XtraReportGenerator(DxGridViewResults, exportFormat, CurrentUserFeature.Title, string.Empty);
            xRptGenerator.CenterHeaderData.Add("Scope:", this.SessionDataObject.ProcessOptions.GetSiteScopeTextElement());

            // The two icon URL columns are left out of the exported file.
            xRptGenerator.HiddenGridViewColumnNames.Add("WebIconUrl");
            xRptGenerator.HiddenGridViewColumnNames.Add("TypeIconUrl");

            xRptGenerator.Generate();
        }

        #region Events

        ///////////////////////////////////////////////////////////////////////

        protected void DxButtonRun_Click(object sender, EventArgs e)
        {
            // The tree selection replaces the stored options. With nothing selected, an error
            // label is shown, the tree is reset and no processing starts.
            this.SessionDataObject.ProcessOptions = DxTreeViewMain.GetProcessOptions() ;
            if (!this.SessionDataObject.ProcessOptions.HasItems)
            {
                this.DxLabelSitesError.Text = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.Global.ReportObjectSelectionErrorMessage;
                this.DxTreeViewMain.ResetTreeView();
            }
            else
            {
                this.SessionDataObject.ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(CurrentUserFeature.Title);
                // The leading HTML is rebuilt from the feature title, then DoProcess is passed as
                // the callback for the long-running operation.
                base.DoLongRunningOperation(this.SessionDataObject.ProcessLeadingHtml, this.SessionDataObject.ProcessTrailingHtml, CurrentUserFeature.Url, true, DoProcess);
            }                
        }

        private void DoProcess()
        {            
            // Saving after Process stores the finished object, so the next page load reads the
            // results instead of a stale copy.
            this.SessionDataObject.Process(this.CurrentUserFeature, this.CurrentAppManager);
            SaveSessionState(this.SessionDataObject);            
        }
        
        ///////////////////////////////////////////////////////////////////////

        protected void DxButtonCancel_Click(object sender, EventArgs e)
        {
            // Clears state before redirecting, so a return to this page starts with a new state
            // object.
            ClearSessionState();
            RedirectToUrl("Default.aspx");
        }

        ///////////////////////////////////////////////////////////////////////
        
        protected void DxMenuMain_ItemClick(object source, MenuItemEventArgs e)
        {
            // Menu items are dispatched by Name. "New" clears state and reloads the feature page,
            // and "Cancel" clears state and leaves for Default.aspx. Names starting with "Export"
            // must be one of the four exact export names or NotImplementedException is thrown.
            string menuAction = e.Item.Name;            
            if (menuAction.Equals("New"))
            {
                ClearSessionState();
                Response.Redirect(this.CurrentUserFeature.Url);
            }
            else if (menuAction.Equals("Cancel"))
            {
                ClearSessionState();
                RedirectToUrl("Default.aspx");
            }
            else if (menuAction.StartsWith("Export"))
            {
                ReportExportFormat exportFormat;
                switch (menuAction)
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
        }

        ///////////////////////////////////////////////////////////////////////

        protected void DxPopupWindowSchedule_WindowCallback(object source, PopupWindowCallbackArgs e)
        {
            // Fills the scheduler control's defaults and schedule list on each window callback.
            InitScheduleProps();
        }

        protected void DxButtonScheduleSave_Click(object sender, EventArgs e)
        {
            // The session id returned here is stored as ReportSessionId on the saved schedule.
            int intSessionId = Process.CreateScheduleSessionFromExistingSession(CurrentUser.Login);

            Schedule.ScheduleBase oSchedule = CtrlFeatureSchedulerMain.GetSchedule();

            ExtendedFeatureSchedule oReportSchedule = new ExtendedFeatureSchedule();
            oReportSchedule.DestinationAddress = CtrlFeatureSchedulerMain.Destination;
            oReportSchedule.FeatureId = CurrentUserFeature.FeatureID; 

            oReportSchedule.Owner = CurrentUser.Login;
            oReportSchedule.ReportSessionId = intSessionId;
            oReportSchedule.Schedule = oSchedule;

            // Any destination other than e-mail is saved as a document library target.
            if (CtrlFeatureSchedulerMain.IsDestinationEmail)
                oReportSchedule.DestinationType = FeatureScheduleDestinationType.Email;
            else
                oReportSchedule.DestinationType = FeatureScheduleDestinationType.DocumentLibrary;
            
            Process.SaveFeatureSchedule(oReportSchedule);

            // Hides the popup in the response once the schedule is saved.
            this.DxPopupWindowSchedule.ShowOnPageLoad = false;
        }

          
        ///////////////////////////////////////////////////////////////////////
        #endregion
    }
}
