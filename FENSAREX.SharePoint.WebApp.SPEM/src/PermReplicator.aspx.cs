/*
 * Runs a multi-step wizard that picks one source web and one of its permission levels, then a set
 * of target webs, and has the user choose a role name for each target row before calling the
 * session object's Process. All wizard state lives in one PermReplicatorData object stored per
 * user login and page type. BasePageLoad reloads it on every request, and step handlers change it
 * and save it. Each SetupX method stores the step number, fills its labels and grid, and shows its
 * own panel while hiding the other six. Once Process has run, Completed makes a fresh load open on
 * the post-process summary until the state is cleared.
 */
namespace FENSAREX.SharePoint.WebApp.SPEM
{
    #region Using
    using System;
    using System.Collections.Generic;
    using System.Data;

    using System.Xml;
    using System.Xml.XPath;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml.Xsl;
    using System.Web.Security;

    using FENSAREX.SharePoint.Core.SPEM.Data;
    using FENSAREX.SharePoint.Core.SPEM.Extensions;
    using FENSAREX.SharePoint.WebApp.SPEM.Controls;
    using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
    using FENSAREX.SharePoint.Core.SPEM;

    using Microsoft.SharePoint;
    using Microsoft.SharePoint.WebControls;


    using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;

    using DevExpress.Web.ASPxEditors;
    using DevExpress.Data.Filtering;
    #endregion

    public partial class PermReplicator : FeatureBasePage
    {
        #region Constants
        #endregion

        #region Private Fields
        /// <summary>
        /// The wizard state for the current user and page. It is reassigned from storage on every
        /// request by BasePageLoad, and all handlers share this one instance until SaveSessionState
        /// writes it back.
        /// </summary>
        private Session.PermReplicatorData propSessionDataObject;
        #endregion

        #region Constructors
        /// <summary>
        /// Only forwards three fixed flags to FeatureBasePage and keeps no state of its own.
        /// </summary>
        public PermReplicator()
            : base(false, true, true)
        {

        }

        #endregion

        #region Public Overrides
        /// <summary>
        /// Besides identifying the feature to the base page, this value is used as the root element
        /// name of the XmlDocument built in the Run handler.
        /// </summary>
        public override string FeatureKey
        {
            get
            {
                return "PermReplicator";
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Read-only view of the loaded state. It stays null until BasePageLoad has assigned it, so
        /// every handler depends on the page load having run first.
        /// </summary>
        protected internal Session.PermReplicatorData SessionDataObject
        {
            get { return this.propSessionDataObject; }
        }

        #endregion

        #region Private Properties
        #endregion

        #region Public Methods
        #endregion

        #region Event Handlers

        /// <summary>
        /// The state is reloaded on postbacks too, so event handlers see what earlier requests
        /// saved. Only a first (non-postback) load picks the panel: a completed run reopens on its
        /// results, and anything else restarts at step 1.
        /// </summary>
        public override void BasePageLoad()
        {
            this.propSessionDataObject = this.GetSessionData();

            if (IsPostBack == false)
            {
                if (SessionDataObject.Completed == true)
                {
                    this.SetupPostProcess();
                }
                else
                {
                    this.SetupStep1();
                }
            }
        }

        /// <summary>
        /// Looks up the stored object under the user's login and the page object's string form. A
        /// missing entry, an entry of another type, or any exception during lookup or cast all
        /// yield a fresh empty PermReplicatorData. That object is written back at once, so the next
        /// request finds it. A failure inside the catch block's UpdateSession is not caught here.
        /// </summary>
        private Session.PermReplicatorData GetSessionData()
        {
            Session.PermReplicatorData gDataObject = null;

            try
            {
                object oDataObject = CurrentAppManager.SPEMDatabaseManager.GetSessionData(CurrentUser.Login, Page.ToString());

                if (oDataObject == null)
                {
                    gDataObject = new Session.PermReplicatorData();
                    CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, Page.ToString(), gDataObject);
                }
                else
                {
                    // The same key can hold an object of a different type, so a plain cast could
                    // throw. The type check replaces such an object instead.
                    if (oDataObject is Session.PermReplicatorData)
                    {
                        gDataObject = (Session.PermReplicatorData)oDataObject;
                    }
                    else
                    {
                        gDataObject = new Session.PermReplicatorData();
                        CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, Page.ToString(), gDataObject);
                    }
                }

                return gDataObject;
            }
            catch
            {
                gDataObject = new Session.PermReplicatorData();
                CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, Page.ToString(), gDataObject);
                return gDataObject;
            }
        }

        /// <summary>
        /// Step 1 only sets the title and shows its panel. The source web is read from the tree
        /// view when Next is clicked.
        /// </summary>
        private void SetupStep1()
        {
            SessionDataObject.WizardStep = 1;

            DxLabelStep1MainTitle.Text = "Source Site Selection";

            PanelStep1Wizard.Visible = true;
            PanelStep2Wizard.Visible = false;
            PanelStep3Wizard.Visible = false;
            PanelStep4Wizard.Visible = false;
            PanelStep5Wizard.Visible = false;
            PanelPreProcessWizard.Visible = false;
            PanelPostProcessWizard.Visible = false;
        }

        private void SetupStep2()
        {
            SessionDataObject.WizardStep = 2;

            DxLabelStep2MainTitle.Text = "Source Permission Level Selection";
            DxLabelStep2SubTitle.Text = SessionDataObject.SourceWebTitle + " (" + SessionDataObject.SourceWebUrl + ")";

            // RoleID is set as the data key so the step 2 Next handler can read each checked row's
            // id through DataKeys. The grid is bound to the roles table built in the step 1 Next
            // handler.
            string[] sPrimaryKeyNames = { "RoleID" };
            this.GridViewWizard2.DataKeyNames = sPrimaryKeyNames;
            this.GridViewWizard2.DataSource = SessionDataObject.SourceRolesDataTable;
            this.GridViewWizard2.DataBind();


            PanelStep1Wizard.Visible = false;
            PanelStep2Wizard.Visible = true;
            PanelStep3Wizard.Visible = false;
            PanelStep4Wizard.Visible = false;
            PanelStep5Wizard.Visible = false;
            PanelPreProcessWizard.Visible = false;
            PanelPostProcessWizard.Visible = false;
        }

        private void SetupStep3()
        {
            SessionDataObject.WizardStep = 3;

            DxLabelStep3MainTitle.Text = "Source Permission Level Verification";
            DxLabelStep3SubTitle.Text = SessionDataObject.SourceWebTitle + " (" + SessionDataObject.SourceWebUrl + ")";
            DxLabelStep3SubName.Text = SessionDataObject.SourceRoleName + " (" + SessionDataObject.SourceRoleDescription + ")";

            SPWeb oWeb = null;

            // The web is fetched under elevated privileges, but its role definitions are read
            // after the delegate returns, using the same SPWeb reference.
            Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                oWeb = CurrentAppManager.GetCacheWeb(SessionDataObject.SourceNodeData.SiteGuid, SessionDataObject.SourceNodeData.WebGuid);
            });

            
            // The role is looked up by the name chosen in step 2, not by its id.
            SPRoleDefinition oRoleDefinition = oWeb.RoleDefinitions[SessionDataObject.SourceRoleName];

            LabelSourceRoleName.Text = oRoleDefinition.Name;
            LabelSourceRoleDescription.Text = oRoleDefinition.Description;

            UserRole oUserRole = new UserRole(oRoleDefinition);
            RoleDefinitionTable oRoleDefinitionTable = new RoleDefinitionTable(false, oUserRole);

            // The role table is added as a dynamic control, so it exists only in this response.
            // Any later request that shows this panel must call SetupStep3 again to rebuild it.
            PanelSourceRoleDefinition.Controls.Add(oRoleDefinitionTable);

            PanelStep1Wizard.Visible = false;
            PanelStep2Wizard.Visible = false;
            PanelStep3Wizard.Visible = true;
            PanelStep4Wizard.Visible = false;
            PanelStep5Wizard.Visible = false;
            PanelPreProcessWizard.Visible = false;
            PanelPostProcessWizard.Visible = false;
        }

        /// <summary>
        /// Only labels and panel visibility change here. The target webs are read from the tree
        /// view by the step 4 Next handler.
        /// </summary>
        private void SetupStep4()
        {
            SessionDataObject.WizardStep = 4;

            DxLabelStep4MainTitle.Text = "Target Site Selection";
            DxLabelStep4SubTitle.Text = SessionDataObject.SourceWebTitle + " (" + SessionDataObject.SourceWebUrl + ")";
            DxLabelStep4SubName.Text = SessionDataObject.SourceRoleName + " (" + SessionDataObject.SourceRoleDescription + ")";

            PanelStep1Wizard.Visible = false;
            PanelStep2Wizard.Visible = false;
            PanelStep3Wizard.Visible = false;
            PanelStep4Wizard.Visible = true;
            PanelStep5Wizard.Visible = false;
            PanelPreProcessWizard.Visible = false;
            PanelPostProcessWizard.Visible = false;
        }

        /// <summary>
        /// Binds the results table built in the step 4 Next handler. GridViewWizard5_RowDataBound
        /// fills each row's role drop-down during this DataBind.
        /// </summary>
        private void SetupStep5()
        {
            SessionDataObject.WizardStep = 5;

            DxLabelStep5MainTitle.Text = "Target Permission Level Selection";
            DxLabelStep5SubTitle.Text = SessionDataObject.SourceWebTitle + " (" + SessionDataObject.SourceWebUrl + ")";
            DxLabelStep5SubName.Text = SessionDataObject.SourceRoleName + " (" + SessionDataObject.SourceRoleDescription + ")";

            this.GridViewWizard5.DataSource = SessionDataObject.ResultsDataTable;
            this.GridViewWizard5.DataBind();

            PanelStep1Wizard.Visible = false;
            PanelStep2Wizard.Visible = false;
            PanelStep3Wizard.Visible = false;
            PanelStep4Wizard.Visible = false;
            PanelStep5Wizard.Visible = true;
            PanelPreProcessWizard.Visible = false;
            PanelPostProcessWizard.Visible = false;
        }

        /// <summary>
        /// WizardStep -1 marks a state outside the numbered steps. This method also serves the
        /// paging and sorting handlers of the pre-process grid, so the source role table is rebuilt
        /// and the results rebound on each of those postbacks.
        /// </summary>
        private void SetupPreProcess()
        {
            SessionDataObject.WizardStep = -1;

            DxLabelStep6MainTitle.Text = "Pre-Process Summary";
            DxLabelStep6SubTitle.Text = SessionDataObject.SourceWebTitle + " (" + SessionDataObject.SourceWebUrl + ")";
            DxLabelStep6SubName.Text = SessionDataObject.SourceRoleName + " (" + SessionDataObject.SourceRoleDescription + ")";

            SPWeb oWeb = null;

            Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                oWeb = CurrentAppManager.GetCacheWeb(SessionDataObject.SourceNodeData.SiteGuid, SessionDataObject.SourceNodeData.WebGuid);
            });
            

            SPRoleDefinition oRoleDefinition = oWeb.RoleDefinitions[SessionDataObject.SourceRoleName];

            LabelPreProcessSourceRoleName.Text = oRoleDefinition.Name;
            LabelPreProcessSourceRoleDescription.Text = oRoleDefinition.Description;

            UserRole oUserRole = new UserRole(oRoleDefinition);
            RoleDefinitionTable oRoleDefinitionTable = new RoleDefinitionTable(false, oUserRole);

            PanelPreProcessRolesSummary.Controls.Add(oRoleDefinitionTable);

            this.GridViewWizardPreProcess.DataSource = SessionDataObject.ResultsDataTable;
            this.GridViewWizardPreProcess.DataBind();
            
            PanelStep1Wizard.Visible = false;
            PanelStep2Wizard.Visible = false;
            PanelStep3Wizard.Visible = false;
            PanelStep4Wizard.Visible = false;
            PanelStep5Wizard.Visible = false;
            PanelPreProcessWizard.Visible = true;
            PanelPostProcessWizard.Visible = false;
        }

        /// <summary>
        /// Shows the results of the run. SetupPostProcess is called by the Run handler and by a
        /// fresh page load once Completed is set.
        /// </summary>
        private void SetupPostProcess()
        {
            SessionDataObject.WizardStep = -1;
            DxLabelStep7MainTitle.Text = "Post-Process Summary";
            DxLabelStep7SubTitle.Text = SessionDataObject.SourceWebTitle + " (" + SessionDataObject.SourceWebUrl + ")";
            DxLabelStep7SubName.Text = SessionDataObject.SourceRoleName + " (" + SessionDataObject.SourceRoleDescription + ")";

            this.GridViewWizardPostProcess.DataSource = SessionDataObject.ResultsDataTable;
            this.GridViewWizardPostProcess.DataBind();
            // Counts every row of the results table, whatever role was chosen for it. With 1234
            // rows and an en-US culture, "N0" renders "Total Roles copied: 1,234".
            LabelPostProcessCount.Text = "Total Roles copied: " + SessionDataObject.ResultsDataTable.Rows.Count.ToString("N0");
            PanelStep1Wizard.Visible = false;
            PanelStep2Wizard.Visible = false;
            PanelStep3Wizard.Visible = false;
            PanelStep4Wizard.Visible = false;
            PanelStep5Wizard.Visible = false;
            PanelPreProcessWizard.Visible = false;
            PanelPostProcessWizard.Visible = true;
        }

        #region System
        #endregion

        #region Wizard 1
        /// <summary>
        /// Drops the stored state before redirecting. Because nothing is stored afterwards,
        /// GetSessionData builds a fresh object and a later visit starts at step 1.
        /// </summary>
        protected void DxButtonStep1Cancel_Click(object sender, EventArgs e)
        {
            this.ClearSessionState();
            this.RedirectToUrl("Default.aspx");
        }

        /// <summary>
        /// Exactly one source web must be selected. Each error path sets its label and returns from
        /// the anonymous method; since nothing follows the RunWithElevatedPrivileges call, the
        /// handler ends there too and the page stays on step 1.
        /// </summary>
        protected void DxButtonStep1Next_Click(object sender, EventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                List<NodeData> oSelectedWebs = DxTreeViewMainSource.GetSelectedWebs();

                if (oSelectedWebs.Count == 0)
                {
                    DxLabelStep1Error.Text = Assets.Resources.Global.NoSourceSiteSelectedErrorMessage;
                    return;
                }

                if (oSelectedWebs.Count > 1)
                {
                    DxLabelStep1Error.Text = Assets.Resources.Global.MultipleSourceSitesSelectedErrorMessage;
                    return;
                }

                // The source web is stored before the roles table is built and before SetupStep2
                // records step 2. The state is saved only after both, so the stored object never
                // says step 2 without its roles table.
                SessionDataObject.SourceNodeData = oSelectedWebs[0];

                SessionDataObject.CreateSourceRolesDataTable(CurrentAppManager);
                SetupStep2();
                this.SaveSessionState(SessionDataObject);
            });
        }
        #endregion

        #region Wizard 2
        protected void DxButtonStep2Cancel_Click(object sender, EventArgs e)
        {
            this.ClearSessionState();
            this.RedirectToUrl("Default.aspx");
        }

        /// <summary>
        /// Previous handlers only redraw the earlier step and do not save. The changed WizardStep
        /// stays in memory until a later handler saves the state.
        /// </summary>
        protected void DxButtonStep2Previous_Click(object sender, EventArgs e)
        {
            SetupStep1();
        }

        /// <summary>
        /// Collects the RoleID keys of checked rows from the grid's current rows. Exactly one
        /// checked row is accepted; zero or several show an error and keep step 2.
        /// </summary>
        protected void DxButtonStep2Next_Click(object sender, EventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                List<int> lSelectedWebIDs = new List<int>(0);

                foreach (GridViewRow oRow in this.GridViewWizard2.Rows)
                {
                    if (oRow.RowType == DataControlRowType.DataRow)
                    {
                        CheckBox oCheckBox = (CheckBox)oRow.FindControl("CheckActive");

                        if (oCheckBox != null)
                        {
                            if (oCheckBox.Checked == true)
                            {
                                // The direct cast requires the key value to be boxed as an int. A
                                // key of any other numeric type would throw InvalidCastException
                                // here.
                                int iValue = (int)GridViewWizard2.DataKeys[oRow.RowIndex].Value;
                                lSelectedWebIDs.Add(iValue);
                            }
                        }
                    }
                }

                if (lSelectedWebIDs.Count == 0)
                {
                    DxLabelStep2Error.Text = Assets.Resources.PermReplicator.NoSourcePermissionLevelSelectedErrorMessage;
                    return;
                }

                if (lSelectedWebIDs.Count > 1)
                {
                    DxLabelStep2Error.Text = Assets.Resources.PermReplicator.MultipleSourcePermissionLevelSelectedErrorMessage;
                    return;
                }

                DataRow oRow1 = SessionDataObject.GetDataRowSourceRoleByID(lSelectedWebIDs[0]);

                // If no row matches the id, nothing is shown or saved, and the page stays on step
                // 2 without an error message.
                if (oRow1 != null)
                {
                    SessionDataObject.SourceRoleName = oRow1.GetStringValue("Name");
                    SessionDataObject.SourceRoleDescription = oRow1.GetStringValue("Description");


                    #region Configure GUI
                    SetupStep3();
                    #endregion


                    this.SaveSessionState(SessionDataObject);
                }
            });
        }
        #endregion

        #region Wizard 3
        protected void DxButtonStep3Cancel_Click(object sender, EventArgs e)
        {
            this.ClearSessionState();
            this.RedirectToUrl("Default.aspx");
        }

        protected void DxButtonStep3Previous_Click(object sender, EventArgs e)
        {
            SetupStep2();
        }

        /// <summary>
        /// Step 3 only displays the role, so moving on needs no validation or save.
        /// </summary>
        protected void DxButtonStep3Next_Click(object sender, EventArgs e)
        {
            SetupStep4();
        }
        #endregion

        #region Wizard 4
        protected void DxButtonStep4Cancel_Click(object sender, EventArgs e)
        {
            this.ClearSessionState();
            this.RedirectToUrl("Default.aspx");
        }

        protected void DxButtonStep4Previous_Click(object sender, EventArgs e)
        {
            SetupStep3();
        }

        /// <summary>
        /// Unlike step 1, any number of target webs above zero is accepted.
        /// </summary>
        protected void DxButtonStep4Next_Click(object sender, EventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                List<NodeData> oSelectedWebs = DxTreeViewMainTarget.GetSelectedWebs();

                if (oSelectedWebs.Count == 0)
                {
                    DxLabelStep4Error.Text = Assets.Resources.Global.NoTargetSiteSelectedErrorMessage;
                    return;
                }

                // The selected list replaces any earlier target list. The results table is then
                // rebuilt from it before step 5 is shown and saved.
                this.SessionDataObject.TargetSites = oSelectedWebs;

                SessionDataObject.CreateResultsDataTable(CurrentAppManager);
                SetupStep5();
                this.SaveSessionState(SessionDataObject);

            });
        }
        #endregion

        #region Wizard 5
        protected void DxButtonStep5Cancel_Click(object sender, EventArgs e)
        {
            ClearSessionState();
            RedirectToUrl("Default.aspx");
        }

        protected void DxButtonStep5Previous_Click(object sender, EventArgs e)
        {
            SetupStep4();
        }

        /// <summary>
        /// The drop-down choices on the visible grid page are copied into the RoleName column
        /// before leaving step 5. Otherwise, choices made since the last page change or sort would
        /// not reach the results table.
        /// </summary>
        protected void DxButtonStep5Next_Click(object sender, EventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                GridViewExtensions.SetValuesFromGridViewDropDownList(this.GridViewWizard5, "RoleName", "ListSiteRoles", SessionDataObject.ResultsDataTable);

                this.SetupPreProcess();
                this.SaveSessionState(SessionDataObject);

            });
        }
        /// <summary>
        /// Fills each data row's drop-down with two marker entries first, then every role name of
        /// that row's target web. The web is fetched once per bound row.
        /// </summary>
        protected void GridViewWizard5_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                DataRowView oRowView = (DataRowView)e.Row.DataItem;

                DropDownList oListSiteRoles = (DropDownList)e.Row.FindControl("ListSiteRoles");

                if (oListSiteRoles != null)
                {
                    // The two markers always lead the list, ahead of the sorted role names.
                    oListSiteRoles.Items.Add(new ListItem("<< New >>", "<< New >>"));
                    oListSiteRoles.Items.Add(new ListItem("<< Skip >>", "<< Skip >>"));

                    Guid gSiteGuid = oRowView.Row.GetGuidValue("SiteGuid");
                    Guid gWebGuid = oRowView.Row.GetGuidValue("WebGuid");
                    string sRoleName = oRowView.Row.GetStringValue("RoleName");

                    SPWeb oWeb = null;

                    SPSecurity.RunWithElevatedPrivileges(delegate()
                    {
                       oWeb = CurrentAppManager.GetCacheWeb(gSiteGuid, gWebGuid);
                    });

                    
                    SPRoleDefinitionCollection oRoleDefinitions = oWeb.RoleDefinitions;

                    SortedList<string, string> oSortedList = new SortedList<string, string>(0);

                    // The SortedList orders the names with the default string comparer. Its Add
                    // throws ArgumentException if two definitions report the same name. For
                    // example, Read, Contribute and Full Control would be listed as Contribute,
                    // Full Control, Read after the markers.
                    foreach (SPRoleDefinition oRoleDefinition in oRoleDefinitions)
                    {
                        oSortedList.Add(oRoleDefinition.Name, oRoleDefinition.Name);
                    }

                    foreach (string sKey in oSortedList.Values)
                    {
                        oListSiteRoles.Items.Add(new ListItem(sKey, sKey));
                    }

                    // A non-empty RoleName already stored for the row (from an earlier harvest or
                    // from the results table) wins. Otherwise the source role's name is
                    // preselected, which matches a same-named role on the target if one exists.
                    if (sRoleName.Length > 0)
                    {
                        oListSiteRoles.SetSelectedListItemByValue(sRoleName);
                    }
                    else
                    {
                        oListSiteRoles.SetSelectedListItemByValue(SessionDataObject.SourceRoleName);
                    }

                }
            }
        }

        /// <summary>
        /// The current page's selections must be harvested before PageIndex changes and the grid
        /// rebinds. Rebinding recreates the rows from the results table, so unharvested choices
        /// would be lost. The state is saved so they also survive later requests.
        /// </summary>
        protected void GridViewWizard5_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GridViewExtensions.SetValuesFromGridViewDropDownList(this.GridViewWizard5, "RoleName", "ListSiteRoles", SessionDataObject.ResultsDataTable);

            GridViewWizard5.PageIndex = e.NewPageIndex;
            this.GridViewWizard5.DataSource = SessionDataObject.ResultsDataTable;
            this.GridViewWizard5.DataBind();

            SaveSessionState(SessionDataObject);
        }

        /// <summary>
        /// Harvests the selections first, then sets the sort field. The sort expression is read
        /// back from the session object after the field is set, so the object derives it. The
        /// sorted table replaces the stored one, and later harvests write into it.
        /// </summary>
        protected void GridViewWizard5_Sorting(object sender, GridViewSortEventArgs e)
        {
            GridViewExtensions.SetValuesFromGridViewDropDownList(this.GridViewWizard5, "RoleName", "ListSiteRoles", SessionDataObject.ResultsDataTable);

            SessionDataObject.CurrentSortField = e.SortExpression;
            SessionDataObject.ResultsDataTable = SessionDataObject.ResultsDataTable.SortDataTable(SessionDataObject.CurrentSortExpression);

            this.GridViewWizard5.DataSource = SessionDataObject.ResultsDataTable;
            this.GridViewWizard5.DataBind();

            SaveSessionState(SessionDataObject);
        }
        #endregion

        #region Wizard Pre Processing
        protected void DxButtonPreProcessCancel_Click(object sender, EventArgs e)
        {
            this.ClearSessionState();
            this.RedirectToUrl("Default.aspx");
        }

        protected void DxButtonStepPreProcessPrevious_Click(object sender, EventArgs e)
        {
            SetupStep5();
        }

        /// <summary>
        /// ProcessLeadingHtml is filled before the long-running call because it is passed to
        /// DoLongRunningOperation as an argument.
        /// </summary>
        protected void DxButtonStepPreProcessRun_Click(object sender, EventArgs e)
        {
            XmlDocument oDoc = new XmlDocument();
            XmlElement oRoot = oDoc.CreateElement(this.FeatureKey);
            oDoc.AppendChild(oRoot);

            SessionDataObject.ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(CurrentUserFeature.Title);

            this.DoLongRunningOperation(SessionDataObject.ProcessLeadingHtml, SessionDataObject.ProcessTrailingHtml, CurrentUserFeature.Url, true, delegate()
            {
                // Completed is set and saved only after Process returns. That flag makes a later
                // non-postback load open on the post-process summary.
                SessionDataObject.Process(this.CurrentAppManager);
                SessionDataObject.Completed = true;
                this.SaveSessionState(SessionDataObject);
            });

            // Runs after DoLongRunningOperation returns and shows the summary in this same
            // response.
            SetupPostProcess();


        }

        /// <summary>
        /// Only the page index changes here. SetupPreProcess rebinds the grid and rebuilds the role
        /// table, and nothing is saved because the stored state is unchanged.
        /// </summary>
        protected void GridViewWizardPreProcess_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GridViewWizardPreProcess.PageIndex = e.NewPageIndex;
            this.SetupPreProcess();
        }

        /// <summary>
        /// The results are sorted in the shared table and saved, so the order is kept if the user
        /// goes back to step 5 or runs the process.
        /// </summary>
        protected void GridViewWizardPreProcess_Sorting(object sender, GridViewSortEventArgs e)
        {
            SessionDataObject.CurrentSortField = e.SortExpression;
            SessionDataObject.ResultsDataTable = SessionDataObject.ResultsDataTable.SortDataTable(SessionDataObject.CurrentSortExpression);

            this.SetupPreProcess();

            SaveSessionState(SessionDataObject);
        }
        #endregion

        #region Wizard Post Processing
        /// <summary>
        /// Clears the state and reloads the feature's own URL. That is a non-postback load with
        /// fresh state, so the wizard restarts at step 1.
        /// </summary>
        protected void DxButtonPostProcessNew_Click(object sender, EventArgs e)
        {
            this.ClearSessionState();
            this.RedirectToUrl(CurrentUserFeature.Url);
        }

        protected void DxButtonPostProcessExit_Click(object sender, EventArgs e)
        {
            this.ClearSessionState();
            this.RedirectToUrl("Default.aspx");
        }

        /// <summary>
        /// The page index is reset because the old index may point past the last page at the new
        /// size. For example, page 4 of 50 rows at size 10 no longer exists at size 25, which gives
        /// only 2 pages. Convert.ToInt32 throws FormatException if the selected value is not a
        /// number.
        /// </summary>
        protected void ListPostProcessPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            GridViewWizardPostProcess.PageIndex = 0;
            GridViewWizardPostProcess.PageSize = Convert.ToInt32(this.ListPostProcessPageSize.SelectedItem.Value);
            this.GridViewWizardPostProcess.DataSource = SessionDataObject.ResultsDataTable;
            this.GridViewWizardPostProcess.DataBind();
        }

        /// <summary>
        /// The page index is updated and the grid rebound from the stored results table. Nothing is
        /// saved because the table has not changed.
        /// </summary>
        protected void GridViewWizardPostProcess_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GridViewWizardPostProcess.PageIndex = e.NewPageIndex;
            this.GridViewWizardPostProcess.DataSource = SessionDataObject.ResultsDataTable;
            this.GridViewWizardPostProcess.DataBind();
        }

        /// <summary>
        /// The sorted table replaces the stored results and is saved, so the order persists across
        /// later requests.
        /// </summary>
        protected void GridViewWizardPostProcess_Sorting(object sender, GridViewSortEventArgs e)
        {
            SessionDataObject.CurrentSortField = e.SortExpression;
            SessionDataObject.ResultsDataTable = SessionDataObject.ResultsDataTable.SortDataTable(SessionDataObject.CurrentSortExpression);

            this.GridViewWizardPostProcess.DataSource = SessionDataObject.ResultsDataTable;
            this.GridViewWizardPostProcess.DataBind();

            SaveSessionState(SessionDataObject);
        }
        #endregion

        #endregion

    }
}
