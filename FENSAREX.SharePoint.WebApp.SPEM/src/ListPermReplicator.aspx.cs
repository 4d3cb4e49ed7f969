/*
 * Drives a seven-step wizard that captures a source list's permission assignments and a set of
 * target lists, then hands both to the session object's Process method. In step 1 the user picks
 * one source web from a tree or uploads a saved, encrypted permission-set file. Step 2 picks one
 * list on that web. Step 3 shows the active assignments, which can be pruned or saved to a file.
 * Steps 4 and 5 choose target webs and lists, step 6 summarises and runs, and step 7 shows
 * results. All progress lives in a ListPermReplicatorData object stored per user and page; each
 * handler changes it, calls a SetupStepN method to switch panels, then saves it.
 */
namespace FENSAREX.SharePoint.WebApp.SPEM
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml;
    using DevExpress.Web.ASPxEditors;
    using DevExpress.Web.ASPxGridView;
    using DevExpress.Web.ASPxTabControl;
    using DevExpress.Web.ASPxTreeView;
    using Microsoft.SharePoint;
    using Microsoft.SharePoint.Administration;
    using FENSAREX.SharePoint.Core.SPEM;
    using FENSAREX.SharePoint.Core.SPEM.Data;
    using FENSAREX.SharePoint.Core.SPEM.Extensions;
    using FENSAREX.SharePoint.Core.SPEM.Permissions;
    using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
    using FENSAREX.SharePoint.WebApp.SPEM.Session;
    using Resources = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;

    /// <summary>
    /// Postbacks rebuild every control, so which step is showing and what was chosen are held in
    /// SessionDataObject, not in the controls themselves.
    /// </summary>
    public class ListPermReplicator : FeatureBasePage
    {
        #region Fields

        /// <summary>
        /// The seven step panels; each SetupStepN makes its own panel visible and hides the other
        /// six, so only one step shows at a time.
        /// </summary>
        protected Panel PanelStep1Wizard;
        protected ASPxLabel DxLabelStep1MainTitle;
        protected ASPxLabel DxLabelStep1MainName;
        protected ASPxLabel DxLabelStep1SubTitle;
        protected ASPxLabel DxLabelStep1SubName;
        /// <summary>
        /// The two source-mode radios decide whether step 1 reads the tree (PanelSourceTree) or the
        /// uploaded file (PanelSourceImport).
        /// </summary>
        protected RadioButton RadioSourceImport;
        protected Panel PanelSourceImport;
        /// <summary>
        /// Read only on the import path of step 1; its bytes are decoded as UTF-8 and decrypted
        /// before XML parsing.
        /// </summary>
        protected FileUpload FileImport;
        protected RadioButton RadioSourceTree;
        protected Panel PanelSourceTree;
        /// <summary>
        /// Step 1 requires GetSelectedWebs on this tree to return exactly one web; zero or several
        /// stop with an error.
        /// </summary>
        protected ASPxTreeView DxTreeViewMainSource;
        protected ASPxLabel DxLabelStep1Error;
        protected ASPxButton DxButtonStep1Cancel;
        protected ASPxButton DxButtonStep1Next;
        protected Panel PanelStep2Wizard;
        protected ASPxLabel DxLabelStep2MainTitle;
        protected ASPxLabel DxLabelStep2MainName;
        protected ASPxLabel DxLabelStep2SubTitle;
        protected ASPxLabel DxLabelStep2SubName;
        /// <summary>
        /// Bound to ListsDataTable and read by its ListGuid field; step 2 requires exactly one
        /// selected row.
        /// </summary>
        protected ASPxGridView DxGridViewStep2;
        protected ASPxLabel DxLabelStep2Error;
        protected ASPxButton DxButtonStep2Cancel;
        protected ASPxButton DxButtonStep2Previous;
        protected ASPxButton DxButtonStep2Next;
        protected Panel PanelStep3Wizard;
        protected ASPxLabel DxLabelStep3MainTitle;
        protected ASPxLabel DxLabelStep3MainName;
        protected ASPxLabel DxLabelStep3SubTitle;
        protected ASPxLabel DxLabelStep3SubName;
        /// <summary>
        /// Both buttons act on the step 3 permission set: one deactivates the selected grid rows,
        /// the other downloads the set.
        /// </summary>
        protected ASPxButton DxButtonRemoveSelectedPermissions;
        protected ASPxButton DxButtonSavePermissionsSet;
        /// <summary>
        /// Shows CurrentPermissionSet.AssignmentsActive; its MemberID field identifies rows to
        /// deactivate.
        /// </summary>
        protected ASPxGridView DxGridViewStep3;
        protected ASPxLabel DxLabelStep3Error;
        protected ASPxButton DxButtonStep3Cancel;
        protected ASPxButton DxButtonStep3Previous;
        protected ASPxButton DxButtonStep3Next;
        protected Panel PanelStep4Wizard;
        protected ASPxLabel DxLabelStep4MainTitle;
        protected ASPxLabel DxLabelStep4MainName;
        protected ASPxLabel DxLabelStep4SubTitle;
        protected ASPxLabel DxLabelStep4SubName;
        /// <summary>
        /// Its NodeDataBound handler marks the source web, and its checked webs become TargetSites
        /// in step 4.
        /// </summary>
        protected ASPxTreeView DxTreeViewMainTarget;
        protected ASPxLabel DxLabelStep4Error;
        protected ASPxButton DxButtonStep4Cancel;
        protected ASPxButton DxButtonStep4Previous;
        protected ASPxButton DxButtonStep4Next;
        protected Panel PanelStep5Wizard;
        protected ASPxLabel DxLabelStep5MainTitle;
        protected ASPxLabel DxLabelStep5MainName;
        protected ASPxLabel DxLabelStep5SubTitle;
        protected ASPxLabel DxLabelStep5SubName;
        /// <summary>
        /// Bound to TargetListsDataTable; the ListGuid values of the selected rows set the Active
        /// column of that table in step 5.
        /// </summary>
        protected ASPxGridView DxGridViewStep5;
        protected ASPxLabel DxLabelStep5Error;
        protected ASPxButton DxButtonStep5Cancel;
        protected ASPxButton DxButtonStep5Previous;
        protected ASPxButton DxButtonStep5Next;
        protected Panel PanelStep6Wizard;
        protected ASPxLabel DxLabelStep6MainTitle;
        protected ASPxLabel DxLabelStep6MainName;
        protected ASPxLabel DxLabelStep6SubTitle;
        protected ASPxLabel DxLabelStep6SubName;
        protected ASPxPageControl DxPageControlStep4;
        /// <summary>
        /// Step 6 shows the permissions that will be applied next to the target lists in
        /// ResultsDataTable.
        /// </summary>
        protected ASPxGridView DxGridViewStep6Permissions;
        protected ASPxGridView DxGridViewStep6TargetLists;
        protected ASPxButton DxButtonStep6Cancel;
        protected ASPxButton DxButtonStep6Previous;
        protected ASPxButton DxButtonStep6Run;
        protected Panel PanelStep7Wizard;
        protected ASPxLabel DxLabelStep7MainTitle;
        protected ASPxLabel DxLabelStep7MainName;
        protected ASPxLabel DxLabelStep7SubTitle;
        protected ASPxLabel DxLabelStep7SubName;
        /// <summary>
        /// After the run, shows ResultsDataTable again as the post-process summary.
        /// </summary>
        protected ASPxGridView DxGridViewStep7;
        protected ASPxButton DxButtonStep7New;
        protected ASPxButton DxButtonStep7Exit;

        #endregion

        #region Constructors
        
        #region Public
        
        /// <summary>
        /// The three flags go to FeatureBasePage unchanged; this class adds no construction work of
        /// its own.
        /// </summary>
        public ListPermReplicator()
            : base(false, true, true)
        {
        }

        #endregion
        
        #endregion
        
        #region Properties
        
        #region Overrides
        
        #region Public

        public override string FeatureKey
        { 
            get
            { 
                return "ListPermReplicator"; 
            } 
        }
 
        #endregion
        
        #endregion
        
        #region Protected Internal

        /// <summary>
        /// Assigned at the start of every BasePageLoad. Handlers read and change it, and their
        /// changes are only written back when they call SaveSessionState.
        /// </summary>
        protected internal ListPermReplicatorData SessionDataObject { get; private set; }
        
        #endregion
        
        #endregion
        
        #region Methods
        
        #region Overrides
        
        #region Public
        
        /// <summary>
        /// A first request shows step 1, or step 7 when the stored run is Completed, and persists
        /// that step. A postback rebinds only the grid of the stored WizardStep, because DevExpress
        /// grids need their data source on every request for paging and selection to work. Steps 1
        /// and 4 have only trees, so nothing is rebound for them.
        /// </summary>
        public override void BasePageLoad()
        {
            // Must come first: every branch below and every event handler that runs later in this
            // request reads this object.
            this.SessionDataObject = this.GetSessionData();

            if (this.IsPostBack == false)
            {
                // A fresh GET restarts at step 1 even if a previous visit stopped on a later step,
                // because SetupStep1 overwrites WizardStep.
                this.SetupStep1();
                
                // When the stored object reports Completed, the results panel replaces step 1 so
                // the user sees the last run's outcome instead of an empty wizard.
                if (this.SessionDataObject.Completed)
                {
                    this.SetupStep7();
                }

                // Writes the reset WizardStep back so the next postback dispatches to the step now
                // showing.
                this.SaveSessionState(this.SessionDataObject);
            }
            else
            {
                // Each step number selects which grid to rebind, so a stale WizardStep would bind
                // the wrong grid or none.
                if (this.SessionDataObject.WizardStep == 2)
                {
                    this.DxGridViewStep2.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
                    this.DxGridViewStep2.DataSource = this.SessionDataObject.ListsDataTable;
                    this.DxGridViewStep2.DataBind();
                }
                else
                {
                    if (this.SessionDataObject.WizardStep == 3)
                    {
                        // Next is re-enabled from the live count on each postback; if every
                        // assignment was deactivated, it stays disabled.
                        var permAssignments = this.SessionDataObject.CurrentPermissionSet.AssignmentsActive;

                        this.DxGridViewStep3.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
                        this.DxGridViewStep3.DataSource = permAssignments;
                        this.DxGridViewStep3.DataBind();

                        if (permAssignments.Count > 0)
                        {
                            this.DxButtonStep3Next.Enabled = true;
                        }
                        else
                        {
                            this.DxButtonStep3Next.Enabled = false;
                        }
                    }
                    else
                    {
                        if (this.SessionDataObject.WizardStep == 5)
                        {
                            this.DxGridViewStep5.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
                            this.DxGridViewStep5.DataSource = this.SessionDataObject.TargetListsDataTable;
                            this.DxGridViewStep5.DataBind();
                        }
                        else
                        {
                            if (this.SessionDataObject.WizardStep == 6)
                            {
                                // Step 6 carries two grids, the permissions to apply and the
                                // target results, so both are rebound.
                                this.DxGridViewStep6Permissions.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
                                this.DxGridViewStep6Permissions.DataSource = this.SessionDataObject.CurrentPermissionSet.AssignmentsActive;
                                this.DxGridViewStep6Permissions.DataBind();

                                this.DxGridViewStep6TargetLists.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
                                this.DxGridViewStep6TargetLists.DataSource = this.SessionDataObject.ResultsDataTable;
                                this.DxGridViewStep6TargetLists.DataBind();
                            }
                            else
                            {
                                if (this.SessionDataObject.WizardStep == 7)
                                {
                                    // Step 7 reuses ResultsDataTable, which after the run holds
                                    // the outcome for each target list.
                                    this.DxGridViewStep7.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
                                    this.DxGridViewStep7.DataSource = this.SessionDataObject.ResultsDataTable;
                                    this.DxGridViewStep7.DataBind();
                                }
                            }
                        }
                    }
                }
            }
        }
        
        #endregion
        
        #endregion
        
        #region Private

        #region Utility
        
        /// <summary>
        /// Loads the stored object keyed by user login and the page's string form. A missing entry,
        /// an object of another type, or any exception while reading all give a new empty
        /// ListPermReplicatorData. That object is written back at once so the next request finds
        /// it. An exception thrown by UpdateSession inside the catch block is not handled here.
        /// </summary>
        private ListPermReplicatorData GetSessionData()
        {
            ListPermReplicatorData sessionDataObject = null;

            try
            {
                object sessionStateObject = CurrentAppManager.SPEMDatabaseManager.GetSessionData(CurrentUser.Login, this.Page.ToString());

                if (sessionStateObject == null)
                {
                    sessionDataObject = new ListPermReplicatorData();

                    CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, this.Page.ToString(), sessionDataObject);
                }
                else
                {
                    // Another object may be stored under the same key, so the type is checked
                    // before the cast.
                    if (sessionStateObject is ListPermReplicatorData)
                    { 
                        sessionDataObject = (ListPermReplicatorData)sessionStateObject;
                    }
                    else
                    {
                        sessionDataObject = new ListPermReplicatorData();

                        CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, this.Page.ToString(), sessionDataObject);
                    }
                }

                return sessionDataObject;
            }
            catch
            {
                sessionDataObject = new ListPermReplicatorData();

                CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, this.Page.ToString(), sessionDataObject);

                return sessionDataObject;
            }
        }
        
        #endregion

        #region Update

        /// <summary>
        /// The SetupStepN methods set WizardStep first, then the title and any grid binding, then
        /// panel visibility. None of them saves; callers call SaveSessionState when the new step
        /// must persist.
        /// </summary>
        private void SetupStep1()
        {
            this.SessionDataObject.WizardStep = 1;
            
            this.DxLabelStep1MainTitle.Text = "Source Site Selection";

            this.PanelStep1Wizard.Visible = true;
            this.PanelStep2Wizard.Visible = false;
            this.PanelStep3Wizard.Visible = false;
            this.PanelStep4Wizard.Visible = false;
            this.PanelStep5Wizard.Visible = false;
            this.PanelStep6Wizard.Visible = false;
            this.PanelStep7Wizard.Visible = false;
        }

        /// <summary>
        /// The title count uses the N0 format, so 1234 rows shows as "Source Lists (1,234)" with
        /// the culture's group separator.
        /// </summary>
        private void SetupStep2()
        {
            this.SessionDataObject.WizardStep = 2;

            this.DxLabelStep2MainTitle.Text = "Source List Selection";

            this.DxGridViewStep2.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            this.DxGridViewStep2.DataSource = this.SessionDataObject.ListsDataTable;
            this.DxGridViewStep2.DataBind();
            this.DxGridViewStep2.SettingsText.Title = string.Format("Source Lists ({0})", this.SessionDataObject.ListsDataTable.Rows.Count.ToString("N0"));

            this.PanelStep1Wizard.Visible = false;
            this.PanelStep2Wizard.Visible = true;
            this.PanelStep3Wizard.Visible = false;
            this.PanelStep4Wizard.Visible = false;
            this.PanelStep5Wizard.Visible = false;
            this.PanelStep6Wizard.Visible = false;
            this.PanelStep7Wizard.Visible = false;
        }

        /// <summary>
        /// The grid and the Next button both reflect AssignmentsActive, so assignments removed
        /// earlier stay hidden and an empty set blocks going on.
        /// </summary>
        private void SetupStep3()
        {
            this.SessionDataObject.WizardStep = 3;

            this.DxLabelStep3MainTitle.Text = "Source Permission Selection";

            var permAssignments = this.SessionDataObject.CurrentPermissionSet.AssignmentsActive;

            this.DxGridViewStep3.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            this.DxGridViewStep3.DataSource = permAssignments;
            this.DxGridViewStep3.DataBind();
            this.DxGridViewStep3.SettingsText.Title = "Source Permissions (" + permAssignments.Count.ToString("N0") + ")";

            // Next is usable only while at least one assignment remains active; the Next handler
            // checks the same condition again on the server.
            if (permAssignments.Count > 0)
            {
                this.DxButtonStep3Next.Enabled = true;
            }
            else
            {
                this.DxButtonStep3Next.Enabled = false;
            }

            this.PanelStep1Wizard.Visible = false;
            this.PanelStep2Wizard.Visible = false;
            this.PanelStep3Wizard.Visible = true;
            this.PanelStep4Wizard.Visible = false;
            this.PanelStep5Wizard.Visible = false;
            this.PanelStep6Wizard.Visible = false;
            this.PanelStep7Wizard.Visible = false;
        }

        /// <summary>
        /// Only switches panels; the target tree's contents come from its own binding and its
        /// virtual-mode trimming handler.
        /// </summary>
        private void SetupStep4()
        {
            this.SessionDataObject.WizardStep = 4;

            this.DxLabelStep4MainTitle.Text = "Target Sites Selection";

            this.PanelStep1Wizard.Visible = false;
            this.PanelStep2Wizard.Visible = false;
            this.PanelStep3Wizard.Visible = false;
            this.PanelStep4Wizard.Visible = true;
            this.PanelStep5Wizard.Visible = false;
            this.PanelStep6Wizard.Visible = false;
            this.PanelStep7Wizard.Visible = false;
        }

        /// <summary>
        /// TargetListsDataTable was filled in step 4 Next from the chosen target sites before this
        /// binds it.
        /// </summary>
        private void SetupStep5()
        {
            this.SessionDataObject.WizardStep = 5;

            this.DxLabelStep5MainTitle.Text = "Target Lists Selection";

            this.DxGridViewStep5.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            this.DxGridViewStep5.DataSource = this.SessionDataObject.TargetListsDataTable;
            this.DxGridViewStep5.DataBind();
            this.DxGridViewStep5.SettingsText.Title = "Target Lists (" + this.SessionDataObject.TargetListsDataTable.Rows.Count.ToString("N0") + ")";

            this.PanelStep1Wizard.Visible = false;
            this.PanelStep2Wizard.Visible = false;
            this.PanelStep3Wizard.Visible = false;
            this.PanelStep4Wizard.Visible = false;
            this.PanelStep5Wizard.Visible = true;
            this.PanelStep6Wizard.Visible = false;
            this.PanelStep7Wizard.Visible = false;
        }

        /// <summary>
        /// ResultsDataTable here is the one step 5 Next built after marking the Active rows, so the
        /// count in the title follows that selection.
        /// </summary>
        private void SetupStep6()
        {
            this.SessionDataObject.WizardStep = 6;

            this.DxLabelStep6MainTitle.Text = "Pre-Process Summary";

            this.DxGridViewStep6Permissions.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            this.DxGridViewStep6Permissions.DataSource = this.SessionDataObject.CurrentPermissionSet.AssignmentsActive;
            this.DxGridViewStep6Permissions.DataBind();

            this.DxGridViewStep6TargetLists.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            this.DxGridViewStep6TargetLists.DataSource = this.SessionDataObject.ResultsDataTable;
            this.DxGridViewStep6TargetLists.DataBind();
            
            this.DxGridViewStep6Permissions.SettingsText.Title = "Source Permissions (" + this.SessionDataObject.CurrentPermissionSet.AssignmentsActive.Count.ToString("N0") + ")";
            this.DxGridViewStep6TargetLists.SettingsText.Title = "Target Lists (" + this.SessionDataObject.ResultsDataTable.Rows.Count.ToString("N0") + ")";

            this.PanelStep1Wizard.Visible = false;
            this.PanelStep2Wizard.Visible = false;
            this.PanelStep3Wizard.Visible = false;
            this.PanelStep4Wizard.Visible = false;
            this.PanelStep5Wizard.Visible = false;
            this.PanelStep6Wizard.Visible = true;
            this.PanelStep7Wizard.Visible = false;
        }

        /// <summary>
        /// Shown after a run or when a completed run is found on a fresh load; the title counts the
        /// rows in ResultsDataTable.
        /// </summary>
        private void SetupStep7()
        {
            this.SessionDataObject.WizardStep = 7;

            this.DxLabelStep7MainTitle.Text = "Post-Process Summary";

            this.DxGridViewStep7.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            this.DxGridViewStep7.DataSource = this.SessionDataObject.ResultsDataTable;
            this.DxGridViewStep7.DataBind();
            this.DxGridViewStep7.SettingsText.Title = "Target Lists (" + this.SessionDataObject.ResultsDataTable.Rows.Count.ToString("N0") + ")";

            this.PanelStep1Wizard.Visible = false;
            this.PanelStep2Wizard.Visible = false;
            this.PanelStep3Wizard.Visible = false;
            this.PanelStep4Wizard.Visible = false;
            this.PanelStep5Wizard.Visible = false;
            this.PanelStep6Wizard.Visible = false;
            this.PanelStep7Wizard.Visible = true;
        }
        
        #endregion

        #region Event
        
        /// <summary>
        /// Both radio handlers set the same two panels to opposite values, so exactly one source
        /// input shows whichever event fires.
        /// </summary>
        protected void RadioSourceTree_CheckedChanged(object sender, EventArgs e)
        {
            // Determine if controls should show or hide based on which radio button for source selection mode
            if (this.RadioSourceTree.Checked == true)
            {
                this.PanelSourceTree.Visible = true;
                this.PanelSourceImport.Visible = false;
            }
            else
            {
                this.PanelSourceTree.Visible = false;
                this.PanelSourceImport.Visible = true;
            }
        }

        /// <summary>
        /// Mirror of the tree handler: checked shows the import panel, unchecked shows the tree.
        /// </summary>
        protected void RadioSourceImport_CheckedChanged(object sender, EventArgs e)
        {
            // Determine if controls should show or hide based on which radio button for source selection mode
            if (this.RadioSourceImport.Checked == true)
            {
                this.PanelSourceTree.Visible = false;
                this.PanelSourceImport.Visible = true;
            }
            else
            {
                this.PanelSourceTree.Visible = true;
                this.PanelSourceImport.Visible = false;
            }
        }
                
        // Step 1 Links
        protected void DxButtonStep1Cancel_Click(object sender, EventArgs e)
        {
            // Clear the values in the session object
            this.ClearSessionState();
            
            // Return to the default page
            this.RedirectToUrl("Default.aspx");
        }
        
        /// <summary>
        /// Runs elevated. On the tree path it requires exactly one selected web, stores it, builds
        /// ListsDataTable and moves to step 2. On the import path it decodes the upload, decrypts
        /// it and parses XML, builds a PermSet from it, and jumps straight to step 3. Every early
        /// return leaves the delegate without saving, so the page stays on step 1 with an error
        /// label. With neither radio checked, nothing changes.
        /// </summary>
        protected void DxButtonStep1Next_Click(object sender, EventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                // Determine the selection type
                if (this.RadioSourceTree.Checked == true)
                {
                    this.SessionDataObject.SourceType = "Tree";

                    var selectedWebData = this.DxTreeViewMainSource.GetSelectedWebs();

                    // Returning inside the delegate ends only the delegate, which also ends the
                    // handler because nothing follows the RunWithElevatedPrivileges call.
                    if (selectedWebData.Count == 0)
                    {
                        this.DxLabelStep1Error.Text = Resources.Global.NoSourceSiteSelectedErrorMessage;
                        return;
                    }

                    if (selectedWebData.Count > 1)
                    {
                        this.DxLabelStep1Error.Text = Resources.Global.MultipleSourceSitesSelectedErrorMessage;
                        return;
                    }

                    // The site chosen here also drives target-tree trimming later, through its
                    // WebAppGuid and SiteGuid.
                    this.SessionDataObject.SelectedSite = selectedWebData[0];

                    // Fills ListsDataTable, which step 2 binds and whose rows step 2 Next looks up
                    // by ListGuid.
                    this.SessionDataObject.CreateListsDataTable(this.CurrentUserFeature.Url, this.CurrentAppManager);

                    this.SetupStep2();
                    this.SaveSessionState(this.SessionDataObject);
                }
                else
                {
                    if (this.RadioSourceImport.Checked == true)
                    {
                        this.SessionDataObject.SourceType = "Import";

                        XmlDocument document = new XmlDocument();
                        // With no resolver, LoadXml fetches no external DTDs or entities named in
                        // the uploaded document.
                        document.XmlResolver = null;
                        // Reading, decrypting and parsing share one try, so an empty upload, a
                        // failed decryption or malformed XML all just show the exception's
                        // message.
                        try
                        {
                            byte[] fileBytes = this.FileImport.FileBytes;
                            UTF8Encoding encoding = new UTF8Encoding();
                            string encryptedString = encoding.GetString(fileBytes);
                            var decryptedString = CryptoUtils.Decrypt(encryptedString);

                            document.LoadXml(decryptedString);
                        }
                        catch (Exception ex)
                        {
                            this.DxLabelStep1Error.Text = ex.Message;
                            return;
                        }

                        // Create the PermSet
                        this.SessionDataObject.CurrentPermissionSet = new PermSet(document);
                        // An imported set has no list behind it, so SelectedSite is built from the
                        // set's SiteGuid alone for later use in the target tree.
                        this.SessionDataObject.SelectedSite = new NodeData(this.SessionDataObject.CurrentPermissionSet.SiteGuid);

                        // Step 2 is skipped because the set already holds the assignments;
                        // SourceType "Import" is what sends step 3 Previous back to step 1.
                        this.SetupStep3();
                        this.SaveSessionState(this.SessionDataObject);
                    }
                }
            });
        }

        protected void DxButtonStep2Cancel_Click(object sender, EventArgs e)
        {
            // Clear the values in the session object
            this.ClearSessionState();

            // Return to the default page
            this.RedirectToUrl("Default.aspx");
        }
        
        /// <summary>
        /// Nothing is rebuilt here; ListsDataTable and SelectedSite are created again when step 1
        /// Next runs.
        /// </summary>
        protected void DxButtonStep2Previous_Click(object sender, EventArgs e)
        {
            this.SetupStep1();
        }

        /// <summary>
        /// Runs elevated and requires exactly one selected list. It finds that list's row in
        /// ListsDataTable, reads the site, web and list GUIDs, and opens the list through
        /// CurrentAppManager's cached web. It then builds a PermSet from the list's role
        /// assignments. The web's site and web IDs are stamped onto the set before moving to step
        /// 3.
        /// </summary>
        protected void DxButtonStep2Next_Click(object sender, EventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                List<object> keyValues = this.DxGridViewStep2.GetSelectedFieldValues("ListGuid");

                if (keyValues.Count == 0)
                {
                    this.DxLabelStep2Error.Text = Resources.Global.NoSourceListSelectedErrorMessage;
                    return;
                }

                if (keyValues.Count > 1)
                {
                    this.DxLabelStep2Error.Text = Resources.Global.MultipleSourceListsSelectedErrorMessage;
                    return;
                }

                DataRow listRow = null;

                try
                {
                    object listGuid = keyValues[0];
                    // The filter puts the key's text between quotes, e.g. ListGuid = '<guid>'.
                    // Only an exact single match is used; no match or several matches leave
                    // listRow null.
                    var foundRows = this.SessionDataObject.ListsDataTable.Select(string.Format("ListGuid = '{0}'", listGuid.ToString()));

                    if (foundRows.Length == 1)
                    {
                        listRow = foundRows[0];
                    }
                }
                catch
                {
                    listRow = null;
                }

                Guid siteGuid = listRow.GetGuidValue("SiteGuid");
                Guid webGuid = listRow.GetGuidValue("WebGuid");
                Guid listGuid2 = listRow.GetGuidValue("ListGuid");

                var foundWeb = this.CurrentAppManager.GetCacheWeb(siteGuid, webGuid);
                var foundList = foundWeb.Lists[listGuid2];

                this.SessionDataObject.SelectedList = new ListData(siteGuid, webGuid, listGuid2);
                // The permission set copies its assignments from the source list's
                // RoleAssignments; SelectedList keeps the three GUIDs that identify the list.
                this.SessionDataObject.CurrentPermissionSet = new PermSet(foundList.RoleAssignments);
                this.SessionDataObject.CurrentPermissionSet.SiteGuid = foundWeb.Site.ID;
                // DxTreeViewFarmTarget_NodeDataBound compares this WebGuid with each tree node to
                // find the source web.
                this.SessionDataObject.CurrentPermissionSet.WebGuid = foundWeb.ID;

                this.SetupStep3();
                this.SaveSessionState(this.SessionDataObject);

            });
        }

        protected void DxButtonStep3Cancel_Click(object sender, EventArgs e)
        {
            // Clear the values in the session object
            this.ClearSessionState();

            // Return to the default page
            this.RedirectToUrl("Default.aspx");
        }
        
        /// <summary>
        /// Goes back to where the set came from: step 1 for an imported file, step 2 for a list
        /// picked from the tree.
        /// </summary>
        protected void DxButtonStep3Previous_Click(object sender, EventArgs e)
        {
            if (this.SessionDataObject.SourceType.Equals("Import") == true)
            {
                this.SetupStep1();
            }
            else
            {
                this.SetupStep2();
            }

            this.SaveSessionState(this.SessionDataObject);
        }
        
        /// <summary>
        /// The set is checked on the server again, even though the button is disabled when empty,
        /// before moving to target selection.
        /// </summary>
        protected void DxButtonStep3Next_Click(object sender, EventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                if (this.SessionDataObject.CurrentPermissionSet.AssignmentsActive.Count == 0)
                {
                    // The word "list" is inserted into the resource's format string.
                    this.DxLabelStep3Error.Text = string.Format(Resources.Global.NoReplicatablePermissionsFoundErrorMessage, "list");
                    return;
                }

                this.SetupStep4();
                this.SaveSessionState(this.SessionDataObject);
            });
        }

        protected void DxButtonStep4Cancel_Click(object sender, EventArgs e)
        {
            // Clear the values in the session object
            this.ClearSessionState();

            // Return to the default page
            this.RedirectToUrl("Default.aspx");
        }
        
        /// <summary>
        /// Returns to the permission view; deactivated assignments stay deactivated because the set
        /// in the session is unchanged.
        /// </summary>
        protected void DxButtonStep4Previous_Click(object sender, EventArgs e)
        {
            this.SetupStep3();
            this.SaveSessionState(this.SessionDataObject);
        }
        
        /// <summary>
        /// Runs elevated. Stores every web checked in the target tree, requires at least one,
        /// builds TargetListsDataTable for step 5 and saves.
        /// </summary>
        protected void DxButtonStep4Next_Click(object sender, EventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                // TargetSites is assigned before the empty check, so the in-memory object holds
                // the empty selection even when the handler stops with an error.
                this.SessionDataObject.TargetSites = this.DxTreeViewMainTarget.GetSelectedWebs();

                if (this.SessionDataObject.TargetSites.Count == 0)
                {
                    this.DxLabelStep4Error.Text = Resources.Global.NoTargetSiteSelectedErrorMessage;
                    return;
                }

                this.SessionDataObject.CreateTargetListsDataTable(this.CurrentUserFeature.Url, this.CurrentAppManager);

                this.SetupStep5();
                this.SaveSessionState(this.SessionDataObject);
            });
        }

        protected void DxButtonStep5Cancel_Click(object sender, EventArgs e)
        {
            // Clear the values in the session object
            this.ClearSessionState();

            // Return to the default page
            this.RedirectToUrl("Default.aspx");
        }
        
        /// <summary>
        /// Goes back to target site selection; TargetListsDataTable is rebuilt when step 4 Next
        /// runs again.
        /// </summary>
        protected void DxButtonStep5Previous_Click(object sender, EventArgs e)
        {
            this.SetupStep4();
        }
        
        /// <summary>
        /// Clears Active on every target row, then sets it only on rows whose ListGuid is selected,
        /// so rows chosen on an earlier pass drop out. For example, with five rows and two
        /// selected, two end up true and three false. It then builds ResultsDataTable from the
        /// session data and moves to the summary.
        /// </summary>
        protected void DxButtonStep5Next_Click(object sender, EventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                List<object> keyValues = this.DxGridViewStep5.GetSelectedFieldValues("ListGuid");

                if (keyValues.Count == 0)
                {
                    this.DxLabelStep5Error.Text = Resources.Global.NoTargetListSelectedErrorMessage;
                    return;
                }

                // Any error while marking rows is swallowed, and processing goes on with whatever
                // flags were set before the failure.
                try
                {
                    foreach (DataRow row in this.SessionDataObject.TargetListsDataTable.Rows)
                    {
                        row["Active"] = false;
                    }

                    foreach(var keyValue in keyValues)
                    {
                        // Only a single exact match is marked; a key with no match or with
                        // duplicate rows is skipped.
                        var foundRows = this.SessionDataObject.TargetListsDataTable.Select(string.Format("ListGuid = '{0}'", keyValue.ToString()));

                        if (foundRows.Length == 1)
                        {
                            var foundRow = foundRows[0];
                            foundRow["Active"] = true;
                        }
                    } 
                }
                catch
                {
                }

                // ResultsDataTable is built only after the Active flags are final, and steps 6 and
                // 7 both display it.
                this.SessionDataObject.CreateResultsDataTable(this.CurrentAppManager);

                this.SetupStep6();
                this.SaveSessionState(this.SessionDataObject);
            });
        }

        protected void DxButtonStep6Cancel_Click(object sender, EventArgs e)
        {
            // Clear the values in the session object
            this.ClearSessionState();

            // Return to the default page
            this.RedirectToUrl("Default.aspx");
        }
        
        protected void DxButtonStep6Previous_Click(object sender, EventArgs e)
        {
            this.SetupStep5();
            this.SaveSessionState(this.SessionDataObject);
        }
        
        /// <summary>
        /// Sets the progress message and runs Process inside DoLongRunningOperation with the
        /// feature URL; the state is saved after Process returns. A later non-postback load shows
        /// step 7 when the saved object reports Completed.
        /// </summary>
        protected void DxButtonStep6Run_Click(object sender, EventArgs e)
        {
            this.SessionDataObject.ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(CurrentUserFeature.Title);

            this.DoLongRunningOperation(this.SessionDataObject.ProcessLeadingHtml, this.SessionDataObject.ProcessTrailingHtml, this.CurrentUserFeature.Url, true, delegate()
            {
                // The second argument to Process is passed as null here.
                this.SessionDataObject.Process(this.CurrentAppManager, null);
                this.SaveSessionState(this.SessionDataObject);

            });
        }

        /// <summary>
        /// With the state cleared and the feature URL loaded fresh, BasePageLoad starts again at
        /// step 1.
        /// </summary>
        protected void DxButtonStep7New_Click(object sender, EventArgs e)
        {
            // Clear the values in the session object
            this.ClearSessionState();

            // Restart the feature
            this.RedirectToUrl(this.CurrentUserFeature.Url);
        }

        protected void DxButtonStep7Exit_Click(object sender, EventArgs e)
        {
            // Clear the values in the session object
            this.ClearSessionState();

            // Return to the default page
            this.RedirectToUrl("Default.aspx");
        }

        /// <summary>
        /// Runs elevated. For each selected row it reads MemberID, converts it to int, and calls
        /// SetActiveState(false, id), which takes the assignment out of AssignmentsActive. The
        /// grid, the title count and the Next button are then refreshed. For example, removing one
        /// of four active assignments retitles the grid "Source Permissions (3)".
        /// </summary>
        protected void DxButtonRemoveSelectedPermissions_Click(object sender, EventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                List<object> memberIDKeys = this.DxGridViewStep3.GetSelectedFieldValues("MemberID");

                foreach(var memberID in memberIDKeys)
                {
                    int memberIDValue = Convert.ToInt32(memberID);
                    
                    this.SessionDataObject.CurrentPermissionSet.SetActiveState(false, memberIDValue);
                }

                var permAssignments = this.SessionDataObject.CurrentPermissionSet.AssignmentsActive;

                this.DxGridViewStep3.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
                this.DxGridViewStep3.DataSource = permAssignments;
                this.DxGridViewStep3.DataBind();
                this.DxGridViewStep3.SettingsText.Title = "Source Permissions (" + permAssignments.Count.ToString("N0") + ")";

                if (permAssignments.Count > 0)
                {
                    this.DxButtonStep3Next.Enabled = true;
                }
                else
                {
                    this.DxButtonStep3Next.Enabled = false;
                }

                // Saved here so the pruned set is what step 3 Next, the download and Process see.
                this.SaveSessionState(this.SessionDataObject);
            });
        }

        /// <summary>
        /// Writes the set, encrypted by GetXmlString, with a download header. The import path
        /// reverses that encryption with Decrypt.
        /// </summary>
        protected void DxButtonSavePermissionsSet_Click(object sender, EventArgs e)
        {
            // Create the XML file
            string xmlString = this.SessionDataObject.CurrentPermissionSet.GetXmlString();
            // The string is sent as UTF-8 bytes, matching the UTF-8 decoding in the import path.
            byte[] contents = Encoding.UTF8.GetBytes(xmlString);

            // Return the XML with the spem mime type
            this.Response.ContentType = "application/spem";

            // Ensure that it brings up the dialog to save the file instead of opening it in the browser
            this.Response.AppendHeader("content-disposition", "attachment; filename=ListPermissionsSet.spem");

            // Build the file/stream
            this.Response.BinaryWrite(contents);
            // Flushing and then closing the response sends only the file bytes, with none of the
            // page's markup after them.
            this.Response.Flush();
            this.Response.Close();
        }
        
        /// <summary>
        /// Only Web and Site nodes keep a checkbox in the source tree; farm, web application,
        /// managed path and other node types cannot be checked.
        /// </summary>
        protected void DxTreeViewFarmSource_NodeDataBound(object source, TreeViewNodeEventArgs e)
        {
            TreeViewNode node = e.Node;

            if (node.DataItem != null)
            {
                if (node.DataItem is NodeData)
                {
                    NodeData nodeData = (NodeData)node.DataItem;

                    if ((nodeData.Type != NodeDataType.Web) && (nodeData.Type != NodeDataType.Site))
                    {
                        node.AllowCheck = false;
                    }
                }
            }
        }
        
        /// <summary>
        /// Applies the same rule as the source tree, and also marks the node whose WebGuid equals
        /// the permission set's WebGuid with SetSourceTreeNode.
        /// </summary>
        protected void DxTreeViewFarmTarget_NodeDataBound(object source, TreeViewNodeEventArgs e)
        {
            TreeViewNode node = e.Node;

            if (node.DataItem != null)
            {
                if (node.DataItem is NodeData)
                {
                    NodeData nodeData = (NodeData)node.DataItem;

                    if ((nodeData.Type == NodeDataType.Web) || (nodeData.Type == NodeDataType.Site))
                    {
                        // ignore the selected web since this one is the source
                        if (this.SessionDataObject.CurrentPermissionSet.WebGuid.Equals(nodeData.WebGuid) == true)
                        {
                            node.SetSourceTreeNode();
                        }
                    }
                    else
                    {
                        node.AllowCheck = false;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a virtual node's children through DxTreeViewVirtualModeCreateChildren, then
        /// removes children outside the source site's branch. Under a Farm node only the web
        /// application whose name holds the source WebAppGuid stays. Under a WebApplication node
        /// only the source site's managed path stays. Under a Prefix node only the site with the
        /// source SiteGuid stays. Matching is by name prefix and substring, and a null node name
        /// leaves the built children untouched.
        /// </summary>
        protected void DxTreeViewVirtualModeCreateChildrenTrimmed(object source, TreeViewVirtualModeCreateChildrenEventArgs e)
        {
            ASPxTreeView treeView = source as ASPxTreeView;
            if ((treeView == null) || (e == null))
            {
                return;
            }

            // The name is read before the base call so the pruning decision uses the node being
            // expanded.
            string nodeName = e.NodeName;

            this.DxTreeViewVirtualModeCreateChildren(source, e);

            if (nodeName != null)
            {
                if (nodeName.StartsWith("Farm"))
                {
                    // Trim all webapps in the collection that shouldn't exist from this process
                    List<TreeViewVirtualNode> nodesToRemove = new List<TreeViewVirtualNode>();

                    foreach (TreeViewVirtualNode childNode in e.Children)
                    {
                        if (childNode.Name.StartsWith("WebApplication"))
                        {
                            if (childNode.Name.Contains(this.SessionDataObject.SelectedSite.WebAppGuid.ToString()) == false)
                            {
                                nodesToRemove.Add(childNode);
                            }
                        }
                    }

                    // Removal happens after the scan so the children collection is not changed
                    // while it is being enumerated.
                    foreach (TreeViewVirtualNode removeNode in nodesToRemove)
                    {
                        e.Children.Remove(removeNode);
                    }
                }
                else if (nodeName.StartsWith("WebApplication"))
                {
                    // Get the Managed Path for the specified source web
                    SPPrefix sourceManagedPath;

                    // The source site is opened by GUID only to find its managed path and is
                    // disposed straight afterwards.
                    using (SPSite tempSite = new SPSite(this.SessionDataObject.SelectedSite.SiteGuid))
                    {
                        sourceManagedPath = this.GetManagedPath(tempSite);
                    }

                    // Trim all managed paths in the collection that shouldn't exist from this process
                    List<TreeViewVirtualNode> nodesToRemove = new List<TreeViewVirtualNode>();

                    foreach (TreeViewVirtualNode childNode in e.Children)
                    {
                        if (childNode.Name.StartsWith("Prefix"))
                        {
                            // A Prefix node stays when its name contains the title of the source
                            // site's managed path.
                            if (childNode.Name.Contains(sourceManagedPath.GetTitle()) == false)
                            {
                                nodesToRemove.Add(childNode);
                            }
                        }
                    }

                    foreach (TreeViewVirtualNode removeNode in nodesToRemove)
                    {
                        e.Children.Remove(removeNode);
                    }
                }
                else if (nodeName.StartsWith("Prefix"))
                {
                    // Trim all sites in the collection that shouldn't exist from this process
                    List<TreeViewVirtualNode> nodesToRemove = new List<TreeViewVirtualNode>();

                    foreach (TreeViewVirtualNode childNode in e.Children)
                    {
                        if (childNode.Name.StartsWith("Site"))
                        {
                            if (childNode.Name.Contains(this.SessionDataObject.SelectedSite.SiteGuid.ToString()) == false)
                            {
                                nodesToRemove.Add(childNode);
                            }
                        }
                    }

                    foreach (TreeViewVirtualNode removeNode in nodesToRemove)
                    {
                        e.Children.Remove(removeNode);
                    }
                }
            }
        }

        #endregion

        #region Utility

        /// <summary>
        /// Returns the first managed path of the site's web application that matches its
        /// server-relative URL. An explicit path must equal the whole URL, e.g. "/finance" matches
        /// explicit "finance". A wildcard path must equal the URL minus its last segment, e.g.
        /// "/sites/hr" becomes "/sites" and matches wildcard "sites". A null site, an empty URL, or
        /// no match throws.
        /// </summary>
        private SPPrefix GetManagedPath(SPSite site)
        {
            if (site == null)
            {
                throw new ArgumentNullException("site");
            }

            string serverRelativeUrl = site.ServerRelativeUrl;

            if (serverRelativeUrl.Length == 0)
            {
                throw new Exception("Invalid ServerRelativeUrl for this SPSite.");
            }

            foreach (SPPrefix pathPrefix in site.WebApplication.Prefixes)
            {
                switch (pathPrefix.PrefixType)
                {
                    case SPPrefixType.ExplicitInclusion:
                        // An explicit path with an empty name gives "/", so it matches the root
                        // site collection.
                        if (serverRelativeUrl == "/" + pathPrefix.Name)
                        {
                            return pathPrefix;
                        }

                        break;

                        // Wildcard inclusion
                    case SPPrefixType.WildcardInclusion:
                        // For the root URL "/" the cut-off text is empty, which never equals "/"
                        // plus a name, so wildcard paths never match the root.
                        if (serverRelativeUrl.Substring(0, serverRelativeUrl.LastIndexOf("/")) == "/" + pathPrefix.Name)
                        {
                            return pathPrefix;
                        }

                        break;

                    default:
                        break;
                }
            }

            // Reached when no prefix matched; callers such as the tree trimming handler get this
            // exception.
            throw new Exception("No SPPrefix (Managed Path) found for this SPSite");
        }
        
        #endregion

        #endregion

        #endregion
    }
}
