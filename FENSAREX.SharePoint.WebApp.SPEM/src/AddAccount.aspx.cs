/*
 * Runs a four-step wizard that adds chosen users or groups to SharePoint groups, or grants them
 * permission levels, on chosen sites. All input and results live in one AddAccountData object.
 * GetSessionData loads it from the database for the current login on every request, and
 * SaveSessionState writes it back after changes, so the wizard survives reloads. Step 1 collects
 * accounts, method and sites, and a long-running analysis builds the per-site table. In step 2 the
 * user picks a group or level per row, which SetPermissionNames copies into that table before
 * paging, sorting or moving on. Step 3 summarises, Run hands the work to the data object's Process
 * through RunningProcess, and step 4 shows the results.
 */
namespace FENSAREX.SharePoint.WebApp.SPEM
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Data.SqlTypes;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using Microsoft.SharePoint;
    using Microsoft.SharePoint.WebControls;
    using Microsoft.SharePoint.Utilities;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Text.RegularExpressions;
    using DevExpress.Web;
    using DevExpress.Web.ASPxEditors;
    using DevExpress.Web.ASPxTreeView;
    using FENSAREX.SharePoint.Core.SPEM.Extensions;
    using FENSAREX.SharePoint.Core.SPEM.Security;
    using FENSAREX.SharePoint.WebApp.SPEM.Extensions;

    /// <summary>
    /// Every handler works on the single AddAccountData instance held in propSessionDataObject and
    /// ends by redrawing one of four step panels or rebinding one grid.
    /// </summary>
    public class AddAccount : FeatureBasePage
    {
        #region Fields

        /// <summary>
        /// Loaded anew by BasePageLoad on each request; handlers reach it through SessionDataObject
        /// and rely on it having been set before they run.
        /// </summary>
        FENSAREX.SharePoint.WebApp.SPEM.Session.AddAccountData propSessionDataObject;

        #endregion

        #region Controls

        /// <summary>
        /// Each step has its own panel; the SetupStep methods make exactly one of the four visible
        /// and hide the other three.
        /// </summary>
        protected System.Web.UI.WebControls.Panel PanelStep1Wizard;
        protected ASPxLabel DxLabelStep1MainTitle;
        protected ASPxLabel DxLabelStep1MainName;
        protected ASPxLabel DxLabelStep1SubTitle;
        protected ASPxLabel DxLabelStep1SubName;
        protected FENSAREX.SharePoint.WebApp.SPEM.Controls.CtrlAccountPicker CtrlAccountPickerMain;
        protected ASPxLabel DxLabelStep1AccountsError;
        protected System.Web.UI.WebControls.RadioButton RadioAddToSharePointGroups;
        protected System.Web.UI.WebControls.RadioButton RadioAddDirectPermissions;
        protected System.Web.UI.WebControls.RadioButton RadioSamePermissions;
        protected System.Web.UI.WebControls.RadioButton RadioDifferentPermissions;
        /// <summary>
        /// Tree of sites; its selected webs become SessionDataObject.Webs when step 1 is submitted,
        /// and an empty selection stops the wizard with an error.
        /// </summary>
        protected ASPxTreeView DxTreeViewMain;
        protected ASPxLabel DxLabelStep1SitesError;
        protected ASPxButton DxButtonStep1Cancel;
        protected ASPxButton DxButtonStep1Next;
        protected System.Web.UI.WebControls.Panel PanelStep2Wizard;
        protected ASPxLabel DxLabelStep2MainTitle;
        protected ASPxLabel DxLabelStep2MainName;
        protected ASPxLabel DxLabelStep2SubTitle;
        protected ASPxLabel DxLabelStep2SubName;
        protected System.Web.UI.WebControls.Label LabelPermTypeTitle;
        protected System.Web.UI.WebControls.Label LabelPermTypeDescription;
        protected System.Web.UI.WebControls.Label LabelWizard2Count;
        protected System.Web.UI.WebControls.DropDownList DropDownListWizard2PageSize;
        /// <summary>
        /// Step-2 grid; each data row holds a ListSPGroupPerms dropdown whose choice
        /// SetPermissionNames copies back into the matching CurrentDataTable row.
        /// </summary>
        protected System.Web.UI.WebControls.GridView GridViewWizard2;
        protected ASPxButton DxButtonStep2Cancel;
        protected ASPxButton DxButtonStep2Previous;
        protected ASPxButton DxButtonStep2Next;
        protected System.Web.UI.WebControls.Panel PanelStep3Wizard;
        protected ASPxLabel DxLabelStep3MainTitle;
        protected ASPxLabel DxLabelStep3MainName;
        protected ASPxLabel DxLabelStep3SubTitle;
        protected ASPxLabel DxLabelStep3SubName;
        protected System.Web.UI.WebControls.Panel PanelInnerStep3Wizard;
        protected System.Web.UI.WebControls.Label LabelWizardSummaryCount;
        protected System.Web.UI.WebControls.DropDownList DropDownListSummaryPageSize;
        protected System.Web.UI.WebControls.GridView GridViewWizardSummary;
        protected ASPxButton DxButtonStep3Cancel;
        protected ASPxButton DxButtonStep3Previous;
        protected ASPxButton DxButtonStep3Run;
        protected System.Web.UI.WebControls.Panel PanelStep4Wizard;
        protected ASPxLabel DxLabelStep4MainTitle;
        protected ASPxLabel DxLabelStep4MainName;
        protected ASPxLabel DxLabelStep4SubTitle;
        protected ASPxLabel DxLabelStep4SubName;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.Label LabelWizardCompleteCount;
        protected System.Web.UI.WebControls.DropDownList DropDownListCompletePageSize;
        protected System.Web.UI.WebControls.GridView GridViewWizardComplete;
        protected ASPxButton DxButtonStep4New;
        protected ASPxButton DxButtonStep4Exit;

        #endregion

        #region Properties

        public override string FeatureKey
        {
            // Besides naming the feature, this value becomes the root element name of the audit
            // XML document created when a run starts.
            get { return "AddAccount"; }
        }

        #endregion
 
        #region Constructors

        public AddAccount()
            : base(false, true, true)
        { }

        #endregion

        #region Security Behavioral Overrides 

        /// <summary>
        /// Read-only access to the loaded session object; it stays null until BasePageLoad has
        /// assigned the result of GetSessionData.
        /// </summary>
        protected internal FENSAREX.SharePoint.WebApp.SPEM.Session.AddAccountData SessionDataObject
        {
            get { return propSessionDataObject; }

        }

        public override void BasePageLoad()
        {
            // Runs on postbacks too, so every request starts from the session object as stored in
            // the database for this user and page.
            propSessionDataObject = GetSessionData();

            // Called on every request, postbacks included, before the first-load branch.
            CtrlAccountPickerMain.SetNormal();

            // Only a first load chooses the panel here; on postbacks the clicked handler decides
            // what is shown.
            if (IsPostBack == false)
            {
                // Store session data object in session state
                SaveSessionState(SessionDataObject);

                // The checks run in priority order: a running job wins over a completed one, and
                // both win over the stored step. For example, Running and Completed both true
                // still goes to RunningProcess.
                if (SessionDataObject.Running == true)
                {
                    RunningProcess();
                    return;
                }

                if (SessionDataObject.Completed == true)
                {
                    SetupStep4();
                    return;
                }

                // Only step 2 is restored directly from WizardStep; any other value, 3 included,
                // falls through to step 1.
                if (SessionDataObject.WizardStep == 2)
                {
                    SetupStep2();
                    return;
                }

                SetupStep1();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns this user's wizard data for this page and never returns null. A missing entry,
        /// an entry of another type and a read error each yield a new empty AddAccountData. That
        /// new object is written back so the next request finds it.
        /// </summary>
        private FENSAREX.SharePoint.WebApp.SPEM.Session.AddAccountData GetSessionData()
        {
            FENSAREX.SharePoint.WebApp.SPEM.Session.AddAccountData retVal = null;

            // Get session data
            try
            {
                // The database entry is keyed by the current login plus the page's string form, so
                // each user keeps one wizard state for this page.
                object sessionData =
                    CurrentAppManager.SPEMDatabaseManager.GetSessionData(
                        CurrentUser.Login, this.Page.ToString());

                // A type check is used instead of a direct cast, so an object of another type
                // stored under the same key is replaced with a fresh one rather than failing the
                // page.
                if (sessionData == null)
                {
                    // If there is no data initialize a new data object
                    retVal = new FENSAREX.SharePoint.WebApp.SPEM.Session.AddAccountData();

                    // Update data base session object
                    CurrentAppManager.SPEMDatabaseManager.UpdateSession(
                        CurrentUser.Login, this.Page.ToString(), retVal);
                }
                else
                {
                    // If the session state is already initialized - refresh it from the database
                    // Don't assume if it is the correct type
                    if (sessionData is FENSAREX.SharePoint.WebApp.SPEM.Session.AddAccountData)
                    {
                        // Get a reference to the search session data object
                        retVal = (FENSAREX.SharePoint.WebApp.SPEM.Session.AddAccountData)sessionData;
                    }
                    else
                    {
                        // Just initialize a new data object since the cast failed
                        retVal = new FENSAREX.SharePoint.WebApp.SPEM.Session.AddAccountData();

                        // Update data base session object
                        CurrentAppManager.SPEMDatabaseManager.UpdateSession(
                            CurrentUser.Login, this.Page.ToString(), retVal);
                    }
                }

                return retVal;
            }
            catch
            {
                // Just initialize a new data object since the session data could not be read
                retVal = new FENSAREX.SharePoint.WebApp.SPEM.Session.AddAccountData();

                // Update data base session object
                CurrentAppManager.SPEMDatabaseManager.UpdateSession(
                    CurrentUser.Login, this.Page.ToString(), retVal);

                // If an UpdateSession call inside the try throws, control lands here and a fresh
                // object is written again; only a failure of this second write escapes the method.
                return retVal;
            }
        }

        /// <summary>
        /// Starts or resumes the actual permission changes. It rebuilds the progress text, then
        /// gives DoLongRunningOperation a callback that lets the session object process the rows,
        /// stores the audit XML and saves the session. It is called from Run and again on every
        /// first page load while Running is set.
        /// </summary>
        private void RunningProcess()
        {
            // Set process leading text
            SessionDataObject.ProcessLeadingHtml =
                FENSAREX.SharePoint.Core.SPEM.Common.GetCustomRequestIsBeingProcessedMessage(string.Format(
                    Assets.Resources.AddAccount.AddingAccountProcessMessage,
                    SessionDataObject.AccountsProcessingString,
                    SessionDataObject.Webs.Count.ToString("N0")));

            // The leading text combines AccountsProcessingString with the web count formatted with
            // N0, so 1234 webs show as 1,234 under an English culture. The trailing text joins the
            // percentage and trailing HTML kept in the session.
            DoLongRunningOperation(
                SessionDataObject.ProcessLeadingHtml,
                SessionDataObject.PctCompletedHtml + SessionDataObject.ProcessTrailingHtml,
                CurrentUserFeature.Url,
                true,
                () =>
                {
                    // The audit XML is kept in the session as the string XmlAuditDocument. Process
                    // receives the root of the document obtained here, and its OuterXml is stored
                    // back afterwards so whatever Process appended is kept.
                    XmlDocument xmlDoc = SessionDataObject.GetXmlAuditDocument();
                    XmlElement xmlRoot = xmlDoc.DocumentElement;

                    // Process
                    SessionDataObject.Process(CurrentAppManager, xmlRoot);

                    // Set the console xml
                    SessionDataObject.XmlAuditDocument = xmlDoc.OuterXml;

                    // Create log
                    if (SessionDataObject.Completed == true)
                    {
                        // The audit log is written only when Process has left Completed set, so a
                        // pass that ends with work still open writes no log entry.
                        CurrentAppManager.AddAuditLog(
                            CurrentUser.ID,
                            CurrentUserFeature.FeatureID,
                            xmlDoc);
                    }

                    // Saved last so the stored state holds the progress, the updated XML and the
                    // Completed flag that BasePageLoad checks before showing step 4.
                    SaveSessionState(SessionDataObject);
                });
        }

        /// <summary>
        /// Shows the selection panel and records step 1 without saving; the callers that need the
        /// step stored call SaveSessionState themselves.
        /// </summary>
        private void SetupStep1()
        {
            SessionDataObject.WizardStep = 1;

            DxLabelStep1MainTitle.Text = "User or Group, Method & Scope Selection";

            PanelStep1Wizard.Visible = true;
            PanelStep2Wizard.Visible = false;
            PanelStep3Wizard.Visible = false;
            PanelStep4Wizard.Visible = false;
        }

        /// <summary>
        /// Shows the per-site selection grid bound to CurrentDataTable, which the step-1 analysis
        /// must already have built through SetDataTable.
        /// </summary>
        private void SetupStep2()
        {
            SessionDataObject.WizardStep = 2;

            // AccountsHtmlString is the icon table of accounts assembled during the step-1
            // analysis.
            DxLabelStep2SubTitle.Text = SessionDataObject.AccountsHtmlString;

            // Setup the group or permission levels
            SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                // RunWithElevatedPrivileges calls the delegate synchronously, so binding inside it
                // also runs GridViewWizard2_RowDataBound elevated. That handler reads each site's
                // groups or role definitions.
                GridViewWizard2.DataSource = SessionDataObject.CurrentDataTable;
                GridViewWizard2.DataBind();

                // Set count and legend
                LabelWizard2Count.Text = "Total Sites: " + SessionDataObject.CurrentDataTable.Rows.Count.ToString("N0");

                // The title and description follow the chosen method; when neither flag is set,
                // both labels keep their earlier text.
                if (SessionDataObject.AddToSharePointGroups == true)
                {
                    DxLabelStep2MainTitle.Text = "SharePoint Group Selection";
                    LabelPermTypeDescription.Text = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.AddAccount.AddToGroupDescription;
                }
                else if (SessionDataObject.AddDirectPermissions == true)
                {
                    DxLabelStep2MainTitle.Text = "SharePoint Permission Level Selection";
                    LabelPermTypeDescription.Text = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.AddAccount.AddToPermissionLevelDescription;
                }

                PanelStep1Wizard.Visible = false;
                PanelStep2Wizard.Visible = true;
                PanelStep3Wizard.Visible = false;
                PanelStep4Wizard.Visible = false;

            });
        }

        /// <summary>
        /// Builds the pre-run summary from CurrentDataTable after the step-2 choices have been
        /// copied into it, then saves the session with WizardStep 3.
        /// </summary>
        private void SetupStep3()
        {
            SessionDataObject.WizardStep = 3;

            DxLabelStep3MainTitle.Text = "Pre-Process Summary";
            DxLabelStep3SubTitle.Text = SessionDataObject.AccountsHtmlString;

            // Hide Permission Set Name Column
            if (SessionDataObject.AddToSharePointGroups == true)
            {
                // Column 4 is shown when adding to groups and column 5 when granting permission
                // levels. These indexes must match the grid's declared column order, and every
                // handler that rebinds this grid sets the same pair again.
                GridViewWizardSummary.Columns[4].Visible = true;
                GridViewWizardSummary.Columns[5].Visible = false;
            }
            else
            {
                GridViewWizardSummary.Columns[4].Visible = false;
                GridViewWizardSummary.Columns[5].Visible = true;
            }

            // The summary binds to the same table the step-2 grid edited, so each row shows the
            // group or level stored for its site.
            GridViewWizardSummary.DataSource = SessionDataObject.CurrentDataTable;
            GridViewWizardSummary.DataBind();

            // Set count and legend
            LabelWizardSummaryCount.Text = "Total: " + SessionDataObject.CurrentDataTable.Rows.Count.ToString("N0");

            PanelStep1Wizard.Visible = false;
            PanelStep2Wizard.Visible = false;
            PanelStep3Wizard.Visible = true;
            PanelStep4Wizard.Visible = false;

            SaveSessionState(SessionDataObject);
        }

        /// <summary>
        /// Shows the post-run results; BasePageLoad calls it on a first load once Completed is set
        /// and Running is not.
        /// </summary>
        private void SetupStep4()
        {
            SessionDataObject.WizardStep = 4;

            DxLabelStep4MainTitle.Text = "Post-Process Summary";
            DxLabelStep4SubTitle.Text = SessionDataObject.AccountsHtmlString;

            // Hide Permission Set Name Column
            if (SessionDataObject.AddToSharePointGroups == true)
            {
                GridViewWizardComplete.Columns[4].Visible = true;
                GridViewWizardComplete.Columns[5].Visible = false;
            }
            else
            {
                GridViewWizardComplete.Columns[4].Visible = false;
                GridViewWizardComplete.Columns[5].Visible = true;
            }

            GridViewWizardComplete.DataSource = SessionDataObject.CurrentDataTable;
            GridViewWizardComplete.DataBind();

            // Set count and legend
            LabelWizardCompleteCount.Text = "Total: " + SessionDataObject.CurrentDataTable.Rows.Count.ToString("N0");

            PanelStep1Wizard.Visible = false;
            PanelStep2Wizard.Visible = false;
            PanelStep3Wizard.Visible = false;
            PanelStep4Wizard.Visible = true;
        }

        /// <summary>
        /// Copies the dropdown choice of each data row on the grid's current page into
        /// CurrentDataTable, then saves. The table row is the page offset plus the row's index on
        /// the page: PageIndex 2, page size 10 and RowIndex 3 write table row 23. This only holds
        /// while the grid shows CurrentDataTable in its present order and with the page size passed
        /// in. Callers therefore run it before they change page, page size or sort.
        /// </summary>
        private void SetPermissionNames(int iPageSize)
        {
            int iPageIndex = GridViewWizard2.PageIndex;
            // RowIndex restarts at 0 on each page, so this offset turns it into a position in the
            // whole table.
            int iGridRowIndex = iPageIndex * iPageSize;

            foreach (GridViewRow gvRow in GridViewWizard2.Rows)
            {
                int iRowIndex = gvRow.RowIndex;

                if (gvRow.RowType == DataControlRowType.DataRow)
                {
                    // Rows whose template has no control with this ID are skipped and keep the
                    // value already stored in the table.
                    DropDownList listPerms = (DropDownList)gvRow.FindControl("ListSPGroupPerms");

                    if (listPerms != null)
                    {
                        // The same dropdown carries either group names or permission level names,
                        // so the method flag picks which table column receives the selected value.
                        if (SessionDataObject.AddToSharePointGroups == true)
                        {
                            // Get the SP Group Name
                            string sGroupName = listPerms.SelectedValue;

                            // Persist the SP Group Name in memory table
                            SessionDataObject.CurrentDataTable.Rows[iRowIndex + iGridRowIndex]["GroupName"] = sGroupName;
                        }
                        else
                        {
                            // Get the SP Permission Level Name
                            string sPermName = listPerms.SelectedValue;

                            // Persist the SP Permission Level Name in memory table
                            SessionDataObject.CurrentDataTable.Rows[iRowIndex + iGridRowIndex]["PermissionName"] = sPermName;
                        }
                    }
                }
            }

            SaveSessionState(SessionDataObject);
        }

        #endregion

        #region Private Event Handlers

        /// <summary>
        /// Cancel discards the stored wizard data and leaves the feature for Default.aspx.
        /// </summary>
        protected void DxButtonStep1Cancel_Click(object sender, EventArgs e)
        {
            // Clear session state
            ClearSessionState();

            // Redirect to default page, since this page is exiting
            RedirectToUrl("Default.aspx");
        }

        /// <summary>
        /// Input is copied into the session object before validation; when validation fails the
        /// method returns without saving, so only an error label changes.
        /// </summary>
        protected void DxButtonStep1Next_Click(object sender, EventArgs e)
        {
            // Transfer input to data container
            SessionDataObject.Accounts = CtrlAccountPickerMain.Accounts;
            SessionDataObject.AddToSharePointGroups = RadioAddToSharePointGroups.Checked;
            SessionDataObject.AddDirectPermissions = RadioAddDirectPermissions.Checked;
            SessionDataObject.UseSamePermissions = RadioSamePermissions.Checked;
            SessionDataObject.UseDifferentPermissions = RadioDifferentPermissions.Checked;
            // Get the webs info
            SessionDataObject.Webs = DxTreeViewMain.GetSelectedWebs();
            // Accounts are checked before sites, so with both empty only the accounts error is
            // shown.
            if (SessionDataObject.Accounts.Count == 0)
            {
                DxLabelStep1AccountsError.Text = Assets.Resources.AddAccount.AccountNoInputErrorMessage;
                return;
            }
            else if (SessionDataObject.Webs.Count == 0)
            {
                DxLabelStep1SitesError.Text = Assets.Resources.Global.ReportObjectSelectionErrorMessage;
                return;
            }
            else
            {
                // Set process leading text
                SessionDataObject.ProcessLeadingHtml =
                    FENSAREX.SharePoint.Core.SPEM.Common.GetCustomRequestIsBeingProcessedMessage(string.Format(
                        Assets.Resources.AddAccount.AnalyzingSecurityProcessMessage,
                        SessionDataObject.AccountsProcessingString));

                // Set process trailing text
                string sProcessTrailingHtml = string.Format("<b><p style='color: #FF0000'>NOTE: This is NOT adding any permissions at this time. This process is only analyzing the sites selected.</p></b>{0}",
                    SessionDataObject.ProcessTrailingHtml);
                // The analysis runs through DoLongRunningOperation with a red note saying nothing
                // is changed yet. The callback builds the account HTML and the per-site table, and
                // sets WizardStep to 2 before saving. A later first load of the page therefore
                // opens step 2.
                DoLongRunningOperation(
                    SessionDataObject.ProcessLeadingHtml,
                    sProcessTrailingHtml,
                    CurrentUserFeature.Url,
                    true,
                    () =>
                    {
                        // Setup the accounts string, count, and HTML
                        string strAccountsHtml = "<table cellpadding='1' cellspacing='0'><tr><td><span class=\"idf-labelheader2\">Users or groups:</span>&nbsp;</td>";
                        // One loop builds two HTML forms of the accounts: a table used in the step
                        // titles and a flat strip used in the progress message.
                        string sAccountsProcessing = "";
                        int iImgCount = 0;
                        foreach (string strAcc in SessionDataObject.Accounts)
                        {
                            // Any result that is not a SecurityUser, a null one included, gets the
                            // group icon.
                            SecurityMember spAcc = CurrentSecurityManager.GetMember(strAcc, false);

                            if (spAcc is SecurityUser)
                            {
                                string strAccHtml = "<td valign='middle'><img src='assets/images/ADUser.png' /></td><td valign='middle'>" + strAcc + "</td>";
                                strAccountsHtml += strAccHtml;

                                sAccountsProcessing += "<img src='assets/images/ADUser.png'/>" + strAcc + "&nbsp;";
                            }
                            else
                            {
                                string strAccHtml = "<td valign='middle'><img src='assets/images/ADGroup.png' /></td><td valign='middle'>" + strAcc + "</td>";
                                strAccountsHtml += strAccHtml;

                                sAccountsProcessing += "<img src='assets/images/ADGroup.png'/>" + strAcc + "&nbsp;";
                            }

                            iImgCount++;
                            // After every fifth account a new row opens with an empty first cell
                            // below the label cell. Seven accounts, for example, give five on the
                            // first row and two on the second.
                            if (iImgCount == 5)
                            {
                                strAccountsHtml += "<tr><td></td>";
                                iImgCount = 0;
                            }
                        }
                        strAccountsHtml += "</tr></table>";
                        SessionDataObject.AccountsHtmlString = strAccountsHtml;
                        SessionDataObject.AccountsProcessingString = sAccountsProcessing;

                        // Next we need to setup the next page and datatable
                        DxLabelStep2MainTitle.Text = SessionDataObject.AccountsHtmlString;

                        // Only the direct-permission case relabels column 3 and the description;
                        // the group case keeps the grid's declared header.
                        if (SessionDataObject.AddDirectPermissions == true)
                        {
                            LabelPermTypeTitle.Text = "Select permissions for each site.";
                            LabelPermTypeDescription.Text = Assets.Resources.AddAccount.AddIndividualPermissionsDescription;
                            GridViewWizard2.Columns[3].HeaderText = "Select Permissions";
                        }

                        // SetDataTable builds CurrentDataTable, the per-site rows that steps 2 to
                        // 4 bind to and that the run processes.
                        SessionDataObject.SetDataTable(CurrentAppManager);

                        // Wizard Page Transition
                        SessionDataObject.WizardStep = 2;

                        // Saving here is what lets BasePageLoad find WizardStep 2 and the new
                        // table on the next first load.
                        SaveSessionState(SessionDataObject);
                    });
            }
        }

        protected void DxButtonStep2Cancel_Click(object sender, EventArgs e)
        {
            // Clear session state
            ClearSessionState();

            // Redirect to default page, since this page is exiting
            RedirectToUrl("Default.aspx");
        }

        /// <summary>
        /// Going back redraws step 1 and saves WizardStep 1; nothing here removes the step-2 table
        /// from the session.
        /// </summary>
        protected void DxButtonStep2Previous_Click(object sender, EventArgs e)
        {
            SetupStep1();
            SaveSessionState(SessionDataObject);
        }

        /// <summary>
        /// Choices on the visible grid page must reach the table before the summary binds to it.
        /// Choices on other pages were already copied when those pages were left.
        /// </summary>
        protected void DxButtonStep2Next_Click(object sender, EventArgs e)
        {
            // First need to persist the permission sets
            SetPermissionNames(GridViewWizard2.PageSize);
            // Then setup the Summary page
            SetupStep3();
        }

        protected void DxButtonStep3Cancel_Click(object sender, EventArgs e)
        {
            // Clear session state
            ClearSessionState();

            // Redirect to default page, since this page is exiting
            RedirectToUrl("Default.aspx");
        }

        protected void DxButtonStep3Previous_Click(object sender, EventArgs e)
        {
            SetupStep2();
            SaveSessionState(SessionDataObject);
        }

        /// <summary>
        /// Prepares a fresh run: an empty audit document whose root is named by FeatureKey, the
        /// total taken from the table's row count, the counter reset to 0, and Running set.
        /// </summary>
        protected void DxButtonStep3Run_Click(object sender, EventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlElement xmlRoot = xmlDoc.CreateElement(FeatureKey);
                xmlDoc.AppendChild(xmlRoot);
                SessionDataObject.XmlAuditDocument = xmlDoc.OuterXml;

                // Everything is saved before RunningProcess starts, so a reload finds Running set
                // and resumes through BasePageLoad.
                SessionDataObject.TotalProcessCount = SessionDataObject.CurrentDataTable.Rows.Count;
                SessionDataObject.Running = true;
                SessionDataObject.CurrentProcessCount = 0;
                // Save session state
                SaveSessionState(SessionDataObject);
            });
            RunningProcess();
        }

        /// <summary>
        /// Clears the stored data and reloads the feature's own URL rather than Default.aspx, so
        /// the wizard is entered again through a first load.
        /// </summary>
        protected void DxButtonStep4New_Click(object sender, EventArgs e)
        {
            // Clear session state
            ClearSessionState();

            // Redirect to the start of this feature
            RedirectToUrl(CurrentUserFeature.Url);
        }

        protected void DxButtonStep4Exit_Click(object sender, EventArgs e)
        {
            // Clear session state
            ClearSessionState();

            // Redirect to default page, since this page is exiting
            RedirectToUrl("Default.aspx");
        }

        #endregion

        #region Wizard 1 Event Handlers

        /// <summary>
        /// SetPermissionNames runs while PageSize still holds the old value, so its offsets match
        /// the page being left. Only then are the new size and page 0 applied.
        /// </summary>
        protected void DropDownListWizard2PageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                // First we need to persist the SP group previous page values
                SetPermissionNames(GridViewWizard2.PageSize);

                // Get the page size selected
                int iPageSize = Convert.ToInt32(DropDownListWizard2PageSize.SelectedItem.Value);

                // The page index returns to 0 because the old index may lie past the last page
                // under the new size.
                GridViewWizard2.PageSize = iPageSize;
                GridViewWizard2.PageIndex = 0;
                GridViewWizard2.DataSource = SessionDataObject.CurrentDataTable;
                GridViewWizard2.DataBind();
            });
        }

        /// <summary>
        /// Fills each step-2 row with the site link, the shared accounts text when one permission
        /// set serves all accounts, and the dropdown of choices for that site.
        /// </summary>
        protected void GridViewWizard2_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // DataItem is a DataRowView because the grid is bound to a DataTable.
                DataRowView dataRowView = (DataRowView)e.Row.DataItem;

                string strSiteTitle = dataRowView.Row.GetStringValue("WebTitle");
                string strSiteUrl = dataRowView.Row.GetStringValue("WebUrl");
                Guid siteGuid = dataRowView.Row.GetGuidValue("SiteGuid");
                Guid webGuid = dataRowView.Row.GetGuidValue("WebGuid");
                string sGroupName = dataRowView.Row.GetStringValue("GroupName");
                string sPermissionName = dataRowView.Row.GetStringValue("PermissionName");

                HyperLink hyperLinkSiteName = (HyperLink)e.Row.FindControl("LinkSiteName");

                DropDownList listPerms = (DropDownList)e.Row.FindControl("ListSPGroupPerms");

                Label accountsLabel = (Label)e.Row.FindControl("AccountsLabel");

                Label listSPGroupPerms = (Label)e.Row.FindControl("LabelListSPGroupPerms");

                if (hyperLinkSiteName != null)
                {
                    hyperLinkSiteName.Text = strSiteTitle;
                    hyperLinkSiteName.Target = "_blank";
                    hyperLinkSiteName.NavigateUrl = strSiteUrl;
                    hyperLinkSiteName.ToolTip = strSiteUrl;
                }

                // Need to populate the accounts string for permission levels
                if (accountsLabel != null && SessionDataObject.UseSamePermissions == true)
                {
                    accountsLabel.Text = "All selected users or groups";
                }

                // Need to set drop down list
                if (listPerms != null)
                {
                    // The site is fetched through the app manager's cache by its site and web
                    // GUIDs; the handler runs inside the elevated blocks that bind this grid.
                    SPWeb curWeb = CurrentAppManager.GetCacheWeb(siteGuid, webGuid);

                    if (SessionDataObject.AddToSharePointGroups == true)
                    {
                        // With groups present, each group name serves as both text and value, and
                        // the row's stored GroupName is passed to SetSelectedDropDownListItem.
                        // With none, the dropdown is hidden and a red message takes its place.
                        if (curWeb.Groups.Count > 0)
                        {
                            foreach (SPGroup spGrp in curWeb.Groups)
                            {
                                listPerms.Items.Add(new ListItem(spGrp.Name, spGrp.Name));
                                listSPGroupPerms.Visible = false;
                            }

                            // Set the value of the Dropdown list if default set association
                            listPerms.SetSelectedDropDownListItem(sGroupName);
                        }
                        else
                        {
                            listPerms.Visible = false;
                            listSPGroupPerms.Visible = true;
                            listSPGroupPerms.Text = "<span style=\"color:red\"><i>No SharePoint Groups have Permissions</i></span>";
                        }
                    }
                    else
                    {
                        // A Skip entry always comes first, ahead of the site's role definitions,
                        // and the row's stored PermissionName is passed for selection.
                        listPerms.Items.Add(new ListItem("<< Skip >>", "<< Skip >>"));

                        // Populate the Permission Set Associations
                        SPBasePermissions role;

                        foreach (SPRoleDefinition roleName in curWeb.RoleDefinitions)
                        {
                            role = roleName.BasePermissions;

                            // Role definitions whose BasePermissions equal exactly this value are
                            // not offered.
                            if ((long)role != 206292717568L)
                            {
                                listPerms.Items.Add(new ListItem(roleName.Name, roleName.Name));
                            }
                        }

                        // Set the value of the Dropdown list if default set association
                        listPerms.SetSelectedDropDownListItem(sPermissionName);
                    }
                }
            }
        }

        /// <summary>
        /// Choices on the page being left are saved first, since SetPermissionNames reads the
        /// grid's PageIndex before it is changed.
        /// </summary>
        protected void GridViewWizard2_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                // First we need to persist the SP group previous page values
                SetPermissionNames(GridViewWizard2.PageSize);

                GridViewWizard2.PageIndex = e.NewPageIndex;
                GridViewWizard2.DataSource = SessionDataObject.CurrentDataTable;
                GridViewWizard2.DataBind();
            });
        }

        /// <summary>
        /// Choices are saved before sorting because sorting reorders CurrentDataTable, after which
        /// the grid's page offsets would point at other rows. The sort field is stored, and the
        /// table is replaced by SortDataTable's result for CurrentSortExpression. The session is
        /// then saved.
        /// </summary>
        protected void GridViewWizard2_Sorting(object sender, GridViewSortEventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                // First we need to persist the SP group previous page values
                SetPermissionNames(GridViewWizard2.PageSize);

                SessionDataObject.CurrentSortField = e.SortExpression;
                SessionDataObject.CurrentDataTable = SessionDataObject.CurrentDataTable.SortDataTable(SessionDataObject.CurrentSortExpression);
                GridViewWizard2.DataSource = SessionDataObject.CurrentDataTable;
                GridViewWizard2.DataBind();

                SaveSessionState(SessionDataObject);
            });
        }

        #endregion

        #region Wizard 2 Event Handlers

        /// <summary>
        /// Summary rows hold no editable choices, so unlike step 2 nothing is persisted before the
        /// page size changes.
        /// </summary>
        protected void DropDownListSummaryPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                // Get the page size selected
                int iPageSize = Convert.ToInt32(DropDownListSummaryPageSize.SelectedItem.Value);

                // reset the grid view
                GridViewWizardSummary.PageSize = iPageSize;
                GridViewWizardSummary.PageIndex = 0;

                // Hide or display certain columns based on adding SP group or permission level
                if (SessionDataObject.AddToSharePointGroups == true)
                {
                    GridViewWizardSummary.Columns[4].Visible = true;
                    GridViewWizardSummary.Columns[5].Visible = false;
                }
                else
                {
                    GridViewWizardSummary.Columns[4].Visible = false;
                    GridViewWizardSummary.Columns[5].Visible = true;
                }

                // Rebind the grid
                GridViewWizardSummary.DataSource = SessionDataObject.CurrentDataTable;
                GridViewWizardSummary.DataBind();
            });
        }

        /// <summary>
        /// Summary rows get the site link and, when one permission set serves all accounts, the
        /// shared accounts text.
        /// </summary>
        protected void GridViewWizardSummary_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                DataRowView dataRowView = (DataRowView)e.Row.DataItem;

                string strSiteTitle = dataRowView.Row.GetStringValue("WebTitle");
                string strSiteUrl = dataRowView.Row.GetStringValue("WebUrl");
                Guid siteGuid = dataRowView.Row.GetGuidValue("SiteGuid");
                Guid webGuid = dataRowView.Row.GetGuidValue("WebGuid");
                string sStatus = dataRowView.Row.GetStringValue("Status");

                HyperLink hyperLinkSiteName = (HyperLink)e.Row.FindControl("LinkSiteName");

                Label accountsLabel = (Label)e.Row.FindControl("AccountsLabel");

                if (hyperLinkSiteName != null)
                {
                    hyperLinkSiteName.Text = strSiteTitle;
                    hyperLinkSiteName.Target = "_blank";
                    hyperLinkSiteName.NavigateUrl = strSiteUrl;
                    hyperLinkSiteName.ToolTip = strSiteUrl;
                }

                // Need to populate the accounts string for permission levels
                if (accountsLabel != null && SessionDataObject.UseSamePermissions == true)
                {
                    accountsLabel.Text = "All selected users or groups";
                }
            }
        }

        /// <summary>
        /// Page changes rebind from the session table without saving, since the table itself does
        /// not change.
        /// </summary>
        protected void GridViewWizardSummary_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                // Get properties
                GridViewWizardSummary.PageIndex = e.NewPageIndex;

                // Hide or display certain columns based on adding SP group or permission level
                if (SessionDataObject.AddToSharePointGroups == true)
                {
                    GridViewWizardSummary.Columns[4].Visible = true;
                    GridViewWizardSummary.Columns[5].Visible = false;
                }
                else
                {
                    GridViewWizardSummary.Columns[4].Visible = false;
                    GridViewWizardSummary.Columns[5].Visible = true;
                }

                // Rebind the grid
                GridViewWizardSummary.DataSource = SessionDataObject.CurrentDataTable;
                GridViewWizardSummary.DataBind();
            });
        }

        /// <summary>
        /// Sorting here replaces CurrentDataTable itself, so later binds on any step see the new
        /// order; the session is saved for that reason.
        /// </summary>
        protected void GridViewWizardSummary_Sorting(object sender, GridViewSortEventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                SessionDataObject.CurrentSortField = e.SortExpression;
                SessionDataObject.CurrentDataTable = SessionDataObject.CurrentDataTable.SortDataTable(SessionDataObject.CurrentSortExpression);

                // Hide or display certain columns based on adding SP group or permission level
                if (SessionDataObject.AddToSharePointGroups == true)
                {
                    GridViewWizardSummary.Columns[4].Visible = true;
                    GridViewWizardSummary.Columns[5].Visible = false;
                }
                else
                {
                    GridViewWizardSummary.Columns[4].Visible = false;
                    GridViewWizardSummary.Columns[5].Visible = true;
                }

                // Rebind the grid
                GridViewWizardSummary.DataSource = SessionDataObject.CurrentDataTable;
                GridViewWizardSummary.DataBind();

                SaveSessionState(SessionDataObject);
            });
        }

        #endregion

        #region Wizard 3 Event Handlers

        /// <summary>
        /// Same pattern as the summary page-size handler, applied to the results grid: new size,
        /// page 0, column toggle, rebind.
        /// </summary>
        protected void DropDownListCompletePageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                // Get the page size selected
                int iPageSize = Convert.ToInt32(DropDownListCompletePageSize.SelectedItem.Value);

                // Reset the grid view
                GridViewWizardComplete.PageSize = iPageSize;
                GridViewWizardComplete.PageIndex = 0;

                // Hide or display certain columns based on adding SP group or permission level
                if (SessionDataObject.AddToSharePointGroups == true)
                {
                    GridViewWizardComplete.Columns[4].Visible = true;
                    GridViewWizardComplete.Columns[5].Visible = false;
                }
                else
                {
                    GridViewWizardComplete.Columns[4].Visible = false;
                    GridViewWizardComplete.Columns[5].Visible = true;
                }

                // Rebind the grid
                GridViewWizardComplete.DataSource = SessionDataObject.CurrentDataTable;
                GridViewWizardComplete.DataBind();
            });
        }

        /// <summary>
        /// Only the link's target, URL and tooltip are set; unlike the other two grids, its text is
        /// not assigned in this handler.
        /// </summary>
        protected void GridViewWizardComplete_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                DataRowView dataRowView = (DataRowView)e.Row.DataItem;

                string strSiteUrl = dataRowView.Row.GetStringValue("WebUrl");

                Label accountsLabel = (Label)e.Row.FindControl("AccountsLabel");
                HyperLink hyperLinkSiteName = (HyperLink)e.Row.FindControl("LinkSiteName");

                if (hyperLinkSiteName != null)
                {
                    hyperLinkSiteName.Target = "_blank";
                    hyperLinkSiteName.NavigateUrl = strSiteUrl;
                    hyperLinkSiteName.ToolTip = strSiteUrl;
                }

                // Need to populate the accounts string for permission levels
                if (accountsLabel != null && SessionDataObject.UseSamePermissions == true)
                {
                    accountsLabel.Text = "All selected users or groups";
                }
            }
        }

        /// <summary>
        /// Repeats the column toggle before rebinding, as every handler of this grid does.
        /// </summary>
        protected void GridViewWizardComplete_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                GridViewWizardComplete.PageIndex = e.NewPageIndex;

                // Hide or display certain columns based on adding SP group or permission level
                if (SessionDataObject.AddToSharePointGroups == true)
                {
                    GridViewWizardComplete.Columns[4].Visible = true;
                    GridViewWizardComplete.Columns[5].Visible = false;
                }
                else
                {
                    GridViewWizardComplete.Columns[4].Visible = false;
                    GridViewWizardComplete.Columns[5].Visible = true;
                }

                // Rebind the grid
                GridViewWizardComplete.DataSource = SessionDataObject.CurrentDataTable;
                GridViewWizardComplete.DataBind();
            });
        }

        /// <summary>
        /// Sorting replaces CurrentDataTable and saves it, so the new order persists across
        /// requests.
        /// </summary>
        protected void GridViewWizardComplete_Sorting(object sender, GridViewSortEventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                SessionDataObject.CurrentSortField = e.SortExpression;
                SessionDataObject.CurrentDataTable = SessionDataObject.CurrentDataTable.SortDataTable(SessionDataObject.CurrentSortExpression);

                // Hide or display certain columns based on adding SP group or permission level
                if (SessionDataObject.AddToSharePointGroups == true)
                {
                    GridViewWizardComplete.Columns[4].Visible = true;
                    GridViewWizardComplete.Columns[5].Visible = false;
                }
                else
                {
                    GridViewWizardComplete.Columns[4].Visible = false;
                    GridViewWizardComplete.Columns[5].Visible = true;
                }

                // Rebind the grid
                GridViewWizardComplete.DataSource = SessionDataObject.CurrentDataTable;
                GridViewWizardComplete.DataBind();

                SaveSessionState(SessionDataObject);
            });
        }

        #endregion
    }
}
