/*
 * Shows the wizard page that lists the chosen settings before finishing. ShowSummary copies values
 * from the shared ProvisionManager.Instance into read-only boxes. A new install shows the
 * administrator account. Any other install hides that row and may show a notice about scheduled
 * jobs that will be deleted. The timer job line is worded from TimerJobAction and
 * InstalledOnServerName.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FENSAREX.SharePoint.Core.SPEM;
using Microsoft.SharePoint.Administration;

namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator
{
    public class CtrlSummary : System.Windows.Forms.UserControl
    {
        public void ShowSummary()
        {
            // Any exception is swallowed, so boxes set before the failure keep their new values
            // and later ones keep their old values.
            try
            {
                // Hidden at the start of every call, so it shows only in the non-new branch with a
                // positive count.
                TxtScheduledJobsDelete.Visible = false;
                // A new install shows the administrator account. Otherwise the account row is
                // hidden and the job removal count is fetched.
                if (ProvisionManager.Instance.IsNew)
                {
                    LabelSPEMAdminUser.Visible = true;
                    TextSPEMAdminUser.Visible = true;
                    TextSPEMAdminUser.Text = ProvisionManager.Instance.SPEMAdminUser;
                }
                else
                {
                    LabelSPEMAdminUser.Visible = false;
                    TextSPEMAdminUser.Visible = false;
                    // Zero or less keeps the notice hidden. With 3 the sentence reads "The 3
                    // Security Snapshot scheduled jobs will be deleted."
                    var nJobDeleteSCount = ProvisionManager.Instance.GetRemovedFeatureScheduledJobCount();
                    if (nJobDeleteSCount > 0)
                    {
                        TxtScheduledJobsDelete.Visible = true;
                        TxtScheduledJobsDelete.Text = string.Format(
                            "The Security Snapshot feature has been deleted, and this functionality is now available in the new Snapshot and Revert Permissions feature.  The {0} Security Snapshot scheduled jobs will be deleted.",
                            nJobDeleteSCount);
                    }
                }
                TextDatabaseServer.Text = ProvisionManager.Instance.SPEMDatabaseServer;
                TextDatabaseName.Text = ProvisionManager.Instance.SPEMDatabaseName;
                // A null SelectedWebApplication throws here, and the catch leaves the URL and
                // timer job boxes unchanged.
                TextWebApp.Text = ProvisionManager.Instance.SelectedWebApplication.DisplayName;
                TextSPEMAppUrl.Text = ProvisionManager.Instance.SPEMApplicationUrl;

                // Resets the colour on each call because only CantInstall sets red; without this a
                // later call would keep red text.
                textTimerJobInfo.ForeColor = TextSPEMAppUrl.ForeColor;
                var timerJobAction = ProvisionManager.Instance.TimerJobAction;
                var configuredOnServerName = ProvisionManager.Instance.InstalledOnServerName;

                // Each case overwrites the text. A value outside these four leaves the previous
                // call's text, or the empty designer text on the first call.
                switch (timerJobAction)
                {
                    case TimerJobActionType.CantInstall:
                        textTimerJobInfo.ForeColor = Color.Red;
                        textTimerJobInfo.Text = "'" + StaticStrings.FeatureSchedulerJobDefinitionName + "' cannot be installed. Timer Service not provisioned.";
                        // The remain-on sentence is appended only when a server name is known,
                        // whereas KeepExisting formats the name even when it is empty.
                        if (string.IsNullOrEmpty(configuredOnServerName) == false)
                        {
                            textTimerJobInfo.Text +=
                                string.Format("'" + StaticStrings.FeatureSchedulerJobDefinitionName +"' will remain on {0}.", configuredOnServerName);
                        }
                        break;
                    case TimerJobActionType.KeepExisting:
                        textTimerJobInfo.Text = string.Format("'" + StaticStrings.FeatureSchedulerJobDefinitionName + "' will remain on {0}.", configuredOnServerName);
                        break;
                    case TimerJobActionType.InstallNew:
                        textTimerJobInfo.Text = "'" + StaticStrings.FeatureSchedulerJobDefinitionName + "' will be installed on this server.";
                        break;
                    // {0} becomes InstalledOnServerName, the server the job is moved away from.
                    case TimerJobActionType.RemoveExistingAndInstall:
                        textTimerJobInfo.Text =
                            string.Format("'" + StaticStrings.FeatureSchedulerJobDefinitionName + "' will be removed from {0} and installed on this server.",
                                          configuredOnServerName);
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds the controls that ShowSummary fills.
        /// </summary>
        public CtrlSummary()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.PanelDetails = new System.Windows.Forms.Panel();
            this.textTimerJobInfo = new System.Windows.Forms.TextBox();
            this.LabelTimerJobServerName = new System.Windows.Forms.Label();
            this.TextSPEMAppUrl = new System.Windows.Forms.TextBox();
            this.LabelSPEMAppUrl = new System.Windows.Forms.Label();
            this.TextWebApp = new System.Windows.Forms.TextBox();
            this.LabelWebApp = new System.Windows.Forms.Label();
            this.TextDatabaseName = new System.Windows.Forms.TextBox();
            this.LabelDatabaseName = new System.Windows.Forms.Label();
            this.TextDatabaseServer = new System.Windows.Forms.TextBox();
            this.LabelDatabaseServer = new System.Windows.Forms.Label();
            this.TextSPEMAdminUser = new System.Windows.Forms.TextBox();
            this.LabelSPEMAdminUser = new System.Windows.Forms.Label();
            this.LabelDescription = new System.Windows.Forms.Label();
            this.LabelTitle = new System.Windows.Forms.Label();
            this.TxtScheduledJobsDelete = new System.Windows.Forms.Label();
            this.PanelDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelDetails
            // 
            this.PanelDetails.Controls.Add(this.TxtScheduledJobsDelete);
            this.PanelDetails.Controls.Add(this.textTimerJobInfo);
            this.PanelDetails.Controls.Add(this.LabelTimerJobServerName);
            this.PanelDetails.Controls.Add(this.TextSPEMAppUrl);
            this.PanelDetails.Controls.Add(this.LabelSPEMAppUrl);
            this.PanelDetails.Controls.Add(this.TextWebApp);
            this.PanelDetails.Controls.Add(this.LabelWebApp);
            this.PanelDetails.Controls.Add(this.TextDatabaseName);
            this.PanelDetails.Controls.Add(this.LabelDatabaseName);
            this.PanelDetails.Controls.Add(this.TextDatabaseServer);
            this.PanelDetails.Controls.Add(this.LabelDatabaseServer);
            this.PanelDetails.Controls.Add(this.TextSPEMAdminUser);
            this.PanelDetails.Controls.Add(this.LabelSPEMAdminUser);
            this.PanelDetails.Controls.Add(this.LabelDescription);
            this.PanelDetails.Controls.Add(this.LabelTitle);
            this.PanelDetails.Location = new System.Drawing.Point(40, 48);
            this.PanelDetails.Name = "PanelDetails";
            this.PanelDetails.Size = new System.Drawing.Size(536, 352);
            this.PanelDetails.TabIndex = 13;
            // 
            // textTimerJobInfo
            // 
            this.textTimerJobInfo.Location = new System.Drawing.Point(247, 225);
            this.textTimerJobInfo.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.textTimerJobInfo.Multiline = true;
            this.textTimerJobInfo.Name = "textTimerJobInfo";
            this.textTimerJobInfo.ReadOnly = true;
            this.textTimerJobInfo.Size = new System.Drawing.Size(258, 52);
            this.textTimerJobInfo.TabIndex = 32;
            // 
            // LabelTimerJobServerName
            // 
            this.LabelTimerJobServerName.Location = new System.Drawing.Point(19, 225);
            this.LabelTimerJobServerName.Margin = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.LabelTimerJobServerName.Name = "LabelTimerJobServerName";
            this.LabelTimerJobServerName.Size = new System.Drawing.Size(116, 16);
            this.LabelTimerJobServerName.TabIndex = 31;
            this.LabelTimerJobServerName.Text = "Timer Job:";
            // 
            // TextSPEMAppUrl
            // 
            this.TextSPEMAppUrl.Location = new System.Drawing.Point(247, 194);
            this.TextSPEMAppUrl.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.TextSPEMAppUrl.Name = "TextSPEMAppUrl";
            this.TextSPEMAppUrl.ReadOnly = true;
            this.TextSPEMAppUrl.Size = new System.Drawing.Size(258, 20);
            this.TextSPEMAppUrl.TabIndex = 30;
            // 
            // LabelSPEMAppUrl
            // 
            this.LabelSPEMAppUrl.Location = new System.Drawing.Point(19, 199);
            this.LabelSPEMAppUrl.Margin = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.LabelSPEMAppUrl.Name = "LabelSPEMAppUrl";
            this.LabelSPEMAppUrl.Size = new System.Drawing.Size(171, 11);
            this.LabelSPEMAppUrl.TabIndex = 29;
            this.LabelSPEMAppUrl.Text = "SharePoint enterprise manager Url:";
            // 
            // TextWebApp
            // 
            this.TextWebApp.Location = new System.Drawing.Point(247, 166);
            this.TextWebApp.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.TextWebApp.Name = "TextWebApp";
            this.TextWebApp.ReadOnly = true;
            this.TextWebApp.Size = new System.Drawing.Size(258, 20);
            this.TextWebApp.TabIndex = 20;
            // 
            // LabelWebApp
            // 
            this.LabelWebApp.Location = new System.Drawing.Point(19, 168);
            this.LabelWebApp.Margin = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.LabelWebApp.Name = "LabelWebApp";
            this.LabelWebApp.Size = new System.Drawing.Size(116, 16);
            this.LabelWebApp.TabIndex = 19;
            this.LabelWebApp.Text = "Web Applications:";
            // 
            // TextDatabaseName
            // 
            this.TextDatabaseName.Location = new System.Drawing.Point(247, 135);
            this.TextDatabaseName.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.TextDatabaseName.Name = "TextDatabaseName";
            this.TextDatabaseName.ReadOnly = true;
            this.TextDatabaseName.Size = new System.Drawing.Size(258, 20);
            this.TextDatabaseName.TabIndex = 14;
            // 
            // LabelDatabaseName
            // 
            this.LabelDatabaseName.Location = new System.Drawing.Point(19, 137);
            this.LabelDatabaseName.Margin = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.LabelDatabaseName.Name = "LabelDatabaseName";
            this.LabelDatabaseName.Size = new System.Drawing.Size(116, 16);
            this.LabelDatabaseName.TabIndex = 13;
            this.LabelDatabaseName.Text = "Database Name:";
            // 
            // TextDatabaseServer
            // 
            this.TextDatabaseServer.Location = new System.Drawing.Point(247, 104);
            this.TextDatabaseServer.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.TextDatabaseServer.Name = "TextDatabaseServer";
            this.TextDatabaseServer.ReadOnly = true;
            this.TextDatabaseServer.Size = new System.Drawing.Size(258, 20);
            this.TextDatabaseServer.TabIndex = 16;
            // 
            // LabelDatabaseServer
            // 
            this.LabelDatabaseServer.Location = new System.Drawing.Point(19, 106);
            this.LabelDatabaseServer.Margin = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.LabelDatabaseServer.Name = "LabelDatabaseServer";
            this.LabelDatabaseServer.Size = new System.Drawing.Size(116, 16);
            this.LabelDatabaseServer.TabIndex = 15;
            this.LabelDatabaseServer.Text = "SQL Server Instance:";
            // 
            // TextSPEMAdminUser
            // 
            this.TextSPEMAdminUser.Location = new System.Drawing.Point(247, 75);
            this.TextSPEMAdminUser.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.TextSPEMAdminUser.Name = "TextSPEMAdminUser";
            this.TextSPEMAdminUser.ReadOnly = true;
            this.TextSPEMAdminUser.Size = new System.Drawing.Size(258, 20);
            this.TextSPEMAdminUser.TabIndex = 18;
            // 
            // LabelSPEMAdminUser
            // 
            this.LabelSPEMAdminUser.Location = new System.Drawing.Point(19, 78);
            this.LabelSPEMAdminUser.Margin = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.LabelSPEMAdminUser.Name = "LabelSPEMAdminUser";
            this.LabelSPEMAdminUser.Size = new System.Drawing.Size(228, 13);
            this.LabelSPEMAdminUser.TabIndex = 17;
            this.LabelSPEMAdminUser.Text = "SharePoint enterprise manager Admininistrator:";
            // 
            // LabelDescription
            // 
            this.LabelDescription.Location = new System.Drawing.Point(8, 40);
            this.LabelDescription.Name = "LabelDescription";
            this.LabelDescription.Size = new System.Drawing.Size(520, 32);
            this.LabelDescription.TabIndex = 3;
            this.LabelDescription.Text = "The following is a summary of the previously selected settings. Click finish to c" +
                "omplete the configuration.";
            // 
            // LabelTitle
            // 
            this.LabelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelTitle.ForeColor = System.Drawing.Color.Navy;
            this.LabelTitle.Location = new System.Drawing.Point(8, 8);
            this.LabelTitle.Name = "LabelTitle";
            this.LabelTitle.Size = new System.Drawing.Size(520, 32);
            this.LabelTitle.TabIndex = 2;
            this.LabelTitle.Text = "Verify SharePoint enterprise manager configuration";
            this.LabelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TxtScheduledJobsDelete
            // 
            this.TxtScheduledJobsDelete.Location = new System.Drawing.Point(19, 298);
            this.TxtScheduledJobsDelete.Name = "TxtScheduledJobsDelete";
            this.TxtScheduledJobsDelete.Size = new System.Drawing.Size(486, 41);
            this.TxtScheduledJobsDelete.TabIndex = 33;
            this.TxtScheduledJobsDelete.Text = "label1";
            // 
            // CtrlSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.PanelDetails);
            this.Name = "CtrlSummary";
            this.Size = new System.Drawing.Size(621, 530);
            this.PanelDetails.ResumeLayout(false);
            this.PanelDetails.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel PanelDetails;
        private System.Windows.Forms.Label LabelDescription;
        private System.Windows.Forms.Label LabelTitle;
        private System.Windows.Forms.TextBox TextDatabaseServer;
        private System.Windows.Forms.Label LabelDatabaseServer;
        private System.Windows.Forms.TextBox TextDatabaseName;
        private System.Windows.Forms.Label LabelDatabaseName;
        private System.Windows.Forms.TextBox TextSPEMAdminUser;
        private System.Windows.Forms.Label LabelSPEMAdminUser;
        private System.Windows.Forms.TextBox TextWebApp;
        private System.Windows.Forms.Label LabelWebApp;
        private System.Windows.Forms.TextBox TextSPEMAppUrl;
        private System.Windows.Forms.Label LabelSPEMAppUrl;
        /// <summary>
        /// Multiline and 52 pixels high to fit the longer CantInstall message.
        /// </summary>
        private System.Windows.Forms.TextBox textTimerJobInfo;
        private System.Windows.Forms.Label LabelTimerJobServerName;
        /// <summary>
        /// A Label despite its prefix. Its designer text is replaced before it is ever made
        /// visible.
        /// </summary>
        private System.Windows.Forms.Label TxtScheduledJobsDelete;
    }
}
