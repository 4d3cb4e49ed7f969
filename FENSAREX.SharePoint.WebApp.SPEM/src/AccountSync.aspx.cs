/*
 * A four-step wizard page that looks up one user or group account, collects the site collections
 * it appears in, lets the operator edit a display name and email, and then hands everything to a
 * long-running process whose per-site results are shown at the end. All wizard state lives in a
 * Session.AccountSyncData object, stored through the SPEM database manager under the current
 * user's login and the page's type name. BasePageLoad fetches that object on every request. Each
 * button handler updates it, calls one SetupStepN method to show the matching panel, and persists
 * it with SaveSessionState. On a first (non-postback) load, a completed session goes straight to
 * the post-process summary; any other session restarts at step one.
 */
namespace FENSAREX.SharePoint.WebApp.SPEM
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Xml;
    using FENSAREX.SharePoint.Core.SPEM.Extensions;
    using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
    using Data = FENSAREX.SharePoint.Core.SPEM.Data;
    using Security = FENSAREX.SharePoint.Core.SPEM.Security;
    using DxPopupControl = DevExpress.Web.ASPxPopupControl.ASPxPopupControl;
    using DxCallbackPanel = DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel;
    using DxPanel = DevExpress.Web.ASPxPanel;
    using DxListBox = DevExpress.Web.ASPxEditors.ASPxListBox;
    using DxLabel = DevExpress.Web.ASPxEditors.ASPxLabel;
    using DxTextBox = DevExpress.Web.ASPxEditors.ASPxTextBox;
    using DxButton = DevExpress.Web.ASPxEditors.ASPxButton;
    using DxTreeView = DevExpress.Web.ASPxTreeView.ASPxTreeView;
    using DxGridView = DevExpress.Web.ASPxGridView.ASPxGridView;

    public partial class AccountSync : FeatureBasePage
    {
        #region Properties

        /// <summary>
        /// Set only in BasePageLoad, so it is null until then and SessionDataObject must not be
        /// read before page load has run.
        /// </summary>
        private Session.AccountSyncData propSessionDataObject;

        #endregion

        /// <summary>
        /// Instantiates new instance of AccountSync.
        /// </summary>
        public AccountSync()
            : base(true, true, true)
        {
        }

        #region Properties

        /// <summary>
        /// Also used as the root element name of the XML document passed to Process when the run
        /// starts.
        /// </summary>
        public override string FeatureKey
        {
            get { return "AccountSync"; }
        }

        protected internal Session.AccountSyncData SessionDataObject
        {
            get { return propSessionDataObject; }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The session object is loaded first because both the step setup and the grid binding read
        /// it. The panels are only chosen on a first request; on postbacks the event handlers
        /// decide which panel to show.
        /// </summary>
        public override void BasePageLoad()
        {
            this.propSessionDataObject = GetSessionData();

            if (!this.IsPostBack)
            {
                if (this.SessionDataObject.Completed)
                {
                    this.SetupStep4();
                }
                else
                {
                    this.SetupStep1();
                }
            }

            // Runs on every request, postbacks included, so the grids get their data source before
            // any button handler runs.
            this.BindGridViews();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a fresh AccountSyncData and stores it in three cases: no stored object, a stored
        /// object of another type, or an exception while reading. The key is the login plus
        /// Page.ToString(), which gives the page's type name, so each user has one wizard state for
        /// this page. If UpdateSession itself throws inside the catch block, the exception
        /// propagates.
        /// </summary>
        private Session.AccountSyncData GetSessionData()
        {
            Session.AccountSyncData sessionDataObject = null;

            try
            {
                object dataObject = base.CurrentAppManager.SPEMDatabaseManager.GetSessionData(this.CurrentUser.Login, this.Page.ToString());

                if (dataObject == null)
                {
                    // If the session is null, create a new data object and add it to the session.
                    sessionDataObject = new Session.AccountSyncData();
                    base.CurrentAppManager.SPEMDatabaseManager.UpdateSession(this.CurrentUser.Login, this.Page.ToString(), sessionDataObject);
                }
                else if (dataObject is Session.AccountSyncData)
                {
                    sessionDataObject = (Session.AccountSyncData)dataObject;
                }
                else
                {
                    // If the session is not null but the session isn't an instance of Session.AccountSyncData, create a new instance
                    // and add it to the session.
                    sessionDataObject = new Session.AccountSyncData();
                    base.CurrentAppManager.SPEMDatabaseManager.UpdateSession(this.CurrentUser.Login, this.Page.ToString(), sessionDataObject);
                }

                return sessionDataObject;
            }
            catch
            {
                // If anything goes wrong whilst attempting to retrieve the session, create a new
                // Session.AccountSyncData instance and add it to the session.
                sessionDataObject = new Session.AccountSyncData();
                base.CurrentAppManager.SPEMDatabaseManager.UpdateSession(this.CurrentUser.Login, this.Page.ToString(), sessionDataObject);
                return sessionDataObject;
            }
        }

        private void BindGridViews()
        {
            // WizardStep 3 is checked before Completed, so a session at step 3 always binds the
            // pre-process grid; steps 1 and 2 bind nothing. Both grids show the same
            // CurrentDataTable.
            if (this.SessionDataObject.WizardStep == 3)
            {
                this.DxGridViewPreProcess.SettingsPager.PageSize = base.CurrentUser.DefaultGridRowsPerPage;
                this.DxGridViewPreProcess.DataSource = this.SessionDataObject.CurrentDataTable;
                this.DxGridViewPreProcess.DataBind();

                // N0 adds group separators and no decimals, so 1234 rows gives "User Site
                // Collections (1,234)", with the separator following the current culture.
                this.DxGridViewPreProcess.SettingsText.Title = "User Site Collections (" + this.SessionDataObject.CurrentDataTable.Rows.Count.ToString("N0") + ")";
            }
            else if (this.SessionDataObject.Completed)
            {
                this.DxGridViewPostProcess.SettingsPager.PageSize = base.CurrentUser.DefaultGridRowsPerPage;
                this.DxGridViewPostProcess.DataSource = this.SessionDataObject.CurrentDataTable;
                this.DxGridViewPostProcess.DataBind();

                this.DxGridViewPostProcess.SettingsText.Title = "User Site Collections (" + this.SessionDataObject.CurrentDataTable.Rows.Count.ToString("N0") + ")";
            }
        }

        #endregion

        #region Wizard Methods

        private void SetupStep1()
        {
            // Each SetupStepN sets the step number and makes exactly one of the four panels
            // visible.
            this.SessionDataObject.WizardStep = 1;

            this.DxLabelStep1MainTitle.Text = "User or Group & Scope Selection";
            this.DxLabelStep1SubTitle.Text = "";

            this.PanelStep1Wizard.Visible = true;
            this.PanelStep2Wizard.Visible = false;
            this.PanelPreProcessWizard.Visible = false;
            this.PanelStep4Wizard.Visible = false;
        }

        private void SetupStep2()
        {
            this.SessionDataObject.WizardStep = 2;

            this.DxLabelStep2MainTitle.Text = "User or Group Properties Verification";
            // AccountHtmlString is the markup built by the step 1 Next handler; it is rendered
            // as-is, not encoded.
            this.DxLabelStep2SubTitle.Text = this.SessionDataObject.AccountHtmlString;

            this.PanelStep1Wizard.Visible = false;
            this.PanelStep2Wizard.Visible = true;
            this.PanelPreProcessWizard.Visible = false;
            this.PanelStep4Wizard.Visible = false;
        }

        private void SetupStep3()
        {
            // The step is set before the grids are bound further down, because BindGridViews
            // chooses a grid by WizardStep. The bind in BasePageLoad ran earlier in this request,
            // while the step was still 2.
            this.SessionDataObject.WizardStep = 3;

            this.DxLabelStep3MainTitle.Text = "Pre-Process Summary";
            this.DxLabelStep3SubTitle.Text = this.SessionDataObject.AccountHtmlString;
            // The label renders markup for the bold caption, so the operator's values are
            // HTML-encoded.
            this.DxLabelStep3SubName.Text = "<b>New Properties:</b> Display Name: " + System.Web.HttpUtility.HtmlEncode(this.SessionDataObject.DisplayName) + ", Email: " + System.Web.HttpUtility.HtmlEncode(this.SessionDataObject.Email);

            // BIND THE GRIDVIEWS
            this.BindGridViews();

            this.PanelStep1Wizard.Visible = false;
            this.PanelStep2Wizard.Visible = false;
            this.PanelPreProcessWizard.Visible = true;
            this.PanelStep4Wizard.Visible = false;
        }

        private void SetupStep4()
        {
            // Called either from a first load of a Completed session or after the run finishes. In
            // both cases Completed is true, so the later bind fills the post-process grid.
            this.SessionDataObject.WizardStep = 4;

            this.DxLabelStep4MainTitle.Text = "Post-Process Summary";
            this.DxLabelStep4SubTitle.Text = this.SessionDataObject.AccountHtmlString;
            this.DxLabelStep4SubName.Text = "<b>New Properties:</b> Display Name: " + System.Web.HttpUtility.HtmlEncode(this.SessionDataObject.DisplayName) + ", Email: " + System.Web.HttpUtility.HtmlEncode(this.SessionDataObject.Email);

            // BIND THE GRIDVIEWS
            this.BindGridViews();

            this.PanelStep1Wizard.Visible = false;
            this.PanelStep2Wizard.Visible = false;
            this.PanelPreProcessWizard.Visible = false;
            this.PanelStep4Wizard.Visible = true;
        }

        #endregion

        #region Events

        /// <summary>
        /// A callback panel for handling AJAX calls of the user search <see cref="DxPopupControl" />
        /// to display user search results.
        /// </summary>
        protected void DxCallbackPanelUserSearch_Callback(object sender, DevExpress.Web.ASPxClasses.CallbackEventArgsBase e)
        {
            string userLogin = this.DxTextUserSearchLogin.Text;
            string userTitle = this.DxTextUserSearchTitle.Text;
            string userEmail = this.DxTextUserSearchEmail.Text;

            // At least one of the three search fields must be filled before the database is
            // queried.
            if (userLogin.Length == 0 && userTitle.Length == 0 && userEmail.Length == 0)
            {
                this.DxLabelUserSearchError.Text = Assets.Resources.Global.ADUserSearchMultiFieldNoInputErrorMessage;
            }
            else
            {
                DataTable tempDataTable = this.CurrentAppManager.DatabaseManager.GetDatabaseDistinctUsers(userLogin, userTitle, userEmail, null);
                // Duplicates are removed before the size check, so the limit applies to the
                // cleaned rows.
                DataTable resultsDataTable = Data.DatabaseManager.CleanDuplicateUsersDataTable(tempDataTable);

                // Exactly 1000 rows is still shown; 1001 or more shows an error and leaves the
                // list box unbound.
                if (resultsDataTable.Rows.Count > 1000)
                {
                    // The user search results exceeds 1000 results.
                    this.DxLabelUserSearchError.Text = Assets.Resources.Global.ADUserSearchTooManyResultsErrorMessage;
                }
                else
                {
                    this.DxListBoxSearchResults.DataSource = resultsDataTable;
                    this.DxListBoxSearchResults.DataBindItems();

                    // If no records are returned
                    if (resultsDataTable.Rows.Count == 0)
                    {
                        this.DxLabelUserSearchError.Text = "User not found.";
                    }
                }
            }
        }

        #region Step 1

        /// <summary>
        /// Redirects back to Default.aspx.
        /// </summary>
        protected void DxButtonStep1Cancel_Click(object sender, EventArgs e)
        {
            this.RedirectToUrl("Default.aspx");
        }

        protected void DxButtonStep1Next_Click(object sender, EventArgs e)
        {
            // The account name must be non-empty and contain a backslash (DOMAIN\name form). Each
            // failure resets the scope tree view.
            if (this.DxTextAccountName.Text.Length == 0)
            {
                this.DxLabelStep1AccountError.Text = Assets.Resources.Global.ADAccountNameNoInputErrorMessage;
                this.DxTreeViewMain.ResetTreeView();
            }
            else if (this.DxTextAccountName.Text.IndexOf("\\") == -1)
            {
                this.DxLabelStep1AccountError.Text = Assets.Resources.Global.ADAccountNameInvalidInputErrorMessage;
                this.DxTreeViewMain.ResetTreeView();
            }
            else
            {
                // SharePoint runs the delegate under the application pool identity, so the member
                // lookup and database reads are not limited by the current user's rights.
                Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(delegate()
                {
                    try
                    {
                        this.SessionDataObject.WizardStep = 2;
                        this.SessionDataObject.AccountName = this.DxTextAccountName.Text;
                        this.SessionDataObject.ProcessOptions = this.DxTreeViewMain.GetProcessOptions();

                        Security.SecurityMember member = this.CurrentSecurityManager.GetMember(this.SessionDataObject.AccountName, true);

                        // When no member is found, only the caption cell is emitted and the plain
                        // string stays empty.
                        string html = "<table cellpadding='1' cellspacing='0'><tr><td><span class=\"idf-labelheader2\">User or Group Selected:</span>&nbsp;</td>";
                        string plain = "";

                        if (member != null)
                        {
                            if (member is Security.SecurityUser)
                            {
                                html = string.Format("{0}<td valign=\"middle\"><img src='assets/images/ADUser.png'/></td><td valign=\"middle\">{1}</td>", html, System.Web.HttpUtility.HtmlEncode(member.Login));
                                plain = "<img src='assets/images/ADUser.png'/>" + System.Web.HttpUtility.HtmlEncode(member.Login);
                            }
                            else
                            {
                                html = string.Format("{0}<td valign=\"middle\"><img src='assets/images/ADGroup.png'/></td><td valign=\"middle\">{1}</td>", html, System.Web.HttpUtility.HtmlEncode(member.Login));
                                plain = "<img src='assets/images/ADGroup.png'/>" + System.Web.HttpUtility.HtmlEncode(member.Login);
                            }
                        }

                        this.SessionDataObject.AccountHtmlString = html + "</tr></table>";
                        this.SessionDataObject.AccountsProcessingString = plain;

                        // Runs before ProcessOptions is passed to GetSiteUserProps on the next
                        // line.
                        this.SessionDataObject.ProcessOptions.CreateGuidLists(this.CurrentUserFeature, this.CurrentAppManager);

                        this.SessionDataObject.CurrentDataTable = this.CurrentAppManager.DatabaseManager.GetSiteUserProps(this.SessionDataObject.AccountName, this.SessionDataObject.ProcessOptions);
                        // The sort field and direction are set before CurrentSortExpression is
                        // read by the sort below.
                        this.SessionDataObject.CurrentSortField = "WebTitle";
                        this.SessionDataObject.CurrentSortDirection = "ASC";
                        this.SessionDataObject.CurrentDataTable = this.SessionDataObject.CurrentDataTable.SortDataTable(this.SessionDataObject.CurrentSortExpression);

                        // Runs before the row-count check, so that check sees the table as
                        // VerifyDataTable leaves it.
                        this.SessionDataObject.VerifyDataTable(this.CurrentUserFeature, this.CurrentAppManager);

                        if (this.SessionDataObject.CurrentDataTable.Rows.Count > 0)
                        {
                            // Read the account properties from the first record.
                            try
                            {
                                DataRow row = this.SessionDataObject.CurrentDataTable.Rows[0];

                                string displayname = row.GetStringValue("UserTitle");
                                string email = row.GetStringValue("UserEmail");

                                this.DxTextDisplayName.Text = displayname;
                                this.DxTextEmail.Text = email;
                            }
                            catch
                            {
                            }

                            this.DxLabelStep1AccountError.Text = "";
                            this.SetupStep2();

                            // Session state is saved only when rows were found; the not-found path
                            // saves nothing.
                            base.SaveSessionState(this.SessionDataObject);
                        }
                        else
                        {
                            this.DxLabelStep1AccountError.Text = Assets.Resources.AccountSync.ADAccountNameNotFoundErrorMessage;
                            this.DxTreeViewMain.ResetTreeView();
                        }
                    }
                    catch
                    {
                        // Rethrows the original exception unchanged.
                        throw;
                    }
                });
            }
        }

        #endregion

        #region Step 2

        protected void DxButtonStep2Cancel_Click(object sender, EventArgs e)
        {
            this.RedirectToUrl("Default.aspx");
        }

        /// <summary>
        /// Goes back without clearing any session values, so the data gathered in step 1 stays
        /// until Next is pressed again.
        /// </summary>
        protected void DxButtonStep2Previous_Click(object sender, EventArgs e)
        {
            this.SetupStep1();
        }

        protected void DxButtonStep2Next_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The edited display name and email are stored before the empty-table check. With
                // no rows, the method returns before SetupStep3 and SaveSessionState run.
                this.SessionDataObject.WizardStep = 3;
                this.SessionDataObject.DisplayName = this.DxTextDisplayName.Text;
                this.SessionDataObject.Email = this.DxTextEmail.Text;

                // No site collections to display.
                if (this.SessionDataObject.CurrentDataTable.Rows.Count == 0)
                {
                    this.DxLabelStep2Error.Text = Assets.Resources.AccountSync.NoSiteToSyncToFoundErrorMessage;
                    return;
                }

                this.SetupStep3();

                base.SaveSessionState(this.SessionDataObject);
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Step 3

        protected void DxButtonPreProcessCancel_Click(object sender, System.EventArgs e)
        {
            this.RedirectToUrl("Default.aspx");
        }

        protected void DxButtonStepPreProcessPrevious_Click(object sender, EventArgs e)
        {
            this.SetupStep2();
        }

        protected void DxButtonStepPreProcessRun_Click(object sender, EventArgs e)
        {
            // The XML root is named after FeatureKey, and Process receives it to write into while
            // it runs.
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement xmlRoot = xmlDoc.CreateElement(this.FeatureKey);
            xmlDoc.AppendChild(xmlRoot);

            this.SessionDataObject.ProcessLeadingHtml = Core.SPEM.Common.GetGeneralRequestIsBeingProcessedMessage(base.CurrentUserFeature.Title);

            // The delegate sets Completed and step 4 and saves them, so the next load of this page
            // finds a completed session and BasePageLoad shows the post-process summary.
            base.DoLongRunningOperation(this.SessionDataObject.ProcessLeadingHtml, this.SessionDataObject.ProcessTrailingHtml, base.CurrentUserFeature.Url, true, delegate()
            {
                this.SessionDataObject.Process(base.CurrentAppManager, xmlRoot);
                this.SessionDataObject.Completed = true;
                this.SessionDataObject.WizardStep = 4;

                base.SaveSessionState(this.SessionDataObject);
            });
        }

        #endregion

        #region Step 4

        /// <summary>
        /// Clearing the session makes GetSessionData create a fresh object after the redirect, so
        /// the wizard starts again at step one.
        /// </summary>
        protected void DxButtonPostProcessNew_Click(object sender, EventArgs e)
        {
            this.ClearSessionState();
            this.RedirectToUrl("AccountSync.aspx");
        }

        protected void DxButtonPostProcessExit_Click(object sender, EventArgs e)
        {
            this.ClearSessionState();
            this.RedirectToUrl("Default.aspx");
        }

        #endregion

        #region GridView Events

        protected void CheckHeaderActive_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        protected void GridViewSummary_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            
        }

        protected void GridViewSummary_Sorting(object sender, GridViewSortEventArgs e)
        {
            
        }

        #region Results

        /// <summary>
        /// Only data rows are styled. Completed, Skipped and Error each get a CSS class; other
        /// statuses, or a row without a LabelStatus control, are left as they are.
        /// </summary>
        protected void GridViewResults_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                DataRowView row = (DataRowView)e.Row.DataItem;

                string status = row.Row.GetStringValue("Status");

                Label display = (Label)e.Row.FindControl("LabelStatus");

                if (display != null)
                {
                    if (status.Equals("Completed"))
                    {
                        display.CssClass = "idf-GridCompleted";
                    }
                    else if (status.Equals("Skipped"))
                    {
                        display.CssClass = "idf-GridSkipped";
                    }
                    else if (status.Equals("Error"))
                    {
                        display.CssClass = "idf-GridError";
                    }
                }
            }
        }

        protected void GridViewResults_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            
        }

        protected void GridViewResults_Sorting(object sender, GridViewSortEventArgs e)
        {
            
        }

        #endregion

        #endregion

        #endregion

    }
}
