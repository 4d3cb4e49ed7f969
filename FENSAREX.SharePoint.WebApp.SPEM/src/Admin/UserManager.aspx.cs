using System;
using System.Data;
using System.Linq;
using System.Xml;
using System.Web.UI;
using System.Collections.Generic;
using System.Web.UI.WebControls;

using DevExpress.Web.ASPxMenu;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxTreeView;
using DevExpress.Web.ASPxEditors;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;

using SPFarm = Microsoft.SharePoint.Administration.SPFarm;
using SPIisSettings = Microsoft.SharePoint.Administration.SPIisSettings;
using SPWebApplication = Microsoft.SharePoint.Administration.SPWebApplication;
using SPContentDatabase = Microsoft.SharePoint.Administration.SPContentDatabase;

namespace FENSAREX.SharePoint.WebApp.SPEM.Admin
{
    /// <summary>
    /// Admin page that moves between three panels: the user grid, one user's details, and one
    /// assigned feature's execute scope. The user ID and user feature ID being edited are carried
    /// across postbacks in ViewState.
    /// </summary>
    public class UserManager : AdminBasePage
    {
        #region Variables

        /// <summary>
        /// These ViewState keys must stay the same across postbacks, because every handler reads
        /// its state through them.
        /// </summary>
        private string VS_USER_ID = "VS_USER_ID";
        private string VS_USER_FEATURE_ID = "VS_USER_FEATURE_ID";
        private string SDETAIL = "SDETAIL";

        #endregion

        #region Controls

        protected System.Web.UI.WebControls.Panel PanelGrid;
        protected DevExpress.Web.ASPxMenu.ASPxMenu DxMenuUserManagement;
        protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewUsers;
        protected DevExpress.Web.ASPxGridView.GridViewCommandColumnCustomButton ButtonViewUserDetails;
        protected System.Web.UI.WebControls.Panel PanelUser;
        protected DevExpress.Web.ASPxMenu.ASPxMenu DxMenuUserDetails;
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel ASPxRoundPanelUserInfoSettings;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelLogin;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextLogin;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDisplayName;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox DxTextDisplayName;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelIsActive;
        protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckActive;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelFullFeatureAccess;
        protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckFullFeatures;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSPEMAdmin;
        protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckAdmin;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUserSchedules;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextUserSchedules;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDefaultTreeExpandLevel;
        protected DevExpress.Web.ASPxEditors.ASPxComboBox DxListDefaultTreeExpandLevel;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDefaultGridRowsPrePage;
        protected DevExpress.Web.ASPxEditors.ASPxComboBox DxListDefaultGridRowsPerPage;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDateCreated;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextDateCreated;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDateModified;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextDateModified;
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelUserFeatures;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonUserRemoveFeatures;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonUserAssignFeatures;
        protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewAssignedFeatures;
        protected DevExpress.Web.ASPxGridView.GridViewCommandColumnCustomButton ButtonViewUserFeatureDetails;
        protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewUnAssignedFeatures;
        protected System.Web.UI.WebControls.Panel PanelFeature;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxAccountFeatureTitleLabel;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDetailsAccountName;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDetailsDisplayName;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDetailsFeatureName;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextFeatureLogin;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextFeatureDisplayName;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextFeatureTitle;
        protected System.Web.UI.HtmlControls.HtmlGenericControl FeatureSettingsDiv;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxFeatureSettingsTitleLabel;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxFeatureSettingsDescriptionLabel;
        protected DevExpress.Web.ASPxEditors.ASPxRadioButton DxThisFeatureRadioButton;
        protected DevExpress.Web.ASPxEditors.ASPxRadioButton DxAllFeaturesRadioButton;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxFeatureDelegationTitleLabel;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxFeatureDelegationDescriptionLabel;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ExecuteTypeRadioButtonDiv;
        protected DevExpress.Web.ASPxEditors.ASPxRadioButton DxFullExecuteRadioButton;
        protected DevExpress.Web.ASPxEditors.ASPxRadioButton DxSelectExecuteRadioButton;
        protected DevExpress.Web.ASPxPanel.ASPxPanel PanelFarmPicker;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxTreeViewLabel;
        protected DevExpress.Web.ASPxTreeView.ASPxTreeView DxTreeViewMain;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ExecuteTypeLabelDiv;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxExecuteTypeLabel;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxFeatureCancelButton;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxFeatureSaveButton;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxFeatureOkButton;

        #endregion

        public override string FeatureKey
        {
            get { return "UserManager"; }
        }

        public override void BasePageLoad()
        {
            // Users are reloaded on every request so the user grid's callbacks always have a bound
            // source.
            this.LoadUsers();

            //Load user features if there's any saved in the view state.
            object vsUserID = this.ViewState[VS_USER_ID];
            // On postbacks the feature grids are rebound from the user saved in ViewState. The
            // grid selections and custom-button callbacks need a bound data source to resolve
            // rows.
            if (vsUserID != null)
            {
                int userID = Convert.ToInt32(vsUserID);
                User oUser = this.CurrentAppManager.SPEMDatabaseManager.GetUserByID(userID, true);
                if (oUser != null)
                {
                    //reload the feature grids
                    this.LoadAssignedFeatures(oUser);
                    this.LoadUnAssignedFeatures(oUser);
                }
            }
            
            this.ShowPanelFeatureDescription();
        }

        /// <summary>
        /// This method is called in the base page load to fetch the latest data.
        /// </summary>
        private void LoadUsers()
        {
            DataTable dtUsers = this.CurrentAppManager.SPEMDatabaseManager.GetAllUsers();
            User user;

            //Loop into the data table and fill the user feature count column
            //Can only be done here because each account have different count
            foreach (DataRow dr in dtUsers.Rows)
            {
                // Each user is loaded again without its full details only to count features.
                // GetUserByID is assumed to return a user for every ID in the table.
                user = this.CurrentAppManager.SPEMDatabaseManager.GetUserByID(Convert.ToInt32(dr["UserID"]), false);
                // Only Reporting and Management features are counted, so the grid count matches
                // what the assigned-features grid shows. Other feature types are ignored.
                dr["UserFeatureCount"] = user.UserFeatures.FindAll(f => 
                    f.FeatureType == FeatureType.Reporting.ToString() || 
                    f.FeatureType == FeatureType.Management.ToString()).Count;
            }

            this.DxGridViewUsers.DataSource = dtUsers;
            this.DxGridViewUsers.DataBind();

            // N0 adds group separators and no decimals, for example 1234 becomes "1,234" under an
            // en-US culture.
            this.DxGridViewUsers.SettingsText.Title = string.Format("Users ({0})", dtUsers.Rows.Count.ToString("N0"));
        }

        /// <summary>
        /// Loads the details for the specified user.
        /// </summary>
        /// <param name="oUser"></param>
        private void LoadUserDetails(User oUser)
        {
            //fetch user schedules
            List<ExtendedFeatureSchedule> userFeatureSchedules = Process.GetFeatureSchedulesByOwner(oUser.Login);

            this.DxTextLogin.Text = oUser.Login;
            this.DxTextDisplayName.Text = oUser.DisplayName;
            this.DxCheckAdmin.Checked = oUser.Admin;
            this.DxCheckActive.Checked = oUser.Active;
            // This counts every schedule the user owns, across all feature types.
            this.DxTextUserSchedules.Text = userFeatureSchedules.Count.ToString("N0");
            this.DxTextDateCreated.Text = string.Format("{0} {1}", oUser.DateCreated.ToShortDateString(), oUser.DateCreated.ToShortTimeString());
            this.DxTextDateModified.Text = string.Format("{0} {1}", oUser.DateModified.ToShortDateString(), oUser.DateModified.ToShortTimeString());

            try
            {
                // FindByValue returns null when the stored level is not one of the list items. The
                // catch then skips the selection and leaves the list's Enabled state as it was.
                this.DxListDefaultTreeExpandLevel.Items.FindByValue(oUser.DefaultTreeExpandLevel.ToString()).Selected = true;
                // The expand-level list can be edited only when the site-wide level is 99.
                // Otherwise the site-wide value overrides the user's choice, so editing it here
                // would have no effect.
                if (CurrentAppManager.DefaultTreeExpandLevel == 99)
                {
                    this.DxListDefaultTreeExpandLevel.Enabled = true;
                }
                else
                {
                    this.DxListDefaultTreeExpandLevel.Enabled = false;
                }
            }
            catch { }

            try
            {
                this.DxListDefaultGridRowsPerPage.Items.FindByValue(oUser.DefaultGridRowsPerPage.ToString()).Selected = true;
            }
            catch { }
            
            this.LoadAssignedFeatures(oUser);

            this.LoadUnAssignedFeatures(oUser);

            #region Determine full features access

            // The user-level FullExecute flag alone is not enough to check the box; the
            // per-feature count below must also match.
            if (oUser.FullExecute)
            {
                //Get the count of featutre in the assigned 
                int assignedFeaturesCount = oUser.UserFeatures.FindAll(uf => (uf.FeatureType == FeatureType.Reporting.ToString() ||
                    uf.FeatureType == FeatureType.Management.ToString()) && uf.FullExecute == true).Count;
                
                //Get the count of all features in the databse
                List<Feature> features = this.CurrentAppManager.SPEMDatabaseManager.GetFeatureObjects();
                int featuresCount = features.FindAll(uf => uf.FeatureType == FeatureType.Reporting.ToString() || 
                    uf.FeatureType == FeatureType.Management.ToString()).Count;

                // Full feature access is shown as checked only when every Reporting and Management
                // feature in the database is assigned with FullExecute. For example, 12 of 12
                // gives checked, while 11 of 12, or 12 assigned with one scoped, gives unchecked.
                if (assignedFeaturesCount == featuresCount)
                {
                    this.DxCheckFullFeatures.Checked = true;
                }
                else
                {
                    DxCheckFullFeatures.Checked = false;
                }

            }
            else
            {
                DxCheckFullFeatures.Checked = false;
            }

            #endregion
        }

        /// <summary>
        /// Load the user assigned feature based on user UserFeature list
        /// </summary>
        /// <param name="oUser"></param>
        private void LoadAssignedFeatures(User oUser)
        {
            List<UserFeature> userFeatures = oUser.UserFeatures;
            this.DxGridViewAssignedFeatures.DataSource = userFeatures.FindAll(uf => uf.FeatureType == FeatureType.Reporting.ToString() || 
                uf.FeatureType == FeatureType.Management.ToString());
            this.DxGridViewAssignedFeatures.DataBind();

            //Get the count of featutre in the assigned 
            int assignedFeaturesCount = oUser.UserFeatures.FindAll(f => f.FeatureType == FeatureType.Reporting.ToString() || 
                f.FeatureType == FeatureType.Management.ToString()).Count;

            this.DxGridViewAssignedFeatures.SettingsText.Title = string.Format("Assigned Features ({0})", assignedFeaturesCount.ToString("N0"));
        }

        /// <summary>
        /// Load features which the user does not have access to
        /// </summary>
        /// <param name="oUser"></param>
        private void LoadUnAssignedFeatures(User oUser)
        {
            //We get all the available features from the collection and then delete it if
            //the user is currently assigned to that iteam
            List<Feature> features = new List<Feature>();
            features.AddRange(Features.ReportingFeatures);
            features.AddRange(Features.ManagementFeatures);

            foreach (UserFeature oUserFeature in oUser.UserFeatures)
            {
                // Assigned features whose ID is not in the Reporting or Management lists match
                // nothing and are skipped. What remains is the unassigned set.
                Feature oFeature = features.Find(f => f.ID == oUserFeature.FeatureID);

                if (oFeature != null)
                {
                    //Remove it from the object
                    features.Remove(oFeature);
                }
            }

            this.DxGridViewUnAssignedFeatures.DataSource = features;
            this.DxGridViewUnAssignedFeatures.DataBind();

            this.DxGridViewUnAssignedFeatures.SettingsText.Title = string.Format("UnAssigned Features ({0})", features.Count.ToString("N0"));
        }

        /// <summary>
        /// Loads the details for the specified feature user.
        /// </summary>
        private void LoadUserFeature(User oUser, UserFeature oUserFeature)
        {
            //Update text labels
            this.DxAccountFeatureTitleLabel.Text = Assets.Resources.UserManager.AccountFeatureTitle;
            this.DxLabelDetailsAccountName.Text = Assets.Resources.UserManager.AccountFeatureDetailsAccountName;
            this.DxLabelDetailsDisplayName.Text = Assets.Resources.UserManager.AccountFeatureDetailsDisplayName;
            this.DxLabelDetailsFeatureName.Text = Assets.Resources.UserManager.AccountFeatureDetailsFeatureName;
            this.DxTextFeatureLogin.Text = oUser.Login;
            this.DxTextFeatureDisplayName.Text = oUser.DisplayName;
            this.DxTextFeatureTitle.Text = oUserFeature.Title;
            this.DxFeatureSettingsTitleLabel.Text = Assets.Resources.UserManager.FeatureSettingsTitle;
            this.DxFeatureDelegationTitleLabel.Text = Assets.Resources.UserManager.FeatureDelegationTitle;

            //View Farm Features does not have feature settings
            bool isFarmWideReports = oUserFeature.Key.Equals("FarmReports") || 
                oUserFeature.Key.Equals("AccountCleaner") || 
                oUserFeature.Key.Equals("PermissionsSnapshot") || 
                oUserFeature.Key.Equals("ObjectPermissions");

            //Show/Hide controls user execute or farmwide reports
            this.FeatureSettingsDiv.Visible = !isFarmWideReports;
            this.DxFeatureDelegationDescriptionLabel.Visible = !isFarmWideReports;
            this.ExecuteTypeRadioButtonDiv.Visible = !isFarmWideReports;
            this.ExecuteTypeLabelDiv.Visible = isFarmWideReports;
            this.DxFeatureSaveButton.Visible = !isFarmWideReports;
            this.DxFeatureCancelButton.Visible = !isFarmWideReports;
            this.DxFeatureOkButton.Visible = isFarmWideReports;

            //Populate the text
            if (isFarmWideReports)
            {
                this.DxFeatureSettingsDescriptionLabel.Text = Assets.Resources.UserManager.FeatureSettingsDescription_FarmWideReports;
                this.DxExecuteTypeLabel.Text = Assets.Resources.UserManager.ExecuteTypeLabelText;
            }
            else
            {
                this.DxFeatureSettingsDescriptionLabel.Text = Assets.Resources.UserManager.FeatureSettingsDescription;
                this.DxThisFeatureRadioButton.Text = Assets.Resources.UserManager.IndividualRadioButtonText;
                this.DxAllFeaturesRadioButton.Text = Assets.Resources.UserManager.SameRadioButtonText;
                this.DxFeatureDelegationDescriptionLabel.Text = Assets.Resources.UserManager.FeatureDelegationDescription;
                this.DxFullExecuteRadioButton.Text = Assets.Resources.UserManager.FullExecuteRadioButtonText;
                this.DxSelectExecuteRadioButton.Text = Assets.Resources.UserManager.SelectExecuteRadioButtonText;
                this.DxTreeViewLabel.Text = Assets.Resources.UserManager.TreeViewLabelText;

                //Update controls
                this.DxFullExecuteRadioButton.Checked = oUserFeature.FullExecute;
                // The two radio buttons and the picker are kept in step. The picker is visible
                // only for scoped execution.
                this.DxSelectExecuteRadioButton.Checked = !oUserFeature.FullExecute;
                this.PanelFarmPicker.Visible = !oUserFeature.FullExecute;
            }
        }

        /// <summary>
        /// Deletes all user schedules related to a user feature.
        /// </summary>
        /// <param name="featureID"></param>
        /// <param name="user"></param>
        private void DeleteUserSchedulesByFeature(int featureID, User user)
        {
            List<ExtendedFeatureSchedule> userSchedules = Process.GetFeatureSchedulesByOwnerAndFeature(
                user.Login, featureID);

            foreach (ExtendedFeatureSchedule schedule in userSchedules)
            {
                // Each schedule is deleted by its own ScheduleId, one call at a time.
                Process.DeleteFeatureSchedule(schedule.Schedule.ScheduleId);
            }
        }

        /// <summary>
        /// Remove users schedules that user feature that is longer assigned.
        /// </summary>
        /// <param name="user"></param>
        private void DeleteUserFeatureSchedules(User user)
        {
            List<ExtendedFeatureSchedule> userSchedules = Process.GetFeatureSchedulesByOwner(user.Login);

            foreach (ExtendedFeatureSchedule schedule in userSchedules)
            {
                // The match is made against all of the user's features, not only Reporting and
                // Management. A schedule is deleted only when no assigned feature has its
                // FeatureId.
                int count = user.UserFeatures.Count(o => o.FeatureID == schedule.FeatureId);

                //the schedule still exists but the user feature doesn't
                if (count == 0)
                {
                    Process.DeleteFeatureSchedule(schedule.Schedule.ScheduleId);
                }
            }
        }

        /// <summary>
        /// Disables all user schedules.
        /// </summary>
        /// <param name="login"></param>
        private void DisableUserSchedules(string login)
        {
            List<ExtendedFeatureSchedule> userSchedules = Process.GetFeatureSchedulesByOwner(login);
            
            foreach (ExtendedFeatureSchedule schedule in userSchedules)
            {
                // The schedule is kept and saved with Enabled false, so reactivating the user does
                // not bring back deleted data.
                schedule.Schedule.Enabled = false;
                Process.SaveFeatureSchedule(schedule);
            }

        }

        /// <summary>
        /// Views the user details.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DxGridViewUsers_CustomButtonCallback(object sender, ASPxGridViewCustomButtonCallbackEventArgs e)
        {
            if (e.ButtonID.Equals("ButtonViewUserDetails"))
            {
                DataRow dr = this.DxGridViewUsers.GetDataRow(e.VisibleIndex);
                int userID = dr.GetIntValue("UserID");

                // The ID is kept in ViewState because the later save, remove and assign postbacks
                // all read it from there.
                this.ViewState.Add(VS_USER_ID, userID);
                User oUser = CurrentAppManager.SPEMDatabaseManager.GetUserByID(userID, true);
                if (oUser != null)
                {
                    //load the user details
                    this.LoadUserDetails(oUser);

                    //default check box                    
                    this.DxThisFeatureRadioButton.Checked = false;
                    // Opening a user resets the feature panel to "apply to all features". Saving a
                    // feature without changing it updates every feature of the user.
                    this.DxAllFeaturesRadioButton.Checked = true;

                    //Change panels visibility
                    this.PanelGrid.Visible = false;
                    this.PanelUser.Visible = true;
                    this.PanelFeature.Visible = false;
                }
            }
        }

        /// <summary>
        /// Shows user grid and hide user & feature panels.
        /// </summary>
        private void ShowPanelGrid()
        {
            this.LoadUsers();

            this.PanelGrid.Visible = true;
            this.PanelUser.Visible = false;
            this.PanelFeature.Visible = false;
        }

        protected void DxMenuUserDetails_ItemClick(object source, MenuItemEventArgs e)
        {
            User user;
            
            if (e.Item.Name.Equals("UserSave"))
            {
                // The cast assumes the details panel was opened, which stores the ID. A missing
                // entry throws here.
                int userID = (int)this.ViewState[VS_USER_ID];
                user = CurrentAppManager.SPEMDatabaseManager.GetUserByID(userID, true);
                if (user != null)
                {
                    user.DisplayName = this.DxTextDisplayName.Text;
                    user.Admin = this.DxCheckAdmin.Checked;
                    user.Active = this.DxCheckActive.Checked;
                    
                    try
                    {
                        // If nothing is selected, SelectedItem is null and the catch keeps the
                        // user's previous value.
                        user.DefaultTreeExpandLevel = Convert.ToInt32(this.DxListDefaultTreeExpandLevel.SelectedItem.Value);
                    }
                    catch { }

                    try
                    {
                        user.DefaultGridRowsPerPage = Convert.ToInt32(this.DxListDefaultGridRowsPerPage.SelectedItem.Value);
                    }
                    catch { }

                    CurrentAppManager.SPEMDatabaseManager.UpdateUser(user);

                    // Existing assignments are removed first and then all are assigned, so
                    // repeated saves never create duplicate user features.
                    if (this.DxCheckFullFeatures.Checked)
                    {
                        //First delete all features that the account currently has (to ensure no duplicates)
                        CurrentAppManager.SPEMDatabaseManager.UnassignAllFeatures(user.ID);

                        //Then assign all features available in the database
                        CurrentAppManager.SPEMDatabaseManager.AssignAllFeatures(user.ID);
                    }

                    // Inactive users keep their schedules, but each schedule is saved disabled so
                    // it stops running.
                    if (!user.Active)
                    {
                        this.DisableUserSchedules(user.Login);
                    }
                }
                this.ShowPanelGrid();
            }
            else if (e.Item.Name.Equals("UserDeactivate"))
            {
                int userID = (int)this.ViewState[VS_USER_ID];
                user = CurrentAppManager.SPEMDatabaseManager.GetUserByID(userID, true);
                if (user != null)
                {
                    user.Active = false;
                    // The user is marked inactive in memory as well, so the following check always
                    // disables the schedules.
                    CurrentAppManager.SPEMDatabaseManager.DeactivateUser(user.ID);

                    if (!user.Active)
                    {
                        this.DisableUserSchedules(user.Login);
                    }
                }
                this.ShowPanelGrid();
            }
            else if (e.Item.Name.Equals("UserDelete"))
            {
                int userID = (int)this.ViewState[VS_USER_ID];
                user = CurrentAppManager.SPEMDatabaseManager.GetUserByID(userID, true);
                if (user != null)
                {
                    // Schedules are disabled before the deletion, active user or not: deleting
                    // removes the user's features, and the owner lookup only finds schedules
                    // whose feature the owner still has.
                    this.DisableUserSchedules(user.Login);
                    CurrentAppManager.SPEMDatabaseManager.DeleteUser(user.ID);
                }
                this.ShowPanelGrid();
            }
            else if (e.Item.Name.Equals("UserBack"))
            {
                this.ShowPanelGrid();
            }
        }

        /// <summary>
        /// Handler for removing user assigned features.
        /// </summary>
        protected void DxButtonUserRemoveFeatures_Click(object sender, EventArgs e)
        {
            int userID = (int)this.ViewState[VS_USER_ID];

            //Get the selected user feature values from the grid (all are check box)
            List<object> selectedFieldValues = this.DxGridViewAssignedFeatures.GetSelectedFieldValues(new String[] { "ID" });
            User oUser = CurrentAppManager.SPEMDatabaseManager.GetUserByID(userID, true);
            
            if (oUser != null)
            {
                int userFeatureID;
                foreach (object userFeatureValue in selectedFieldValues)
                {
                    //Convert it to the right value
                    userFeatureID = Convert.ToInt32(userFeatureValue);

                    //Delete it from the database
                    CurrentAppManager.SPEMDatabaseManager.DeleteUserFeature(userFeatureID);
                }

                //Reload all the features
                CurrentAppManager.SPEMDatabaseManager.LoadUserFeatures(true, oUser);                
                //refresh the controls
                this.LoadAssignedFeatures(oUser);
                //Refresh the controls
                this.LoadUnAssignedFeatures(oUser);
                //Remove all users schedules that do not have the user feature
                this.DeleteUserFeatureSchedules(oUser);
            }
        }

        /// <summary>
        /// Handler for assigning features to a user.
        /// </summary>
        protected void DxButtonUserAssignFeatures_Click(object sender, EventArgs e)
        {
            int userID = (int)this.ViewState[VS_USER_ID];

            //Get the selected user feature values from the grid (all are check box)
            List<object> selectedFieldValues = this.DxGridViewUnAssignedFeatures.GetSelectedFieldValues(new String[] { "ID" });
            User oUser = CurrentAppManager.SPEMDatabaseManager.GetUserByID(userID, true);

            if (oUser != null)
            {
                int featureID;
                foreach (object featureIDValue in selectedFieldValues)
                {
                    //Convert it to the right value
                    featureID = Convert.ToInt32(featureIDValue);

                    //Add it to the database
                    CurrentAppManager.SPEMDatabaseManager.InsertUserFeature(oUser.ID, featureID, true, "");
                }

                //Reload all the features
                CurrentAppManager.SPEMDatabaseManager.LoadUserFeatures(true, oUser);
                //refresh the controls
                this.LoadAssignedFeatures(oUser);
                this.LoadUnAssignedFeatures(oUser);
            }
        }

        protected void DxGridViewAssignedFeatures_CustomButtonCallback(object sender, ASPxGridViewCustomButtonCallbackEventArgs e)
        {
            if (e.ButtonID.Equals("ButtonViewUserFeatureDetails"))
            {
                int userID = (int)this.ViewState[VS_USER_ID];
                User oUser = CurrentAppManager.SPEMDatabaseManager.GetUserByID(userID, true);
                if (oUser != null)
                {
                    // With a single field name, GetRowValues returns that field's value directly,
                    // so it can be converted straight to the user feature ID.
                    int userFeatureID = Convert.ToInt32(this.DxGridViewAssignedFeatures.GetRowValues(e.VisibleIndex, new String[] { "ID" }));
                    this.ViewState.Add(VS_USER_FEATURE_ID, userFeatureID);
                    this.ViewState[SDETAIL] = 1;
                    // GetUserFeatureByID is expected to find the row the user clicked. A null here
                    // would fail inside LoadUserFeature.
                    UserFeature oUserFeature = oUser.GetUserFeatureByID(userFeatureID);

                    //load the user details
                    this.LoadUserFeature(oUser, oUserFeature);

                    //Change panels visibility
                    this.PanelGrid.Visible = false;
                    this.PanelUser.Visible = false;
                    this.PanelFeature.Visible = true;
                }
            }
            else
            {
                this.ViewState[SDETAIL] = 0;
            }
        }

        protected void DxGridViewAssignedFeatures_CustomButtonInitialize(object sender, ASPxGridViewCustomButtonEventArgs e)
        {
            if (e.ButtonID.Equals("ButtonViewUserFeatureDetails"))
            {
                ASPxGridView gridView = sender as ASPxGridView;
                UserFeature oUserFeature = gridView.GetRow(e.VisibleIndex) as UserFeature;

                // The icon and tooltip are set only for real data rows that are bound to a
                // UserFeature.
                if (e.VisibleIndex != -1 && gridView.VisibleRowCount > 0 && oUserFeature != null)
                {
                    // Each row's button shows the feature's own icon instead of a fixed image.
                    e.Image.Url = oUserFeature.ImageIconUrl;
                    e.Image.ToolTip = "View Feature Delegation Details";
                }
            }
        }

        protected void DxGridViewAssignedFeatures_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
        {
            this.SetFeatureDescriptionText(DxGridViewAssignedFeatures, e, "DxLabelAssignedFeaturesDescription");
        }

        protected void DxGridViewUnAssignedFeatures_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
        {
            this.SetFeatureDescriptionText(DxGridViewUnAssignedFeatures, e, "DxLabelUnAssignedFeaturesDescription");
        }

        private void SetFeatureDescriptionText(ASPxGridView featuresGridView, ASPxGridViewTableRowEventArgs e, string labelName)
        {
            // Only detail rows hold the description label; data and other rows are ignored.
            if (e.RowType == GridViewRowType.Detail)
            {
                ASPxLabel featureDescriptionLabel = featuresGridView.FindDetailRowTemplateControl(e.VisibleIndex, labelName) as ASPxLabel;
                // Rows with no Description leave the label text unchanged.
                if (featureDescriptionLabel != null && e.GetValue("Description") != null)
                {
                    featureDescriptionLabel.Text = e.GetValue("Description").ToString();
                }
            }           
        }
        
        protected void DxGridViewAssignedFeatures_HtmlRowPrepared(object sender, ASPxGridViewTableRowEventArgs e)
        {
            if (e.RowType == GridViewRowType.Data)
            {
                //Keep image action icon synchronized with the expanded/collapsed state
                if (e.Row.Cells[0].Controls.Count > 0 && e.Row.Cells[0].Controls[0] is DevExpress.Web.ASPxClasses.Internal.InternalImage)
                {
                    ASPxGridView gridView = sender as ASPxGridView;
                    // The tooltip follows whether this row's detail is open, so it always names
                    // the next action.
                    if (gridView.DetailRows.IsVisible(e.VisibleIndex))
                    {
                        e.Row.Cells[0].ToolTip = "Click To Hide The Feature Description";
                    }
                    else
                    {
                        e.Row.Cells[0].ToolTip = "Click To Show The Feature Description";
                    }
                }
            }
        }

        /// <summary>
        /// Show the panel for the user details
        /// </summary>
        private void ShowPanelUser()
        {
            //Go back to user default
            int userID = (int)this.ViewState[VS_USER_ID];
            User oUser = CurrentAppManager.SPEMDatabaseManager.GetUserByID(userID, true);
            if (oUser != null)
            {
                this.LoadUserDetails(oUser);
            }

            //Change panels visibility
            this.PanelGrid.Visible = false;
            this.PanelUser.Visible = true;
            this.PanelFeature.Visible = false;
        }

        /// <summary>
        /// When feature description exists
        /// </summary>
        private void ShowPanelFeatureDescription()
        {
            // SDETAIL is set to 1 when a feature's detail button is used and to 0 by any other
            // custom button on that grid. A nonzero value makes each load show the user panel.
            if (this.ViewState[SDETAIL] != null && this.ViewState[SDETAIL].ToString() != "0")
            {
                this.PanelGrid.Visible = false;
                this.PanelUser.Visible = true;
                this.PanelFeature.Visible = false;
            }
        }

        protected void DxFeatureSaveButton_Click(object sender, EventArgs e)
        {
            int userID = (int)this.ViewState[VS_USER_ID];
            int userFeatureID = (int)this.ViewState[VS_USER_FEATURE_ID];

            User oUser = CurrentAppManager.SPEMDatabaseManager.GetUserByID(userID, true);

            // The user is loaded without a null check here. Both radio paths assume the user ID in
            // ViewState still exists.
            if (this.DxAllFeaturesRadioButton.Checked)
            {
                //Update all of the features
                foreach (UserFeature uf in oUser.UserFeatures)
                {
                    //skip the view reports
                    if (uf.Key.Equals("FarmReports") || 
                        uf.Key.Equals("AccountCleaner") || 
                        uf.Key.Equals("PermissionsSnapshot") || 
                        uf.Key.Equals("ObjectPermissions"))
                    {
                        // The four farm-wide features always stay FullExecute, whatever the radio
                        // buttons say, even when "apply to all" is chosen.
                        uf.FullExecute = true;
                    }
                    else
                    {
                        // In "apply to all" mode, every other feature receives the same execute
                        // choice and the same tree selection XML.
                        uf.FullExecute = this.DxFullExecuteRadioButton.Checked;

                        if (!uf.FullExecute)
                        {
                            //Get executite XML path
                            XmlDocument executeXml = this.DxTreeViewMain.GetExecuteXml();
                            uf.ExecuteXml = executeXml.OuterXml;
                        }
                        else
                        {
                            //Clear it just be sure to have null value stored in db
                            uf.ExecuteXml = "";
                        }
                    }

                    //Save the feature to the database
                    CurrentAppManager.SPEMDatabaseManager.UpdateUserFeature(uf);

                    //Delete users schedules for this feature 
                    //(they may have changed the settings which will no longer apply to the feature anymore)
                    this.DeleteUserSchedulesByFeature(uf.FeatureID, oUser);
                }
            }
            else
            {
                // If the feature was removed since the panel opened, nothing is saved and no
                // schedules are touched.
                UserFeature oUserFeature = oUser.GetUserFeatureByID(userFeatureID);
                if (oUserFeature != null)
                {
                    oUserFeature.FullExecute = this.DxFullExecuteRadioButton.Checked;

                    if (!oUserFeature.FullExecute)
                    {
                        //Get executite XML path
                        XmlDocument executeXml = this.DxTreeViewMain.GetExecuteXml();
                        oUserFeature.ExecuteXml = executeXml.OuterXml;
                    }
                    else
                    {
                        //Clear it just be sure to have null value stored in db
                        oUserFeature.ExecuteXml = "";
                    }

                    CurrentAppManager.SPEMDatabaseManager.UpdateUserFeature(oUserFeature);

                    //Delete users schedules for this feature 
                    //(they may have changed the settings which will no longer apply to the feature anymore)
                    this.DeleteUserSchedulesByFeature(oUserFeature.FeatureID, oUser);
                }
            }

            this.ShowPanelUser();
        }

        protected void DxFeatureCancelButton_Click(object sender, EventArgs e)
        {
            this.ShowPanelUser();
        }

        protected void DxFeatureOkButton_Click(object sender, EventArgs e)
        {
            this.ShowPanelUser();
        }

        protected void RadioButtonFullExecute_CheckedChanged(object sender, EventArgs e)
        {
            // Choosing "run everywhere" hides the farm picker. The feature panel is kept shown so
            // the postback stays on it.
            if (this.DxFullExecuteRadioButton.Checked)
            {
                this.PanelFarmPicker.Visible = false;
            }
            else
            {
                this.PanelFarmPicker.Visible = true;
            }

            //Change panels visibility
            this.PanelGrid.Visible = false;
            this.PanelUser.Visible = false;
            this.PanelFeature.Visible = true;
        }

        protected void RadioButtonSelectExecute_CheckedChanged(object sender, EventArgs e)
        {
            // Choosing scoped execution shows the picker so web applications, prefixes and sites
            // can be checked.
            if (this.DxSelectExecuteRadioButton.Checked)
            {
                this.PanelFarmPicker.Visible = true;
            }
            else
            {
                this.PanelFarmPicker.Visible = false;
            }

            //Change panels visibility
            this.PanelGrid.Visible = false;
            this.PanelUser.Visible = false;
            this.PanelFeature.Visible = true;
        }
      
        #region Tree View

        /// <summary>
        /// The tree is built lazily, one level per request. An empty name gives the farm, "Farm…"
        /// gives web applications, "WebApp…" gives prefixes, and "Prefix…" gives site collections.
        /// Any other name gets no children.
        /// </summary>
        protected void DxTreeViewMain_VirtualModeCreateChildren(object source, TreeViewVirtualModeCreateChildrenEventArgs e)
        {
            ASPxTreeView sourceTree = source as ASPxTreeView;
            if (sourceTree == null || e == null)
            {
                return;
            }

            string nodeName = e.NodeName;

            int defaultExpandLevel = CurrentUser.DefaultTreeExpandLevel;
            
            // A site-wide level of 99 means each user's own DefaultTreeExpandLevel applies. Any
            // other value overrides it for every user.
            if (CurrentAppManager.DefaultTreeExpandLevel != 99)
            {
                defaultExpandLevel = CurrentAppManager.DefaultTreeExpandLevel;
            }

            int userID = (int)this.ViewState[VS_USER_ID];
            int userFeatureID = (int)this.ViewState[VS_USER_FEATURE_ID];

            User oUser = CurrentAppManager.SPEMDatabaseManager.GetUserByID(userID, true);
            // The check marks reflect the saved scope of the feature being edited. A feature
            // missing from the user leaves every node unchecked.
            UserFeature oUserFeature = oUser.GetUserFeatureByID(userFeatureID);

            if (string.IsNullOrEmpty(nodeName))
            {
                //Add the farm node
                e.Children = sourceTree.GetFarmNodes(true, defaultExpandLevel);
            }
            else if (nodeName.StartsWith("Farm"))
            {
                //Add the WebApp nodes
                e.Children = this.GetWebAppNodes(oUserFeature, this.CurrentAppManager, defaultExpandLevel);
            }
            else if (nodeName.StartsWith("WebApp"))
            {
                //Get node data
                NodeData nodeData = new NodeData(nodeName);

                //Add the Prefix nodes
                e.Children = this.GetPrefixNodes(oUserFeature, nodeData, defaultExpandLevel);
            }
            else if (nodeName.StartsWith("Prefix"))
            {
                //Get node data
                NodeData nodeData = new NodeData(nodeName);

                //Add the site collection nodes
                e.Children = this.GetSiteNodes(false, oUserFeature, nodeData, this.CurrentAppManager, defaultExpandLevel);
            }
        }

        /// <summary>
        /// Gets all of the web application nodes.
        /// </summary>
        /// <param name="userFeature"></param>
        /// <param name="appManager"></param>
        /// <param name="treeExpandLevel"></param>
        /// <returns></returns>
        private List<TreeViewVirtualNode> GetWebAppNodes(UserFeature userFeature, ApplicationManager appManager, int treeExpandLevel)
        {
            List<TreeViewVirtualNode> lReturnNodes = new List<TreeViewVirtualNode>(0);

            List<SPWebApplication> webApps = SPFarm.Local.GetWebApplications();
            Guid farmGuid = SPFarm.Local.Id;

            foreach (SPWebApplication oWebApplication in webApps)
            {
                // Web applications hidden by the app manager are left out of the tree entirely.
                if (appManager.ShowWebApplication(oWebApplication))
                {
                    //Create Node Data Object
                    NodeData nodeData = new NodeData(farmGuid, oWebApplication);

                    //Create the tree node header
                    TreeViewVirtualNode oTreeViewVirtualNode = new TreeViewVirtualNode(nodeData.Value, nodeData.Title, nodeData.ImageUrl)
                    {
                        //Set the correct expand level
                        Expanded = (treeExpandLevel >= 1)
                    };

                    lReturnNodes.Add(oTreeViewVirtualNode);

                    if (userFeature != null)
                    {
                        //If user has access let complete check it
                        UserExecuteWebApp oWebApp = userFeature.GetExecuteWebApp(oWebApplication.Id);
                        // A web application node is checked only when the whole web application is
                        // granted. Partial grants show through its children.
                        if (oWebApp != null && oWebApp.FullExecute == true)
                        {
                            oTreeViewVirtualNode.Checked = true;
                        }
                    }
                }
            }

            return lReturnNodes;
        }

        /// <summary>
        /// Gets all of the prefix nodes.
        /// </summary>
        /// <param name="userFeature"></param>
        /// <param name="nodeDataParent"></param>
        /// <param name="treeExpandLevel"></param>
        /// <returns></returns>
        private List<TreeViewVirtualNode> GetPrefixNodes(UserFeature userFeature, NodeData nodeDataParent, int treeExpandLevel)
        {
            List<TreeViewVirtualNode> lReturnNodes = new List<TreeViewVirtualNode>(0);

            SPWebApplication oWebApplication = SPFarm.Local.GetWebApplication(nodeDataParent.WebAppGuid);
            List<Microsoft.SharePoint.Administration.SPPrefix> lPrefixes = oWebApplication.GetPrefixes();

            foreach (Microsoft.SharePoint.Administration.SPPrefix oPrefix in lPrefixes)
            {
                NodeData nodeData = new NodeData(nodeDataParent.FarmGuid, nodeDataParent.WebAppGuid, oPrefix);

                //Create the tree node header
                TreeViewVirtualNode oTreeViewVirtualNode = new TreeViewVirtualNode(nodeData.Value, nodeData.Title, nodeData.ImageUrl)
                {
                    //Set the correct expand level
                    Expanded = (treeExpandLevel >= 2)
                };

                lReturnNodes.Add(oTreeViewVirtualNode);

                if (userFeature != null)
                {
                    //If user has access let's complete check it
                    UserExecuteWebApp oWebApp = userFeature.GetExecuteWebApp(oWebApplication.Id);
                    if (oWebApp != null)
                    {
                        // A full web-application grant checks every prefix beneath it. Otherwise
                        // only prefixes granted in full are checked.
                        if (oWebApp.FullExecute)
                        {
                            oTreeViewVirtualNode.Checked = true;
                        }
                        else
                        {
                            //Not full access on the web app lets check the prefix
                            UserExecutePrefix oPrefixObj = oWebApp.GetExecutePrefix(oPrefix.Name);
                            if (oPrefixObj != null && oPrefixObj.FullExecute)
                            {
                                oTreeViewVirtualNode.Checked = true;
                            }
                        }
                    }
                }
            }

            return lReturnNodes;
        }

        /// <summary>
        /// Gets all of the site collection nodes for a prefix node.
        /// </summary>
        /// <param name="showExpandForChildSites"></param>
        /// <param name="userFeature"></param>
        /// <param name="nodeDataParent"></param>
        /// <param name="appManager"></param>
        /// <param name="treeExpandLevel"></param>
        /// <returns></returns>
        private List<TreeViewVirtualNode> GetSiteNodes(bool showExpandForChildSites, UserFeature userFeature, 
            NodeData nodeDataParent, ApplicationManager appManager, int treeExpandLevel)
        {
            List<TreeViewVirtualNode> lReturnNodes = new List<TreeViewVirtualNode>(0);
            SPWebApplication oWebApplication = SPFarm.Local.GetWebApplication(nodeDataParent.WebAppGuid);

            //Get only prfiex 
            String prefixName = nodeDataParent.PrefixName;

            //Fetch the nodes
            List<string> excludedPrefixes = oWebApplication.GetExcludedPrefixes(nodeDataParent.PrefixName);

            DataTable table = appManager.DatabaseManager.GetWebApplicationSiteCollections(prefixName,
               excludedPrefixes, nodeDataParent.WebAppGuid);

            foreach (DataRow row in table.Rows)
            {
                Guid siteGuid = row.GetGuidValue("SiteGuid");
                Guid webGuid = row.GetGuidValue("WebGuid");
                Guid securityGuid = row.GetGuidValue("SecurityGuid");
                string webTitle = row.GetStringValue("WebTitle");
                string webFullUrl = row.GetStringValue("WebFullUrl");
                int templateID = row.GetIntValue("WebTemplateID");
                int configID = row.GetIntValue("WebConfigurationID");
                int childCount = row.GetIntValue("WebChildCount");

                // Site collections filtered out by template or configuration are not shown and
                // cannot be checked.
                if (appManager.ShowSiteCollection(templateID, configID))
                {
                    //Create a new generic node
                    NodeData nodeData = new NodeData(nodeDataParent.FarmGuid,
                        nodeDataParent.WebAppGuid, siteGuid, webGuid, securityGuid,
                        templateID, configID, webTitle, webFullUrl, NodeDataType.SiteCollection);

                    //Create the tree node header
                    TreeViewVirtualNode oTreeViewVirtualNode = new TreeViewVirtualNode(nodeData.Value, nodeData.Title, nodeData.ImageUrl)
                    {
                        //Set the correct expand level
                        Expanded = (treeExpandLevel >= 3)
                    };

                    lReturnNodes.Add(oTreeViewVirtualNode);

                    //Only show the expand symbol when child sites are requested
                    if (showExpandForChildSites)
                    {
                        //Also hide the expand node if there's no child nodes
                        if (childCount == 0)
                        {
                            oTreeViewVirtualNode.IsLeaf = true;
                        }
                    }
                    else
                    {
                        oTreeViewVirtualNode.IsLeaf = true;
                    }

                    if (userFeature != null)
                    {
                        //If user has access let's complete check it
                        UserExecuteWebApp oWebApp = userFeature.GetExecuteWebApp(oWebApplication.Id);
                        if (oWebApp != null)
                        {
                            // A site collection is checked through the first grant found, looking
                            // at the web application, then the prefix, then the single site
                            // collection.
                            if (oWebApp.FullExecute)
                            {
                                oTreeViewVirtualNode.Checked = true;
                            }
                            else
                            {
                                //Not full access on the web app lets check the prefix
                                UserExecutePrefix oPrefixObj = oWebApp.GetExecutePrefix(nodeDataParent.PrefixName);
                                if (oPrefixObj != null)
                                {
                                    if (oPrefixObj.FullExecute)
                                    {
                                        oTreeViewVirtualNode.Checked = true;
                                    }
                                    else if (userFeature.CanExecuteSiteCollection(nodeDataParent.WebAppGuid, siteGuid))
                                    {
                                        oTreeViewVirtualNode.Checked = true;
                                    }
                                }
                            }
                        }
                    }
                    
                }
            }

            return lReturnNodes;
        }

        #endregion
    }
}
