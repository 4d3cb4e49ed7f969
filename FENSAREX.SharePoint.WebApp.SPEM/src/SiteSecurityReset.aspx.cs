/*
 * Drives a three-step wizard that resets security on chosen sites: step 1 picks webs in a tree,
 * step 2 previews them in a grid, and step 3 shows the processed result. A SiteSecurityResetData
 * object, stored per user and page, carries the selected sites, the data table shown in both grids
 * and the current WizardStep. Handlers update that object and save it, so the next postback knows
 * which grid to rebind. Running step 2 processes the sites as a long operation and writes an XML
 * audit log; a later fresh load shows step 3 once the session data reports Completed.
 */
using System;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.WebApp.SPEM.Session;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxTreeView;
using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class SiteSecurityReset : FeatureBasePage
    {
        public override string FeatureKey
        {
            get { return "SiteSecurityReset"; }
        }

        private SiteSecurityResetData propSessionDataObject;

        public SiteSecurityReset() : base(false, true, true) { }

        protected internal SiteSecurityResetData SessionDataObject { get { return propSessionDataObject; } }

        /// <summary>
        /// A fresh request shows step 3 if processing has finished and step 1 otherwise, so an
        /// unfinished step 2 is not restored. Postbacks rebind the grid of the saved step, because
        /// the DevExpress grids need their data source on every request.
        /// </summary>
        public override void BasePageLoad()
        {
            propSessionDataObject = GetSessionData();
            if (!IsPostBack)
            {
                if (SessionDataObject.Completed)
                {
                    SetupStep3();
                }
                else
                {
                    SetupStep1();
                }
            }
            else if (SessionDataObject.WizardStep == 2)
            {
                DxGridViewStep2.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
                DxGridViewStep2.DataSource = SessionDataObject.CurrentDataTable;
                DxGridViewStep2.DataBind();
            }
            else if (SessionDataObject.WizardStep == 3)
            {
                DxGridViewStep3.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
                DxGridViewStep3.DataSource = SessionDataObject.CurrentDataTable;
                DxGridViewStep3.DataBind();
            }
        }

        private SiteSecurityResetData GetSessionData()
        {
            SiteSecurityResetData sessionDataObject = null;

            try
            {
                // Session data is kept in the SPEM database, keyed by the user's login and the
                // page's type name from Page.ToString(). A missing or wrongly typed value, or any
                // read error, is replaced by a new empty object, which is stored at once.
                object sessionObject = CurrentAppManager.SPEMDatabaseManager.GetSessionData(CurrentUser.Login, this.Page.ToString());

                if (sessionObject == null)
                {
                    sessionDataObject = new SiteSecurityResetData();
                    CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, this.Page.ToString(), sessionDataObject);
                }
                else if (sessionObject is SiteSecurityResetData)
                {
                    sessionDataObject = (SiteSecurityResetData)sessionObject;
                }
                else
                {
                    sessionDataObject = new SiteSecurityResetData();
                    CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, this.Page.ToString(), sessionDataObject);
                }

                return sessionDataObject;
            }
            catch
            {
                sessionDataObject = new SiteSecurityResetData();
                CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, this.Page.ToString(), sessionDataObject);
                return sessionDataObject;
            }
        }

        /// <summary>
        /// Each SetupStep method sets WizardStep, binds what its step needs and shows exactly one
        /// of the three panels; the step outlives the request only once SaveSessionState has run.
        /// </summary>
        private void SetupStep1()
        {
            SessionDataObject.WizardStep = 1;
            DxLabelStep1MainTitle.Text = "Site Selection";
            PanelStep1Wizard.Visible = true;
            PanelPreProcessWizard.Visible = false;
            PanelPostProcessWizard.Visible = false;
        }

        private void SetupStep2()
        {
            SessionDataObject.WizardStep = 2;
            DxLabelStep2MainTitle.Text = "Pre-Process Summary";
            DxGridViewStep2.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewStep2.DataSource = SessionDataObject.CurrentDataTable;
            DxGridViewStep2.DataBind();
            // The row count uses N0, so 1500 selected sites give 'Selected Sites (1,500)' under an
            // en-US culture.
            DxGridViewStep2.SettingsText.Title = "Selected Sites (" + SessionDataObject.CurrentDataTable.Rows.Count.ToString("N0") + ")";
            PanelStep1Wizard.Visible = false;
            PanelPreProcessWizard.Visible = true;
            PanelPostProcessWizard.Visible = false;
        }

        private void SetupStep3()
        {
            SessionDataObject.WizardStep = 3;
            DxLabelStep3MainTitle.Text = "Post-Process Summary";
            DxGridViewStep3.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewStep3.DataSource = SessionDataObject.CurrentDataTable;
            DxGridViewStep3.DataBind();
            DxGridViewStep3.SettingsText.Title = "Sites Reset (" + SessionDataObject.CurrentDataTable.Rows.Count.ToString("N0") + ")";
            PanelStep1Wizard.Visible = false;
            PanelPreProcessWizard.Visible = false;
            PanelPostProcessWizard.Visible = true;
        }

        protected void DxButtonStep1Cancel_Click(object sender, EventArgs e)
        {
            ClearSessionState();
            RedirectToUrl("Default.aspx");
        }

        protected void DxButtonStep1Next_Click(object sender, EventArgs e)
        {
            // Reading the selected webs and building the table run inside
            // SPSecurity.RunWithElevatedPrivileges, that is, under the application pool identity.
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                DxLabelStep1Error.Text = "";

                SessionDataObject.SelectedSites = DxTreeViewMain.GetSelectedWebs();

                if (SessionDataObject.SelectedSites.Count == 0)
                {
                    DxLabelStep1Error.Text = Assets.Resources.Global.NoTargetSiteSelectedErrorMessage;
                }
                else
                {                                  
                    // SetupStep2 sets WizardStep to 2 before the save, so the saved object tells
                    // the next postback to rebind the step 2 grid.
                    SessionDataObject.CreateDataTable(CurrentAppManager);
                    SetupStep2();
                    SaveSessionState(SessionDataObject);
                }
            });
        }

        protected void DxButtonStep2Cancel_Click(object sender, EventArgs e)
        {
            ClearSessionState();
            RedirectToUrl("Default.aspx");
        }

        protected void DxButtonStep2Previous_Click(object sender, EventArgs e)
        {
            // Only the step changes; the selected sites and the table stay in the saved object
            // until the next Next replaces them.
            SetupStep1();
            SaveSessionState(SessionDataObject);
        }

        protected void DxButtonStep2Run_Click(object sender, EventArgs e)
        {
            // The XML root is named after FeatureKey, giving a SiteSecurityReset element. Process
            // fills that root, and the same document goes to the audit log after the results are
            // saved. The lambda has no catch, so an exception from Process skips both the save and
            // the audit entry.
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            System.Xml.XmlElement xmlRoot = xmlDoc.CreateElement(FeatureKey);
            xmlDoc.AppendChild(xmlRoot);
            SessionDataObject.ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(CurrentUserFeature.Title);
            DoLongRunningOperation(SessionDataObject.ProcessLeadingHtml, SessionDataObject.ProcessTrailingHtml,
                                   CurrentUserFeature.Url, true, () =>
            {
                SessionDataObject.Process(CurrentAppManager, xmlRoot);
                SaveSessionState(SessionDataObject);
                CurrentAppManager.AddAuditLog(CurrentUser.ID, CurrentUserFeature.FeatureID, xmlDoc);
            });
        }

        protected void DxButtonStep3New_Click(object sender, EventArgs e)
        {
            ClearSessionState();
            // Restarts the wizard at this feature's URL with the session cleared, so
            // GetSessionData starts from a new object.
            RedirectToUrl(CurrentUserFeature.Url);
        }

        protected void DxButtonStep3Exit_Click(object sender, EventArgs e)
        {
            ClearSessionState();
            RedirectToUrl("Default.aspx");
        }

        /// <summary>
        /// Decides which tree nodes can be checked. Only Permissions nodes for which
        /// IsSecurityInherited returns false stay checkable; Sites nodes and every other node type
        /// lose their checkbox. Nodes whose DataItem is not NodeData are left as bound.
        /// </summary>
        protected void DxTreeViewFarm_NodeDataBound(object source, TreeViewNodeEventArgs e)
        {
            TreeViewNode node = e.Node;
            if (node.DataItem != null && node.DataItem is NodeData)
            {
                Core.SPEM.Data.NodeData nd = (Core.SPEM.Data.NodeData)node.DataItem;
                if (nd.Type == NodeDataType.Sites)
                {
                    node.AllowCheck = false;
                }
                else if (nd.Type == NodeDataType.Permissions)
                {
                    if (CurrentAppManager.IsSecurityInherited(nd.WebGuid, nd.SecurityGuid))
                    {
                        node.AllowCheck = false;
                    }
                }
                else
                {
                    node.AllowCheck = false;
                }
            }
        }
    }
}
