/*
 * Runs a two-step report page: a wizard where the user picks an Active Directory account or a
 * SharePoint group and a site scope, then a report view that shows the processed results in grids.
 * All state lives in one session AccountAccessData object, which BasePageLoad fetches through
 * GetSessionData at the start of each load. DxButtonRun_Click validates the inputs, processes them
 * and saves the object; later loads then bind the results that match AccountType once Completed is
 * set. Exports go through ExportReport, either to a grid report of the active tab or to a PDF
 * built from XML and an embedded XSL. Saving a schedule stores the active tab's name and title in
 * the session, and export-only loads, which reprocess the stored options, use those values in
 * place of the live tab.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Xml;
using System.IO;
using System.Reflection;
using ibex4;
using Microsoft.SharePoint;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Data.Schedule;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.XtraReports;
using DevExpress.Web.ASPxPopupControl;
using DevExpress.Web.ASPxCallbackPanel;
using DevExpress.Web.ASPxPanel;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxTreeView;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxTabControl;
using DevExpress.Web.ASPxRoundPanel;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public class AccountAccess : FeatureBasePage
    {
        /// <summary>
        /// Backing field for SessionDataObject. BasePageLoad reassigns it from GetSessionData at
        /// its start, so a value set before that point does not survive.
        /// </summary>
        private FENSAREX.SharePoint.WebApp.SPEM.Session.AccountAccessData propSessionDataObject = null;

        //----------------------------------------------------------------------------------

        #region Controls

        protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowUserSearch;
        protected DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel DxCallbackPanelUserSearch;
        protected DevExpress.Web.ASPxPanel.PanelContent PanelContentUserSearch;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUserSearchLogin;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox DxTextUserSearchLogin;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUserSearchTitle;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox DxTextUserSearchTitle;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUserSearchEmail;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox DxTextUserSearchEmail;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonUserSearch;
        protected DevExpress.Web.ASPxEditors.ASPxListBox DxListBoxSearchResults;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUserSearchError;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox DxTextSelectedUserName;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonUserSearchClose;
        protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowSPGroupSearch;
        protected DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel DxCallbackPanelSPGroupSearch;
        protected DevExpress.Web.ASPxPanel.PanelContent PanelContentSPGroupSearch;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSPGroupSearchName;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox DxTextSPGroupSearchName;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonSPGroupSearch;
        protected DevExpress.Web.ASPxEditors.ASPxListBox DxListBoxSPGroupSearchResults;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSPGroupSearchError;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox DxTextSelectedSPGroupName;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonSPGroupSearchClose;
        protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowSchedule;
        protected DevExpress.Web.ASPxPopupControl.PopupControlContentControl PopupControlContentControlSchedule;
        /// <summary>
        /// Holds a "ScheduleType" entry that both InitScheduleProps and DxButtonScheduleSave_Click
        /// read; the value "ScheduleAll" switches the schedule to the Export All format and
        /// description.
        /// </summary>
        protected DevExpress.Web.ASPxHiddenField.ASPxHiddenField DxScheduleExportTypeHiddenField;
        protected FENSAREX.SharePoint.WebApp.SPEM.Controls.CtrlFeatureScheduler CtrlFeatureSchedulerMain;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonScheduleSave;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonScheduleCancel;
        protected System.Web.UI.WebControls.Panel PanelInput;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelAccountType;
        protected DevExpress.Web.ASPxEditors.ASPxRadioButtonList DxListAccount;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelAccount;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox DxTextAccountName;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonSearchPopup;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelAccountExample;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelAccountError;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSiteCollections;
        protected DevExpress.Web.ASPxTreeView.ASPxTreeView DxTreeViewMain;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSitesError;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonRun;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonCancel;
        protected System.Web.UI.WebControls.Panel PanelReport;
        protected DevExpress.Web.ASPxMenu.ASPxMenu DxMenuMain;
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelDetails;
        protected DevExpress.Web.ASPxEditors.ASPxImage DxImageAccount;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelAccountName;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelAccountDescr;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelReportTime;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelProcessTime;
        protected System.Web.UI.WebControls.Panel PanelSecurityAccountResults;
        protected DevExpress.Web.ASPxTabControl.ASPxPageControl DxPageControlSecurityAccount;
        protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewAccountADMembers;
        protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewAccountSPGroupPermissions;
        protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewAccountDirectPermissions;
        protected System.Web.UI.WebControls.Panel PanelSharePointGroupResults;
        protected DevExpress.Web.ASPxTabControl.ASPxPageControl DxPageControlSharePointGroup;
        protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewSPGroupMembers;
        protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewSPGroupPermissions;

        #endregion

        //----------------------------------------------------------------------------------

        public override string FeatureKey
        {
            get { return "AccountAccess"; }
        }

        //----------------------------------------------------------------------------------

        /// <summary>
        /// Initializes a new instance of the AccountAccess class.
        /// </summary>
        public AccountAccess()
            : base(true, true, false)
        {
        }

        //----------------------------------------------------------------------------------

        #region Properties

        protected internal FENSAREX.SharePoint.WebApp.SPEM.Session.AccountAccessData SessionDataObject
        {
            get
            {
                return propSessionDataObject;
            }
            set
            {
                propSessionDataObject = value;
            }
        }

        #endregion

        //----------------------------------------------------------------------------------    

        #region Page Events

        public override void BasePageLoad()
        {
            // The session object has to be loaded first, because every branch below and the export
            // path read SessionDataObject.
            propSessionDataObject = GetSessionData();

            // Only the first request forces the wizard to show and hides all result panels; on
            // postbacks, panel visibility comes from earlier state and from the steps below.
            if (!IsPostBack)
            {
                PanelInput.Visible = true;
                PanelReport.Visible = false;
                PanelSecurityAccountResults.Visible = false;
                PanelSharePointGroupResults.Visible = false;
            }

            // Results are rebound from the session tables on every request once processing has
            // completed, postbacks included, so the grids hold data when paging or export handlers
            // use them.
            if (SessionDataObject.Completed)
            {
                if (SessionDataObject.AccountType.Equals(Common.ADMember))
                {
                    LoadSecurityAccountResults();
                }
                else if (SessionDataObject.AccountType.Equals(Common.SPGroup))
                {
                    LoadSharePointGroupResults();
                }

                // Switching to the report view hides the wizard inputs. It happens whenever
                // Completed is set, after whichever load branch applied.
                ShowReportPanel();
            }

            // Export-only requests export straight away with the requested format. This must come
            // after the binding above, because ExportXtraReport reads the bound grids.
            if (ExportOnly)
            {
                ExportReport(ExportFormat);
            }
        }

        //----------------------------------------------------------------------------------

        private FENSAREX.SharePoint.WebApp.SPEM.Session.AccountAccessData GetSessionData()
        {
            // Produces the session's AccountAccessData. A fresh object is created and stored when
            // the slot is empty, when it holds an object of another type, or when anything in the
            // try block throws.
            FENSAREX.SharePoint.WebApp.SPEM.Session.AccountAccessData dataObject = null;

            try
            {
                object stateObj = GetSessionState();

                if (stateObj == null)
                {
                    dataObject = new FENSAREX.SharePoint.WebApp.SPEM.Session.AccountAccessData();
                    SaveSessionState(dataObject);
                }
                else if (stateObj is FENSAREX.SharePoint.WebApp.SPEM.Session.AccountAccessData)
                {
                    dataObject = (FENSAREX.SharePoint.WebApp.SPEM.Session.AccountAccessData)stateObj;

                    // For export-only loads, the stored options are reset to their pre-processing
                    // state and Process runs again, so the export is built from a new run of the
                    // saved selection rather than from the tables of the earlier run.
                    if (ExportOnly)
                    {
                        dataObject.ProcessOptions.RestoreToPreProcessingState();
                        dataObject.Process(this.CurrentUserFeature, this.CurrentSecurityManager, this.CurrentAppManager);
                    }
                }
                else
                {
                    dataObject = new FENSAREX.SharePoint.WebApp.SPEM.Session.AccountAccessData();
                    SaveSessionState(dataObject);
                }

                return dataObject;
            }
            catch
            {
                // Export-only loads rethrow, so the failure surfaces instead of an export being
                // built from an empty object; interactive loads recover with a new object and fall
                // back to the wizard.
                if (ExportOnly)
                {
                    throw;
                }

                dataObject = new FENSAREX.SharePoint.WebApp.SPEM.Session.AccountAccessData();
                SaveSessionState(dataObject);
                return dataObject;
            }
        }

        //----------------------------------------------------------------------------------

        private void InitScheduleProps()
        {
            // Fills the scheduler control from the current feature and user; the default
            // destination is the host web user's email, so IsDestinationEmail starts as true.
            this.CtrlFeatureSchedulerMain.HeaderText = this.CurrentUserFeature.Title;
            this.CtrlFeatureSchedulerMain.OwnerLogin = this.CurrentUser.Login;

            this.CtrlFeatureSchedulerMain.FeatureTitle = this.CurrentUserFeature.Title;
            this.CtrlFeatureSchedulerMain.Destination = this.CurrentAppManager.HostWeb.CurrentUser.Email;
            this.CtrlFeatureSchedulerMain.IsDestinationEmail = true;
            this.CtrlFeatureSchedulerMain.ScheduleName = this.CurrentUserFeature.Title;

            // The description is "Export All" for a schedule-all request. Otherwise it is the
            // active tab caption of whichever results page control is visible, and it is left
            // unset if neither is visible.
            if (DxScheduleExportTypeHiddenField["ScheduleType"].ToString() == "ScheduleAll")
            {
                this.CtrlFeatureSchedulerMain.ScheduleDescription = "Export All";
            }
            else if (this.DxPageControlSecurityAccount.IsVisible())
            {
                this.CtrlFeatureSchedulerMain.ScheduleDescription = this.DxPageControlSecurityAccount.ActiveTabPage.Text;
            }
            else if (this.DxPageControlSharePointGroup.IsVisible())
            {
                this.CtrlFeatureSchedulerMain.ScheduleDescription = this.DxPageControlSharePointGroup.ActiveTabPage.Text;
            }

            // LoadSchedules runs last, after every property it may depend on has been assigned.
            this.CtrlFeatureSchedulerMain.LoadSchedules();
        }

        #endregion

        //----------------------------------------------------------------------------------

        #region Utilities

        private void ShowWizardPanel()
        {
            PanelInput.Visible = true;
            PanelReport.Visible = false;
        }

        //----------------------------------------------------------------------------------       

        private void ShowReportPanel()
        {
            PanelInput.Visible = false;
            PanelReport.Visible = true;
        }

        //----------------------------------------------------------------------------------

        private void LoadSecurityAccountResults()
        {
            // Each grid gets the user's default rows per page, a key field, and its session table
            // as data source, then is bound. The AD members grid is keyed by AccountName; the two
            // permission grids use WebGuid.
            DxGridViewAccountADMembers.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;
            DxGridViewAccountADMembers.KeyFieldName = "AccountName";
            DxGridViewAccountADMembers.DataSource = SessionDataObject.DataTableAccountSecurityMembers;
            DxGridViewAccountADMembers.DataBind();

            DxGridViewAccountSPGroupPermissions.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;
            DxGridViewAccountSPGroupPermissions.KeyFieldName = "WebGuid";
            DxGridViewAccountSPGroupPermissions.DataSource = SessionDataObject.DataTableAccountSPGroupPermissions;
            DxGridViewAccountSPGroupPermissions.DataBind();

            DxGridViewAccountDirectPermissions.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;
            DxGridViewAccountDirectPermissions.KeyFieldName = "WebGuid";
            DxGridViewAccountDirectPermissions.DataSource = SessionDataObject.DataTableAccountDirectPermissions;
            DxGridViewAccountDirectPermissions.DataBind();

            // AccountSecurityType is null-checked before Equals, so an account that processing
            // could not classify falls through to the not-found branch instead of throwing.
            if (SessionDataObject.AccountSecurityType != null && SessionDataObject.AccountSecurityType.Equals(FENSAREX.SharePoint.Core.SPEM.Common.ADUser))
            {
                DxImageAccount.ImageUrl = "/_layouts/spem/assets/images/24/aduser24.png";
                DxImageAccount.ToolTip = "Active Directory User";
                DxLabelAccountDescr.Text = "Active Directory User";
                // The row count is formatted with "N0", which gives thousands separators and no
                // decimals; for example, 1234 rows shows as "Active Directory Groups (1,234)"
                // under an en-US culture.
                DxGridViewAccountADMembers.SettingsText.Title = "Active Directory Groups (" + SessionDataObject.DataTableAccountSecurityMembers.Rows.Count.ToString("N0") + ")";
                DxGridViewAccountADMembers.SettingsText.EmptyDataRow = "There were no Active Directory Groups found for the specified user";
            }
            else if (SessionDataObject.AccountSecurityType != null && SessionDataObject.AccountSecurityType.Equals(FENSAREX.SharePoint.Core.SPEM.Common.ADGroup))
            {
                DxImageAccount.ImageUrl = "/_layouts/spem/assets/images/24/adgroup24.png";
                DxImageAccount.ToolTip = "Active Directory Group";
                DxLabelAccountDescr.Text = "Active Directory Group";
                DxGridViewAccountADMembers.SettingsText.Title = "Active Directory Users (" + SessionDataObject.DataTableAccountSecurityMembers.Rows.Count.ToString("N0") + ")";
                DxGridViewAccountADMembers.SettingsText.EmptyDataRow = "There were no Active Directory Users found for the specified group";
            }
            else
            {
                // The not-found branch changes only the icon and description; the AD members grid
                // keeps its default title and empty-row text.
                DxImageAccount.ImageUrl = "/_layouts/spem/assets/images/24/adusernotfound24.png";
                DxImageAccount.ToolTip = "Account Not Found";
                DxLabelAccountDescr.Text = "Account Not Found";
            }

            // These two titles are set for every account kind, including the not-found case, from
            // the row counts of their tables.
            DxGridViewAccountSPGroupPermissions.SettingsText.Title = "SharePoint Group Permissions (" + SessionDataObject.DataTableAccountSPGroupPermissions.Rows.Count.ToString("N0") + ")";
            DxGridViewAccountDirectPermissions.SettingsText.Title = "SharePoint Direct Permissions (" + SessionDataObject.DataTableAccountDirectPermissions.Rows.Count.ToString("N0") + ")";

            DxLabelAccountName.Text = SessionDataObject.AccountName;
            DxLabelReportTime.Text = SessionDataObject.ProcessTimeStartDisplay;
            DxLabelProcessTime.Text = SessionDataObject.ProcessTimeDisplay;

            // Only the security-account panel is visible afterwards, so this view and the
            // SharePoint group view never show together.
            PanelSecurityAccountResults.Visible = true;
            PanelSharePointGroupResults.Visible = false;
        }

        //----------------------------------------------------------------------------------

        private void LoadSharePointGroupResults()
        {
            // Both SharePoint group grids are keyed by WebGuid and paged by the user's default
            // rows per page before binding.
            DxGridViewSPGroupMembers.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;
            DxGridViewSPGroupMembers.KeyFieldName = "WebGuid";
            DxGridViewSPGroupMembers.DataSource = SessionDataObject.DataTableSPGroupMembers;
            DxGridViewSPGroupMembers.DataBind();

            DxGridViewSPGroupPermissions.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;
            DxGridViewSPGroupPermissions.KeyFieldName = "WebGuid";
            DxGridViewSPGroupPermissions.DataSource = SessionDataObject.DataTableSPGroupPermissions;
            DxGridViewSPGroupPermissions.DataBind();

            DxGridViewSPGroupMembers.SettingsText.Title = "SharePoint Group Members (" + SessionDataObject.DataTableSPGroupMembers.Rows.Count.ToString("N0") + ")";
            DxGridViewSPGroupPermissions.SettingsText.Title = "SharePoint Group Permissions (" + SessionDataObject.DataTableSPGroupPermissions.Rows.Count.ToString("N0") + ")";

            // A SharePoint group always gets the group icon and description; unlike the AD path,
            // there is no not-found variant here.
            DxImageAccount.ImageUrl = "/_layouts/spem/assets/images/24/spgroup24.png";
            DxImageAccount.ToolTip = "SharePoint Group";

            DxLabelAccountName.Text = SessionDataObject.AccountName;
            DxLabelAccountDescr.Text = "SharePoint Group";
            DxLabelReportTime.Text = SessionDataObject.ProcessTimeStartDisplay;
            DxLabelProcessTime.Text = SessionDataObject.ProcessTimeDisplay;

            PanelSecurityAccountResults.Visible = false;
            PanelSharePointGroupResults.Visible = true;
        }

        //----------------------------------------------------------------------------------

        private void LoadSelectedSite()
        {
        }

        //----------------------------------------------------------------------------------

        private bool ValidateData()
        {
            // Checks the account name against rules chosen by AccountType, writes the first
            // failing message to DxLabelAccountError, and returns false on failure.
            bool retVal = true;

            if (SessionDataObject.AccountType.Equals(FENSAREX.SharePoint.Core.SPEM.Common.ADMember))
            {
                // The empty check comes before the format check, so an empty name reports "no
                // input" rather than "invalid".
                if (SessionDataObject.AccountName.Length == 0)
                {
                    DxLabelAccountError.Text = Assets.Resources.Global.ADAccountNameNoInputErrorMessage;
                    retVal = false;
                }
                else if (SessionDataObject.AccountName.IndexOf('\\') == -1)
                {
                    DxLabelAccountError.Text = Assets.Resources.Global.ADAccountNameInvalidInputErrorMessage;
                    retVal = false;
                }
            }
            else if (SessionDataObject.AccountType.Equals(FENSAREX.SharePoint.Core.SPEM.Common.SPGroup))
            {
                if (SessionDataObject.AccountName.Length == 0)
                {
                    DxLabelAccountError.Text = Assets.Resources.Global.SPGroupNameNoInputErrorMessage;
                    retVal = false;
                }
                else if (SessionDataObject.AccountName.IndexOfAny(Common.SPGroupNameIllegalChars) > -1)
                {
                    DxLabelAccountError.Text = Common.SPGroupNameIllegalCharsErrorMessage;
                    retVal = false;
                }
            }
            else
            {
                // Any AccountType other than the two known ones throws instead of returning false,
                // so it cannot be passed off as a validation message.
                throw new NotImplementedException(String.Format("ValidateData: unknown AccountType '{0}'", SessionDataObject.AccountType));
            }
            return retVal;
        }

        //----------------------------------------------------------------------------------

        private void ExportReport(ReportExportFormat exportFormat)
        {
            // Dispatches on format: the four single-grid formats go to the grid report generator,
            // ExportAll goes to the FO/PDF path, and anything else throws.
            if (exportFormat == ReportExportFormat.XLS
              || exportFormat == ReportExportFormat.PDF
              || exportFormat == ReportExportFormat.RTF
              || exportFormat == ReportExportFormat.CSV)
            {
                ExportXtraReport(exportFormat);
            }
            else if (exportFormat == ReportExportFormat.ExportAll)
            {
                ExportExportAllReport();
            }
            else
            {
                throw new NotImplementedException(String.Format("Unknown export format '{0}'", exportFormat.ToString()));
            }
        }

        //----------------------------------------------------------------------------------

        private void ExportExportAllReport()
        {
            // The ibex runtime key is set before the FODocument is created and used below.
            Common.SetIbexRuntimeKey();
            // SPSecurity.RunWithElevatedPrivileges runs the delegate under the application pool
            // identity, so the resource read, data fetch and file send all happen with elevated
            // rights.
            Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(delegate() 
            {
                // The XSL is read from a resource embedded in this assembly.
                // GetManifestResourceStream returns null when no resource has that exact name, so
                // the name must match the embedded file.
                using (Stream inputXsl = Assembly.GetExecutingAssembly().GetManifestResourceStream("FENSAREX.SharePoint.WebApp.SPEM.XMLReports.AccountAccess.xsl"))
                using (MemoryStream workStream = new MemoryStream())
                using (MemoryStream ms = new MemoryStream())
                {
                    XmlDocument xmlData = SessionDataObject.GetXmlData(this.CurrentUser);
                    xmlData.Save(workStream);
                    // Saving leaves the stream position at its end; resetting it to 0 lets
                    // generate read the XML from the start instead of reading nothing.
                    workStream.Position = 0;

                    FODocument oFODoc = new FODocument();
                    // Transforms the session XML with the XSL into formatted output written into
                    // ms.
                    oFODoc.generate(workStream, inputXsl, ms, false);

                    string outputFileNameWithoutExtension = Common.GetExportFileNameWithoutExtension(this.CurrentUserFeature.Title);
                    // The file is always sent as PDF, whatever format name led here, with a name
                    // derived from the feature title.
                    Page.SendFileToClient(ReportExportFormat.PDF.ToString(), outputFileNameWithoutExtension, ms);
                }
            });
        }

        //----------------------------------------------------------------------------------

        private void ExportXtraReport(ReportExportFormat exportFormat)
        {
            // Builds a single-grid report. The branches below fill in the report name from the
            // active tab, the title, and the header values before the matching grid is chosen.
            XtraReportGenerator generator = new XtraReportGenerator(exportFormat, this.CurrentUserFeature.Title, String.Empty);
            string accountTypeDisplay = string.Empty;
            string displayName = String.Empty;
            string reportName = null;

            // For AD accounts the display type starts as "Active Directory" and is refined only
            // when AccountSecurityType is ADUser or ADGroup.
            if (SessionDataObject.AccountType == FENSAREX.SharePoint.Core.SPEM.Common.ADMember)
            {
                reportName = this.DxPageControlSecurityAccount.ActiveTabPage.Name;
                generator.ReportTitle = this.DxPageControlSecurityAccount.ActiveTabPage.Text;
                accountTypeDisplay = "Active Directory";

                if (SessionDataObject.AccountSecurityType == FENSAREX.SharePoint.Core.SPEM.Common.ADUser)
                {
                    // For an AD user, the display name is looked up by filtering distinct users on
                    // the account name. Duplicates are cleaned first, and the value at column
                    // index 6 of the first row is used; with no match it stays empty.
                    DataTable allUsersDistinctDataTable = CurrentAppManager.DatabaseManager.GetDatabaseDistinctUsers(SessionDataObject.AccountName, String.Empty, String.Empty, null);

                    if (allUsersDistinctDataTable.Rows.Count > 0)
                    {
                        DataTable cleanedDataTable = DatabaseManager.CleanDuplicateUsersDataTable(allUsersDistinctDataTable);
                        displayName = cleanedDataTable.Rows[0][6].ToString();
                    }

                    accountTypeDisplay = "Active Directory User";
                }
                else if (SessionDataObject.AccountSecurityType == FENSAREX.SharePoint.Core.SPEM.Common.ADGroup)
                {
                    accountTypeDisplay = "Active Directory Group";
                }
            }
            else if (SessionDataObject.AccountType == FENSAREX.SharePoint.Core.SPEM.Common.SPGroup)
            {
                reportName = this.DxPageControlSharePointGroup.ActiveTabPage.Name;
                generator.ReportTitle = this.DxPageControlSharePointGroup.ActiveTabPage.Text;
                accountTypeDisplay = "SharePoint Group";
            }
            else
            {
                throw new NotImplementedException(String.Format("ExportReport: unknown AccountType '{0}'", SessionDataObject.AccountType));              
            }

            // Header entries are added in display order: account type, name, an optional display
            // name, then scope.
            generator.CenterHeaderData.Add("Account Type:", accountTypeDisplay);
            generator.CenterHeaderData.Add("Account Name:", SessionDataObject.AccountName);

            // The display name row is added only when the AD user lookup found one; groups and
            // unmatched users omit it.
            if (!displayName.IsNullOrEmpty())
            {
                generator.CenterHeaderData.Add("Display Name:", displayName);
            }

            // Scope text comes from the processed options, so it describes the sites that were
            // actually selected.
            generator.CenterHeaderData.Add("Scope:", SessionDataObject.ProcessOptions.GetSiteScopeTextElement());

            // In export-only runs, no tab has been chosen on screen, so the name and title saved
            // with the schedule take precedence; the tab values remain only when the stored ones
            // are null.
            if (ExportOnly)
            {
                reportName = SessionDataObject.ReportName ?? reportName;
                generator.ReportTitle = SessionDataObject.ReportTitle ?? generator.ReportTitle;
            }

            // The report name must match one of the tab page names exactly. Each case picks that
            // tab's grid and hides its image-URL columns, which hold icon paths rather than data.
            switch (reportName)
            {
                case "TabPageAccountADMembers":
                    generator.SetExportGridView(DxGridViewAccountADMembers);
                    generator.HiddenGridViewColumnNames.Add("AccountIconUrl");
                    break;
                case "TabPageAccountSPGroupPermissions":
                    generator.SetExportGridView(DxGridViewAccountSPGroupPermissions);
                    generator.HiddenGridViewColumnNames.Add("WebImageUrl");
                    generator.HiddenGridViewColumnNames.Add("GroupImageUrl");
                    generator.HiddenGridViewColumnNames.Add("UserImageUrl");
                    generator.HiddenGridViewColumnNames.Add("RoleImageUrl");
                    break;
                case "TabPageAccountDirectPermissions":
                    generator.SetExportGridView(DxGridViewAccountDirectPermissions);
                    generator.HiddenGridViewColumnNames.Add("WebImageUrl");
                    generator.HiddenGridViewColumnNames.Add("UserImageUrl");
                    generator.HiddenGridViewColumnNames.Add("RoleImageUrl");
                    break;
                case "TabPageSPGroupMembers":
                    generator.SetExportGridView(DxGridViewSPGroupMembers);
                    generator.HiddenGridViewColumnNames.Add("WebImageUrl");
                    generator.HiddenGridViewColumnNames.Add("UserImageUrl");
                    break;
                case "TabPageSPGroupPermissions":
                    generator.SetExportGridView(DxGridViewSPGroupPermissions);
                    generator.HiddenGridViewColumnNames.Add("WebImageUrl");
                    generator.HiddenGridViewColumnNames.Add("RoleImageUrl");
                    break;
                default:
                    // An unrecognised tab name, including null, throws rather than exporting the
                    // wrong grid.
                    throw new NotImplementedException(String.Format("ExportReport: unknown reportName '{0}'", reportName));
            }

            // Generate runs only after a grid has been set, because every other path in the switch
            // throws.
            generator.Generate();
        }

        #endregion
        
        //----------------------------------------------------------------------------------

        #region Callbacks

        protected void DxCallbackPanelUserSearch_Callback(object sender, CallbackEventArgsBase e)
        {
            // Searches distinct users by any combination of login, title and email. At least one
            // filter must be non-empty, or the search is refused with an error message.
            string loginNameFilter = DxTextUserSearchLogin.Text;
            string titleFilter = DxTextUserSearchTitle.Text;
            string emailFilter = DxTextUserSearchEmail.Text;

            if (loginNameFilter.Length == 0 && titleFilter.Length == 0 && emailFilter.Length == 0)
            {
                DxLabelUserSearchError.Text = Assets.Resources.Global.ADUserSearchMultiFieldNoInputErrorMessage;
                return;
            }

            // The raw results are de-duplicated before counting, so the limit below applies to
            // unique users.
            DataTable searchResults = CurrentAppManager.DatabaseManager.GetDatabaseDistinctUsers(loginNameFilter, titleFilter, emailFilter, null);
            DataTable cleanedResults = DatabaseManager.CleanDuplicateUsersDataTable(searchResults);

            // More than 1000 cleaned rows stops the search before binding: 1000 rows are shown,
            // but 1001 produce the too-many-results message.
            if (cleanedResults.Rows.Count > 1000)
            {
                DxLabelUserSearchError.Text = Assets.Resources.Global.ADUserSearchTooManyResultsErrorMessage;
                return;
            }

            DxListBoxSearchResults.DataSource = cleanedResults;
            DxListBoxSearchResults.DataBindItems();

            // Zero results still bind, which empties the list, and then the not-found message is
            // set.
            if (cleanedResults.Rows.Count == 0)
            {
                DxLabelUserSearchError.Text = Assets.Resources.Global.ADUserSearchUserNotFoundErrorMessage;
            }
        }

        //----------------------------------------------------------------------------------        

        protected void DxCallbackPanelSPGroupSearch_Callback(object sender, CallbackEventArgsBase e)
        {
            // Group search needs a non-empty name; otherwise the error is shown and no query runs.
            string groupName = DxTextSPGroupSearchName.Text;

            if (groupName.Length == 0)
            {
                DxLabelSPGroupSearchError.Text = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.AccountAccess.SPGroupSearchNoInputErrorMessage;
                return;
            }

            // Matches are de-duplicated and then capped at 1000, the same as the user search.
            DataTable searchResults = CurrentAppManager.DatabaseManager.SearchSharePointGroups(groupName);
            DataTable cleanedResults = DatabaseManager.CleanDuplicateSharePointGroupsDataTable(searchResults);

            if (cleanedResults.Rows.Count > 1000)
            {
                DxLabelSPGroupSearchError.Text = Assets.Resources.Global.SPUserSearchTooManyResultsErrorMessage;
                return;
            }

            // Unlike the user search, zero groups bind an empty list without any not-found
            // message.
            DxListBoxSPGroupSearchResults.DataSource = cleanedResults;
            DxListBoxSPGroupSearchResults.DataBindItems();
        }

        #endregion

        //----------------------------------------------------------------------------------

        #region Events

        protected void DxButtonRun_Click(object sender, EventArgs e)
        {
            // Both error labels are cleared first, so messages from an earlier attempt do not stay
            // after a successful run.
            DxLabelAccountError.Text = string.Empty;
            DxLabelSitesError.Text = String.Empty;

            // The inputs are copied into the session object before validation, because
            // ValidateData reads AccountName and AccountType from it rather than from the
            // controls.
            SessionDataObject.AccountName = DxTextAccountName.Text;
            SessionDataObject.AccountType = DxListAccount.SelectedItem.Value.ToString();
            // The tree view's selection becomes the processing options; HasItems is checked below
            // only after the account has validated.
            SessionDataObject.ProcessOptions = DxTreeViewMain.GetProcessOptions();

            // On any validation failure, the tree view is reset and nothing is processed.
            if (!ValidateData())
            {
                DxTreeViewMain.ResetTreeView();
                return;
            }

            // A run with no selected sites or objects is refused with the sites error.
            if (SessionDataObject.ProcessOptions.HasItems == false)
            {
                DxLabelSitesError.Text = Assets.Resources.Global.ReportObjectSelectionErrorMessage;
                DxTreeViewMain.ResetTreeView();
                return;
            }

            // The leading HTML is stored on the session object and then passed to the long-running
            // operation together with the trailing HTML.
            SessionDataObject.ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(this.CurrentUserFeature.Title);

            // Processing runs inside DoLongRunningOperation with the feature URL. The delegate
            // saves the processed object, so the next load's GetSessionData reads the finished
            // results and BasePageLoad shows the report.
            DoLongRunningOperation(SessionDataObject.ProcessLeadingHtml, SessionDataObject.ProcessTrailingHtml, this.CurrentUserFeature.Url, true, delegate()
            {
                SessionDataObject.Process(CurrentUserFeature, CurrentSecurityManager, CurrentAppManager);
                SaveSessionState(SessionDataObject);
            });
        }

        //----------------------------------------------------------------------------------

        protected void DxButtonCancel_Click(object sender, EventArgs e)
        {
            // Leaves the page without clearing the session, unlike the menu's Cancel item.
            RedirectToUrl("Default.aspx");
        }

        //----------------------------------------------------------------------------------

        protected void DxMenuMain_ItemClick(object source, DevExpress.Web.ASPxMenu.MenuItemEventArgs e)
        {
            // exportFormat is assigned on every path that reaches ExportReport, because all other
            // cases return or throw.
            ReportExportFormat exportFormat;
            switch (e.Item.Name)
            {
                case "New":
                    // "New" clears the session before redirecting to the feature URL, so the next
                    // load creates an empty object and shows the wizard.
                    ClearSessionState();
                    Response.Redirect(CurrentUserFeature.Url);
                    return;
                case "Cancel":
                    // "Cancel" also clears the session before leaving, so the finished report is
                    // not shown on return.
                    ClearSessionState();
                    RedirectToUrl("Default.aspx");
                    return;
                case "ExportCSV":
                case "ExportPDF":
                case "ExportRTF":
                case "ExportXLS":
                case "ExportAll":
                    // A nested switch maps each export item name to its format; its default case
                    // cannot be reached from the outer cases listed above.
                    switch (e.Item.Name)
                    {
                        case "ExportCSV": exportFormat = ReportExportFormat.CSV; break;
                        case "ExportPDF": exportFormat = ReportExportFormat.PDF; break;
                        case "ExportRTF": exportFormat = ReportExportFormat.RTF; break;
                        case "ExportXLS": exportFormat = ReportExportFormat.XLS; break;
                        case "ExportAll": exportFormat = ReportExportFormat.ExportAll; break;
                        default: throw new ArgumentException("The toolbar button is unknown.");
                    }
                    break;
                default:
                    throw new ArgumentException("The toolbar button is unknown.");
            }

            // Exports using the current session and the active tab of whichever results view is
            // visible.
            ExportReport(exportFormat);
        }

        //----------------------------------------------------------------------------------

        protected void DxButtonScheduleSave_Click(object sender, EventArgs e)
        {            
            // Stores the active tab's name and title in the session, so an export-only run of this
            // schedule picks the same grid and title in ExportXtraReport.
            if (SessionDataObject.AccountType == FENSAREX.SharePoint.Core.SPEM.Common.ADMember)
            {
                SessionDataObject.ReportName = this.DxPageControlSecurityAccount.ActiveTabPage.Name;
                SessionDataObject.ReportTitle = this.DxPageControlSecurityAccount.ActiveTabPage.Text;
            }
            else if (SessionDataObject.AccountType == FENSAREX.SharePoint.Core.SPEM.Common.SPGroup)
            {
                SessionDataObject.ReportName = this.DxPageControlSharePointGroup.ActiveTabPage.Name;
                SessionDataObject.ReportTitle = this.DxPageControlSharePointGroup.ActiveTabPage.Text;
            }

            // The session is saved before the schedule session is created from it, so it already
            // holds the report name and title.
            SaveSessionState(SessionDataObject);

            // The returned ID links the schedule to its stored report session through
            // ReportSessionId below.
            int reportSessionID = Process.CreateScheduleSessionFromExistingSession(this.CurrentUser.Login);

            // The timing settings come from the scheduler control; the destination is read from
            // the same control.
            ScheduleBase schedule = this.CtrlFeatureSchedulerMain.GetSchedule();



            ExtendedFeatureSchedule featureSchedule = new ExtendedFeatureSchedule();
            featureSchedule.DestinationAddress = this.CtrlFeatureSchedulerMain.Destination;
            featureSchedule.FeatureId = this.CurrentUserFeature.FeatureID;
            featureSchedule.Owner = this.CurrentUser.Login;
            featureSchedule.ReportSessionId = reportSessionID;
            featureSchedule.Schedule = schedule;

            // The format is set to ExportAll only for a schedule-all request; the hidden field is
            // null-checked first, and otherwise the format is left as the object's default.
            if (DxScheduleExportTypeHiddenField.Get("ScheduleType") != null && DxScheduleExportTypeHiddenField.Get("ScheduleType").ToString() == "ScheduleAll")
            {
                featureSchedule.ReportFormat = ReportExportFormat.ExportAll;
            }

            // The destination type follows the control's flag: email when it is set, otherwise a
            // document library.
            if (this.CtrlFeatureSchedulerMain.IsDestinationEmail == true)
            {
                featureSchedule.DestinationType = FeatureScheduleDestinationType.Email;
            }
            else
            {
                featureSchedule.DestinationType = FeatureScheduleDestinationType.DocumentLibrary;
            }

            // Once the schedule is saved, the popup is told not to reopen on the next render.
            Process.SaveFeatureSchedule(featureSchedule);

            this.DxPopupWindowSchedule.ShowOnPageLoad = false;
        }

        //----------------------------------------------------------------------------------

        protected void DxPopupWindowSchedule_WindowCallback(object source, PopupWindowCallbackArgs e)
        {
            // Each popup callback re-initialises the scheduler from the current user, the feature,
            // and the visible tab.
            this.InitScheduleProps();
        }

        #endregion
    }
}
