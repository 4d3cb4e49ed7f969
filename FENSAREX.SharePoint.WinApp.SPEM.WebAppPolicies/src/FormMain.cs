/*
 * Lists the non-administration web applications of the local SharePoint farm and shows whether the
 * application pool account of the SPEM site can reach each one, then offers to grant that access.
 * The constructor finds the SPEM site through a farm property, reads its pool account into
 * CurrentAccount, and calls LoadFarmWebApps. LoadFarmWebApps fills the list and sets bInValid when
 * any application has no access. ButtonFix_Click adds a Full Control policy for that account to
 * each application run under another pool account. It then reloads the list and shows the Fix
 * button only if access is still missing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using FENSAREX.SharePoint.Core.SPEM;

namespace FENSAREX.SharePoint.WinApp.SPEM.WebAppPolicies
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        private SPFarm LocalFarm;
        private SPWebApplication CurrentWebApplication;
        /// <summary>
        /// Only LoadFarmWebApps sets this to true, when an application has no access; only
        /// ButtonFix_Click clears it, just before it reloads.
        /// </summary>
        private bool bInValid;
        private string CurrentAccount = "";

        public FormMain()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
         
            try
            {
                this.SuspendLayout();
                this.LocalFarm = SPFarm.Local;
                string adminSiteUrl = "";
                // A missing or null property is ignored here and leaves adminSiteUrl empty; any
                // failure that follows is shown by the outer catch.
                try
                {
                    adminSiteUrl = this.LocalFarm.Properties[StaticStrings.SPEMApplicationUrl].ToString();
                }
                catch
                { 
                
                }
                SPSite sp = new SPSite(adminSiteUrl);
                this.CurrentWebApplication = sp.WebApplication;
                // Every other application's access is checked against this pool account of the
                // SPEM site.
                this.CurrentAccount = this.CurrentWebApplication.ApplicationPool.Username;
                this.TextAccount.Text = this.CurrentAccount;
                this.LoadFarmWebApps();
                // bInValid is set inside LoadFarmWebApps, so it can only be read after that call.
                if (this.bInValid)
                {
                    this.ButtonFix.Visible = true;
                }
                else
                {
                    this.ButtonFix.Visible = false;
                }
                this.ResumeLayout();
                this.Refresh();
            }
            catch (Exception ex)
            {
                // The form still opens after an error, showing whatever was filled in before it.
                ErrorManager.GetInstance().ShowError(ex);
            }

            this.FormClosing += new FormClosingEventHandler(this.FormMain_FormClosing);
        }

        private void LoadFarmWebApps()
        {
            this.ListViewWebApps.Items.Clear();
            foreach (SPService service in LocalFarm.Services)
            {
                if (service is SPWebService)
                {
                    SPWebService webService = (SPWebService)service;

                    foreach (SPWebApplication wa in webService.WebApplications)
                    {
                        if (!wa.IsAdministrationWebApplication)
                        {
                            ListViewItem item = new ListViewItem();
                            item.Text = wa.DisplayName;
                            item.SubItems.Add(wa.ApplicationPool.Username);
                            item.SubItems.Add(wa.ApplicationPool.CurrentIdentityType.ToString());
                            
                            // An application that shares the pool account needs no policy, so the
                            // policy check runs only when the accounts differ. The comparison is
                            // case-sensitive, so "DOMAIN\svc" and "domain\svc" count as different.
                            if (wa.ApplicationPool.Username.Equals(this.CurrentAccount))
                            {
                                item.SubItems.Add("Application Pool Access");
                                item.ImageIndex = 1;
                            }
                            else if (this.AccountHasPolicyAccess(wa))
                            {
                                item.SubItems.Add("Web Application Policy Access");
                                item.ImageIndex = 2;
                            }
                            else
                            {
                                item.SubItems.Add("No Access");
                                item.ImageIndex = 3;
                                this.bInValid = true;
                            }


                            // Overwrites the description (sub-item 3) and the icon of the SPEM
                            // application itself. Its pool account is CurrentAccount, so it always
                            // took the first branch above.
                            if (wa.Id == this.CurrentWebApplication.Id)
                            {
                                item.SubItems[3].Text = "SPSM Web Application";
                                item.ImageIndex = 0;
                            }
                            this.ListViewWebApps.Items.Add(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true as soon as any policy's user name exactly matches CurrentAccount, whatever
        /// roles the policy binds.
        /// </summary>
        private bool AccountHasPolicyAccess(SPWebApplication webApp)
        {
            foreach (SPPolicy policy in webApp.Policies)
            {
                if (policy.UserName.Equals(this.CurrentAccount))
                    return true;
            }
            
            return false;
        }

        protected void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        private void ButtonExit_Click(object sender, System.EventArgs e)
        {
            Application.Exit();
        }


        private void ButtonFix_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            foreach (SPService service in LocalFarm.Services)
            {
                if (service is SPWebService)
                {
                    SPWebService webService = (SPWebService)service;

                    foreach (SPWebApplication wa in webService.WebApplications)
                    {
                        // Skips applications already run under CurrentAccount;
                        // AccountHasPolicyAccess is not checked here.
                        if (!wa.IsAdministrationWebApplication && !wa.ApplicationPool.Username.Equals(this.CurrentAccount))
                        {
                            try
                            {
                                // The role is looked up by its name; a failure on one application
                                // is shown and the loop moves on to the next.
                                SPPolicyRole role = wa.PolicyRoles["Full Control"];
                                SPPolicy policy = wa.Policies.Add(this.CurrentAccount, this.CurrentAccount);
                                policy.PolicyRoleBindings.Add(role);
                                // Saves the added policy to the farm configuration.
                                wa.Update();
                            }
                            catch (Exception ex)
                            {
                                ErrorManager.GetInstance().ShowError(ex);                                
                            }
                        }
                    }
                }
            }
            // Cleared before the reload because LoadFarmWebApps only ever sets it to true, so a
            // stale value would keep the Fix button visible.
            this.bInValid = false;
            this.LoadFarmWebApps();
            if (this.bInValid)
            {
                this.ButtonFix.Visible = true;
            }
            else
            {
                this.ButtonFix.Visible = false;
            }
            this.Cursor = Cursors.Default;
        }

        private void ButtonNext_Click(object sender, EventArgs e)
        {
        }

        private void ButtonPrevious_Click(object sender, EventArgs e)
        {
        }

        private void BackgroundWorkerMain_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        private void BackgroundWorkerMain_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void BackgroundWorkerMain_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
    }
}
