using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using FENSAREX.SharePoint.Core.SPEM;

namespace FENSAREX.SharePoint.WinApp.SPEM.WebAppPolicies
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.ButtonExit = new System.Windows.Forms.Button();
            this.PanelProgress = new System.Windows.Forms.Panel();
            this.LabelProgress = new System.Windows.Forms.Label();
            this.ProgressBarMain = new System.Windows.Forms.ProgressBar();
            this.BackgroundWorkerMain = new System.ComponentModel.BackgroundWorker();
            this.ButtonFix = new System.Windows.Forms.Button();
            this.LabelStepTitle = new System.Windows.Forms.Label();
            this.TextAccount = new System.Windows.Forms.TextBox();
            this.LabelAccount = new System.Windows.Forms.Label();
            this.ListViewWebApps = new System.Windows.Forms.ListView();
            this.ColName = new System.Windows.Forms.ColumnHeader();
            this.ColAccountLogin = new System.Windows.Forms.ColumnHeader();
            this.ColAccountType = new System.Windows.Forms.ColumnHeader();
            this.ColDescr = new System.Windows.Forms.ColumnHeader();
            this.ImageListMain = new System.Windows.Forms.ImageList(this.components);
            this.LabelWebApps = new System.Windows.Forms.Label();
            this.PanelProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonExit
            // 
            this.ButtonExit.Location = new System.Drawing.Point(504, 416);
            this.ButtonExit.Name = "ButtonExit";
            this.ButtonExit.Size = new System.Drawing.Size(72, 24);
            this.ButtonExit.TabIndex = 0;
            this.ButtonExit.Text = "Exit";
            this.ButtonExit.UseVisualStyleBackColor = true;
            this.ButtonExit.Click += new System.EventHandler(this.ButtonExit_Click);
            // 
            // PanelProgress
            // 
            this.PanelProgress.BackColor = Color.Transparent;
            this.PanelProgress.Controls.Add(this.LabelProgress);
            this.PanelProgress.Controls.Add(this.ProgressBarMain);
            this.PanelProgress.Location = new System.Drawing.Point(8, 464);
            this.PanelProgress.Name = "PanelProgress";
            this.PanelProgress.Size = new System.Drawing.Size(600, 32);
            this.PanelProgress.TabIndex = 5;
            this.PanelProgress.Visible = false;
            // 
            // LabelProgress
            // 
            this.LabelProgress.Location = new System.Drawing.Point(248, 8);
            this.LabelProgress.Name = "LabelProgress";
            this.LabelProgress.Size = new System.Drawing.Size(344, 16);
            this.LabelProgress.Text = "Please wait while we configure SharePoint enterprise manager...";
            this.LabelProgress.TabIndex = 1;
            // 
            // ProgressBarMain
            // 
            this.ProgressBarMain.Location = new System.Drawing.Point(8, 8);
            this.ProgressBarMain.Name = "ProgressBarMain";
            this.ProgressBarMain.Size = new System.Drawing.Size(232, 16);
            this.ProgressBarMain.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.ProgressBarMain.TabIndex = 0;
            // 
            // BackgroundWorkerMain
            // 
            this.BackgroundWorkerMain.WorkerReportsProgress = true;
            this.BackgroundWorkerMain.WorkerSupportsCancellation = true;
            this.BackgroundWorkerMain.DoWork += new DoWorkEventHandler(this.BackgroundWorkerMain_DoWork);
            this.BackgroundWorkerMain.ProgressChanged += new ProgressChangedEventHandler(this.BackgroundWorkerMain_ProgressChanged);
            this.BackgroundWorkerMain.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorkerMain_RunWorkerCompleted);
            // 
            // ButtonFix
            // 
            this.ButtonFix.Location = new System.Drawing.Point(424, 416);
            this.ButtonFix.Name = "ButtonFix";
            this.ButtonFix.Size = new System.Drawing.Size(72, 24);
            this.ButtonFix.TabIndex = 2;
            this.ButtonFix.Text = "Fix";
            this.ButtonFix.UseVisualStyleBackColor = true;
            this.ButtonFix.Visible = false;
            this.ButtonFix.Click += new System.EventHandler(this.ButtonFix_Click);
            // 
            // LabelStepTitle
            // 
            this.LabelStepTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.LabelStepTitle.BackColor = Color.Transparent;
            this.LabelStepTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelStepTitle.ForeColor = Color.Navy;
            this.LabelStepTitle.Location = new System.Drawing.Point(48, 56);
            this.LabelStepTitle.Name = "LabelStepTitle";
            this.LabelStepTitle.Size = new System.Drawing.Size(520, 32);
            this.LabelStepTitle.TabIndex = 9;
            this.LabelStepTitle.Text = "SPEM Web Application Policies.";
            this.LabelStepTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TextAccount
            // 
            this.TextAccount.Location = new System.Drawing.Point(176, 96);
            this.TextAccount.Name = "TextAccount";
            this.TextAccount.ReadOnly = true;
            this.TextAccount.Size = new System.Drawing.Size(391, 20);
            this.TextAccount.TabIndex = 11;
            // 
            // LabelAccount
            // 
            this.LabelAccount.BackColor = Color.Transparent;
            this.LabelAccount.Location = new System.Drawing.Point(47, 96);
            this.LabelAccount.Name = "LabelAccount";
            this.LabelAccount.Size = new System.Drawing.Size(129, 16);
            this.LabelAccount.TabIndex = 10;
            this.LabelAccount.Text = "Current System Account:";
            // 
            // ListViewWebApps
            // 
            this.ListViewWebApps.Columns.AddRange(new ColumnHeader[] {
            this.ColName,
            this.ColAccountLogin,
            this.ColAccountType,
            this.ColDescr});
            this.ListViewWebApps.FullRowSelect = true;
            this.ListViewWebApps.GridLines = true;
            this.ListViewWebApps.Location = new System.Drawing.Point(48, 144);
            this.ListViewWebApps.MultiSelect = false;
            this.ListViewWebApps.Name = "ListViewWebApps";
            this.ListViewWebApps.Size = new System.Drawing.Size(520, 256);
            this.ListViewWebApps.SmallImageList = this.ImageListMain;
            this.ListViewWebApps.TabIndex = 12;
            this.ListViewWebApps.UseCompatibleStateImageBehavior = false;
            this.ListViewWebApps.View = System.Windows.Forms.View.Details;
            // 
            // ColName
            // 
            this.ColName.Text = "Name";
            this.ColName.Width = 122;
            // 
            // ColAccountLogin
            // 
            this.ColAccountLogin.Text = "Account Login";
            this.ColAccountLogin.Width = 139;
            // 
            // ColAccountType
            // 
            this.ColAccountType.Text = "Account Type";
            this.ColAccountType.Width = 133;
            // 
            // ColDescr
            // 
            this.ColDescr.Text = "Description";
            this.ColDescr.Width = 229;
            // 
            // ImageListMain
            // 
            this.ImageListMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageListMain.ImageStream")));
            this.ImageListMain.TransparentColor = System.Drawing.Color.Transparent;
            this.ImageListMain.Images.SetKeyName(0, "WebAppSPSM.ico");
            this.ImageListMain.Images.SetKeyName(1, "Access.ico");
            this.ImageListMain.Images.SetKeyName(2, "PolicyAccess.ico");
            this.ImageListMain.Images.SetKeyName(3, "NoAccess.ico");
            // 
            // LabelWebApps
            // 
            this.LabelWebApps.BackColor = Color.Transparent;
            this.LabelWebApps.Location = new System.Drawing.Point(48, 128);
            this.LabelWebApps.Name = "LabelWebApps";
            this.LabelWebApps.Size = new System.Drawing.Size(129, 16);
            this.LabelWebApps.TabIndex = 13;
            this.LabelWebApps.Text = "Farm Web Applications";
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::FENSAREX.SharePoint.WinApp.SPEM.WebAppPolicies.Properties.Resources.SPEMInstallBackground;
            this.ClientSize = new System.Drawing.Size(615, 508);
            this.Controls.Add(this.LabelWebApps);
            this.Controls.Add(this.ListViewWebApps);
            this.Controls.Add(this.TextAccount);
            this.Controls.Add(this.LabelAccount);
            this.Controls.Add(this.LabelStepTitle);
            this.Controls.Add(this.PanelProgress);
            this.Controls.Add(this.ButtonFix);
            this.Controls.Add(this.ButtonExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SharePoint enterprise manager - Web Application Policies";
            this.TopMost = true;
            this.PanelProgress.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button ButtonExit;
        private System.Windows.Forms.Panel PanelProgress;
        private System.Windows.Forms.Label LabelProgress;
        private System.Windows.Forms.ProgressBar ProgressBarMain;
        private System.ComponentModel.BackgroundWorker BackgroundWorkerMain;
        private System.Windows.Forms.Button ButtonFix;
        private System.Windows.Forms.Label LabelStepTitle;
        private System.Windows.Forms.TextBox TextAccount;
        private System.Windows.Forms.Label LabelAccount;
        private System.Windows.Forms.ListView ListViewWebApps;
        private System.Windows.Forms.Label LabelWebApps;
        private System.Windows.Forms.ColumnHeader ColName;
        private System.Windows.Forms.ColumnHeader ColAccountLogin;
        private System.Windows.Forms.ColumnHeader ColAccountType;
        private System.Windows.Forms.ImageList ImageListMain;
        private System.Windows.Forms.ColumnHeader ColDescr;
    }
}
