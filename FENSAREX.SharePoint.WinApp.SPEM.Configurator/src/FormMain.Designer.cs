namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator
{
	partial class FormMain
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.ButtonNext = new System.Windows.Forms.Button();
			this.ButtonPrevious = new System.Windows.Forms.Button();
			this.PanelProgress = new System.Windows.Forms.Panel();
			this.LabelProgress = new System.Windows.Forms.Label();
			this.ProgressBarMain = new System.Windows.Forms.ProgressBar();
			this.BackgroundWorkerMain = new System.ComponentModel.BackgroundWorker();
			this.PanelProgress.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Location = new System.Drawing.Point(504, 416);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new System.Drawing.Size(72, 24);
			this.ButtonCancel.TabIndex = 0;
			this.ButtonCancel.Text = BUTTON_CANCEL_LABEL;
			this.ButtonCancel.UseVisualStyleBackColor = true;
			this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
			// 
			// ButtonNext
			// 
			this.ButtonNext.Location = new System.Drawing.Point(426, 416);
			this.ButtonNext.Name = "ButtonNext";
			this.ButtonNext.Size = new System.Drawing.Size(72, 24);
			this.ButtonNext.TabIndex = 3;
			this.ButtonNext.Text = BUTTON_NEXT_LABEL;
			this.ButtonNext.UseVisualStyleBackColor = true;
			this.ButtonNext.Click += new System.EventHandler(this.ButtonNext_Click);
			// 
			// ButtonPrevious
			// 
			this.ButtonPrevious.Location = new System.Drawing.Point(348, 416);
			this.ButtonPrevious.Name = "ButtonPrevious";
			this.ButtonPrevious.Size = new System.Drawing.Size(72, 24);
			this.ButtonPrevious.TabIndex = 4;
			this.ButtonPrevious.Text = BUTTON_BACK_LABEL;
			this.ButtonPrevious.UseVisualStyleBackColor = true;
			this.ButtonPrevious.Click += new System.EventHandler(this.ButtonPrevious_Click);
			// 
			// PanelProgress
			// 
			this.PanelProgress.BackColor = System.Drawing.Color.Transparent;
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
			this.LabelProgress.Location = new System.Drawing.Point(271, 8);
			this.LabelProgress.Name = "LabelProgress";
			this.LabelProgress.Size = new System.Drawing.Size(321, 16);
			this.LabelProgress.TabIndex = 1;
			this.LabelProgress.Text = "Please wait while SharePoint enterprise manager is deployed.";
			// 
			// ProgressBarMain
			// 
			this.ProgressBarMain.Location = new System.Drawing.Point(8, 8);
			this.ProgressBarMain.Name = "ProgressBarMain";
			this.ProgressBarMain.Size = new System.Drawing.Size(257, 16);
			this.ProgressBarMain.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.ProgressBarMain.TabIndex = 0;
			// 
			// BackgroundWorkerMain
			// 
			this.BackgroundWorkerMain.WorkerReportsProgress = true;
			this.BackgroundWorkerMain.WorkerSupportsCancellation = true;
			this.BackgroundWorkerMain.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerMain_DoWork);
			this.BackgroundWorkerMain.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerMain_ProgressChanged);
			this.BackgroundWorkerMain.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerMain_RunWorkerCompleted);
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = global::FENSAREX.SharePoint.WinApp.SPEM.Configurator.Properties.Resources.SPEMInstallBackground;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(615, 508);
			this.Controls.Add(this.PanelProgress);
			this.Controls.Add(this.ButtonPrevious);
			this.Controls.Add(this.ButtonNext);
			this.Controls.Add(this.ButtonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Melretro SharePoint enterprise manager - Configuration Wizard";
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.PanelProgress.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button ButtonCancel;
		private System.Windows.Forms.Button ButtonNext;
		private System.Windows.Forms.Button ButtonPrevious;
		private System.Windows.Forms.Panel PanelProgress;
		private System.Windows.Forms.Label LabelProgress;
		private System.Windows.Forms.ProgressBar ProgressBarMain;
		private System.ComponentModel.BackgroundWorker BackgroundWorkerMain;
	}
}
