/*
 * Drives a four-step wizard that takes a SharePoint account off chosen sites, using a per-user
 * state object that carries the wizard between requests. GetSessionData loads that object from the
 * SPEM database on every request, and SaveSessionState writes it back. The object holds the step
 * number, the account, the site choices, the option flags and the result tables. Step 1 checks the
 * account and scope, step 2 picks sites and permission kinds and runs an analysis, step 3 shows
 * that analysis and starts processing, and step 4 shows the results and optional reports. On a
 * fresh load, BasePageLoad picks the panel from the stored Running, Completed and WizardStep
 * values, so long-running work can resume or report after the page reloads.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxTreeView;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Security;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Session;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    /// <summary>
    /// All handlers read and write the state object exposed by SessionDataObject, and changes that
    /// must outlast the request are followed by SaveSessionState.
    /// </summary>
    public class RemoveAccount : FeatureBasePage
    {
        #region Private additional properties

        /// <summary>
        /// Filled by BasePageLoad at the start of every request; the postback event handlers run
        /// after page load and rely on it already being set.
        /// </summary>
        private RemoveAccountData propSessionDataObject;

        #endregion

        #region Page controls

        /// <summary>
        /// The wizard is four panels, PanelStep1Wizard to PanelStep4Wizard; each SetupStep method
        /// switches which of them is visible.
        /// </summary>
        protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowUserSearch;
        protected DevExpress.Web.ASPxPopupControl.PopupControlContentControl PopupControlContentControl1;
        protected DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel DxCallbackPanelUserSearch;
        protected DevExpress.Web.ASPxPanel.PanelContent PanelContent1;
        protected ASPxLabel DxLabelUserSearchLogin;
        protected ASPxTextBox DxTextUserSearchLogin;
        protected ASPxLabel DxLabelUserSearchTitle;
        protected ASPxTextBox DxTextUserSearchTitle;
        protected ASPxLabel DxLabelUserSearchEmail;
        protected ASPxTextBox DxTextUserSearchEmail;
        protected ASPxButton DxButtonUserSearch;
        protected ASPxListBox DxListBoxSearchResults;
        protected ASPxLabel DxLabelUserSearchError;
        protected ASPxTextBox DxTextSelectedUserName;
        protected ASPxButton DxButtonUserSearchClose;
        protected Panel PanelStep1Wizard;
        protected ASPxLabel DxLabelStep1MainTitle;
        protected ASPxLabel DxLabelStep1MainName;
        protected ASPxLabel DxLabelStep1SubTitle;
        protected ASPxLabel DxLabelStep1SubName;
        protected ASPxLabel DxLabelStep1ControlTitle;
        protected ASPxTextBox DxTextAccountName;
        protected ASPxButton DxButtonUserSearchPopup;
        protected ASPxLabel DxLabelAccountExample;
        protected ASPxLabel DxLabelStep1AccountError;
        protected ASPxLabel DxLabelSiteCollections;
        protected ASPxTreeView DxTreeViewMain;
        protected ASPxLabel DxLabelStep1SitesError;
        protected ASPxButton DxButtonStep1Cancel;
        protected ASPxButton DxButtonStep1Next;
        protected Panel PanelStep2Wizard;
        protected ASPxLabel DxLabelStep2MainTitle;
        protected ASPxLabel DxLabelStep2MainName;
        protected ASPxLabel DxLabelStep2SubTitle;
        protected ASPxLabel DxLabelStep2SubName;
        protected ASPxTreeView DxTreeViewResults;
        protected ASPxLabel DxLabelStep2SitesError;
        protected CheckBox CheckRemoveDirect;
        protected CheckBox CheckRemoveSPGroups;
        protected ASPxLabel DxLabelStep2RemovePermissionsError;
        protected ASPxLabel DxLabelStep2PermissionTypesError;
        protected CheckBox CheckADGroupReport;
        protected CheckBox CheckWebAppsReport;
        protected ASPxLabel DxLabelStep2ADGroupReportError;
        protected ASPxButton DxButtonStep2Cancel;
        protected ASPxButton DxButtonStep2Previous;
        protected ASPxButton DxButtonStep2Next;
        protected Panel PanelStep3Wizard;
        protected ASPxLabel DxLabelStep3MainTitle;
        protected ASPxLabel DxLabelStep3MainName;
        protected ASPxLabel DxLabelStep3SubTitle;
        protected ASPxLabel DxLabelStep3SubName;
        protected Panel PanelInnerStep3Wizard;
        protected Label LabelWizard3Count;
        protected DropDownList DropDownListWizard3PageSize;
        protected GridView GridViewWizard3;
        protected ASPxButton DxButtonPreProcessCancel;
        protected ASPxButton DxButtonStepPreProcessPrevious;
        protected ASPxButton DxButtonStepPreProcessRun;
        protected Panel PanelStep4Wizard;
        protected ASPxLabel DxLabelStep4MainTitle;
        protected ASPxLabel DxLabelStep4MainName;
        protected ASPxLabel DxLabelStep4SubTitle;
        protected ASPxLabel DxLabelStep4SubName;
        protected Panel PanelInnerStep4Wizard;
        protected Label LabelWizardSummaryCount;
        protected DropDownList DropDownListWizardSummaryPageSize;
        protected GridView GridViewWizardSummary;
        protected Panel PanelSecurityGroupsNone;
        protected Panel PanelSecurityGroups;
        protected Label LabelSecurityAccount;
        protected GridView GridViewSecurityGroups;
        protected Panel PanelWebAppPoliciesNone;
        protected Panel PanelWebAppPolicies;
        protected GridView GridViewWebApppolicies;
        protected ASPxButton DxButtonPostProcessNew;
        protected ASPxButton DxButtonPostProcessExit;

        #endregion

        public RemoveAccount()
            :base(true, true, false)
        { }

        /// <summary>
        /// Also used as the root element name of the audit XML built in
        /// DxButtonStepPreProcessRun_Click; the stored state itself is keyed by Page.ToString(),
        /// not by this value.
        /// </summary>
        public override string FeatureKey
        {
            get { return "RemoveAccount"; }
        }

        protected internal RemoveAccountData SessionDataObject
        {
            get { return propSessionDataObject; }
        }

        #region Base Class Overrides

        /// <summary>
        /// Runs on postbacks too, so the state object is always loaded, but only a fresh load
        /// chooses the panel. The checks run in priority order: a running process resumes first,
        /// then a completed one is summarised, then a finished analysis (step 3) is shown, and
        /// anything else falls back to step 1. On postbacks the event handlers decide which panel
        /// comes next.
        /// </summary>
        public override void BasePageLoad()
        {
            // start by getting a copy of the RemoveAccountData from the database.
            this.propSessionDataObject = GetSessionData();

            // only do this when the page is loading fresh, if its a postback, moving on
            if (!this.IsPostBack)
            {
                // based on the running switch, go into the running state.
                if (this.SessionDataObject.Running)
                {
                    this.RunningProcess();
                    return;
                }

                // Checked after Running, so if both flags are stored as true, processing continues
                // instead of showing the summary.
                if (this.SessionDataObject.Completed)
                {
                    this.SetupStep4();
                    return;
                }
                // if he wizardstep is 3, then we are coming back for a refresh 
                //  probably due to screen refresh or long running operation finished
                if (this.SessionDataObject.WizardStep == 3)
                {
                    this.SetupStep3();
                    return;
                }

                // normal case first time in, so setup step 1 normally.
                this.SetupStep1();
            }
        }

        /// <summary>
        /// Returns the state stored for the current login and this page. It creates and registers a
        /// new RemoveAccountData when nothing is stored, when the stored object is of another type,
        /// or when anything in the lookup throws. Each fallback writes the new object with
        /// UpdateSession at once, so the next request reads it back rather than creating another.
        /// An exception thrown by UpdateSession inside the catch block is not handled here.
        /// </summary>
        private RemoveAccountData GetSessionData()
        {
            RemoveAccountData rvalue = null;

            try
            {
                // Get the DataSet Object that corresponds to this session
                // based on the "Session.User" and "Current Feature.Key" (Which is the Page Name)
                Object myObject = CurrentAppManager.SPEMDatabaseManager.GetSessionData(CurrentUser.Login, this.Page.ToString());
                if (myObject == null)
                {
                    // Create a new object from Scratch and register it.
                    rvalue = new RemoveAccountData();
                    CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, this.Page.ToString(), rvalue);
                }
                else if (myObject is RemoveAccountData)
                    rvalue = (RemoveAccountData)myObject;
                else
                {
                    // there was something wrong, assume it was a version break and create a fresh object, and register it.
                    rvalue = new RemoveAccountData();
                    CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, this.Page.ToString(), rvalue);
                }
                return rvalue;
            }
            catch
            {
                // Any exception in the try block ends here, including one from UpdateSession
                // itself, and whatever was stored is replaced by an empty object.
                rvalue = new RemoveAccountData();
                CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, this.Page.ToString(), rvalue);
                return rvalue;
            }
        }

        /// <summary>
        /// Running Process is called to keep processing audit categories until no more can be process, at which time
        ///  the process is completed and we move on from running.
        /// </summary>
        private void RunningProcess()
        {
            // Process receives only the root element of the audit document that
            // DxButtonStepPreProcessRun_Click created with FeatureKey as its name.
            System.Xml.XmlDocument documentAudit = SessionDataObject.GetXmlAuditDocument();
            System.Xml.XmlElement xmlRoot = documentAudit.DocumentElement;
            // The message combines the icon-and-login string from step 1 with the number of
            // selected sites, formatted with N0, so 1234 sites appear as 1,234 under an en-US
            // culture. It is kept on the state object, and the percentage HTML plus trailing HTML
            // are passed as the second argument.
            SessionDataObject.ProcessLeadingHtml = Common.GetCustomRequestIsBeingProcessedMessage(string.Format(Assets.Resources.RemoveAccount.RemovingAccountProcessMessage, SessionDataObject.AccountsProcessingString, SessionDataObject.SelectedRemoveSites.Count.ToString("N0")));
            DoLongRunningOperation(SessionDataObject.ProcessLeadingHtml, SessionDataObject.PctCompletedHtml + SessionDataObject.ProcessTrailingHtml, CurrentUserFeature.Url, true, () =>
            {
                // Saving after Process stores the state object that BasePageLoad reads on the next
                // fresh load to choose between RunningProcess and the step 4 summary.
                SessionDataObject.Process(CurrentSecurityManager, CurrentAppManager, xmlRoot);
                SaveSessionState(SessionDataObject);
            });
        }

        #endregion

        /// <summary>
        /// Searches stored users by login, display name and e-mail; at least one of the three
        /// fields must be filled in, otherwise only the error label is set.
        /// </summary>
        protected void DxCallbackPanelUserSearch_Callback(object sender, DevExpress.Web.ASPxClasses.CallbackEventArgsBase e)
        {
            string loginName = DxTextUserSearchLogin.Text;
            string msDisplayName = DxTextUserSearchTitle.Text;
            string mail = DxTextUserSearchEmail.Text;

            if (loginName.Length == 0 && msDisplayName.Length == 0 && mail.Length == 0)
            {
                DxLabelUserSearchError.Text = Assets.Resources.Global.ADUserSearchMultiFieldNoInputErrorMessage;
                return;
            }

            DataTable dataTableDatabase = CurrentAppManager.DatabaseManager.GetDatabaseDistinctUsers(loginName, msDisplayName, mail, null);

            DataTable dataTableResults = DatabaseManager.CleanDuplicateUsersDataTable(dataTableDatabase);

            // The limit applies after duplicates are removed. For example, 1001 distinct rows are
            // rejected and the list box is not rebound, while 1500 raw rows that collapse to 900
            // are shown.
            if (dataTableResults.Rows.Count > 1000)
            {
                DxLabelUserSearchError.Text = Assets.Resources.Global.ADUserSearchTooManyResultsErrorMessage;
                return;
            }

            DxListBoxSearchResults.DataSource = dataTableResults;
            DxListBoxSearchResults.DataBindItems();
            // An empty result is still bound before the not-found message is set.
            if (dataTableResults.Rows.Count == 0)
                DxLabelUserSearchError.Text = Assets.Resources.Global.ADUserSearchUserNotFoundErrorMessage;

        }

        #region Step 1 Objects

        /// <summary>
        /// The cancel buttons of steps 1 to 3 all clear the stored state before redirecting, so the
        /// abandoned wizard is not resumed by a later fresh load of this page.
        /// </summary>
        protected void DxButtonStep1Cancel_Click(object sender, EventArgs e)
        {
            ClearSessionState();
            RedirectToUrl("Default.aspx");
        }

        /// <summary>
        /// Checks the account and scope, then under elevated privileges resolves the account,
        /// builds the HTML that later steps display and computes the site data before showing step
        /// 2. The checks run in order: empty name, missing backslash, empty scope. Each failure
        /// sets one error label, resets the tree view and returns without saving. AccountName and
        /// ProcessOptions are written to the state object before the checks but are only saved on
        /// success.
        /// </summary>
        protected void DxButtonStep1Next_Click(object sender, EventArgs e)
        {
            // this is effectively the start of the wizard, so clear previous inputs.
            DxLabelStep1AccountError.Text = "";
            DxLabelStep1SitesError.Text = "";

            SessionDataObject.AccountName = DxTextAccountName.Text;
            SessionDataObject.ProcessOptions = DxTreeViewMain.GetProcessOptions();

            if (DxTextAccountName.Text.Length == 0)
            {
                DxLabelStep1AccountError.Text = Assets.Resources.Global.ADAccountNameNoInputErrorMessage;
                DxTreeViewMain.ResetTreeView();
                return;
            }

            // Only the presence of a backslash is checked, not its position: "name" fails, while
            // "DOMAIN\name" passes.
            if (DxTextAccountName.Text.IndexOf("\\") == -1)
            {
                DxLabelStep1AccountError.Text = Assets.Resources.Global.ADAccountNameInvalidInputErrorMessage;
                DxTreeViewMain.ResetTreeView();
                return;
            }

            if (!SessionDataObject.ProcessOptions.HasItems)
            {
                DxLabelStep1SitesError.Text = Assets.Resources.Global.ReportObjectSelectionErrorMessage;
                DxTreeViewMain.ResetTreeView();
                return;
            }

            try
            {
                SPSecurity.RunWithElevatedPrivileges(delegate()
                {
                    // A null result is replaced by a bare SecurityMember so there is still a login
                    // to show; that object is neither SecurityUser nor SecurityGroup, so it gets
                    // the not-found icon below.
                    SecurityMember securityAccount = CurrentSecurityManager.GetMember(SessionDataObject.AccountName, true);
                    if (securityAccount == null)
                        securityAccount = new SecurityMember(SessionDataObject.AccountName);

                    string sHtml = "<table cellpadding='1' cellspacing='0'><tr><td><span class=\"idf-labelheader2\">User or Group Being Revoked:</span>&nbsp;</td>";
                    string sProcessAccount = "";
                    // The login is HTML-encoded once and reused in both strings, because both are
                    // inserted into markup that is later shown as label text and in progress
                    // messages.
                    string accountLogin = System.Web.HttpUtility.HtmlEncode(securityAccount.Login);
                    if (securityAccount is SecurityUser)
                    {
                        sHtml = sHtml + "<td valign=\"middle\"><img src='assets/images/ADUser.png'/></td><td valign=\"middle\">" +
                                accountLogin + "</td>";
                        sProcessAccount = "<img src='assets/images/ADUser.png'/>" + accountLogin;
                    }
                    else
                        if (securityAccount is SecurityGroup)
                        {
                            sHtml = sHtml + "<td valign=\"middle\"><img src='assets/images/ADGroup.png'/></td><td valign=\"middle\">" +
                                            accountLogin + "</td>";
                            sProcessAccount = "<img src='assets/images/ADGroup.png'/>" + accountLogin;
                        }
                        else
                        {
                            sHtml = sHtml + "<td valign=\"middle\"><img src='assets/images/ADNotFound.png'/></td><td valign=\"middle\">" +
                                            accountLogin + "</td>";
                            sProcessAccount = "<img src='assets/images/ADNotFound.png'/>" + accountLogin;
                        }
                    // AccountHtmlString becomes the subtitle of steps 2, 3 and 4 and the AD group
                    // report label; AccountsProcessingString is the shorter icon-plus-login form
                    // used in the progress messages.
                    SessionDataObject.AccountHtmlString = sHtml = sHtml + "</tr></table>";
                    SessionDataObject.AccountsProcessingString = sProcessAccount;

                    // now that we know the sites to change permissions on 
                    SessionDataObject.ProcessSecurityAccountSitesData(securityAccount, CurrentUserFeature, CurrentAppManager);

                    // Runs after ProcessSecurityAccountSitesData, so its UserHasAccess branch and
                    // the save that follows both see whatever that call changed. The save also
                    // stores the WizardStep value 2 that SetupStep2 sets in either branch.
                    SetupStep2();
                    SaveSessionState(SessionDataObject);
                });
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Step2 Objects

        /// <summary>
        /// DxTreeViewResults_VirtualModeCreateChildren
        /// </summary>
        protected void DxTreeViewResults_VirtualModeCreateChildren(object source, TreeViewVirtualModeCreateChildrenEventArgs e)
        {
            // Loads tree levels on demand, and the node name's prefix tells which level is being
            // expanded. An empty name is the root request and yields farm nodes. Farm nodes yield
            // web applications, filtered for the account using DataTableRootSites. WebApp nodes
            // yield prefix nodes, Prefix nodes yield site collections from DataTableRootSites, and
            // Site or Web nodes yield child webs from DataTableChildSites.
            ASPxTreeView treeView = source as ASPxTreeView;

            if (treeView == null || e == null)
                return;  // something is wrong

            // figure out the expand level
            string Key = e.NodeName;
            // The user's level applies unless the app manager's level differs from 99. For
            // example, with a user level of 2, an app manager value of 99 gives 2, while an app
            // manager value of 3 gives 3.
            int ExpandLevel = CurrentUser.DefaultTreeExpandLevel;
            if (CurrentAppManager.DefaultTreeExpandLevel != 99)
                ExpandLevel = CurrentAppManager.DefaultTreeExpandLevel;

            // this is the root invoke, its to load the children the first time.
            if (string.IsNullOrEmpty(Key))
            {
                e.Children = treeView.GetFarmNodes(false, ExpandLevel);
                return;
            }

            if (Key.StartsWith("Farm"))
            {
                NodeData nodeData = new NodeData(Key);
                // The account is looked up again on each Farm expansion; the member object itself
                // is not kept on the state object.
                SecurityMember securityAccount = this.CurrentSecurityManager.GetMember(SessionDataObject.AccountName, true);
                e.Children = treeView.GetAccessWebAppNodes(false, Common.ADMember, nodeData, securityAccount, SessionDataObject.DataTableRootSites, this.CurrentUserFeature, this.CurrentAppManager, ExpandLevel);
                return;
            }

            // This test must stay ahead of the Site/Web branch, because a key starting with
            // "WebApp" also starts with "Web" and would otherwise be expanded by
            // GetAccessWebNodes.
            if (Key.StartsWith("WebApp"))
            {
                NodeData nodeData = new NodeData(Key);
                e.Children = treeView.GetPrefixNodes(false, nodeData, this.CurrentUserFeature, ExpandLevel);
                return;
            }

            if (Key.StartsWith("Prefix"))
            {
                NodeData nodeData = new NodeData(Key);
                e.Children = treeView.GetAccessSiteNodes(true, false, nodeData, SessionDataObject.DataTableRootSites, this.CurrentAppManager, ExpandLevel);
                return;
            }

            // Site collections and webs both expand to child webs. A key matching none of the
            // prefixes leaves e.Children unset.
            if (Key.StartsWith("Site") || Key.StartsWith("Web"))
            {
                NodeData nodeData = new NodeData(Key);
                e.Children = treeView.GetAccessWebNodes(true, false, nodeData, SessionDataObject.DataTableChildSites, ExpandLevel);
            }
        }

        protected void DxButtonStep2Cancel_Click(object sender, EventArgs e)
        {
            ClearSessionState();
            RedirectToUrl("Default.aspx");
        }

        /// <summary>
        /// Only sets WizardStep to 1 in memory and switches panels; nothing is saved here.
        /// </summary>
        protected void DxButtonStep2Previous_Click(object sender, EventArgs e)
        {
            this.SetupStep1();
        }

        /// <summary>
        /// Records the site selection and the four option flags, checks them, then runs the
        /// analysis as a long-running operation. Both checks run before returning, so selecting no
        /// sites and neither permission kind shows both messages at once; the two report check
        /// boxes are not checked. WizardStep is set to 3 before the checks but is stored only when
        /// the analysis delegate reaches SaveSessionState.
        /// </summary>
        protected void DxButtonStep2Next_Click(object sender, EventArgs e)
        {
            // here is where we keep state for future movements and processing.
            this.SessionDataObject.WizardStep = 3;
            this.SessionDataObject.SelectedRemoveSites = DxTreeViewResults.GetSelectedWebs();

            this.SessionDataObject.RemoveDirectPermissions = this.CheckRemoveDirect.Checked;
            this.SessionDataObject.RemoveSharePointGroups = this.CheckRemoveSPGroups.Checked;
            this.SessionDataObject.ProvideADGroupReport = this.CheckADGroupReport.Checked;
            this.SessionDataObject.ProvideWebAppPoliciesReport = this.CheckWebAppsReport.Checked;
            bool NoPermissionErrors;

            this.DxLabelStep2SitesError.Text = string.Empty;
            this.DxLabelStep2PermissionTypesError.Text = string.Empty;

            NoPermissionErrors = true;
            if (SessionDataObject.SelectedRemoveSites.Count == 0)
            {
                NoPermissionErrors = false;
                DxLabelStep2SitesError.Text = Assets.Resources.Global.NoTargetSiteSelectedErrorMessage;
            }

            if (!this.SessionDataObject.RemoveDirectPermissions &&
               !this.SessionDataObject.RemoveSharePointGroups)
            {
                NoPermissionErrors = false;
                DxLabelStep2PermissionTypesError.Text = Assets.Resources.RemoveAccount.PermissionTypesNoInputErrorMessage;
            }

            if (!NoPermissionErrors)
                return;

            SessionDataObject.ProcessLeadingHtml = Common.GetCustomRequestIsBeingProcessedMessage(string.Format(Assets.Resources.RemoveAccount.AnalyzingSecurityProcessMessage, SessionDataObject.AccountsProcessingString));
            // The trailing HTML places a red note, saying that only analysis is happening, in
            // front of the object's ProcessTrailingHtml; unlike RunningProcess, no percentage HTML
            // is included.
            string processTrailingHtml = string.Format("<b><p style='color: #FF0000'>NOTE: This is NOT removing any permissions at this time. This process is only analyzing the permissions for the account specified.</p></b>{0}", SessionDataObject.ProcessTrailingHtml);
            DoLongRunningOperation(SessionDataObject.ProcessLeadingHtml, processTrailingHtml, CurrentUserFeature.Url, true, () =>
            {
                // Saving after SetDataTable stores the state with WizardStep already 3, which
                // BasePageLoad maps to SetupStep3 on the next fresh load as long as Running and
                // Completed are false.
                SessionDataObject.SetDataTable(CurrentAppManager);
                SaveSessionState(SessionDataObject);
            });

        }

        #endregion

        #region Step3 Objects

        protected void DxButtonPreProcessCancel_Click(object sender, EventArgs e)
        {
            ClearSessionState();
            RedirectToUrl("Default.aspx");
        }

        /// <summary>
        /// Goes back to step 1 rather than step 2, so the account and scope must be confirmed
        /// again; like the step 2 Previous button, it saves nothing.
        /// </summary>
        protected void DxButtonStepPreProcessPrevious_Click(object sender, EventArgs e)
        {
            this.SetupStep1();
        }

        /// <summary>
        /// Starts processing. It creates an audit document holding only a root element named by
        /// FeatureKey (&lt;RemoveAccount/&gt;), stores its XML text, records the analysis row count
        /// as the total to process and sets Running. The save must come before RunningProcess,
        /// because BasePageLoad resumes RunningProcess on any fresh load while Running is stored as
        /// true.
        /// </summary>
        protected void DxButtonStepPreProcessRun_Click(object sender, EventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                System.Xml.XmlDocument documentAudit = new System.Xml.XmlDocument();
                System.Xml.XmlElement root = documentAudit.CreateElement(FeatureKey);
                documentAudit.AppendChild(root);
                SessionDataObject.XmlAuditDocument = documentAudit.OuterXml;

                SessionDataObject.TotalProcessCount = SessionDataObject.CurrentDataTable.Rows.Count;
                SessionDataObject.Running = true;
                SaveSessionState(SessionDataObject);
            });

            RunningProcess();
        }
        #endregion
        #region Step3 Objects

        /// <summary>
        /// Shows only the step 1 panel and sets WizardStep to 1 without saving it.
        /// </summary>
        private void SetupStep1()
        {
            SessionDataObject.WizardStep = 1;
            DxLabelStep1MainTitle.Text = "User or group & Scope Selection";
            PanelStep1Wizard.Visible = true;
            PanelStep2Wizard.Visible = false;
            PanelStep3Wizard.Visible = false;
            PanelStep4Wizard.Visible = false;
        }

        /// <summary>
        /// WizardStep becomes 2 before the access check, so it is 2 even when access is denied.
        /// Without access, the message goes to the step 1 sites label and the panels are left as
        /// they were, so step 1 stays in view. With access, the step 1 errors are cleared and only
        /// step 2 is shown. The member lookup result here is not used further in this method.
        /// </summary>
        private void SetupStep2()
        {
            SessionDataObject.WizardStep = 2;
            DxLabelStep2MainTitle.Text = "Site Access Selection";
            DxLabelStep2SubTitle.Text = SessionDataObject.AccountHtmlString;
            SecurityMember SecurityAccount = this.CurrentSecurityManager.GetMember(SessionDataObject.AccountName, true);

            if (SecurityAccount == null)
                SecurityAccount = new SecurityMember(SessionDataObject.AccountName);


            if (!SessionDataObject.UserHasAccess)
            {
                DxLabelStep1SitesError.Text = Assets.Resources.RemoveAccount.UserHasNoAccessErrorMessage;
            }
            else
            {
                DxLabelStep1AccountError.Text = "";
                DxLabelStep1SitesError.Text = "";
                PanelStep1Wizard.Visible = false;
                PanelStep2Wizard.Visible = true;
                PanelStep3Wizard.Visible = false;
                PanelStep4Wizard.Visible = false;
            }
        }

        /// <summary>
        /// Reached from BasePageLoad when the stored step is 3. CurrentDataTable must be non-null
        /// here because its row count is read; with N0, 12500 rows show as "Total: 12,500" under
        /// en-US.
        /// </summary>
        private void SetupStep3()
        {
            SessionDataObject.WizardStep = 3;
            DxLabelStep3MainTitle.Text = "Pre-Process Summary";
            DxLabelStep3SubTitle.Text = SessionDataObject.AccountHtmlString;

            GridViewWizard3.DataSource = SessionDataObject.CurrentDataTable;
            GridViewWizard3.DataBind();
            LabelWizard3Count.Text = "Total: " + SessionDataObject.CurrentDataTable.Rows.Count.ToString("N0");

            PanelStep1Wizard.Visible = false;
            PanelStep2Wizard.Visible = false;
            PanelStep3Wizard.Visible = true;
            PanelStep4Wizard.Visible = false;
        }

        /// <summary>
        /// The selected item's value must parse as an integer. The index resets to 0 so an old page
        /// index cannot point past the last page at the new size. The page size is not saved to the
        /// state object.
        /// </summary>
        protected void DropDownListWizard3PageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                int pageSize = Convert.ToInt32(DropDownListWizard3PageSize.SelectedItem.Value);

                GridViewWizard3.PageSize = pageSize;
                GridViewWizard3.PageIndex = 0;
                GridViewWizard3.DataSource = SessionDataObject.CurrentDataTable;
                GridViewWizard3.DataBind();
            });
        }

        /// <summary>
        /// With a manually bound GridView, paging only takes effect when the handler sets
        /// NewPageIndex and rebinds; without this handler, ASP.NET throws on paging.
        /// </summary>
        protected void GridViewWizard3_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                GridViewWizard3.PageIndex = e.NewPageIndex;
                GridViewWizard3.DataSource = SessionDataObject.CurrentDataTable;
                GridViewWizard3.DataBind();
            });
        }

        /// <summary>
        /// Stores the requested field on the state object, sorts by the CurrentSortExpression read
        /// back from it, replaces CurrentDataTable with the sorted table and saves. Later paging
        /// and a reload of step 3 therefore keep the sorted order.
        /// </summary>
        protected void GridViewWizard3_Sorting(object sender, GridViewSortEventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                SessionDataObject.CurrentSortField = e.SortExpression;
                SessionDataObject.CurrentDataTable = SessionDataObject.CurrentDataTable.SortDataTable(SessionDataObject.CurrentSortExpression);
                GridViewWizard3.DataSource = SessionDataObject.CurrentDataTable;
                GridViewWizard3.DataBind();
                SaveSessionState(SessionDataObject);
            });
        }

        #endregion
        #region Step4 Objects
        /// <summary>
        /// Reached from BasePageLoad when Completed is stored. It binds the results summary, then
        /// the two optional reports: each panel pair shows either a grid or a none message, and
        /// both panels are hidden when that report was not chosen. The policy report is also hidden
        /// when its table is null, whereas an empty table shows the none panel.
        /// </summary>
        private void SetupStep4()
        {
            SessionDataObject.WizardStep = 4;
            DxLabelStep4MainTitle.Text = "Post-Process Summary";
            DxLabelStep4SubTitle.Text = SessionDataObject.AccountHtmlString;

            GridViewWizardSummary.DataSource = SessionDataObject.DataTableResultsSummary;
            GridViewWizardSummary.DataBind();
            LabelWizardSummaryCount.Text = "Total: " + SessionDataObject.CurrentDataTable.Rows.Count.ToString("N0");

            if (SessionDataObject.ProvideADGroupReport)
            {
                LabelSecurityAccount.Text = SessionDataObject.AccountHtmlString;
                // Unlike the policy table, this one is built on demand and its Rows is read
                // without a null check, so it must return a table even when there are no groups.
                DataTable dataTable = SessionDataObject.GetSecurityAccessGroupsDataTable();
                if (dataTable.Rows.Count == 0)
                {
                    GridViewSecurityGroups.DataSource = null;
                    GridViewSecurityGroups.DataBind();
                    PanelSecurityGroupsNone.Visible = true;
                    PanelSecurityGroups.Visible = false;
                }
                else
                {
                    GridViewSecurityGroups.DataSource = dataTable;
                    GridViewSecurityGroups.DataBind();
                    PanelSecurityGroupsNone.Visible = false;
                    PanelSecurityGroups.Visible = true;
                }
            }
            else
            {
                LabelSecurityAccount.Text = "";
                GridViewSecurityGroups.DataSource = null;
                GridViewSecurityGroups.DataBind();
                PanelSecurityGroupsNone.Visible = false;
                PanelSecurityGroups.Visible = false;
            }

            if (SessionDataObject.ProvideWebAppPoliciesReport && SessionDataObject.DataTableWebAppPolicies != null)
            { 
                if (SessionDataObject.DataTableWebAppPolicies.Rows.Count == 0)
                {
                    PanelWebAppPolicies.Visible = false;
                    PanelWebAppPoliciesNone.Visible = true;
                }
                else
                {
                    GridViewWebApppolicies.DataSource = SessionDataObject.DataTableWebAppPolicies;
                    GridViewWebApppolicies.DataBind();
                    PanelWebAppPolicies.Visible = true;
                    PanelWebAppPoliciesNone.Visible = false;
                }
            }
            else
            {
                PanelWebAppPolicies.Visible = false;
                PanelWebAppPoliciesNone.Visible = false;
            }

            PanelStep1Wizard.Visible = false;
            PanelStep2Wizard.Visible = false;
            PanelStep3Wizard.Visible = false;
            PanelStep4Wizard.Visible = true;
        }

        /// <summary>
        /// Uses the same page-size handling as step 3, applied to the summary grid.
        /// </summary>
        protected void DropDownListWizardSummaryPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                int pageSize = Convert.ToInt32(DropDownListWizardSummaryPageSize.SelectedItem.Value);

                GridViewWizardSummary.PageSize = pageSize;
                GridViewWizardSummary.PageIndex = 0;
                // Paging and sorting here rebind the grid to DataTableResultsSummary, the same
                // table SetupStep4 binds.
                GridViewWizardSummary.DataSource = SessionDataObject.DataTableResultsSummary;
                GridViewWizardSummary.DataBind();
            });
        }

        protected void GridViewWizardSummary_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                GridViewWizardSummary.PageIndex = e.NewPageIndex;
                GridViewWizardSummary.DataSource = SessionDataObject.DataTableResultsSummary;
                GridViewWizardSummary.DataBind();
            });
        }

        /// <summary>
        /// Shares CurrentSortField with the step 3 grid, so the stored field is whichever grid was
        /// sorted last.
        /// </summary>
        protected void GridViewWizardSummary_Sorting(object sender, GridViewSortEventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                SessionDataObject.CurrentSortField = e.SortExpression;
                SessionDataObject.DataTableResultsSummary = SessionDataObject.DataTableResultsSummary.SortDataTable(SessionDataObject.CurrentSortExpression);
                GridViewWizardSummary.DataSource = SessionDataObject.DataTableResultsSummary;
                GridViewWizardSummary.DataBind();
                SaveSessionState(SessionDataObject);
            });

        }

        /// <summary>
        /// Redirects back to this feature's own URL rather than Default.aspx, so the fresh load
        /// runs BasePageLoad again after the stored state was cleared.
        /// </summary>
        protected void DxButtonPostProcessNew_Click(object sender, EventArgs e)
        {
            ClearSessionState();
            RedirectToUrl(CurrentUserFeature.Url);
        }

        /// <summary>
        /// Leaves the same way as the cancel buttons of steps 1 to 3.
        /// </summary>
        protected void DxButtonPostProcessExit_Click(object sender, EventArgs e)
        {
            ClearSessionState();
            RedirectToUrl("Default.aspx");
        }

        /// <summary>
        /// Chooses the policy icon for each data row: both flags give the mixed icon, and a single
        /// flag gives its own icon. A row with neither flag keeps the template's image, and
        /// GetBoolValue is given false as its default. Header, footer and pager rows are skipped,
        /// and a template without ImagePolicyIcon is tolerated.
        /// </summary>
        protected void GridViewWebAppPolicies_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                DataRowView drowview = (DataRowView)e.Row.DataItem;
                bool grantPolicy = drowview.Row.GetBoolValue("IsGrantPolicy", false);
                bool denyPolicy = drowview.Row.GetBoolValue("IsDenyPolicy", false);

                Image imagePolicyIcon = (Image)e.Row.FindControl("ImagePolicyIcon");
                if (imagePolicyIcon != null)
                {
                    if (grantPolicy && denyPolicy)
                    {
                        imagePolicyIcon.ImageUrl = "/_layouts/spem/assets/images/WebApp_PolicyMix.gif";
                        imagePolicyIcon.ToolTip = "Grant/Deny Policy";
                    }
                    else if (grantPolicy)
                    {
                        imagePolicyIcon.ImageUrl = "/_layouts/spem/assets/images/WebApp_PolicyAccess.gif";
                        imagePolicyIcon.ToolTip = "Grant Policy";
                    }
                    else if (denyPolicy)
                    {
                        imagePolicyIcon.ImageUrl = "/_layouts/spem/assets/images/WebApp_PolicyDeny.gif";
                        imagePolicyIcon.ToolTip = "Deny Policy";
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Controls which tree nodes can be checked. Only Site and Web nodes whose security is not
        /// inherited, as judged by IsSecurityInherited on their web and security GUIDs, keep a
        /// check box. Every other NodeData node loses it, and nodes whose DataItem is not NodeData
        /// are left as they are.
        /// </summary>
        protected void DxTreeViewAccountSites_NodeDataBound(object source, TreeViewNodeEventArgs e)
        {
            TreeViewNode node = e.Node;

            if (node.DataItem != null && node.DataItem is NodeData)
            {
                NodeData treeNode = (NodeData)node.DataItem;
                if (treeNode.Type == NodeDataType.Site ||
                    treeNode.Type == NodeDataType.Web)
                {
                    if (this.CurrentAppManager.IsSecurityInherited(treeNode.WebGuid, treeNode.SecurityGuid))
                        node.AllowCheck = false;
                }
                else
                {
                    node.AllowCheck = false;
                }
            }
        }
    }
}
