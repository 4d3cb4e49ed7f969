/*
 * Shows the wizard's final page. ShowSummary reads the shared ProvisionManager.Instance. If
 * ErrorValidateWebApplications has any entries, it replaces the success text with a warning icon,
 * a message naming the application pool account, and a list of those web applications. Otherwise
 * only the success text shows. The launch checkbox moves to sit under whichever content is
 * visible, and isLaunchConsole reports its state to the hosting code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.SharePoint.Administration;

namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator
{
    public class CtrlComplete : UserControl
    {
        /// <summary>
        /// Creates every control field that ShowSummary later touches, so it must run first.
        /// </summary>
        public CtrlComplete()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        public void ShowSummary()
        {
            // Any entry in the error list selects the warning layout. An empty list gives the
            // success layout, and the warning controls stay hidden as the designer set them.
            if (ProvisionManager.Instance.ErrorValidateWebApplications.Count > 0)
            {
                LabelSuccessful.Visible = false;
                labelWarning.Visible = true;
                pictureBoxWarning.Visible = true;
                ListViewWebApps.Visible = true;
                // Y 315 clears the list view, which starts at y 119 and is 173 high, so it ends at
                // 292.
                checkBoxLaunchURL.Location = new System.Drawing.Point(88, 315);
                // Replaces the designer's resource text so the message names the account from
                // SelectedApplicationPoolUsername.
                labelWarning.Text =
                    "The Application Pool identity account (" +
                    ProvisionManager.Instance.SelectedApplicationPoolUsername +
                    ") of the Web Application that hosts SharePoint enterprise manager, requires Full Control on all Web Applications in the farm. The SharePoint enterprise manager configuration utility failed to assign this permission for some of the Web Applications. Use the SharePoint Central Administration to assign Full Control to the following Web Applications:";
                foreach (SPWebApplication spwa in ProvisionManager.Instance.ErrorValidateWebApplications)
                {
                    var item = new ListViewItem(spwa.Name);
                    // Tag keeps the SPWebApplication object on its row, so code reading the list
                    // can reach it directly.
                    item.Tag = spwa;
                    item.SubItems.Add(GetWebApplicationUrl(spwa));
                    ListViewWebApps.Items.Add(item);
                }
            }
            else
            {
                LabelSuccessful.Visible = true;
                labelWarning.Visible = false;
                pictureBoxWarning.Visible = false;
                ListViewWebApps.Visible = false;
                // Y 158 is the designer position, just under the success label, which ends at 45 +
                // 43 = 88.
                checkBoxLaunchURL.Location = new System.Drawing.Point(88, 158);
            }
        }

        /// <summary>
        /// Returns the first AlternateUrls entry as text. Any exception, such as index 0 on an
        /// empty collection, yields an empty string, so the Url cell is blank and the list keeps
        /// filling.
        /// </summary>
        private string GetWebApplicationUrl(SPWebApplication spWebApplication){
            try
            {
                return spWebApplication.AlternateUrls[0].Uri.ToString();
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// True unless the user clears the box, since the designer starts it checked.
        /// </summary>
        public bool isLaunchConsole{ get { return checkBoxLaunchURL.Checked;} }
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof (CtrlComplete));
            this.PanelDetails = new System.Windows.Forms.Panel();
            this.checkBoxLaunchURL = new System.Windows.Forms.CheckBox();
            this.LabelSuccessful = new System.Windows.Forms.Label();
            this.LabelStepTitle = new System.Windows.Forms.Label();
            this.labelWarning = new System.Windows.Forms.Label();
            this.ListViewWebApps = new System.Windows.Forms.ListView();
            this.ColumnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderUrl = new System.Windows.Forms.ColumnHeader();
            this.pictureBoxWarning = new System.Windows.Forms.PictureBox();
            this.PanelDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // PanelDetails
            // 
            this.PanelDetails.Controls.Add(this.pictureBoxWarning);
            this.PanelDetails.Controls.Add(this.checkBoxLaunchURL);
            this.PanelDetails.Controls.Add(this.LabelStepTitle);
            this.PanelDetails.Controls.Add(this.labelWarning);
            this.PanelDetails.Controls.Add(this.LabelSuccessful);
            this.PanelDetails.Controls.Add(this.ListViewWebApps);
            this.PanelDetails.Location = new System.Drawing.Point(40, 48);
            this.PanelDetails.Name = "PanelDetails";
            this.PanelDetails.Size = new System.Drawing.Size(536, 352);
            this.PanelDetails.TabIndex = 13;
            // 
            // checkBoxLaunchURL
            // 
            this.checkBoxLaunchURL.AutoSize = true;
            this.checkBoxLaunchURL.Checked = true;
            this.checkBoxLaunchURL.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxLaunchURL.Location = new System.Drawing.Point(88, 158);
            this.checkBoxLaunchURL.Name = "checkBoxLaunchURL";
            this.checkBoxLaunchURL.Size = new System.Drawing.Size(357, 17);
            this.checkBoxLaunchURL.TabIndex = 9;
            this.checkBoxLaunchURL.Text = "Open SharePoint enterprise manager with the completion of the wizard";
            this.checkBoxLaunchURL.UseVisualStyleBackColor = true;
            // 
            // LabelSuccessful
            // 
            this.LabelSuccessful.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.LabelSuccessful.BackColor = System.Drawing.Color.Transparent;
            this.LabelSuccessful.Location = new System.Drawing.Point(8, 45);
            this.LabelSuccessful.Name = "LabelSuccessful";
            this.LabelSuccessful.Size = new System.Drawing.Size(520, 43);
            this.LabelSuccessful.TabIndex = 7;
            this.LabelSuccessful.Text = "SharePoint enterprise manager has been successfully configured.";
            // 
            // LabelStepTitle
            // 
            this.LabelStepTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.LabelStepTitle.BackColor = System.Drawing.Color.Transparent;
            this.LabelStepTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.LabelStepTitle.ForeColor = System.Drawing.Color.Navy;
            this.LabelStepTitle.Location = new System.Drawing.Point(8, 8);
            this.LabelStepTitle.Name = "LabelStepTitle";
            this.LabelStepTitle.Size = new System.Drawing.Size(520, 32);
            this.LabelStepTitle.TabIndex = 6;
            this.LabelStepTitle.Text = "SharePoint enterprise manager Configuration Completed!";
            this.LabelStepTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelWarning
            // 
            this.labelWarning.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelWarning.BackColor = System.Drawing.Color.Transparent;
            this.labelWarning.Location = new System.Drawing.Point(61, 45);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(447, 71);
            this.labelWarning.TabIndex = 10;
            this.labelWarning.Text = resources.GetString("labelWarning.Text");
            this.labelWarning.Visible = false;
            // 
            // ListViewWebApps
            // 
            this.ListViewWebApps.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeaderName,
            this.ColumnHeaderUrl});
            this.ListViewWebApps.FullRowSelect = true;
            this.ListViewWebApps.HideSelection = false;
            this.ListViewWebApps.Location = new System.Drawing.Point(12, 119);
            this.ListViewWebApps.MultiSelect = false;
            this.ListViewWebApps.Name = "ListViewWebApps";
            this.ListViewWebApps.Size = new System.Drawing.Size(496, 173);
            this.ListViewWebApps.TabIndex = 16;
            this.ListViewWebApps.UseCompatibleStateImageBehavior = false;
            this.ListViewWebApps.View = System.Windows.Forms.View.Details;
            this.ListViewWebApps.Visible = false;
            // 
            // ColumnHeaderName
            // 
            this.ColumnHeaderName.Text = "Name";
            this.ColumnHeaderName.Width = 159;
            // 
            // ColumnHeaderUrl
            // 
            this.ColumnHeaderUrl.Text = "Url";
            this.ColumnHeaderUrl.Width = 332;
            // 
            // pictureBoxWarning
            // 
            this.pictureBoxWarning.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxWarning.Image")));
            this.pictureBoxWarning.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxWarning.InitialImage")));
            this.pictureBoxWarning.Location = new System.Drawing.Point(12, 45);
            this.pictureBoxWarning.Name = "pictureBoxWarning";
            this.pictureBoxWarning.Size = new System.Drawing.Size(43, 43);
            this.pictureBoxWarning.TabIndex = 17;
            this.pictureBoxWarning.TabStop = false;
            this.pictureBoxWarning.Visible = false;
            // 
            // CtrlComplete
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.PanelDetails);
            this.Name = "CtrlComplete";
            this.Size = new System.Drawing.Size(621, 530);
            this.PanelDetails.ResumeLayout(false);
            this.PanelDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel PanelDetails;
        private System.Windows.Forms.Label LabelSuccessful;
        private System.Windows.Forms.Label LabelStepTitle;
        private System.Windows.Forms.CheckBox checkBoxLaunchURL;
        private System.Windows.Forms.Label labelWarning;
        private System.Windows.Forms.ListView ListViewWebApps;
        private System.Windows.Forms.ColumnHeader ColumnHeaderName;
        private System.Windows.Forms.ColumnHeader ColumnHeaderUrl;
        private System.Windows.Forms.PictureBox pictureBoxWarning;
    }
}
