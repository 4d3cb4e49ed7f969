/*
 * Adds one or more picked accounts as users of the app. BasePageLoad limits the account picker to
 * users. On the first request it also fills the tree-expand-level list from the app manager's
 * default, and leaves the list editable only when that default is 99. DxButtonSave_Click works
 * under elevated privileges and handles each picked account in turn. It ensures the account on the
 * host web, adds it to the web's visitors group, records it in the app database with the chosen
 * admin flag and tree level, and grants either all features or the default feature set. Afterwards
 * it redirects to UserManager.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Security;

using Microsoft.SharePoint;

using FENSAREX.SharePoint.Core.SPEM.Data;

using FENSAREX.SharePoint.WebApp.SPEM.Controls;


namespace FENSAREX.SharePoint.WebApp.SPEM.Admin
{
    public class AddUser : AdminBasePage
    {
        protected FENSAREX.SharePoint.WebApp.SPEM.Controls.CtrlAccountPicker CtrlAccountPickerMain;
        protected System.Web.UI.WebControls.RadioButton RadioAllFeatures;
        protected System.Web.UI.WebControls.RadioButton RadioSpecificFeatures;
        protected System.Web.UI.WebControls.CheckBox CheckAdmin;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDefaultTreeExpandLevel;
        protected DevExpress.Web.ASPxEditors.ASPxComboBox DxListDefaultTreeExpandLevel;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonSave;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonCancel;

        public override string FeatureKey
        {
            get
            {
                return "AddUser";
            }
        }

        public override void BasePageLoad()
        {
            // Applied on every request, postbacks included, not only on the first load.
            CtrlAccountPickerMain.SetUserOnly();

            if (! IsPostBack)
            {
                int iTreeExpandLevel = CurrentAppManager.DefaultTreeExpandLevel;
                DxListDefaultTreeExpandLevel.Value = Common.CheckTreeExpandLevel(iTreeExpandLevel, 0).ToString();

                // Only an exact default of 99 lets the administrator choose a level; any other
                // default is shown in the list but locked.
                if (iTreeExpandLevel == 99)
                {
                    DxListDefaultTreeExpandLevel.Enabled = true;
                }
                else
                {
                    DxListDefaultTreeExpandLevel.Enabled = false;
                }
            }
        }

        protected void DxButtonSave_Click(Object sender, EventArgs e)
        {
            // The SPSite is opened inside the elevated delegate so that the site and web carry the
            // elevated identity; the using blocks dispose both before the redirect below runs.
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                var aUsers = CtrlAccountPickerMain.Accounts;
                bool bAdmin = CheckAdmin.Checked;
                // The list value is read as a string and converted by
                // Common.ConvertTreeExpandLevelString with 0 as its second argument; if Value is
                // not a string, the as-cast passes null.
                int iTreeExpandLevel = Common.ConvertTreeExpandLevelString(DxListDefaultTreeExpandLevel.Value as string, 0);

                using (SPSite spSite = new SPSite(CurrentAppManager.HostWebUrl))
                {
                    using (SPWeb spWeb = spSite.OpenWeb())
                    {
                        foreach (string strAccount in aUsers)
                        {
                            // Set for every account so SharePoint does not reject the writes that
                            // EnsureUser and the group update make on this web object through its
                            // security validation.
                            spWeb.AllowUnsafeUpdates = true;

                            // EnsureUser adds the account to the web if the web does not know it
                            // yet, and returns the resulting user.
                            SPUser oSPUser = spWeb.EnsureUser(strAccount);

                            if (oSPUser != null)
                            {
                                // A web without an associated visitors group skips the group step,
                                // but the user is still recorded in the app database.
                                SPGroup oVisitorGroup = spWeb.AssociatedVisitorGroup;

                                if (oVisitorGroup != null)
                                {
                                    spWeb.AllowUnsafeUpdates = true;

                                    oVisitorGroup.AddUser(oSPUser);
                                    oVisitorGroup.Update();
                                }

                                // The returned app user ID keys the feature rows written below;
                                // every account in one save gets the same admin flag and tree
                                // level.
                                int iSPEMUserID = CurrentAppManager.SPEMDatabaseManager.InsertUser(oSPUser.LoginName, oSPUser.Name, bAdmin, true, iTreeExpandLevel, 25);

                                // All Features
                                if (RadioAllFeatures.Checked)
                                {
                                    // Any exception from AssignAllFeatures is caught and dropped,
                                    // so the remaining accounts are still processed.
                                    try
                                    {
                                        CurrentAppManager.SPEMDatabaseManager.AssignAllFeatures(iSPEMUserID);
                                    }
                                    catch
                                    {

                                    }
                                }
                                // Specify Features
                                else
                                {
                                    // AppManager is assigned before DefaultFeatures is enumerated;
                                    // each default feature is then inserted for the new user with
                                    // true and an empty string.
                                    Features.AppManager = CurrentAppManager;

                                    foreach (Feature oFeature in Features.DefaultFeatures)
                                    {
                                        CurrentAppManager.SPEMDatabaseManager.InsertUserFeature(iSPEMUserID, oFeature.ID, true, "");
                                    }
                                }
                            }
                        }
                    }
                }
            });

            // Finally, redirect the user back to the User Manager page.
            Response.Redirect("UserManager.aspx", true);
        }

        /// <summary>
        /// Leaves without saving anything; the true argument ends the current response once the
        /// redirect is issued.
        /// </summary>
        protected void DxButtonCancel_Click(Object sender, EventArgs e)
        {
            // Send the user back to the homepage.
            Response.Redirect("~/Default.aspx", true);
        }
    }
}
