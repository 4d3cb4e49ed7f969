/*
 * Admin page for farm-wide settings: four show-site flags, the default tree expand level and tree
 * page size, the object-permissions report timeout and the snapshot location. On first load each
 * value is read with CurrentAppManager.GetProperty inside its own try, so one bad stored value
 * doesn't stop the rest from loading. Save writes every value back through
 * SPEMDatabaseManager.UpdateProperty, checks that the snapshot location opens as a SharePoint site
 * that isn't a meeting workspace before storing it, and returns to the default page only when no
 * snapshot error is shown.
 */
using System;
using System.Web.UI.WebControls;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using DevExpress.Web.ASPxEditors;
using Microsoft.SharePoint;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM.Admin
{
    public partial class GeneralConfig : AdminBasePage
    {
        public override string FeatureKey
        {
            get
            {
                return "GeneralConfig";
            }
        }

        //-----------------------------------------------------------------------------------------
        // Process functions
        //-----------------------------------------------------------------------------------------
        public override void BasePageLoad()
        {
            if (!IsPostBack)
                LoadGeneralConfig();
        }

        private void LoadGeneralConfig()
        {
            // Get Farm Web Application Settings
            try { DxCheckCentralAdminSite.Checked = Convert.ToBoolean(CurrentAppManager.GetProperty("ShowCentralAdminSite")); }
            catch{}; 
            // Convert.ToBoolean turns a missing (null) property into false; a stored string that
            // isn't a boolean throws and leaves the checkbox as it was.
            try { DxCheckShowSSPSite.Checked = Convert.ToBoolean(CurrentAppManager.GetProperty("ShowSSPSite")); }
            catch { };
            try { DxCheckShowMySiteHostSite.Checked = Convert.ToBoolean(CurrentAppManager.GetProperty("ShowMySiteHostSite")); }
            catch { };
            try { DxCheckShowPersonalSites.Checked = Convert.ToBoolean(CurrentAppManager.GetProperty("ShowAllMySites")); }
            catch { };
            
            // Get User Configurable Settings
            int expandLevel = 99;
            // 99 is the fallback level; the finally block writes the level to the list even when
            // reading or checking the stored value fails.
            try
            {
                try
                {
                    object expVal = CurrentAppManager.GetProperty("DefaultTreeExpandLevel");
                    if (expVal != null)
                    {
                        // The stored value is passed through Common.CheckTreeExpandLevel with 99
                        // as its second argument.
                        expandLevel = Common.CheckTreeExpandLevel(Convert.ToInt32(expVal), expandLevel);
                    }
                }
                catch { }
            }
            finally
            {
                DxListDefaultTreeExpandLevel.Value = expandLevel.ToString();
            }

            try
            {
                // Holds the report timeout: 30 unless the stored value parses as an unsigned
                // integer, so "-5" or "abc" both show 30.
                uint treeExpandLevel = 30;
                object reportTimeoutValue = CurrentAppManager.GetProperty("DefaultObjectPermissionsReportTimeout");
                if( reportTimeoutValue != null )
                {
                    if (!UInt32.TryParse(reportTimeoutValue.ToString(), out treeExpandLevel))
                    {
                        treeExpandLevel = 30;
                    }
                }
                DxTextBoxDefaultObjectPermissionsReportTimeout.Text = treeExpandLevel.ToString();
            }
            catch { }

            // Snapshot Location
            try { DxTextSnapshotLocation.Text = CurrentAppManager.GetProperty("DefaultSnapshotLocation").ToString(); }
            catch { };

            try
            { 
                // A null property falls back to 500 via ??; a stored value is shown as it is.
                DxTreeViewPageSizeTextBox.Text = (CurrentAppManager.GetProperty("DefaultTreeViewPageSize") ?? 500).ToString();
            }
            catch { };
        }

        protected void DxButtonSave_Click(object sender, EventArgs e)
        {
            // Save the general settings
            bool optCentralAdmin = DxCheckCentralAdminSite.Checked;
            bool optSSPSite = DxCheckShowSSPSite.Checked;
            bool optMySiteHost = DxCheckShowMySiteHostSite.Checked;
            bool optPersonalSites = DxCheckShowPersonalSites.Checked;
            // The list value is read as a string and converted by
            // Common.ConvertTreeExpandLevelString with 99 passed as the fallback.
            int optExpandLevel = Common.ConvertTreeExpandLevelString(DxListDefaultTreeExpandLevel.Value as string, 99);

            CurrentAppManager.SPEMDatabaseManager.UpdateProperty("ShowCentralAdminSite", optCentralAdmin.ToString());
            CurrentAppManager.SPEMDatabaseManager.UpdateProperty("ShowSSPSite", optSSPSite.ToString());
            CurrentAppManager.SPEMDatabaseManager.UpdateProperty("ShowMySiteHostSite", optMySiteHost.ToString());
            CurrentAppManager.SPEMDatabaseManager.UpdateProperty("ShowAllMySites", optPersonalSites.ToString());
            CurrentAppManager.SPEMDatabaseManager.UpdateProperty("DefaultTreeExpandLevel", optExpandLevel.ToString());

            uint treeExpandLevel;
            // Text that isn't an unsigned integer after trimming, such as an empty box or "12.5",
            // saves 30 instead.
            if( UInt32.TryParse( DxTextBoxDefaultObjectPermissionsReportTimeout.Text.Trim(), out treeExpandLevel))
            {
                CurrentAppManager.SPEMDatabaseManager.UpdateProperty("DefaultObjectPermissionsReportTimeout", treeExpandLevel.ToString());
            }
            else
            {
                CurrentAppManager.SPEMDatabaseManager.UpdateProperty("DefaultObjectPermissionsReportTimeout", 30u.ToString());
            }

            // An empty box saves 500; other text is stored trimmed without being parsed here.
            CurrentAppManager.SPEMDatabaseManager.UpdateProperty("DefaultTreeViewPageSize", (DxTreeViewPageSizeTextBox.Text.IsNullOrEmpty() ? 500.ToString() : DxTreeViewPageSizeTextBox.Text.Trim()));
            
            // Snapshot Location
            // Check if a SharePoint library
            if (!String.IsNullOrEmpty(DxTextSnapshotLocation.Text))
            {
                // The site is opened under elevated privileges and both SPSite and SPWeb are
                // disposed by the using blocks; if opening fails the error text is shown and the
                // stored location is left unchanged.
                SPSecurity.RunWithElevatedPrivileges(() =>
                {
                    try
                    {
                        using (SPSite spSite = new SPSite(DxTextSnapshotLocation.Text))
                        {
                            using (SPWeb spWeb = spSite.OpenWeb())
                            {
                                if (Microsoft.SharePoint.Meetings.SPMeeting.IsMeetingWorkspaceWeb(spWeb))
                                {
                                    DxLabelSnapshotLibraryError.Text = "The Snapshot location entered is a Meeting Workspace.  Meeting Workspace is not supported for storing files associated to the Snapshot and Revert feature.";
                                    DxLabelSnapshotLibraryError.Visible = true;
                                }
                                else
                                {
                                    DxLabelSnapshotLibraryError.Visible = false;
                                    CurrentAppManager.SPEMDatabaseManager.UpdateProperty("DefaultSnapshotLocation", DxTextSnapshotLocation.Text);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DxLabelSnapshotLibraryError.Text = "The Snapshot location is not valid, error: " + ex.Message;
                        DxLabelSnapshotLibraryError.Visible = true;
                    }
                });
            }
            else
            {
                // An empty location is saved as empty, with no site check.
                DxLabelSnapshotLibraryError.Visible = false;
                CurrentAppManager.SPEMDatabaseManager.UpdateProperty("DefaultSnapshotLocation", DxTextSnapshotLocation.Text);
            }

            // A visible error keeps the user on the page, although every other setting above has
            // already been saved.
            if (!DxLabelSnapshotLibraryError.Visible)
            {
                RedirectToSite();
            }
        }

        protected void DxButtonCancel_Click(object sender, EventArgs e)
        {
            // Leaves without saving anything.
            this.RedirectToSite();
        }
    }
}
