using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FENSAREX.SharePoint.Core.SPEM;
using Microsoft.SharePoint.Administration;

namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator
{
	/// <summary>
	/// Wizard page (step 5) telling what will happen to the scheduled reports timer job on this
	/// server. RefreshTimerJobInfo decides TimerJobAction from whether the timer service runs here
	/// and where the job is installed now.
	/// </summary>
	public class CtrlTimerJobInform : UserControl
	{
		#region Constructor

		public CtrlTimerJobInform()
		{
			InitializeComponent();
		}
		#endregion

		#region Properties

		public TimerJobActionType TimerJobAction { get; private set; }

		/// <summary>
		/// Server that holds the job now, or null when the job is not installed.
		/// </summary>
		public string InstalledOnServerName { get; private set; }

		#endregion

		#region Methods

		public void RefreshTimerJobInfo()
		{
			string jobName = StaticStrings.FeatureSchedulerJobDefinitionName;
			string localServerName = SPServer.Local.Name;

			InstalledOnServerName = TimerJobHelper.GetServerTimerJobInstalledOn(jobName);
			bool timerServiceRunning = TimerJobHelper.IsTimerServiceRunning();

			LabelTimerService.Text = timerServiceRunning
				? string.Format("The SharePoint Timer Service is running on this server ({0}).", localServerName)
				: string.Format("The SharePoint Timer Service is not provisioned on this server ({0}).", localServerName);
			LabelTimerService.ForeColor = timerServiceRunning ? SystemColors.ControlText : Color.Red;

			if (!timerServiceRunning)
			{
				TimerJobAction = TimerJobActionType.CantInstall;
				LabelAction.Text = "'" + jobName + "' cannot be installed on this server."
					+ (InstalledOnServerName != null ? string.Format(" It will remain on {0}.", InstalledOnServerName) : "");
			}
			else if (InstalledOnServerName == null)
			{
				TimerJobAction = TimerJobActionType.InstallNew;
				LabelAction.Text = "'" + jobName + "' will be installed on this server.";
			}
			else if (InstalledOnServerName.Equals(localServerName, StringComparison.InvariantCultureIgnoreCase))
			{
				TimerJobAction = TimerJobActionType.KeepExisting;
				LabelAction.Text = string.Format("'" + jobName + "' is installed on this server ({0}) and will be kept.", InstalledOnServerName);
			}
			else
			{
				TimerJobAction = TimerJobActionType.RemoveExistingAndInstall;
				LabelAction.Text = string.Format("'" + jobName + "' will be removed from {0} and installed on this server.", InstalledOnServerName);
			}
		}
		#endregion

		#region Dispose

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

		#endregion

		#region Designer generated code

		private void InitializeComponent()
		{
			this.PanelDetails = new System.Windows.Forms.Panel();
			this.LabelAction = new System.Windows.Forms.Label();
			this.LabelTimerService = new System.Windows.Forms.Label();
			this.LabelDescription = new System.Windows.Forms.Label();
			this.LabelTitle = new System.Windows.Forms.Label();
			this.PanelDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// PanelDetails
			// 
			this.PanelDetails.Controls.Add(this.LabelAction);
			this.PanelDetails.Controls.Add(this.LabelTimerService);
			this.PanelDetails.Controls.Add(this.LabelDescription);
			this.PanelDetails.Controls.Add(this.LabelTitle);
			this.PanelDetails.Location = new System.Drawing.Point(40, 48);
			this.PanelDetails.Name = "PanelDetails";
			this.PanelDetails.Size = new System.Drawing.Size(536, 352);
			this.PanelDetails.TabIndex = 13;
			// 
			// LabelAction
			// 
			this.LabelAction.Location = new System.Drawing.Point(8, 128);
			this.LabelAction.Name = "LabelAction";
			this.LabelAction.Size = new System.Drawing.Size(520, 48);
			this.LabelAction.TabIndex = 5;
			// 
			// LabelTimerService
			// 
			this.LabelTimerService.Location = new System.Drawing.Point(8, 88);
			this.LabelTimerService.Name = "LabelTimerService";
			this.LabelTimerService.Size = new System.Drawing.Size(520, 32);
			this.LabelTimerService.TabIndex = 4;
			// 
			// LabelDescription
			// 
			this.LabelDescription.Location = new System.Drawing.Point(8, 40);
			this.LabelDescription.Name = "LabelDescription";
			this.LabelDescription.Size = new System.Drawing.Size(520, 40);
			this.LabelDescription.TabIndex = 3;
			this.LabelDescription.Text = "SharePoint enterprise manager runs scheduled reports through a SharePoint timer job. " +
				"The job is installed on the server where this wizard runs.";
			// 
			// LabelTitle
			// 
			this.LabelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelTitle.ForeColor = System.Drawing.Color.Navy;
			this.LabelTitle.Location = new System.Drawing.Point(8, 8);
			this.LabelTitle.Name = "LabelTitle";
			this.LabelTitle.Size = new System.Drawing.Size(520, 32);
			this.LabelTitle.TabIndex = 2;
			this.LabelTitle.Text = "Scheduled Reports Timer Job";
			this.LabelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// CtrlTimerJobInform
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.PanelDetails);
			this.Name = "CtrlTimerJobInform";
			this.Size = new System.Drawing.Size(621, 530);
			this.PanelDetails.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private IContainer components;
		private Panel PanelDetails;
		private Label LabelDescription;
		private Label LabelTitle;
		private Label LabelTimerService;
		private Label LabelAction;
	}
}
