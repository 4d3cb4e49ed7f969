/*
 * Drives a storage report page whose state lives in a StorageReportsData object kept in session
 * state between requests. BasePageLoad fetches that object through GetSessionData. It then chooses
 * the input, error or report panel from the object's Completed and HasError flags, and rebinds the
 * results grid whenever a completed result exists. DxButtonRun_Click copies the form inputs into
 * the session object and runs its Process step as a long-running operation, saving either the
 * processed object or the caught exception back to session for the next load to display. Menu
 * items export the bound grid through an XtraReportGenerator, and the schedule popup saves the
 * current session as a feature schedule.
 */
#region Using Directive(s)
using System;
using System.Collections.Generic;
using System.Linq;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Data.Schedule;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;
using FENSAREX.SharePoint.WebApp.SPEM.Controls;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Session;
using FENSAREX.SharePoint.WebApp.SPEM.XtraReports;

using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxMenu;
using DevExpress.Web.ASPxPopupControl;
#endregion


namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class StorageReports : FeatureBasePage
    {
        #region Initialization Operations

        /// <summary>
        /// Per-request cache of the session object. It is assigned only in BasePageLoad, so every
        /// handler that reads SessionDataObject depends on that method having run earlier in the
        /// request.
        /// </summary>
        private StorageReportsData propSessionDataObject;

        /// <summary>
        /// The key also names the root element of the temporary XML document passed to Process,
        /// both in the export re-run and in the Run button path.
        /// </summary>
        public override string FeatureKey
        {
            get { return "StorageReports"; }
        }

        
        public StorageReports() : base(true, true, false)
        { 
        }


        #region Redeclarations

        /// <summary>
        /// Hides the base member with the concrete StorageReportsData type so callers need no cast.
        /// It returns null until BasePageLoad has assigned the backing field.
        /// </summary>
        protected internal new StorageReportsData SessionDataObject
        {
            get { return this.propSessionDataObject; }
        }

        #endregion

        #endregion

        // ********************************************************************
        // General Event Handler(s)
        // ********************************************************************
        #region General Event Handler(s)

        #region "Page_Load" Method(s)

        public override void BasePageLoad()
        {
            // Initializations
            this.propSessionDataObject = this.GetSessionData();

            // Labels and panel visibility are set only on the first request. On postbacks the
            // controls keep their own state and only the grid is rebound.
            if (!this.IsPostBack)
            {
                this.Page.DataBind();

                // Completed is tested before HasError, so a session object with both flags set
                // shows the report panel.
                if (this.SessionDataObject.Completed)
                {
                    // LoadResults also sets the grid title with the row count, so it runs before
                    // the timing labels are filled.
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
                    this.DxLabelReportTime.Text = "";
                    this.DxLabelProcessTime.Text = "";

                    // The empty catch keeps the page rendering when CurrentException is null or
                    // its message cannot be read; the label is then left unchanged.
                    try
                    {
                        this.DxLabelErrorMessage.Text = this.SessionDataObject.CurrentException.Message;
                    }
                    catch { }

                    this.PanelError.Visible = true;
                    // The input panel stays visible beside the error so the user can change the
                    // inputs and run again.
                    this.PanelInput.Visible = true;
                    this.PanelReport.Visible = false;
                }
                else
                {
                    // No run has finished and none failed, so only the input form is shown.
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
                this.LoadResults();
            }

            // Export runs after the grid has been bound above. In export mode GetSessionData has
            // already re-run Process with the stored options, so the exported grid reflects that
            // fresh run.
            if (this.ExportOnly)
            {
                this.ExportReport(this.ExportFormat);
            }
        }

        #region GetSessionData()
        /// <summary>
        /// Returns this feature's session object. A new one, titled with the feature title, is
        /// created and saved when none is stored or the stored object has another type. In export
        /// mode the stored object is also re-processed before it is returned. Any other failure
        /// replaces the session with a fresh object and discards the previous result.
        /// </summary>
        private StorageReportsData GetSessionData()
        {
            StorageReportsData sessionData = null;

            try
            {
                // Attempt to extract the session data
                Object sessionState = this.GetSessionState();
                if (sessionState == null)
                {
                    // The new object is saved at once so later requests and handlers find the same
                    // instance.
                    sessionData = new StorageReportsData(this.CurrentUserFeature.Title);
                    this.SaveSessionState(sessionData);
                }
                else
                {
                    if (sessionState is StorageReportsData)
                    {
                        sessionData = (StorageReportsData)sessionState;

                        if (this.ExportOnly)
                        {
                            // A throwaway XML document whose root element is named by FeatureKey
                            // supplies the element argument for Process; nothing keeps it after
                            // the call.
                            System.Xml.XmlDocument xmlTempDoc = new System.Xml.XmlDocument();
                            System.Xml.XmlElement xmlTempElement = xmlTempDoc.CreateElement(this.FeatureKey);
                            xmlTempDoc.AppendChild(xmlTempElement);

                            // Options are restored to their pre-processing state so the second
                            // Process call starts from the same point as the original run.
                            sessionData.ProcessOptions.RestoreToPreProcessingState();
                            sessionData.Process(this.CurrentUserFeature, this.CurrentAppManager, xmlTempElement);
                        }
                    }
                    else
                    {
                        // A stored object of any other type is overwritten rather than cast, so
                        // this page only works on its own state.
                        sessionData = new StorageReportsData(this.CurrentUserFeature.Title);
                        this.SaveSessionState(sessionData);
                    }
                }

                return sessionData;
            }
            catch
            {
                // A failed export re-run is reported rather than hidden behind an empty session
                if (this.ExportOnly)
                {
                    throw;
                }

                // Error Handling - Switch to new session data set
                sessionData = new StorageReportsData(this.CurrentUserFeature.Title);
                this.SaveSessionState(sessionData);

                return sessionData;
            }
        }
        #endregion

        #region InitScheduleProps()
        /// <summary>
        /// Fills the scheduler control with defaults from the current feature and user. A feature
        /// titled "Storage Reports" gets the schedule name "Storage Reports - Schedule", with
        /// e-mail delivery to the host web user's address. LoadSchedules is called last so these
        /// values are in place when it runs.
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
        #endregion

        #region LoadResults()
        /// <summary>
        /// Configures the single results grid for the stored report type. Each branch sets a title
        /// with the row count, hides the columns of levels that report does not cover, and binds
        /// the session table with SiteGuid as the key field. A report type matching none of the
        /// four constants leaves the grid unbound.
        /// </summary>
        private void LoadResults()
        {
            // Initializations
            this.DxGridViewResults.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;

            if (this.SessionDataObject.ReportType.Equals(StorageReportsData.REPORT_TYPE_SITE_COLLECTION_STORAGE))
            {
                // Set Grid View Caption
                this.DxGridViewResults.SettingsText.Title = String.Format("Site Collection Storage Report ({0})", this.SessionDataObject.CurrentDataTable.Rows.Count.ToString("N0"));

                // Hide Columns
                this.DxGridViewResults.Columns["WebSizeKB"].Visible = false;
                this.DxGridViewResults.Columns["WebSizeMB"].Visible = false;
                this.DxGridViewResults.Columns["WebSizeGB"].Visible = false;
                this.DxGridViewResults.Columns["ListTitle"].Visible = false;
                this.DxGridViewResults.Columns["ListSizeKB"].Visible = false;
                this.DxGridViewResults.Columns["ListSizeMB"].Visible = false;
                this.DxGridViewResults.Columns["ListSizeGB"].Visible = false;
                this.DxGridViewResults.Columns["ItemFileExtension"].Visible = false;
                this.DxGridViewResults.Columns["ItemLeafName"].Visible = false;
                this.DxGridViewResults.Columns["ItemSizeKB"].Visible = false;
                this.DxGridViewResults.Columns["ItemSizeMB"].Visible = false;

                // The key field is assigned before DataBind so the grid can identify rows as it
                // binds.
                this.DxGridViewResults.KeyFieldName = "SiteGuid";

                // Load Grid
                this.DxGridViewResults.DataSource = this.SessionDataObject.CurrentDataTable;
                this.DxGridViewResults.DataBind();
            }
            else if (this.SessionDataObject.ReportType.Equals(StorageReportsData.REPORT_TYPE_SITE_STORAGE))
            {
                // Set Grid View Caption
                this.DxGridViewResults.SettingsText.Title = String.Format("Site Storage Report ({0})", this.SessionDataObject.CurrentDataTable.Rows.Count.ToString("N0"));

                // Hide Columns
                this.DxGridViewResults.Columns["SiteSizeKB"].Visible = false;
                // The site report hides site collection sizes but leaves the web size columns
                // visible.
                this.DxGridViewResults.Columns["SiteSizeMB"].Visible = false;
                this.DxGridViewResults.Columns["SiteSizeGB"].Visible = false;
                this.DxGridViewResults.Columns["ListTitle"].Visible = false;
                this.DxGridViewResults.Columns["ListSizeKB"].Visible = false;
                this.DxGridViewResults.Columns["ListSizeMB"].Visible = false;
                this.DxGridViewResults.Columns["ListSizeGB"].Visible = false;
                this.DxGridViewResults.Columns["ItemFileExtension"].Visible = false;
                this.DxGridViewResults.Columns["ItemLeafName"].Visible = false;
                this.DxGridViewResults.Columns["ItemSizeKB"].Visible = false;
                this.DxGridViewResults.Columns["ItemSizeMB"].Visible = false;

                this.DxGridViewResults.KeyFieldName = "SiteGuid";

                // Load Grid
                this.DxGridViewResults.DataSource = this.SessionDataObject.CurrentDataTable;
                this.DxGridViewResults.DataBind();
            }
            else if (this.SessionDataObject.ReportType.Equals(StorageReportsData.REPORT_TYPE_LIST_STORAGE))
            {
                // Set Grid View Caption
                this.DxGridViewResults.SettingsText.Title = String.Format("List Storage Report ({0})", this.SessionDataObject.CurrentDataTable.Rows.Count.ToString("N0"));

                // Hide Columns
                this.DxGridViewResults.Columns["SiteSizeKB"].Visible = false;
                this.DxGridViewResults.Columns["SiteSizeMB"].Visible = false;
                this.DxGridViewResults.Columns["SiteSizeGB"].Visible = false;
                this.DxGridViewResults.Columns["WebSizeKB"].Visible = false;
                this.DxGridViewResults.Columns["WebSizeMB"].Visible = false;
                this.DxGridViewResults.Columns["WebSizeGB"].Visible = false;
                // ListTitle and the list size columns stay visible in the list report.
                this.DxGridViewResults.Columns["ItemFileExtension"].Visible = false;
                this.DxGridViewResults.Columns["ItemLeafName"].Visible = false;
                this.DxGridViewResults.Columns["ItemSizeKB"].Visible = false;
                this.DxGridViewResults.Columns["ItemSizeMB"].Visible = false;

                this.DxGridViewResults.KeyFieldName = "SiteGuid";

                // Load Grid
                this.DxGridViewResults.DataSource = this.SessionDataObject.CurrentDataTable;
                this.DxGridViewResults.DataBind();
            }
            else if (this.SessionDataObject.ReportType.Equals(StorageReportsData.REPORT_TYPE_DOCUMENT_STORAGE))
            {
                // Set Grid View Caption
                this.DxGridViewResults.SettingsText.Title = String.Format("Document Storage Report ({0})", this.SessionDataObject.CurrentDataTable.Rows.Count.ToString("N0"));

                // Hide Columns
                this.DxGridViewResults.Columns["SiteSizeKB"].Visible = false;
                this.DxGridViewResults.Columns["SiteSizeMB"].Visible = false;
                this.DxGridViewResults.Columns["SiteSizeGB"].Visible = false;
                this.DxGridViewResults.Columns["WebSizeKB"].Visible = false;
                this.DxGridViewResults.Columns["WebSizeMB"].Visible = false;
                this.DxGridViewResults.Columns["WebSizeGB"].Visible = false;
                // ListTitle and the item name, extension and size columns are not hidden, so each
                // document row shows its list and file details.
                this.DxGridViewResults.Columns["ListSizeKB"].Visible = false;
                this.DxGridViewResults.Columns["ListSizeMB"].Visible = false;
                this.DxGridViewResults.Columns["ListSizeGB"].Visible = false;

                this.DxGridViewResults.KeyFieldName = "SiteGuid";

                // Load Grid
                this.DxGridViewResults.DataSource = this.SessionDataObject.CurrentDataTable;
                this.DxGridViewResults.DataBind();
            }
        }
        #endregion

        #region ExportReport()
        /// <summary>
        /// Only the four formats handled by the XtraReport generator are accepted. Any other value
        /// throws NotImplementedException naming the format.
        /// </summary>
        private void ExportReport(ReportExportFormat exportFormat)
        {
            if (exportFormat == ReportExportFormat.CSV || 
                exportFormat == ReportExportFormat.PDF || 
                exportFormat == ReportExportFormat.RTF || 
                exportFormat == ReportExportFormat.XLS)
            {
                this.ExportXtraReport(exportFormat);
            }
            else
            {
                throw new NotImplementedException(String.Format("Unknown export format '{0}'", exportFormat.ToString()));
            }
        }
        #endregion

        #region ExportXtraReport()
        /// <summary>
        /// Exports whatever the results grid holds in this request, which BasePageLoad fills
        /// through LoadResults when a result exists. The header entries record the report type, the
        /// document-state filter and the site scope.
        /// </summary>
        private void ExportXtraReport(ReportExportFormat exportFormat)
        {
            // Initializations
            XtraReportGenerator xtraReportGenerator = new XtraReportGenerator(this.DxGridViewResults, exportFormat, this.CurrentUserFeature.Title, String.Empty);

            xtraReportGenerator.CenterHeaderData.Add("Report Type:", XtraReportGenerator.GetStringHeaderElement(this.SessionDataObject.ReportType));
            xtraReportGenerator.CenterHeaderData.Add("Document State:", this.GetDocumentStateHeaderElement());
            xtraReportGenerator.CenterHeaderData.Add("Scope:", this.SessionDataObject.ProcessOptions.GetSiteScopeTextElement());

            // These icon columns are left out of the exported document.
            xtraReportGenerator.HiddenGridViewColumnNames.Add("ReportIcon");
            xtraReportGenerator.HiddenGridViewColumnNames.Add("SiteIconUrl");

            // Run the Report Generator
            xtraReportGenerator.Generate();
        }
        #endregion

        #region GetDocumentStateHeaderElement()
        /// <summary>
        /// Joins the chosen document states in fixed order with "/". Published and Deleted give
        /// "Published/Deleted"; with none chosen the result is an empty string.
        /// </summary>
        private string GetDocumentStateHeaderElement()
        {
            List<string> documentStateElements = new List<string>();
            if (this.SessionDataObject.DocStatePublished)
            {
                documentStateElements.Add("Published");
            }
            if (this.SessionDataObject.DocStateDrafts)
            {
                documentStateElements.Add("Drafts");
            }
            if (this.SessionDataObject.DocStateVersions)
            {
                documentStateElements.Add("Versions");
            }
            if (this.SessionDataObject.DocStateDeleted)
            {
                documentStateElements.Add("Deleted");
            }

            return String.Join("/", documentStateElements.ToArray());
        }
        #endregion

        #endregion

        #region "DxButtonRun_Click" Method(s)

        /// <summary>
        /// Validates the form in order (report type, document states, site selection) and stops at
        /// the first failure with a message. Otherwise it stores the inputs in the session object
        /// and starts processing.
        /// </summary>
        protected void DxButtonRun_Click(Object sender, EventArgs e)
        {
            this.DxLabelReportTypeError.Text = "";
            this.DxLabelSitesError.Text = "";

            // Validate Report Type Input
            if (this.DxListReportTypes.SelectedItem == null)
            {
                // Returning here leaves the session object unchanged; the later checks run only on
                // a later click.
                this.DxLabelReportTypeError.Text = Assets.Resources.Global.ReportTypeNoInputErrorMessage;
                return;
            }
            this.SessionDataObject.ReportType = (string)this.DxListReportTypes.SelectedItem.Value;

            // Validate Document State Input
            this.SessionDataObject.DocStatePublished = this.DxCheckStatePublished.Checked;
            this.SessionDataObject.DocStateDrafts = this.DxCheckStateDrafts.Checked;
            this.SessionDataObject.DocStateVersions = this.DxCheckStateVersions.Checked;
            this.SessionDataObject.DocStateDeleted = this.DxCheckStateDeleted.Checked;

            // Validate Site Input
            this.SessionDataObject.ProcessOptions = this.DxTreeViewMain.GetProcessOptions();
            if (!this.SessionDataObject.DocStatePublished && !this.SessionDataObject.DocStateDrafts && !this.SessionDataObject.DocStateVersions && !this.SessionDataObject.DocStateDeleted)
            {
                // The document-state message shares the report type error label.
                this.DxLabelReportTypeError.Text = Assets.Resources.Global.DocumentStateNoInputErrorMessage;
                // Both failure paths call ResetTreeView before returning.
                this.DxTreeViewMain.ResetTreeView();
                return;
            }
            if (!this.SessionDataObject.ProcessOptions.HasItems)
            {
                this.DxLabelSitesError.Text = Assets.Resources.Global.ReportObjectSelectionErrorMessage;
                this.DxTreeViewMain.ResetTreeView();
                return;
            }

            // Minimum Size Input Retrieval
            string sizeType = (string)this.DxListSizeType.SelectedItem.Value;
            // - Kilobyte
            if (sizeType.Equals("KB"))
            {
                try
                {
                    // 5 KB becomes 5 * 1024 = 5,120. An empty field converts to 0, and a value
                    // Convert cannot turn into UInt64, such as a negative number, lands in the
                    // catch and sets MinSize to 0.
                    UInt64 minSize = Convert.ToUInt64(this.DxTextMinSize.Value) * 1024;
                    this.SessionDataObject.MinSize = minSize;
                }
                catch
                {
                    this.SessionDataObject.MinSize = 0;
                }
            }
            // - Megabytes
            else if (sizeType.Equals("MB"))
            {
                try
                {
                    // 5 MB becomes 5 * 1024 = 5,120, then 5,120 * 1024 = 5,242,880.
                    UInt64 minSizeInKB = Convert.ToUInt64(this.DxTextMinSize.Value) * 1024;
                    UInt64 minSize = minSizeInKB * 1024;
                    this.SessionDataObject.MinSize = minSize;
                }
                catch
                {
                    this.SessionDataObject.MinSize = 0;
                }
            }
            // - Gigabytes
            else if (sizeType.Equals("GB"))
            {
                try
                {
                    // 2 GB becomes 2 * 1024 * 1024 * 1024 = 2,147,483,648.
                    UInt64 minSizeInKB = Convert.ToUInt64(this.DxTextMinSize.Value) * 1024;
                    UInt64 minSizeInMB = minSizeInKB * 1024;
                    UInt64 minSize = minSizeInMB * 1024;
                    this.SessionDataObject.MinSize = minSize;
                }
                catch
                {
                    this.SessionDataObject.MinSize = 0;
                }
            }

            // Process Report
            this.DoLongRunningOperation(this.SessionDataObject.ProcessLeadingHtml, this.SessionDataObject.ProcessTrailingHtml, this.CurrentUserFeature.Url, true, delegate
            {
                // Exceptions are caught inside the operation and saved with HasError set, so the
                // next page load shows the error panel rather than failing the request.
                try
                {
                    System.Xml.XmlDocument xmlTempDoc = new System.Xml.XmlDocument();
                    System.Xml.XmlElement xmlTempElement = xmlTempDoc.CreateElement(this.FeatureKey);
                    xmlTempDoc.AppendChild(xmlTempElement);

                    // The object is saved again after Process so the processed state reaches the
                    // next request's BasePageLoad.
                    this.SessionDataObject.Process(this.CurrentUserFeature, this.CurrentAppManager, xmlTempElement);
                    this.SaveSessionState(this.SessionDataObject);
                }
                catch (Exception ex)
                {
                    this.SessionDataObject.CurrentException = ex;
                    this.SessionDataObject.HasError = true;

                    this.SaveSessionState(this.SessionDataObject);
                }
            });
        }

        #endregion

        #region "DxButtonCancel_Click" Method(s)

        /// <summary>
        /// Discards the session state so a later visit starts with a fresh object, then leaves for
        /// Default.aspx.
        /// </summary>
        protected void DxButtonCancel_Click(Object sender, EventArgs e)
        {
            this.ClearSessionState();
            this.RedirectToUrl("Default.aspx");
        }

        #endregion

        #region "DxMenuMain_ItemClick" Method(s)

        /// <summary>
        /// Handles the report menu. New and Cancel clear the session state and redirect, and the
        /// four export item names map to a ReportExportFormat passed to ExportReport.
        /// </summary>
        protected void DxMenuMain_ItemClick(object source, MenuItemEventArgs e)
        {
            // New Click 
            if (e.Item.Name.Equals("New"))
            {
                this.ClearSessionState();
                // The session is cleared before returning to the feature URL, so GetSessionData
                // creates a new object and the input form shows.
                Response.Redirect(this.CurrentUserFeature.Url);
            }
            // Cancel Click 
            else if (e.Item.Name.Equals("Cancel"))
            {
                this.ClearSessionState();
                this.RedirectToUrl("Default.aspx");
            }

            // Export Formats
            String itemName = e.Item.Name;
            ReportExportFormat exportFormat;
            switch (itemName)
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
            ExportReport(exportFormat);
        }

        #endregion

        #region "DxPopupWindowSchedule_WindowCallback" Method(s)

        /// <summary>
        /// Refills the scheduler control on each popup callback, so its fields reflect the current
        /// user and feature.
        /// </summary>
        protected void DxPopupWindowSchedule_WindowCallback(object source, PopupWindowCallbackArgs e)
        {
            this.InitScheduleProps();
        }

        #endregion

        #region "DxButtonScheduleSave_Click" Method(s)

        /// <summary>
        /// Saves the current report as a schedule. It copies the session into a schedule session,
        /// combines that session's id with the scheduler's timing and destination, saves the
        /// result, then closes the popup.
        /// </summary>
        protected void DxButtonScheduleSave_Click(Object sender, EventArgs e)
        {
            // The id returned for the copied session is stored below as ReportSessionId on the
            // schedule.
            int reportSessionId = Process.CreateScheduleSessionFromExistingSession(this.CurrentUser.Login);

            ScheduleBase schedule = this.CtrlFeatureSchedulerMain.GetSchedule();

            ExtendedFeatureSchedule extendedFeatureSchedule = new ExtendedFeatureSchedule();
            extendedFeatureSchedule.DestinationAddress = this.CtrlFeatureSchedulerMain.Destination;
            extendedFeatureSchedule.FeatureId = this.CurrentUserFeature.FeatureID;
            extendedFeatureSchedule.Owner = this.CurrentUser.Login;
            extendedFeatureSchedule.ReportSessionId = reportSessionId;
            extendedFeatureSchedule.Schedule = schedule;

            // Any destination that is not e-mail is saved as a document library target.
            if (this.CtrlFeatureSchedulerMain.IsDestinationEmail)
            {
                extendedFeatureSchedule.DestinationType = FeatureScheduleDestinationType.Email;
            }
            else
            {
                extendedFeatureSchedule.DestinationType = FeatureScheduleDestinationType.DocumentLibrary;
            }

            Process.SaveFeatureSchedule(extendedFeatureSchedule);

            // Setting ShowOnPageLoad to false keeps the popup closed when the page renders after
            // the save.
            this.DxPopupWindowSchedule.ShowOnPageLoad = false;
        }

        #endregion

        #endregion
    }
}
