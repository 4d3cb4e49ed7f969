/*
 * Runs a four-step wizard that finds user accounts matching login, name and email filters in the
 * selected SharePoint content, analyzes them, and removes the chosen ones from every farm site
 * collection. All wizard state lives in one AccountCleanerData object. It is stored per user and
 * page through the SPEM database manager, reloaded at the start of every request, and saved after
 * each change that must survive a redirect. Step 1 queries distinct users, step 2 starts the
 * analysis, step 3 starts the removal, and step 4 shows the removal results. Long work runs inside
 * DoLongRunningOperation. On a non-postback request, the Running and RunningRemove flags send the
 * page back into the matching operation before the stored wizard step is considered.
 */
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Controls;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Session;
using FENSAREX.SharePoint.WebApp.SPEM.XtraReports;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxMenu;
using DevExpress.Web.ASPxTreeView;
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using AccountCleanerResources = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.AccountCleaner;
using GlobalResources = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.Global;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    /// <summary>
    /// Wizard page whose steps are four panels; exactly one panel is made visible by whichever
    /// SetupStepN method ran last.
    /// </summary>
    public class AccountCleaner : FeatureBasePage
    {
        protected System.Web.UI.WebControls.Panel PanelStep1Wizard;
        protected ASPxLabel DxLabelStep1MainTitle;
        protected ASPxLabel DxLabelStep1MainName;
        protected ASPxLabel DxLabelStep1SubTitle;
        protected ASPxLabel DxLabelStep1SubName;
        protected ASPxLabel DxLabelLoginName;
        protected ASPxTextBox DxTextLoginName;
        protected ASPxLabel DxLabelDisplayName;
        protected ASPxTextBox DxTextDisplayName;
        protected ASPxLabel DxLabelEmailAddress;
        protected ASPxTextBox DxTextEmailAddress;
        protected ASPxLabel DxLabelStep1FilterPropertiesError;
        protected System.Web.UI.WebControls.CheckBox CheckDeleted;
        protected System.Web.UI.WebControls.CheckBox CheckDisabled;
        protected ASPxLabel DxLabelStep1SettingsError;
        protected ASPxLabel DxLabelSiteCollections;
        protected ASPxTreeView DxTreeViewMain;
        protected ASPxLabel DxLabelStep1SitesError;
        protected ASPxButton DxButtonStep1Cancel;
        protected ASPxButton DxButtonStep1Next;
        protected System.Web.UI.WebControls.Panel PanelStep2Wizard;
        protected ASPxLabel DxLabelStep2MainTitle;
        protected ASPxLabel DxLabelStep2MainName;
        protected ASPxLabel DxLabelStep2SubTitle;
        protected ASPxLabel DxLabelStep2SubName;
        protected System.Web.UI.WebControls.Panel PanelInnerStep2Wizard;
        protected ASPxMenu DxMenuStep2Main;
        protected ASPxGridView DxGridViewStep2;
        protected ASPxButton DxButtonStep2Cancel;
        protected ASPxButton DxButtonStep2Previous;
        protected ASPxButton DxButtonStep2Next;
        protected System.Web.UI.WebControls.Panel PanelStep3Wizard;
        protected ASPxLabel DxLabelStep3MainTitle;
        protected ASPxLabel DxLabelStep3MainName;
        protected ASPxLabel DxLabelStep3SubTitle;
        protected ASPxLabel DxLabelStep3SubName;
        protected System.Web.UI.WebControls.Panel PanelInnerStep3Wizard;
        protected ASPxMenu DxMenuStep3Main;
        protected ASPxGridView DxGridViewStep3;
        protected System.Web.UI.WebControls.Label LabelWizardSummaryCount;
        protected ASPxButton DxButtonPreProcessCancel;
        protected ASPxButton DxButtonStepPreProcessPrevious;
        protected ASPxButton DxButtonStepPreProcessRun;
        protected System.Web.UI.WebControls.Panel PanelStep4Wizard;
        protected ASPxLabel DxLabelStep4MainTitle;
        protected ASPxLabel DxLabelStep4MainName;
        protected ASPxLabel DxLabelStep4SubTitle;
        protected ASPxLabel DxLabelStep4SubName;
        protected ASPxMenu DxMenuResultsMain;
        protected ASPxGridView DxGridViewResults;
        protected ASPxButton DxButtonPostProcessNew;
        protected ASPxButton DxButtonPostProcessExit;

        /// <summary>
        /// Also used as the root element name of the audit XML created when the analysis starts.
        /// </summary>
        public override string FeatureKey { get { return "AccountCleaner"; } }
        public AccountCleaner() : base(true, true, false) { }
        
        /// <summary>
        /// Backing field filled at the start of every BasePageLoad; it is null before that, so no
        /// member that reads SessionDataObject may run earlier.
        /// </summary>
        AccountCleanerData propSessionDataObject;
        protected internal AccountCleanerData SessionDataObject { get { return propSessionDataObject; } }
        
        /// <summary>
        /// Reloads session state, then either routes a fresh request to the right step or rebinds
        /// the active grid on a postback.
        /// </summary>
        public override void BasePageLoad()
        {
            propSessionDataObject = GetSessionData();
            
            // Order matters: a pending analysis or removal is resumed first, even if WizardStep
            // holds another value, and any unknown step falls back to step 1.
            if (!IsPostBack)
            {
                if (SessionDataObject.Running) RunningProcessAnalyze();
                else if (SessionDataObject.RunningRemove) RunningProcessRemove();
                else if (SessionDataObject.WizardStep == 2) SetupStep2();
                else if (SessionDataObject.WizardStep == 3) SetupStep3();
                else if (SessionDataObject.WizardStep == 4) SetupStep4();
                else SetupStep1();
            }
            else
            {
                // On postbacks the grids lose their data source, so the table for the current step
                // is bound again before grid paging, sorting or export handlers use it; steps 1
                // and others need no rebinding.
                switch (SessionDataObject.WizardStep)
                {
                    case 2:
                        DxGridViewStep2.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
                        DxGridViewStep2.DataSource = SessionDataObject.CurrentDataTable;
                        DxGridViewStep2.DataBind();
                        break;
                    case 3:
                        DxGridViewStep3.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
                        DxGridViewStep3.DataSource = SessionDataObject.ErrorDataTable;
                        DxGridViewStep3.DataBind();
                        break;
                    case 4:
                        DxGridViewResults.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
                        DxGridViewResults.DataSource = SessionDataObject.ResultsDataTable;
                        DxGridViewResults.DataBind();
                        break;
                    default: break;
                }
            }
        }
        /// <summary>
        /// Never returns null: a missing entry, an entry of another type, or any exception while
        /// reading all lead to a new AccountCleanerData that is stored at once under the same key.
        /// </summary>
        private AccountCleanerData GetSessionData()
        {
            AccountCleanerData reportData = null;
            
            try
            {
                // The key is the current user's login plus the page's ToString() text, so each
                // user keeps separate wizard state for this page.
                Object sessionData = CurrentAppManager.SPEMDatabaseManager.GetSessionData(CurrentUser.Login, this.Page.ToString());
                if (sessionData == null)
                {
                    reportData = new AccountCleanerData();
                    CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, this.Page.ToString(), reportData);
                }
                else if (sessionData is AccountCleanerData)
                    reportData = ((AccountCleanerData)sessionData);
                else
                {
                    reportData = new AccountCleanerData();
                    CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, this.Page.ToString(), reportData);
                }
                
                return reportData;
            }
            catch
            {
                // An exception thrown by UpdateSession inside this catch is not caught and reaches
                // the caller.
                reportData = new AccountCleanerData();
                CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, this.Page.ToString(), reportData);
                return reportData;
            }
        }
        /// <summary>
        /// Runs the analysis over the accounts gathered in step 1 as one long operation, then moves
        /// the wizard to step 3 and persists it.
        /// </summary>
        private void RunningProcessAnalyze()
        {
            SessionDataObject.ProcessLeadingHtml = Common.GetCustomRequestIsBeingProcessedMessage(string.Format(
                AccountCleanerResources.ProcessLeadingHtmlMessage, CurrentUserFeature.Title));

            // The progress text is the percent-completed HTML followed by the trailing HTML, both
            // taken from the session object.
            DoLongRunningOperation(SessionDataObject.ProcessLeadingHtml, SessionDataObject.PctCompletedHtml +
                SessionDataObject.ProcessTrailingHtml, CurrentUserFeature.Url, false, () =>
                {
                    // When the analysis finishes, Completed is set and the step changes to 3
                    // before saving, so a later non-postback load shows the step 3 panel instead
                    // of starting again.
                    SessionDataObject.Process(CurrentSecurityManager, CurrentAppManager, null);
                    SessionDataObject.Completed = true;
                    SessionDataObject.WizardStep = 3;
                    SaveSessionState(SessionDataObject);
                });
        }
        /// <summary>
        /// Handles one site collection row per call, at CurrentWebDataRowIndex. While RunningRemove
        /// stays true, BasePageLoad calls this again on each non-postback request, which processes
        /// the next row.
        /// </summary>
        private void RunningProcessRemove()
        {
            SessionDataObject.ProcessLeadingHtml = Common.GetCustomRequestIsBeingProcessedMessage(string.Format(
                AccountCleanerResources.ProcessLeadingHtmlMessage, CurrentUserFeature.Title));

            DoLongRunningOperation(SessionDataObject.ProcessLeadingHtml, SessionDataObject.PctCompletedHtml +
                SessionDataObject.ProcessTrailingHtml, CurrentUserFeature.Url, true, () =>
                {
                    // Only rows of the step 3 table whose Active column is true are removed; a
                    // missing Active value counts as false.
                    List<string> users = new List<string>(0);
                    foreach (DataRow currentRow in SessionDataObject.ErrorDataTable.Rows)
                    {
                        bool active = currentRow.GetBoolValue("Active", false);
                        string login = currentRow.GetStringValue("UserLogin");
                        if (active) users.Add(login);
                    }
                    
                    // The index starts at 0 in DxButtonStepPreProcessRun_Click and goes up by one
                    // per call.
                    DataRow webRow = SessionDataObject.SitesDataTable.Rows[SessionDataObject.CurrentWebDataRowIndex];
                    Guid siteGuid = webRow.GetGuidValue("SiteGuid");
                    Guid webGuid = webRow.GetGuidValue("WebGuid");
                    
                    Microsoft.SharePoint.SPWeb spWeb = CurrentAppManager.GetCacheWeb(siteGuid, webGuid);
                    String webImageUrl = CurrentAppManager.GetSiteIcon(spWeb);
                    
                    // If the web cannot be loaded, no user is touched and no result row is added,
                    // but the index still advances past that site collection.
                    if (spWeb != null)
                    {
                        foreach (String user  in users)
                        {
                            String result = string.Empty;
                            String message = string.Empty;
                        
                            try
                            {
                                // A user whose lookup returns null on this site collection adds no
                                // result row.
                                Microsoft.SharePoint.SPUser spUser = spWeb.GetSiteUser(user);
                                if (spUser != null)
                                {
                                    // Name, email and group flag are read before removal, because
                                    // the results row is written after the user is gone.
                                    string userDisplayName = spUser.Name;
                                    string userEmail = spUser.Email;
                                    bool userIsGroup = spUser.IsDomainGroup;
                                
                                    // SharePoint rejects changes made during a GET request unless
                                    // unsafe updates are allowed, and this code runs during a
                                    // redirected GET.
                                    spWeb.AllowUnsafeUpdates = true;
                                    spWeb.SiteUsers.Remove(user);
                                    spWeb.Update();
                                
                                    result = "Completed";
                                    message = "User revoked from site collection.";
                                
                                    SessionDataObject.AddResultsDataRow(siteGuid, webGuid, spWeb.Title, 
                                        spWeb.Url, webImageUrl, user, userDisplayName, userEmail, userIsGroup, result, message);
                                }
                            }
                            catch (Exception ex)
                            {
                                result = "Error";
                                message = ex.Message;
                                
                                SessionDataObject.AddResultsDataRow(siteGuid, webGuid, spWeb.Title,
                                    spWeb.Url, webImageUrl, user, string.Empty, string.Empty, false, result, message);
                            }
                        }
                    }
                    
                    // CurrentProcessCount starts at 1, so after three site collections it reads 4
                    // while the index reads 3.
                    SessionDataObject.CurrentWebDataRowIndex = SessionDataObject.CurrentWebDataRowIndex + 1;
                    SessionDataObject.CurrentProcessCount = SessionDataObject.CurrentProcessCount + 1;
                    
                    // Once the index passes the last row, removal stops and step 4 is shown on the
                    // next load; the state is saved either way so progress survives the request.
                    if (SessionDataObject.CurrentWebDataRowIndex >= SessionDataObject.SitesDataTable.Rows.Count)
                    {
                        SessionDataObject.RunningRemove = false;
                        SessionDataObject.WizardStep = 4;
                    }
                    
                    SaveSessionState(SessionDataObject);
                });
        }
        
        /// <summary>
        /// Shows the filter and settings panel; the filter controls keep whatever values they
        /// already hold.
        /// </summary>
        private void SetupStep1()
        {
            SessionDataObject.WizardStep = 1;
            DxLabelStep1MainTitle.Text = "Filter & Settings Selection";
            
            PanelStep1Wizard.Visible = true;
            PanelStep2Wizard.Visible = false;
            PanelStep3Wizard.Visible = false;
            PanelStep4Wizard.Visible = false;
        }
        /// <summary>
        /// Binds the users found in step 1 and shows the row count with group separators, for
        /// example 1234 becomes "1,234" under an English culture.
        /// </summary>
        private void SetupStep2()
        {
            SessionDataObject.WizardStep = 2;
            DxLabelStep2MainTitle.Text = "Select Users or Groups";
            
            DxGridViewStep2.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewStep2.DataSource = SessionDataObject.CurrentDataTable;
            DxGridViewStep2.DataBind();
            DxGridViewStep2.SettingsText.Title = "Users or Groups to Analyze (" +
                SessionDataObject.CurrentDataTable.Rows.Count.ToString("N0") + ")";
            
            // The analysis cannot start from an empty list.
            if (SessionDataObject.CurrentDataTable.Rows.Count > 0)
                DxButtonStep2Next.Enabled = true;
            else
                DxButtonStep2Next.Enabled = false;
            
            PanelStep1Wizard.Visible = false;
            PanelStep2Wizard.Visible = true;
            PanelStep3Wizard.Visible = false;
            PanelStep4Wizard.Visible = false;
        }
        /// <summary>
        /// Shows the accounts flagged by the analysis; the Run button is enabled only when at least
        /// one row exists.
        /// </summary>
        private void SetupStep3()
        {
            SessionDataObject.WizardStep = 3;
            DxLabelStep3MainTitle.Text = "Accounts Found";
            
            DxGridViewStep3.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewStep3.DataSource = SessionDataObject.ErrorDataTable;
            DxGridViewStep3.DataBind();
            
            if (SessionDataObject.ErrorDataTable.Rows.Count == 0)
            {
                DxGridViewStep3.SettingsText.Title = "Total Errors Found: 0";
                DxButtonStepPreProcessRun.Enabled = false;
            }
            else
            {
                DxGridViewStep3.SettingsText.Title = "Total Errors Found: " +
                    SessionDataObject.ErrorDataTable.Rows.Count.ToString("N0");
                DxButtonStepPreProcessRun.Enabled = true;
            }
            
            PanelStep1Wizard.Visible = false;
            PanelStep2Wizard.Visible = false;
            PanelStep3Wizard.Visible = true;
            PanelStep4Wizard.Visible = false;
        }
        /// <summary>
        /// Shows the results table from the removal pass; its count includes both Completed and
        /// Error rows.
        /// </summary>
        private void SetupStep4()
        {
            SessionDataObject.WizardStep = 4;
            DxLabelStep4MainTitle.Text = "Post-Process Summary";
            
            DxGridViewResults.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewResults.DataSource = SessionDataObject.ResultsDataTable;
            DxGridViewResults.DataBind();
            DxGridViewResults.SettingsText.Title = "Sites Users Revoked From (" +
                SessionDataObject.ResultsDataTable.Rows.Count.ToString("N0") + ")";
            
            PanelStep1Wizard.Visible = false;
            PanelStep2Wizard.Visible = false;
            PanelStep3Wizard.Visible = false;
            PanelStep4Wizard.Visible = true;
        }
        
        protected void DxButtonStep1Cancel_Click(object sender, EventArgs e)
        { RedirectToUrl("Default.aspx"); }
        /// <summary>
        /// Copies the step 1 inputs into session state, validates them, then queries matching users
        /// as a long operation and moves to step 2.
        /// </summary>
        protected void DxButtonStep1Next_Click(object sender, EventArgs e)
        {
            SessionDataObject.AccountLogin = DxTextLoginName.Text;
            SessionDataObject.AccountName = DxTextDisplayName.Text;
            SessionDataObject.AccountEmail = DxTextEmailAddress.Text;
            
            SessionDataObject.CheckDeleted = CheckDeleted.Checked;
            SessionDataObject.CheckDisabled = CheckDisabled.Checked;
            SessionDataObject.ProcessOptions = DxTreeViewMain.GetProcessOptions();
            
            // At least one of the two checkboxes must be ticked, and the tree must have a
            // selection; either error keeps the wizard on step 1 and resets the tree.
            if (!SessionDataObject.CheckDeleted && !SessionDataObject.CheckDisabled)
            {
                DxLabelStep1SettingsError.Text = AccountCleanerResources.DeletedDisabledNoInputErrorMessage;
                DxTreeViewMain.ResetTreeView();
            }
            else if (!SessionDataObject.ProcessOptions.HasItems)
            {
                DxLabelStep1SitesError.Text = GlobalResources.ReportObjectSelectionErrorMessage;
                DxTreeViewMain.ResetTreeView();
            }
            else
            {
                SessionDataObject.ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(CurrentUserFeature.Title);
            
                DoLongRunningOperation(SessionDataObject.ProcessLeadingHtml, SessionDataObject.ProcessTrailingHtml, CurrentUserFeature.Url, false, () =>
                {
                    // The GUID lists are built from the tree selection before the database query,
                    // which filters by ProcessOptions.
                    SessionDataObject.ProcessOptions.CreateGuidLists(CurrentUserFeature, CurrentAppManager);
                    SessionDataObject.CurrentDataTable = CurrentAppManager.DatabaseManager.GetDatabaseDistinctUsers(
                        SessionDataObject.AccountLogin, SessionDataObject.AccountName, SessionDataObject.AccountEmail, SessionDataObject.ProcessOptions);
                    SessionDataObject.VerifyDataTable();
                    SessionDataObject.CleanDataTable();
                    // Sort field and direction are assigned first; the table is then replaced by
                    // its sorted copy built from CurrentSortExpression.
                    SessionDataObject.CurrentSortField = "UserLogin";
                    SessionDataObject.CurrentSortDirection = "ASC";
                    SessionDataObject.CurrentDataTable = SessionDataObject.CurrentDataTable.SortDataTable(SessionDataObject.CurrentSortExpression);
                    SessionDataObject.CreateErrorDataTable();
                    // Step 2 is set and saved inside the operation, so the page reload that
                    // follows shows the user list.
                    SessionDataObject.WizardStep = 2;
                    SaveSessionState(SessionDataObject);
                });
            }
        }
        
        /// <summary>
        /// Maps the clicked menu item to an export format; any other item name throws
        /// NotSupportedException. The user image URL column is left out of the export.
        /// </summary>
        protected void DxMenuStep2Main_ItemClick(Object source, MenuItemEventArgs e)
        {
            ReportExportFormat exportFormat;
        
            switch (e.Item.Name)
            {
                case "ExportCSV": exportFormat = ReportExportFormat.CSV; break;
                case "ExportPDF": exportFormat = ReportExportFormat.PDF; break;
                case "ExportRTF": exportFormat = ReportExportFormat.RTF; break;
                case "ExportXLS": exportFormat = ReportExportFormat.XLS; break;
                default: throw new NotSupportedException();
            }
        
            List<String> hiddenColumnNames = new List<String>();
            hiddenColumnNames.Add("UserImageUrl");
        
            ExportXtraReport(exportFormat, DxGridViewStep2, "Accounts To Analyze", hiddenColumnNames);
        }
        protected void DxButtonStep2Cancel_Click(object sender, EventArgs e)
        { RedirectToUrl("Default.aspx"); }
        protected void DxButtonStep2Previous_Click(object sender, EventArgs e)
        { SetupStep1(); }
        /// <summary>
        /// Resets the audit XML to an empty root element named after FeatureKey, sets the total to
        /// the user count, marks the analysis as running, and starts it in this same request.
        /// </summary>
        protected void DxButtonStep2Next_Click(object sender, EventArgs e)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement node = doc.CreateElement(this.FeatureKey);
            doc.AppendChild(node);
            SessionDataObject.XmlAuditDocument = doc.OuterXml;
            
            SessionDataObject.TotalProcessCount = SessionDataObject.CurrentDataTable.Rows.Count;
            SessionDataObject.Running = true;
            
            // The threshold uses integer division, with a divisor raised in steps of 10 while the
            // quotient exceeds 100. For 5000 rows the quotient goes 500, 250, 166, 125, 100. The
            // loop stops at or below 100, and the next check raises anything lower to 100, so the
            // stored value is 100.
            Int32 segment = 10;
            SessionDataObject.ThresholdProcessCount = SessionDataObject.TotalProcessCount / segment;
            while (SessionDataObject.ThresholdProcessCount > 100)
            {
                segment += 10;
                SessionDataObject.ThresholdProcessCount = SessionDataObject.TotalProcessCount / segment;
            }
            
            if (SessionDataObject.ThresholdProcessCount < 100)
                SessionDataObject.ThresholdProcessCount = 100;
            
            RunningProcessAnalyze();
        }
        
        /// <summary>
        /// Same format mapping as the step 2 menu, applied to the step 3 grid.
        /// </summary>
        protected void DxMenuStep3Main_ItemClick(Object source, MenuItemEventArgs e)
        {
            ReportExportFormat exportFormat;
        
            switch (e.Item.Name)
            {
                case "ExportCSV": exportFormat = ReportExportFormat.CSV; break;
                case "ExportPDF": exportFormat = ReportExportFormat.PDF; break;
                case "ExportRTF": exportFormat = ReportExportFormat.RTF; break;
                case "ExportXLS": exportFormat = ReportExportFormat.XLS; break;
                default: throw new NotSupportedException();
            }
            
            List<String> hiddenColumnNames = new List<String>();
            hiddenColumnNames.Add("UserImageUrl");
        
            ExportXtraReport(exportFormat, DxGridViewStep3, "Accounts With Errors", hiddenColumnNames);
        }
        protected void DxButtonPreProcessCancel_Click(object sender, EventArgs e)
        { RedirectToUrl("Default.aspx"); }
        /// <summary>
        /// Saving here stores WizardStep 2, so a later reload also shows the user list.
        /// </summary>
        protected void DxButtonStepPreProcessPrevious_Click(object sender, EventArgs e)
        { SetupStep2(); SaveSessionState(SessionDataObject); }
        /// <summary>
        /// Prepares the removal pass over all farm site collections and starts it through a
        /// redirect, not inline.
        /// </summary>
        protected void DxButtonStepPreProcessRun_Click(object sender, EventArgs e)
        {
            SessionDataObject.CurrentWebDataRowIndex = 0;
            SessionDataObject.RunningRemove = true;
            SessionDataObject.CreateResultsDataTable();

            SessionDataObject.SitesDataTable = CurrentAppManager.DatabaseManager.GetFarmSiteCollectionsAll();
            // The counter starts at 1 while the total equals the site collection count, and
            // RunningProcessRemove increases it once per row.
            SessionDataObject.CurrentProcessCount = 1;
            SessionDataObject.TotalProcessCount = SessionDataObject.SitesDataTable.Rows.Count;

            // Adds an empty WebImageUrl column to the loaded sites table.
            SessionDataObject.SitesDataTable.Columns.Add("WebImageUrl", typeof(String));
            
            // State must be saved before Redirect with endResponse true, because that call ends
            // the request. The following GET reaches BasePageLoad, sees RunningRemove and calls
            // RunningProcessRemove.
            SaveSessionState(SessionDataObject);
            Response.Redirect(CurrentUserFeature.Url, true);
        }
        
        /// <summary>
        /// Exports the removal results; here the web image column is hidden instead of the user
        /// image column.
        /// </summary>
        protected void DxMenuResultsMain_ItemClick(Object source, MenuItemEventArgs e)
        {
            ReportExportFormat exportFormat;
        
            switch (e.Item.Name)
            {
                case "ExportCSV": exportFormat = ReportExportFormat.CSV; break;
                case "ExportPDF": exportFormat = ReportExportFormat.PDF; break;
                case "ExportRTF": exportFormat = ReportExportFormat.RTF; break;
                case "ExportXLS": exportFormat = ReportExportFormat.XLS; break;
                default: throw new NotSupportedException();
            }
            
            List<String> hiddenColumnNames = new List<String>();
            hiddenColumnNames.Add("WebImageUrl");
        
            ExportXtraReport(exportFormat, DxGridViewResults, "Accounts Fixed", hiddenColumnNames);
        }
        /// <summary>
        /// Stored state is cleared before the feature URL is reloaded.
        /// </summary>
        protected void DxButtonPostProcessNew_Click(object sender, EventArgs e)
        {
            ClearSessionState();
            RedirectToUrl(CurrentUserFeature.Url);
        }
        protected void DxButtonPostProcessExit_Click(object sender, EventArgs e)
        { RedirectToUrl("Default.aspx"); }
        
        #region XtraReports
        
        /// <summary>
        /// Builds and generates a report from the given grid's rows. The header holds the step 1
        /// filter texts in the centre and the two checkbox values, as True or False, on the right;
        /// the listed columns are left out.
        /// </summary>
        private void ExportXtraReport(ReportExportFormat exportFormat, ASPxGridView exportGridView, String reportTitle, List<String> hiddenColumnNames)
        {
            XtraReportGenerator reportGenerator = new XtraReportGenerator(exportGridView, exportFormat, CurrentUserFeature.Title, reportTitle);
            
            reportGenerator.CenterHeaderData.Add("User Login:", XtraReportGenerator.GetStringHeaderElement(SessionDataObject.AccountLogin));
            reportGenerator.CenterHeaderData.Add("Display Name:", XtraReportGenerator.GetStringHeaderElement(SessionDataObject.AccountName));
            reportGenerator.CenterHeaderData.Add("Email Address:", XtraReportGenerator.GetStringHeaderElement(SessionDataObject.AccountEmail));
            
            reportGenerator.RightHeaderData.Add("Check Dead Accounts:", SessionDataObject.CheckDeleted.ToString());
            reportGenerator.RightHeaderData.Add("Check Disabled Accounts:", SessionDataObject.CheckDisabled.ToString());
            
            reportGenerator.HiddenGridViewColumnNames = hiddenColumnNames;
            
            reportGenerator.Generate();
        }
        
        #endregion
    }
}
