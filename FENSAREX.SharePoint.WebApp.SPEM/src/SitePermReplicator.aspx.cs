/*
 * Runs a five-step wizard that copies permission assignments from one source SharePoint site to
 * chosen target sites. The user picks the source from a site tree or an uploaded permission-set
 * file, removes unwanted assignments, picks target webs, reviews a summary, then runs the copy.
 * All wizard state lives in one SitePermReplicatorData object, which GetSessionData loads for the
 * user's login and this page on every load; the step buttons write it back with SaveSessionState.
 * Setup methods set WizardStep, bind grids and show one of the five panels, and BasePageLoad
 * rebinds the grid of the saved step on postbacks. The tree handler trims nodes so only the source
 * site's web application, managed path and site collection remain.
 */
using System;
using System.Data;
using System.Web.UI;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Permissions;
using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;
using FENSAREX.SharePoint.WebApp.SPEM.Session;
using Microsoft.SharePoint;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class SitePermReplicator : FeatureBasePage
    {
        /// <summary>
        /// BasePageLoad fills this on every load from GetSessionData, and every handler reads and
        /// changes this one instance; handlers persist their changes through SaveSessionState.
        /// </summary>
        private SitePermReplicatorData propSessionDataObject;

        public override string FeatureKey { get { return "SitePermReplicator"; } }

        public SitePermReplicator()
            : base(false, true, true)
        {
        }

        /// <summary>
        /// Session data object for the current page
        /// </summary>
        protected internal SitePermReplicatorData SessionDataObject { get { return propSessionDataObject; } }

        /// <summary>
        /// Method called on the the major page load that is not elevated.
        /// </summary>
        public override void BasePageLoad()
        {
            //load session data or create new session object and set wizard step back to 1
            propSessionDataObject = GetSessionData();

            // A first request always starts at step 1. If the stored state holds a completed run,
            // the page moves straight to the results, so a fresh request after a run shows them
            // instead of the source selection.
            if (!IsPostBack) //if the current call is not a postback
            {
                //setup and show the source site selection step of the wizard
                SetupStep1();

                if (SessionDataObject.Completed)
                {
                    //setup and show the post-process wizard
                    SetupStep5();
                }
            }
            else //code executed when all controls are being created
            {
                // Grid data sources are not kept between requests, so a postback binds the grid of
                // the saved step again. Steps 1 and 3 have no grid and fall to the default case,
                // which binds only once the run is Completed.
                switch (SessionDataObject.WizardStep)
                {
                    case 2: //load data for step 2
                        //set gridview datasource and databind
                        var permsimports = SessionDataObject.CurrentPermissionSet.AssignmentsActive;
                        DxGridViewStep2.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
                        DxGridViewStep2.DataSource = permsimports;
                        DxGridViewStep2.DataBind();

                        // Next is enabled only while at least one active assignment remains;
                        // removing every row leaves a count of 0 and disables it.
                        if (permsimports.Count > 0)
                        {
                            DxButtonStep2Next.Enabled = true;
                        }
                        else
                        {
                            DxButtonStep2Next.Enabled = false;
                        }

                        break;
                    case 4: //load data for step 4

                        //set permissions gridview datasource and databind
                        var perms = SessionDataObject.CurrentPermissionSet.AssignmentsActive;
                        DxGridViewStep3Permissions.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
                        DxGridViewStep3Permissions.DataSource = perms;
                        DxGridViewStep3Permissions.DataBind();

                        //set sites gridview datasource and databind
                        DxGridViewStep3Sites.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
                        DxGridViewStep3Sites.DataSource = SessionDataObject.CurrentDataTable;
                        DxGridViewStep3Sites.DataBind();

                        break;
                    default: //load data for step 5

                        if (SessionDataObject.Completed)
                        {
                            //set gridview datasource and databind
                            DxGridViewStep5.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
                            DxGridViewStep5.DataSource = SessionDataObject.CurrentDataTable;
                            DxGridViewStep5.DataBind();
                        }

                        break;
                }
            }
        }

        //non event related methods

        private SitePermReplicatorData GetSessionData()
        {
            // Looks up stored state by user login and the page object's string form. A missing
            // record, a record of another type, or any exception during the lookup each produce a
            // fresh object that is stored at once, which restarts the wizard from empty.
            SitePermReplicatorData ret = null;

            try
            {
                var session = CurrentAppManager.SPEMDatabaseManager.GetSessionData(CurrentUser.Login, Page.ToString());
                if (session == null)
                {
                    ret = new SitePermReplicatorData();
                    CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, Page.ToString(), ret);
                }
                else if (session is SitePermReplicatorData)
                {
                    ret = (SitePermReplicatorData)session;
                }
                else
                {
                    ret = new SitePermReplicatorData();
                    CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, Page.ToString(), ret);
                }

                return ret;
            }
            catch
            {
                ret = new SitePermReplicatorData();
                CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, Page.ToString(), ret);
                return ret;
            }
        }

        //setup methods for each wizard step

        /// <summary>
        /// Prepares the step 1 elements in the process wizard
        /// </summary>
        private void SetupStep1()
        {
            // Sets only the step number, the title and the panels; the stored source, permissions
            // and targets are left in place until Next replaces them.
            SessionDataObject.WizardStep = 1;
            DxLabelStep1MainTitle.Text = "Source Site Selection";
            PanelStep1Wizard.Visible = true;
            PanelStep2Wizard.Visible = false;
            PanelStep3Wizard.Visible = false;
            PanelPreProcessWizard.Visible = false;
            PanelPostProcessWizard.Visible = false;
        }

        /// <summary>
        /// Prepares the step 2 elements in the process wizard
        /// </summary>
        private void SetupStep2()
        {
            SessionDataObject.WizardStep = 2;
            DxLabelStep2MainTitle.Text = "Source Permission Selection";

            // This is the list that DxButtonRemoveSelectedPermissions_Click shrinks through
            // SetActiveState(false, id), so rows removed earlier stay hidden when the user comes
            // back to this step.
            var perm = SessionDataObject.CurrentPermissionSet.AssignmentsActive;
            DxGridViewStep2.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewStep2.DataSource = perm;
            DxGridViewStep2.DataBind();
            // The count is formatted with N0, so 1234 assignments show as "(1,234)" under an
            // English culture.
            DxGridViewStep2.SettingsText.Title = "Source Permissions (" + perm.Count.ToString("N0") + ")";

            if (perm.Count > 0)
            {
                DxButtonStep2Next.Enabled = true;
            }
            else
            {
                DxButtonStep2Next.Enabled = false;
            }

            PanelStep1Wizard.Visible = false;
            PanelStep2Wizard.Visible = true;
            PanelStep3Wizard.Visible = false;
            PanelPreProcessWizard.Visible = false;
            PanelPostProcessWizard.Visible = false;
        }

        /// <summary>
        /// Prepares the step 3 elements in the process wizard
        /// </summary>
        private void SetupStep3()
        {
            // Nothing is bound here; the target tree is read only when Next is clicked.
            SessionDataObject.WizardStep = 3;
            DxLabelStep3MainTitle.Text = "Target Sites Selection";

            PanelStep1Wizard.Visible = false;
            PanelStep2Wizard.Visible = false;
            PanelStep3Wizard.Visible = true;
            PanelPreProcessWizard.Visible = false;
            PanelPostProcessWizard.Visible = false;
        }

        /// <summary>
        /// Prepares the step 4 elements in the process wizard
        /// </summary>
        private void SetupStep4()
        {
            SessionDataObject.WizardStep = 4;
            DxLabelStep4MainTitle.Text = "Pre-Process Summary";

            //set permissions gridview datasource and databind
            var perms = SessionDataObject.CurrentPermissionSet.AssignmentsActive;
            DxGridViewStep3Permissions.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewStep3Permissions.DataSource = perms;
            DxGridViewStep3Permissions.DataBind();
            // The summary lists the active permissions beside CurrentDataTable, which
            // CreateDataTable built just before DxButtonStep3Next_Click called this method.
            DxGridViewStep3Permissions.SettingsText.Title = "Source Permissions (" + perms.Count.ToString("N0") + ")";

            //set sites gridview datasource and databind
            DxGridViewStep3Sites.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewStep3Sites.DataSource = SessionDataObject.CurrentDataTable;
            DxGridViewStep3Sites.DataBind();
            DxGridViewStep3Sites.SettingsText.Title = "Target Sites (" + SessionDataObject.CurrentDataTable.Rows.Count.ToString("N0") + ")";

            PanelStep1Wizard.Visible = false;
            PanelStep2Wizard.Visible = false;
            PanelStep3Wizard.Visible = false;
            PanelPreProcessWizard.Visible = true;
            PanelPostProcessWizard.Visible = false;
        }

        /// <summary>
        /// Prepares the step 5 elements in the process wizard
        /// </summary>
        private void SetupStep5()
        {
            // Binds CurrentDataTable again after Process has run, and titles its row count as
            // copied sites.
            SessionDataObject.WizardStep = 5;
            DxLabelStep5MainTitle.Text = "Post-Process Summary";

            //set gridview datasource and databind
            DxGridViewStep5.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewStep5.DataSource = SessionDataObject.CurrentDataTable;
            DxGridViewStep5.DataBind();
            DxGridViewStep5.SettingsText.Title = "Sites copied (" + SessionDataObject.CurrentDataTable.Rows.Count.ToString("N0") + ")";
            
            PanelStep1Wizard.Visible = false;
            PanelStep2Wizard.Visible = false;
            PanelStep3Wizard.Visible = false;
            PanelPreProcessWizard.Visible = false;
            PanelPostProcessWizard.Visible = true;
        }

        //event related methods
        protected void RadioSourceTree_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio handlers set both panels, so exactly one of the tree and import panels is
            // visible, whichever button raised the change.
            if (RadioSourceTree.Checked)
            {
                PanelSourceTree.Visible = true;
                PanelSourceImport.Visible = false;
            }
            else
            {
                PanelSourceTree.Visible = false;
                PanelSourceImport.Visible = true;
            }
        }

        protected void RadioSourceImport_CheckedChanged(object sender, EventArgs e)
        {
            if (RadioSourceImport.Checked)
            {
                PanelSourceTree.Visible = false;
                PanelSourceImport.Visible = true;
            }
            else
            {
                PanelSourceTree.Visible = true;
                PanelSourceImport.Visible = false;
            }
        }

        protected void DxButtonStep1Cancel_Click(object sender, EventArgs e)
        {
            ClearSessionState();
            RedirectToUrl("Default.aspx");
        }

        protected void DxButtonStep1Next_Click(object sender, EventArgs e)
        {
            // The checks and the site analysis run under RunWithElevatedPrivileges, that is, as
            // the application pool account. A return inside the delegate leaves only the delegate,
            // which ends the handler because nothing follows it.
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                if (RadioSourceTree.Checked)
                {
                    var data = DxTreeViewMainSource.GetSelectedWebs();

                    // Exactly one web must be selected. Zero or several selected webs set an error
                    // label and leave the wizard on step 1 with nothing saved.
                    if (data.Count == 0)
                    {
                        DxLabelStep1Error.Text = Assets.Resources.Global.NoSourceSiteSelectedErrorMessage;
                        return;
                    }
                    if (data.Count > 1)
                    {
                        DxLabelStep1Error.Text = Assets.Resources.Global.MultipleSourceSitesSelectedErrorMessage;
                        return;
                    }

                    SessionDataObject.SourceSite = data[0];
                    // SetupStep2 reads CurrentPermissionSet right after this, so the analysis call
                    // has to come first.
                    SessionDataObject.AnalyzeSourceSite(CurrentAppManager);
                    //go to step 2 in the wizard
                    SetupStep2();
                    // Saving after the setup stores WizardStep 2, which the postback branch of
                    // BasePageLoad uses to rebind the step 2 grid.
                    SaveSessionState(SessionDataObject);
                }
                else if (RadioSourceImport.Checked)
                {
                    byte[] fileBytes = FileImport.FileBytes;

                    // A zero-length upload is refused; string.Empty fills the message's
                    // placeholder, so no detail is added.
                    if (fileBytes.Length == 0)
                    {
                        DxLabelStep1Error.Text = string.Format(Assets.Resources.SitePermReplicator.ImportFileSelectionInvalidFileErrorMessage, string.Empty);
                        return;
                    }

                    var doc = new System.Xml.XmlDocument();
                    // With a null XmlResolver, the document resolves no external entities or DTDs
                    // while loading.
                    doc.XmlResolver = null;

                    try
                    {
                        // The upload is read as UTF-8 text, passed through CryptoUtils.Decrypt and
                        // only then parsed. A failure in any of these lands in the catch, whose
                        // message is appended in parentheses to the error text.
                        var enc = new System.Text.UTF8Encoding();
                        var fileText = enc.GetString(fileBytes);
                        var docText = CryptoUtils.Decrypt(fileText);
                        doc.LoadXml(docText);
                    }
                    catch (Exception ex)
                    {
                        DxLabelStep1Error.Text = string.Format(Assets.Resources.SitePermReplicator.ImportFileSelectionInvalidFileErrorMessage, " (" + ex.Message + ")");
                        return;
                    }

                    // The PermSet comes from the parsed document, and the source site is rebuilt
                    // only from the SiteGuid it carries, so an imported set never goes through
                    // AnalyzeSourceSite.
                    SessionDataObject.CurrentPermissionSet = new PermSet(doc);
                    SessionDataObject.SourceSite = new NodeData(SessionDataObject.CurrentPermissionSet.SiteGuid);

                    //go to step 2 in the wizard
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
            //go back to step 1 in the wizard
            SetupStep1();
            SaveSessionState(SessionDataObject);
        }

        protected void DxButtonStep2Next_Click(object sender, EventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                // Repeats on the server the count check made when the grid is bound; with zero
                // active assignments the wizard stays on step 2. The word "site" fills the
                // message's placeholder.
                if (SessionDataObject.CurrentPermissionSet.AssignmentsActive.Count == 0)
                {
                    DxLabelStep2Error.Text = string.Format(Assets.Resources.Global.NoReplicatablePermissionsFoundErrorMessage, "site");
                    return;
                }

                //go to step 3 in the wizard
                SetupStep3();
                SaveSessionState(SessionDataObject);
            });
        }

        protected void DxButtonStep3Cancel_Click(object sender, EventArgs e)
        {
            ClearSessionState();
            RedirectToUrl("Default.aspx");
        }

        protected void DxButtonStep3Previous_Click(object sender, EventArgs e)
        {
            //go back to step 2 in the wizard
            SetupStep2();
            SaveSessionState(SessionDataObject);
        }

        protected void DxButtonStep3Next_Click(object sender, EventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                // The selection is stored before the empty check, so an empty selection still
                // replaces TargetSites in memory, though this handler does not save it.
                SessionDataObject.TargetSites = DxTreeViewMainTarget.GetSelectedWebs();

                if (SessionDataObject.TargetSites.Count == 0)
                {
                    DxLabelStep3Error.Text = Assets.Resources.SitePermReplicator.TargetSiteSelectionNoInputErrorMessage;
                    return;
                }

                // Must run before SetupStep4, which binds CurrentDataTable and reads its
                // Rows.Count.
                SessionDataObject.CreateDataTable(CurrentAppManager);

                //go to step 4 in the wizard
                SetupStep4();
                SaveSessionState(SessionDataObject);
            });
        }

        protected void DxButtonStep4Cancel_Click(object sender, EventArgs e)
        {
            ClearSessionState();
            RedirectToUrl("Default.aspx");
        }

        protected void DxButtonStep4Previous_Click(object sender, EventArgs e)
        {
            //go to step 3
            SessionDataObject.WizardStep = 3;
            // Unlike the other Previous buttons, this one sets the step and the panels directly
            // instead of calling SetupStep3, so the step 3 title label is not set here.
            SaveSessionState(SessionDataObject);

            PanelStep1Wizard.Visible = false;
            PanelStep2Wizard.Visible = false;
            PanelStep3Wizard.Visible = true;
            PanelPreProcessWizard.Visible = false;
            PanelPostProcessWizard.Visible = false;
        }

        protected void DxButtonStep4Run_Click(object sender, EventArgs e)
        {
            // The leading HTML is kept on the session object and handed to DoLongRunningOperation
            // together with ProcessTrailingHtml and the feature URL.
            SessionDataObject.ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(CurrentUserFeature.Title);

            //perform the asynch operation
            DoLongRunningOperation(SessionDataObject.ProcessLeadingHtml, SessionDataObject.ProcessTrailingHtml, CurrentUserFeature.Url, true, delegate()
            {
                // Runs the copy through Process with a null second argument, then records step 5
                // and saves, so a later load of the page can show the results grid.
                SessionDataObject.Process(CurrentAppManager, null);
                SessionDataObject.WizardStep = 5;
                SaveSessionState(SessionDataObject);
            });
        }

        protected void DxButtonStep5New_Click(object sender, EventArgs e)
        {
            ClearSessionState();
            RedirectToUrl(CurrentUserFeature.Url);
        }

        protected void DxButtonStep5Exit_Click(object sender, EventArgs e)
        {
            ClearSessionState();
            RedirectToUrl("Default.aspx");
        }

        protected void DxButtonRemoveSelectedPermissions_Click(object sender, EventArgs e)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                // Each selected row's MemberID is converted to int and deactivated. For example,
                // five active rows with two selected leave three, and the title becomes "(3)".
                var ids = DxGridViewStep2.GetSelectedFieldValues("MemberID");

                foreach (var id in ids)
                {
                    var intID = Convert.ToInt32(id);
                    SessionDataObject.CurrentPermissionSet.SetActiveState(false, intID);
                }

                //set gridview datasource and databind
                var perms = SessionDataObject.CurrentPermissionSet.AssignmentsActive;
                DxGridViewStep2.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
                DxGridViewStep2.DataSource = perms;
                DxGridViewStep2.DataBind();
                DxGridViewStep2.SettingsText.Title = "Source Permissions (" + perms.Count.ToString("N0") + ")";

                if (perms.Count > 0)
                {
                    DxButtonStep2Next.Enabled = true;
                }
                else
                {
                    DxButtonStep2Next.Enabled = false;
                }

                // Saving keeps the deactivations, so BasePageLoad and SetupStep2 later bind the
                // reduced list.
                SaveSessionState(SessionDataObject);
            });
        }

        protected void DxButtonSavePermissionsSet_Click(object sender, EventArgs e)
        {
            var xmlString = SessionDataObject.CurrentPermissionSet.GetXmlString();
            var dataBuffer = System.Text.Encoding.UTF8.GetBytes(xmlString);
            // Sends the set as UTF-8 XML in an attachment named SitePermissionsSet.spem. Flush and
            // Close end the response, so no page markup follows the file bytes.
            Response.ContentType = "application/spem";
            Response.AppendHeader("content-disposition", "attachment; filename=SitePermissionsSet.spem");
            Response.BinaryWrite(dataBuffer);
            Response.Flush();
            Response.Close();
        }

        protected void DxTreeViewVirtualModeCreateChildrenTrimmed(object source, DevExpress.Web.ASPxTreeView.TreeViewVirtualModeCreateChildrenEventArgs e)
        {
            var tree = source as DevExpress.Web.ASPxTreeView.ASPxTreeView;

            // Nothing is built when the sender is not a tree or the event args are missing.
            if (tree == null || e == null)
                return;
            // The shared builder fills e.Children first; this handler then prunes that list
            // according to the level of the expanded node, judged by its name prefix.
            DxTreeViewVirtualModeCreateChildren(source, e);

            if (e.NodeName != null)
            {
                // Below a farm node, only the web application whose node name contains the source
                // site's WebAppGuid stays; child nodes of other kinds are kept.
                if (e.NodeName.StartsWith("Farm"))
                {
                    // Removals are gathered in a separate list and applied afterwards, because
                    // removing from e.Children while foreach enumerates it would break the
                    // enumeration.
                    var removeChildren = new System.Collections.Generic.List<DevExpress.Web.ASPxTreeView.TreeViewVirtualNode>();
                    foreach (var child in e.Children)
                    {
                        if (child.Name.StartsWith("WebApplication"))
                        {
                            if (!child.Name.Contains(SessionDataObject.SourceSite.WebAppGuid.ToString()))
                                removeChildren.Add(child);
                        }
                    }

                    foreach (var child in removeChildren)
                    {
                        e.Children.Remove(child);
                    }
                }
                else if (e.NodeName.StartsWith("WebApplication"))
                {
                    Microsoft.SharePoint.Administration.SPPrefix prefix;

                    // A fresh SPSite is opened from the source SiteGuid to find its managed path,
                    // and the using block disposes it. Only prefix nodes whose name contains
                    // prefix.GetTitle() stay.
                    using (var site = new SPSite(SessionDataObject.SourceSite.SiteGuid))
                    {
                        prefix = GetManagedPath(site);
                    }

                    var removeChildren = new System.Collections.Generic.List<DevExpress.Web.ASPxTreeView.TreeViewVirtualNode>();
                    foreach (var child in e.Children)
                    {
                        if (child.Name.StartsWith("Prefix"))
                        {
                            if (!child.Name.Contains(prefix.GetTitle()))
                                removeChildren.Add(child);
                        }
                    }

                    foreach (var child in removeChildren)
                    {
                        e.Children.Remove(child);
                    }

                }
                else if (e.NodeName.StartsWith("Prefix"))
                {
                    var removeChildren = new System.Collections.Generic.List<DevExpress.Web.ASPxTreeView.TreeViewVirtualNode>();
                    foreach (var child in e.Children)
                    {
                        if (child.Name.StartsWith("Site"))
                        {
                            // Below a managed path, only the node whose name holds the source
                            // SiteGuid stays, so the tree can open only the source site
                            // collection.
                            if (!child.Name.Contains(SessionDataObject.SourceSite.SiteGuid.ToString()))
                                removeChildren.Add(child);
                        }
                    }

                    foreach (var child in removeChildren)
                    {
                        e.Children.Remove(child);
                    }
                }
            }
        }

        ///<summary>
        ///Returns the managed path for which the specified SPSite resides under.
        ///</summary>
        private Microsoft.SharePoint.Administration.SPPrefix GetManagedPath(SPSite site)
        {
            if (site == null)
                throw new ArgumentNullException("site");

            var relativeUrl = site.ServerRelativeUrl;
            // An empty URL cannot be split on "/", so it is refused before the loop.
            if (relativeUrl.Length == 0)
                throw new Exception("Invalid ServerRelativeUrl for this SPSite.");

            // Returns the first prefix of the site's web application that matches the
            // server-relative URL. Prefix types other than the two handled are skipped.
            foreach (Microsoft.SharePoint.Administration.SPPrefix managedPath in site.WebApplication.Prefixes)
            {
                switch (managedPath.PrefixType)
                {
                    case Microsoft.SharePoint.Administration.SPPrefixType.ExplicitInclusion:
                        // An explicit prefix must equal the whole URL. For example, "/hr" matches
                        // Name "hr", and a root site at "/" matches only a prefix whose Name is
                        // empty.
                        if (relativeUrl == "/" + managedPath.Name)
                            return managedPath;
                        break;
                    case Microsoft.SharePoint.Administration.SPPrefixType.WildcardInclusion:
                        // A wildcard prefix must equal the URL without its last segment. For
                        // "/sites/team", LastIndexOf gives 6 and Substring(0, 6) gives "/sites",
                        // which matches Name "sites".
                        if (relativeUrl.Substring(0, relativeUrl.LastIndexOf("/")) == "/" + managedPath.Name)
                            return managedPath;
                        break;
                }
            }

            // Reached when no prefix matches; the exception goes up to the tree handler that
            // called this method.
            throw new Exception("No SPPrefix (Managed Path) found for this SPSite");
        }
    }
}
