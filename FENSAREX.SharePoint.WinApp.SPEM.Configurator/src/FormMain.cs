/*
 * Runs a step-by-step configuration wizard on a single form that hosts seven docked step controls,
 * of which one is shown at a time. Each SetupStep method first calls DisableControls to hide every
 * step and disable the buttons, then shows its own control and re-enables the buttons that step
 * needs. Navigation state lives in the shared ProvisionManager.Instance. CurrentStep (1 to 7)
 * picks the page, and the Verify helpers copy the control input into that singleton before Next
 * may advance. Button captions serve as mode flags: "Finish" starts provisioning on the
 * BackgroundWorker, and "Done" ends the wizard.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

using System.Security.Principal;
using WIResources = FENSAREX.SharePoint.WinApp.SPEM.Configurator.Properties.Resources;


namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator
{
	public partial class FormMain : Form
	{
		/// <summary>
		/// Click handlers compare button captions to these constants by string equality, so any
		/// caption set elsewhere must use these exact values or the handlers will choose the wrong
		/// branch.
		/// </summary>
		private const string BUTTON_NEXT_LABEL = "Next >";
		private const string BUTTON_BACK_LABEL = "< Back";
		private const string BUTTON_FINISH_LABEL = "Finish";
		private const string BUTTON_CANCEL_LABEL = "Cancel";
		private const string BUTTON_DONE_LABEL = "Done";

		/// <summary>
		/// Step controls are readonly with a null initializer, so only the constructor can assign
		/// them, and they live as long as the form.
		/// </summary>
		private readonly CtrlStart _CtrlStart = null;
		private readonly CtrlAdminUser _CtrlAdminUser = null;
		private readonly CtrlDatabaseProps _CtrlDatabaseProps = null;
		private readonly CtrlSelectWebApp _CtrlSelectWebApp = null;
		private readonly CtrlTimerJobInform _CtrlTimerJobInform = null;
		private readonly CtrlSummary _CtrlSummary = null;
		private readonly CtrlComplete _CtrlComplete = null;
		/// <summary>
		/// Written to Environment.ExitCode when the user leaves through the Cancel/Done button. It
		/// keeps this initial value unless SetupStepComplete runs, which sets it to 0.
		/// </summary>
		private int _exitCode = 1602;

		public FormMain()
		{
			InitializeComponent();

			// Registered before any of the work below, so errors raised while building the steps
			// can be reported with this form as the owner.
			ErrorManager.GetInstance().ParentWindow = this;

			try
			{
				// Layout stays suspended while the seven steps are created and added, so the form
				// does not relayout after each Add.
				this.SuspendLayout();

				ProvisionManager provisionManager = ProvisionManager.Instance;

				_CtrlStart = new CtrlStart();
				_CtrlAdminUser = new CtrlAdminUser();
				_CtrlDatabaseProps = new CtrlDatabaseProps();
				_CtrlSelectWebApp = new CtrlSelectWebApp();
				_CtrlTimerJobInform = new CtrlTimerJobInform();
				_CtrlSummary = new CtrlSummary();
				_CtrlComplete = new CtrlComplete();

				_CtrlStart.Dock = DockStyle.Fill;
				_CtrlAdminUser.Dock = DockStyle.Fill;
				_CtrlDatabaseProps.Dock = DockStyle.Fill;
				_CtrlSelectWebApp.Dock = DockStyle.Fill;
				_CtrlTimerJobInform.Dock = DockStyle.Fill;
				_CtrlSummary.Dock = DockStyle.Fill;
				_CtrlComplete.Dock = DockStyle.Fill;


				// Every step is added at once and switched with Visible. Because each one is Dock
				// Fill, only the visible step occupies the client area.
				this.Controls.Add(_CtrlStart);
				this.Controls.Add(_CtrlAdminUser);
				this.Controls.Add(_CtrlDatabaseProps);
				this.Controls.Add(_CtrlSelectWebApp);
				this.Controls.Add(_CtrlTimerJobInform);
				this.Controls.Add(_CtrlSummary);
				this.Controls.Add(_CtrlComplete);

				// A new installation starts at the welcome page. Otherwise the wizard jumps
				// straight to the summary, with Back disabled by SetupStepSummary.
				if (provisionManager.IsNew)
				{
					this.SetupStepStart();
				}
				else
				{
					// The timer job details are refreshed and then copied into ProvisionManager
					// through VerifyTimerJobProps, so the summary can show them even though the
					// user never passed step 5.
					_CtrlTimerJobInform.RefreshTimerJobInfo();

					this.VerifyTimerJobProps(); //not required, just populate the timer job props

					this.SetupStepSummary();
				}

				this.ResumeLayout();
				this.Refresh();
			}
			catch (Exception ex)
			{
				// The exception is shown and not rethrown, so the form is still created. The
				// FormClosing hook below is attached either way.
				ErrorManager.GetInstance().ShowError(ex);
			}

			this.FormClosing += new FormClosingEventHandler(FormMain_FormClosing);
		}

		/// <summary>
		/// [EventHandler]
		/// Checking if user is administrator
		/// In SharePoint 2010 server runs under Network Service
		/// account and checking local group with it will result
		/// in exception
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormMain_Load(object sender, EventArgs e)
		{
			// perm works as a two-bit mask: 1 means not a local administrator and 2 means not a
			// farm administrator. For example, failing both checks gives 1 + 2 = 3, which selects
			// the combined message.
			int perm = 0;
			if (!IsUserAdministrator())
			{
				perm++;
			}
			if (!IsFarmAdmin())
			{
				perm = perm + 2;
			}
			if (perm > 0)
			{
				string strError = "";
				switch (perm)
				{
					case 1:
						strError = "You must be a member of the Local Administrators group to run the SharePoint enterprise manager configuration utility. Do you want to continue?";
						break;
					case 2:
						strError = "You must be a member of the SharePoint Farm Administrators group to run the SharePoint enterprise manager configuration utility. Do you want to continue?";
						break;
					case 3:
						strError = "You must be a member of both the Local Administrators group and the SharePoint Farm Administrators group to run the SharePoint enterprise manager configuration utility. Do you want to continue?";
						break;
				}
				// Button2 (No) is the default, so pressing Enter exits. Answering Yes lets the
				// wizard continue without the rights.
				DialogResult prompt = MessageBox.Show(strError, "Permission Error", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
				if (DialogResult.No == prompt)
				{
					Application.Exit();
				}
			}
		}

		/// <summary>
		/// Returns false both when the user is not a farm administrator and when the check throws,
		/// for example if the local farm is unreachable. In the second case a warning appears
		/// first, and FormMain_Load then treats the result as missing rights as well.
		/// </summary>
		public bool IsFarmAdmin()
		{
			bool ret = false;
			try
			{
				SPFarm farm = SPFarm.Local;
				ret = farm.CurrentUserIsAdministrator();
			}
			catch
			{
				//pass thru
				MessageBox.Show(
					"You must be a member of the Farm Administrators group for the SharePoint enterprise manager configuration utility" +
					" to make required changes to the environment. The SharePoint enterprise manager configuration utility cannot determine" +
					" if you have the required privileges. Verify that the local farm is properly configured, currently available, " +
					"and that you have the appropriate permissions to access the database.",
					"SharePoint enterprise manager configuration utility", MessageBoxButtons.OK, MessageBoxIcon.Warning
				);
			}
			return ret;
		}

		/// <summary>
		/// Checks the current Windows identity for the built-in Administrators role. Any exception
		/// gives false after a warning; both catch blocks show the same text apart from the
		/// appended message.
		/// </summary>
		public bool IsUserAdministrator()
		{
			bool ret = false;
			try
			{
				// tests user admin access on server node
				//get the current identity of the user
				WindowsIdentity identity = WindowsIdentity.GetCurrent();
				//Only members of Local Administrators group can run SPEM configurator
				WindowsPrincipal principal = new WindowsPrincipal(identity);
				ret = principal.IsInRole(WindowsBuiltInRole.Administrator);
			}
			catch (UnauthorizedAccessException authEx)
			{
				//pass thru
				MessageBox.Show(
					"You must be a Local Administrator for the SharePoint enterprise manager configuration utility to make required " +
					"changes to the environment. The SharePoint enterprise manager configuration utility cannot determine if you have the " +
					"required privileges. If you continue, the utility may not be able to configure SharePoint enterprise manager successfully.\nError : " + authEx.Message,
					"SharePoint enterprise manager configuration utility", MessageBoxButtons.OK, MessageBoxIcon.Warning
				);
				ret = false;
			}
			catch (Exception ex)
			{
				//pass thru
				MessageBox.Show(
					"You must be a Local Administrator for the SharePoint enterprise manager configuration utility to make required " +
					"changes to the environment. The SharePoint enterprise manager configuration utility cannot determine if you have the " +
					"required privileges. If you continue, the utility may not be able to configure SharePoint enterprise manager successfully.\nError : " + ex.Message,
					"SharePoint enterprise manager configuration utility", MessageBoxButtons.OK, MessageBoxIcon.Warning
				);
				ret = false;
			}
			return ret;
		}

		private void RollbackChanges()
		{
		}

		#region Setup Steps

		/// <summary>
		/// Back is hidden rather than only disabled on the first page.
		/// SetupStepSelectWebApplication makes it visible again.
		/// </summary>
		private void SetupStepStart()
		{
			this.SuspendLayout();

			DisableControls();

			this._CtrlStart.Visible = true;
			this.ButtonPrevious.Visible = false;
			this.ButtonNext.Enabled = true;
			this.ButtonCancel.Enabled = true;

			this.ResumeLayout();
		}

		private void SetupStepAdminUser()
		{
			this.SuspendLayout();

			DisableControls();

			this._CtrlAdminUser.Visible = true;
			this.ButtonPrevious.Enabled = true;
			this.ButtonNext.Enabled = true;
			this.ButtonCancel.Enabled = true;

			// Reads the web application chosen at step 2, so this step depends on that selection.
			// The note is rebuilt on every entry, so it follows a changed selection after going
			// Back.
			this._CtrlAdminUser.NoteLabel = "This user must have Read access to the Web Application, " + _CtrlSelectWebApp.GetSelectedWebApplication().Name + ", where SharePoint enterprise manager is located.";

			this.ResumeLayout();
		}

		private void SetupStepDatabaseProps()
		{
			this.SuspendLayout();

			DisableControls();

			this._CtrlDatabaseProps.Visible = true;
			this.ButtonPrevious.Enabled = true;
			this.ButtonNext.Enabled = true;
			this.ButtonCancel.Enabled = true;

			this.ResumeLayout();
		}

		private void SetupStepSelectWebApplication()
		{
			this.SuspendLayout();

			DisableControls();

			this._CtrlSelectWebApp.Visible = true;
			this._CtrlSelectWebApp.Focus();
			// Restores the visibility that SetupStepStart removed. The later steps only toggle
			// Enabled and rely on this.
			this.ButtonPrevious.Visible = this.ButtonPrevious.Enabled = true;
			this.ButtonNext.Enabled = true;
			this.ButtonCancel.Enabled = true;

			this.ResumeLayout();
		}

		private void SetupStepTimerJobInform()
		{
			this.SuspendLayout();

			DisableControls();

			this.ResumeLayout();
			this.SuspendLayout();

			this._CtrlTimerJobInform.Visible = true;

			this.ResumeLayout();

			this.ButtonPrevious.Enabled = true;
			this.ButtonNext.Enabled = true;
			// Resets the caption because SetupStepSummary changes it to "Finish", and Back from
			// the summary returns here.
			this.ButtonNext.Text = BUTTON_NEXT_LABEL;
			this.ButtonCancel.Enabled = true;

			// Timer job information is reloaded every time this page is entered, including when
			// the user comes back from the summary.
			this._CtrlTimerJobInform.RefreshTimerJobInfo();

			this.ResumeLayout();
		}

		private void SetupStepSummary()
		{
			this.SuspendLayout();

			DisableControls();

			this._CtrlSummary.ShowSummary();
			this._CtrlSummary.Visible = true;

			// Back is allowed only on new installations, because for an existing one the summary
			// is the first page. Setting the caption to Finish makes ButtonNext_Click start
			// provisioning instead of moving to another step.
			this.ButtonPrevious.Enabled = ProvisionManager.Instance.IsNew;
			this.ButtonNext.Enabled = true;
			this.ButtonNext.Text = BUTTON_FINISH_LABEL;
			this.ButtonCancel.Enabled = true;

			this.ResumeLayout();
		}

		private void SetupStepComplete()
		{
			// Reaching this step is the only place that marks the run as successful for the exit
			// code.
			_exitCode = 0;

			this.SuspendLayout();

			DisableControls();

			this._CtrlComplete.ShowSummary();
			this._CtrlComplete.Visible = true;

			// Only Cancel is left, relabelled Done. ButtonCancel_Click uses that caption to
			// optionally open the console and then exit.
			this.ButtonPrevious.Visible = false;
			this.ButtonNext.Visible = false;
			this.ButtonCancel.Enabled = true;
			this.ButtonCancel.Text = BUTTON_DONE_LABEL;

			this.ResumeLayout();
		}

		#endregion




		#region Event Handlers
		protected void FormMain_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		private void ButtonCancel_Click(object sender, EventArgs e)
		{
			bool exit = true;

			// The caption picks the behaviour. "Cancel" asks for confirmation and stays open on
			// No; "Done" may launch the console URL. In either case the process exits with
			// _exitCode unless the user answered No.
			if (ButtonCancel.Text.Equals(BUTTON_CANCEL_LABEL))
			{
				string msg = "Are you sure you want to cancel the Configuration Wizard?";

				DialogResult diagResult = MessageBox.Show(msg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (diagResult == DialogResult.No)
				{
					exit = false;
				}
			}
			else if (ButtonCancel.Text.Equals(BUTTON_DONE_LABEL))
			{
				if (_CtrlComplete.isLaunchConsole)
				{
					System.Diagnostics.Process.Start(ProvisionManager.Instance.SPEMApplicationUrl);
				}
			}

			if (exit)
			{
				Environment.ExitCode = _exitCode;
				Application.Exit();
			}
		}

		private void ButtonNext_Click(object sender, EventArgs e)
		{
			try
			{
				// Steps 1 to 6 advance only when the step's Verify helper returns true. Otherwise
				// CurrentStep is left unchanged and the user stays on the same page, having seen
				// the helper's message. For a non-new installation this branch does nothing.
				if (ButtonNext.Text == BUTTON_NEXT_LABEL)
				{
					if (ProvisionManager.Instance.IsNew)
					{
						if (ProvisionManager.Instance.CurrentStep == 1)
						{
							SetupStepSelectWebApplication();
							ProvisionManager.Instance.CurrentStep = 2;
						}
						else if (ProvisionManager.Instance.CurrentStep == 2)
						{
							if (VerifyWebAppProps())
							{
								SetupStepAdminUser();
								ProvisionManager.Instance.CurrentStep = 3;
							}
						}
						else if (ProvisionManager.Instance.CurrentStep == 3)
						{
							if (VerifyAdminUserProps())
							{
								SetupStepDatabaseProps();
								ProvisionManager.Instance.CurrentStep = 4;
							}
						}
						else if (ProvisionManager.Instance.CurrentStep == 4)
						{
							if (VerifyDatabaseProps())
							{
								// A wait cursor covers the step change, because
								// SetupStepTimerJobInform reloads the timer job information.
								this.Cursor = Cursors.WaitCursor;

								this.SetupStepTimerJobInform();
								ProvisionManager.Instance.CurrentStep = 5;
								this.Cursor = Cursors.Default;
							}
						}
						else if (ProvisionManager.Instance.CurrentStep == 5)
						{
							if (VerifyTimerJobProps())
							{
								SetupStepSummary();
								ProvisionManager.Instance.CurrentStep = 6;
							}
						}
						else if (ProvisionManager.Instance.CurrentStep == 6)
						{
							SetupStepComplete();
							ProvisionManager.Instance.CurrentStep = 7;
						}
					}
				}
				else if (ButtonNext.Text == BUTTON_FINISH_LABEL)
				{
					// All buttons are disabled before RunWorkerAsync, so a second click cannot
					// start the worker while it is busy, which would throw. The marquee panel
					// shows activity until RunWorkerCompleted hides it and restores the cursor.
					this.Cursor = Cursors.WaitCursor;

					ButtonPrevious.Enabled = false;
					ButtonNext.Enabled = false;
					ButtonCancel.Enabled = false;
					PanelProgress.Visible = true;

					BackgroundWorkerMain.RunWorkerAsync();
				}
			}
			catch (Exception ex)
			{
				ErrorManager.GetInstance().ShowError(ex);
			}
		}


		/// <summary>
		/// Mirrors the Next sequence in reverse, without validation. On step 1 or for a non-new
		/// installation it does nothing.
		/// </summary>
		private void ButtonPrevious_Click(object sender, EventArgs e)
		{
			if (ProvisionManager.Instance.IsNew)
			{
				if (ProvisionManager.Instance.CurrentStep == 2)
				{
					SetupStepStart();
					ProvisionManager.Instance.CurrentStep = 1;
				}
				else if (ProvisionManager.Instance.CurrentStep == 3)
				{
					SetupStepSelectWebApplication();
					ProvisionManager.Instance.CurrentStep = 2;
				}
				else if (ProvisionManager.Instance.CurrentStep == 4)
				{
					SetupStepAdminUser();
					ProvisionManager.Instance.CurrentStep = 3;
				}
				else if (ProvisionManager.Instance.CurrentStep == 5)
				{
					SetupStepDatabaseProps();
					ProvisionManager.Instance.CurrentStep = 4;
				}
				else if (ProvisionManager.Instance.CurrentStep == 6)
				{
					SetupStepTimerJobInform();
					ProvisionManager.Instance.CurrentStep = 5;
				}
			}
		}

		#region Background Worker
		private void BackgroundWorkerMain_DoWork(Object sender, DoWorkEventArgs e)
		{
			// Runs on a worker thread, so it must not touch form controls. The completion handler
			// judges success only by ErrorManager.HasErrors, so failures are expected to be
			// recorded there.
			ProvisionManager.Instance.Provision();
		}

		private void BackgroundWorkerMain_ProgressChanged(Object sender, ProgressChangedEventArgs e)
		{
		}

		/// <summary>
		/// Runs back on the UI thread. With errors, the list is cleared and the summary shown again
		/// so Finish can be retried; without errors, the completion page is shown.
		/// </summary>
		private void BackgroundWorkerMain_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
		{
			PanelProgress.Visible = false;
			if (ErrorManager.GetInstance().HasErrors)
			{
				ErrorManager.GetInstance().ClearErrors();
				SetupStepSummary();
			}
			else
			{
				SetupStepComplete();
			}
			Cursor = Cursors.Default;
		}
		#endregion

		#endregion 
		#region Helper Functions
		/// <summary>
		/// Hides every step and disables all three buttons. It leaves button visibility and
		/// captions alone, so each SetupStep method must set those itself.
		/// </summary>
		private void DisableControls()
		{
			this.ButtonPrevious.Enabled = false;
			this.ButtonNext.Enabled = false;
			this.ButtonCancel.Enabled = false;
			this._CtrlStart.Visible = false;
			this._CtrlAdminUser.Visible = false;
			this._CtrlDatabaseProps.Visible = false;
			this._CtrlSelectWebApp.Visible = false;
			this._CtrlTimerJobInform.Visible = false;
			this._CtrlSummary.Visible = false;
			this._CtrlComplete.Visible = false;
		}


		/// <summary>
		/// The typed account is stored in ProvisionManager before validation, so it is kept even if
		/// the checks fail. Program.NoValidation skips all checks. An empty name shows a message.
		/// An unknown name, meaning GetMember returned null, shows a message and clears the stored
		/// value.
		/// </summary>
		private bool VerifyAdminUserProps()
		{
			bool bRet = false;

			ProvisionManager.Instance.SPEMAdminUser = _CtrlAdminUser.TextSPEMAdminUser.Text;

			if (Program.NoValidation)
			{
				bRet = true;
			}
			else
			{

				if (string.IsNullOrEmpty(ProvisionManager.Instance.SPEMAdminUser))
				{
					string msg = "Please provide a valid user account.";
					System.Windows.Forms.MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
					bRet = false;
				}
				else
				{
					Security.SecurityMember mbr = Security.SecurityManager.GetMember(ProvisionManager.Instance.SPEMAdminUser, false);
					if (mbr == null)
					{
						string msg = ProvisionManager.Instance.SPEMAdminUser + " user is not found. Please provide a valid user account.";
						System.Windows.Forms.MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
						ProvisionManager.Instance.SPEMAdminUser = "";
						bRet = false;
					}
					else
					{
						bRet = true;
					}
				}
			}

			return bRet;
		}


		/// <summary>
		/// All four database fields are stored first. Validation is then delegated to
		/// ProvisionManager.VerifyDatabaseProps unless Program.NoValidation is set.
		/// </summary>
		private bool VerifyDatabaseProps()
		{
			bool bRet = false;

			ProvisionManager.Instance.SPEMDatabaseServer = _CtrlDatabaseProps.TextDatabaseServer.Text;
			ProvisionManager.Instance.SPEMDatabaseName = _CtrlDatabaseProps.TextDatabaseName.Text;
			ProvisionManager.Instance.SPEMDatabaseSqlUserName = _CtrlDatabaseProps.TextDBUserName.Text;
			ProvisionManager.Instance.SPEMDatabaseSqlPassword = _CtrlDatabaseProps.TextDBPassword.Text;

			if (Program.NoValidation)
			{
				bRet = true;
			}
			else
			{
				bRet = ProvisionManager.Instance.VerifyDatabaseProps();
			}

			return bRet;
		}


		/// <summary>
		/// Unlike the other Verify helpers, this one has no Program.NoValidation bypass, so the web
		/// application check always runs.
		/// </summary>
		private bool VerifyWebAppProps()
		{
			ProvisionManager.Instance.SelectedWebApplication = _CtrlSelectWebApp.GetSelectedWebApplication();
			return ProvisionManager.Instance.VerifyWebAppProps();
		}

		/// <summary>
		/// Only copies the timer job choice and server name into ProvisionManager and returns true,
		/// so step 5 never blocks. The constructor uses it on existing installations just to fill
		/// these values.
		/// </summary>
		private bool VerifyTimerJobProps()
		{
			ProvisionManager.Instance.TimerJobAction = _CtrlTimerJobInform.TimerJobAction;
			ProvisionManager.Instance.InstalledOnServerName = _CtrlTimerJobInform.InstalledOnServerName;

			return true;
		}
		#endregion
	}
}
