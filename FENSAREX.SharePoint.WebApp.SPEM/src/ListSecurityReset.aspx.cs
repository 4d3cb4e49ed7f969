/*
 * Runs a four-step wizard page: pick sites in a tree, pick lists of those sites in a grid, review
 * the chosen lists, then run the process and show its results. All wizard state lives in one
 * ListSecurityResetData object, read from the SPEM database on every request (keyed by user login
 * and page) and written back after step changes. The stored WizardStep tells BasePageLoad which
 * grid to rebind on postbacks. Each SetupStepN sets WizardStep, binds its own grid and shows only
 * its own panel. Cancel, New and Exit clear the stored state before redirecting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Principal;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

using Microsoft.SharePoint;

using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxCallbackPanel;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxTabControl;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Session;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class ListSecurityReset : FeatureBasePage
    {
        #region Private Members

        /// <summary>
        /// Null until BasePageLoad assigns it, so members that use SessionDataObject must run after
        /// BasePageLoad.
        /// </summary>
        private Session.ListSecurityResetData propSessionDataObject;

        #endregion

        #region Constructors

        public ListSecurityReset()
            : base(false, true, true) { }

        #endregion

        #region Properties

        public override string FeatureKey
        {
            // Also used as the name of the root element of the XML document that
            // DxButtonStep3Run_Click fills and writes to the audit log.
            get { return "ListSecurityReset"; }
        }
        #endregion

        #region Protected Methods

        protected internal Session.ListSecurityResetData SessionDataObject
        {
            get { return propSessionDataObject; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// On the first GET, a stored object marked Completed reopens the results at step 4;
        /// otherwise the wizard starts at step 1. On postbacks the grid of the current step is
        /// rebound from the stored tables so it has data on this request too. Step 1 has no grid,
        /// so nothing is rebound there.
        /// </summary>
        public override void BasePageLoad()
        {
            propSessionDataObject = GetSessionData();

            if (!IsPostBack)
            {
                if (SessionDataObject.Completed) SetupStep4();
                else SetupStep1();

                // Persists the WizardStep that SetupStep1 or SetupStep4 just set.
                SaveSessionState(SessionDataObject);
            }
            else
            {
                if (SessionDataObject.WizardStep == 2)
                {
                    DxGridViewStep2.DataSource = SessionDataObject.CurrentDataTable;
                    DxGridViewStep2.DataBind();
                }
                else if (SessionDataObject.WizardStep == 3)
                {
                    DxGridViewStep3.DataSource = SessionDataObject.ActiveDataTable;
                    DxGridViewStep3.DataBind();
                }
                else if (SessionDataObject.WizardStep == 4)
                {
                    DxGridViewStep4.DataSource = SessionDataObject.ActiveDataTable;
                    DxGridViewStep4.DataBind();
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Gets a non-null state object for this user and page in three ways. A stored
        /// ListSecurityResetData is reused. Nothing stored, an object of another type or any
        /// exception while reading gives a new object, which is also written back to the store. If
        /// that write-back inside the catch block throws, the exception leaves this method.
        /// </summary>
        private Session.ListSecurityResetData GetSessionData()
        {
            Session.ListSecurityResetData sessionObject = null;

            try
            {
                object objSessionData = CurrentAppManager.SPEMDatabaseManager.GetSessionData(CurrentUser.Login, this.Page.ToString());

                if (objSessionData == null)
                {
                    sessionObject = new Session.ListSecurityResetData();
                    CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, this.Page.ToString(), sessionObject);
                }
                else if (objSessionData is Session.ListSecurityResetData)
                {
                    sessionObject = (Session.ListSecurityResetData)objSessionData;
                }
                else
                {
                    sessionObject = new Session.ListSecurityResetData();
                    CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, this.Page.ToString(), sessionObject);
                }

                return sessionObject;
            }
            catch
            {
                sessionObject = new Session.ListSecurityResetData();
                CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, this.Page.ToString(), sessionObject);

                return sessionObject;
            }
        }

        /// <summary>
        /// The SetupStep methods only change the state object and the controls; callers decide
        /// whether to save.
        /// </summary>
        private void SetupStep1()
        {
            SessionDataObject.WizardStep = 1;

            DxLabelStep1MainTitle.Text = "Source Site Selection";

            PanelStep1Wizard.Visible = true;
            PanelStep2Wizard.Visible = false;
            PanelStep3Wizard.Visible = false;
            PanelStep4Wizard.Visible = false;
        }

        private void SetupStep2()
        {
            SessionDataObject.WizardStep = 2;

            DxLabelStep2MainTitle.Text = "Source List Selection";

            // The page size comes from the current user's preference, as in steps 3 and 4.
            this.DxGridViewStep2.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewStep2.DataSource = SessionDataObject.CurrentDataTable;
            DxGridViewStep2.DataBind();
            // "N0" adds digit grouping and no decimals, e.g. 1234 rows gives "Source Lists
            // (1,234)" under an en-US culture.
            DxGridViewStep2.SettingsText.Title = "Source Lists (" + SessionDataObject.CurrentDataTable.Rows.Count.ToString("N0") + ")";

            // With no lists found the user cannot move on and can only go back or cancel.
            if (SessionDataObject.CurrentDataTable.Rows.Count > 0) DxButtonStep2Next.Enabled = true;
            else DxButtonStep2Next.Enabled = false;

            PanelStep1Wizard.Visible = false;
            PanelStep2Wizard.Visible = true;
            PanelStep3Wizard.Visible = false;
            PanelStep4Wizard.Visible = false;
        }

        private void SetupStep3()
        {
            SessionDataObject.WizardStep = 3;

            DxLabelStep3MainTitle.Text = "Pre-Process Summary";

            this.DxGridViewStep3.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewStep3.DataSource = SessionDataObject.ActiveDataTable;
            DxGridViewStep3.DataBind();
            DxGridViewStep3.SettingsText.Title = "Selected Lists (" + SessionDataObject.CurrentDataTable.Rows.Count.ToString("N0") + ")";

            PanelStep1Wizard.Visible = false;
            PanelStep2Wizard.Visible = false;
            PanelStep3Wizard.Visible = true;
            PanelStep4Wizard.Visible = false;
        }

        private void SetupStep4()
        {
            SessionDataObject.WizardStep = 4;

            DxLabelStep4MainTitle.Text = "Post-Process Summary";

            this.DxGridViewStep4.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewStep4.DataSource = SessionDataObject.ActiveDataTable;
            DxGridViewStep4.DataBind();
            DxGridViewStep4.SettingsText.Title = "Selected Lists (" + SessionDataObject.CurrentDataTable.Rows.Count.ToString("N0") + ")";

            PanelStep1Wizard.Visible = false;
            PanelStep2Wizard.Visible = false;
            PanelStep3Wizard.Visible = false;
            PanelStep4Wizard.Visible = true;
        }
        #endregion

        #region Event Handlers

        #region Step1

        protected void DxButtonStep1Cancel_Click(object sender, EventArgs e)
        {
            ClearSessionState();

            RedirectToUrl("Default.aspx");
        }

        /// <summary>
        /// On an empty tree selection the error label is set and the handler returns before
        /// anything is saved, so the stored step stays 1. The data table must be built before
        /// SetupStep2, which binds and counts CurrentDataTable.
        /// </summary>
        protected void DxButtonStep1Next_Click(object sender, EventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                SessionDataObject.SelectedSites = DxTreeViewMain.GetSelectedWebs();

                if (SessionDataObject.SelectedSites.Count == 0)
                {
                    DxLabelStep1Error.Text = Assets.Resources.ListSecurityReset.NoTargetSiteSelectedErrorMessage;
                    return;
                }

                SessionDataObject.CreateDataTable(CurrentUserFeature.Url, CurrentAppManager);
                SetupStep2();
                SaveSessionState(SessionDataObject);
            });
        }
        #endregion

        #region Step 2

        protected void DxButtonStep2Cancel_Click(object sender, EventArgs e)
        {
            ClearSessionState();

            RedirectToUrl("Default.aspx");
        }

        protected void DxButtonStep2Previous_Click(object sender, EventArgs e)
        {
            SetupStep1();
        }

        protected void DxButtonStep2Next_Click(object sender, EventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                // Gets the ListGuid value of every row checked in the grid.
                List<object> keyValues = DxGridViewStep2.GetSelectedFieldValues("ListGuid");

                if (keyValues.Count == 0)
                {
                    DxLabelStep2Error.Text = Assets.Resources.ListSecurityReset.NoTargetListSelectedErrorMessage;
                    return;
                }

                // Clears every flag first so that lists unchecked since an earlier pass through
                // this step do not stay active.
                foreach (DataRow activeRow in SessionDataObject.CurrentDataTable.Rows) activeRow["Active"] = false;

                foreach (object key in keyValues)
                {
                    // A row is marked only when exactly one row has that ListGuid; a key with no
                    // match or with duplicates is skipped.
                    DataRow[] rows = SessionDataObject.CurrentDataTable.Select("ListGuid = '" + key.ToString() + "'");

                    if (rows.Length == 1)
                    {
                        DataRow row = rows[0];

                        row["Active"] = true;
                    }
                }

                // Runs only after the Active flags match the current grid selection.
                SessionDataObject.CreateActiveDataTable(CurrentAppManager);

                SetupStep3();

                SaveSessionState(SessionDataObject);
            });
        }
        #endregion

        #region Step 3

        protected void DxButtonStep3Cancel_Click(object sender, EventArgs e)
        {
            ClearSessionState();

            RedirectToUrl("Default.aspx");
        }

        /// <summary>
        /// Going back shows step 2 with the full CurrentDataTable again; the Active flags from the
        /// last Next stay in the table.
        /// </summary>
        protected void DxButtonStep3Previous_Click(object sender, EventArgs e)
        {
            SetupStep2();
            SaveSessionState(SessionDataObject);
        }

        /// <summary>
        /// The delegate captures xmlRoot, so results written there by Process end up in xmlDoc,
        /// which goes to the audit log. The state is saved before the audit entry is written.
        /// </summary>
        protected void DxButtonStep3Run_Click(object sender, EventArgs e)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement xmlRoot = xmlDoc.CreateElement(this.FeatureKey);
            xmlDoc.AppendChild(xmlRoot);

            // Stored on the state object before it is passed to DoLongRunningOperation together
            // with ProcessTrailingHtml.
            SessionDataObject.ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(CurrentUserFeature.Title);

            DoLongRunningOperation(SessionDataObject.ProcessLeadingHtml, SessionDataObject.ProcessTrailingHtml, CurrentUserFeature.Url, true,
            delegate()
            {
                SessionDataObject.Process(CurrentAppManager, xmlRoot);

                SaveSessionState(SessionDataObject);

                CurrentAppManager.AddAuditLog(CurrentUser.ID, CurrentUserFeature.FeatureID, xmlDoc);
            });
        }
        #endregion

        #region Step 4

        /// <summary>
        /// After the state is cleared, the next load of the feature URL makes GetSessionData build
        /// a new object.
        /// </summary>
        protected void DxButtonStep4New_Click(object sender, EventArgs e)
        {
            ClearSessionState();

            RedirectToUrl(CurrentUserFeature.Url);
        }

        protected void DxButtonStep4Exit_Click(object sender, EventArgs e)
        {
            ClearSessionState();

            RedirectToUrl("Default.aspx");
        }

        /// <summary>
        /// Only Web and SubWeb nodes can be checked. Other NodeData types lose their check box, and
        /// nodes without NodeData items are left unchanged.
        /// </summary>
        protected void DxTreeViewFarm_NodeDataBound(object source, DevExpress.Web.ASPxTreeView.TreeViewNodeEventArgs e)
        {
            DevExpress.Web.ASPxTreeView.TreeViewNode node = e.Node;
            if (node.DataItem != null)
            {
                if (node.DataItem is NodeData)
                {
                    NodeData nodeData = (NodeData)node.DataItem;
                    if (nodeData.Type != NodeDataType.Web && nodeData.Type != NodeDataType.SubWeb)
                    {
                        node.AllowCheck = false;
                    }
                }
            }
        }

        #endregion
        #endregion
    }
}
