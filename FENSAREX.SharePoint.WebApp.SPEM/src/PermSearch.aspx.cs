/*
 * Runs a search for a permission level name across the sites picked in a tree, and keeps the
 * input, options and results in a session object so they survive postbacks, redirects and exports.
 * BasePageLoad gets or creates that object through GetSessionData, then shows the report, error or
 * input panel depending on its Completed and HasError flags. The run button validates the input
 * and hands the search to DoLongRunningOperation as a lambda that writes the outcome back to
 * session. Menu exports and export-only requests turn the bound grid into a report, and the
 * schedule popup fills the scheduler control before a schedule is saved.
 */
using System;

using Microsoft.SharePoint;

using DevExpress.Web.ASPxEditors;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Data.Schedule;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
	public partial class PermSearch : FeatureBasePage
	{
		#region DelegateDeclarations
		#endregion

		#region PrivateMemberVariables
		/// <summary>
		/// Set at the start of every BasePageLoad, so SessionDataObject is null before the load
		/// step and must not be read earlier in the page cycle.
		/// </summary>
		private FENSAREX.SharePoint.WebApp.SPEM.Session.PermSearchData propSessionDataObject = null;
		#endregion

		#region Constructors
		public PermSearch()
			: base(true, true, false)
		{
		}
		#endregion

		#region Destructors
		#endregion

		#region Enumerations
		#endregion

		#region Properties
		public override string FeatureKey
		{
			get { return "PermSearch"; }
		}

		protected internal FENSAREX.SharePoint.WebApp.SPEM.Session.PermSearchData SessionDataObject
		{
			get { return this.propSessionDataObject; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// On a postback only the grid is rebound, and only for a completed search, so the grid
		/// gets its data source back for actions such as paging or exporting.
		/// </summary>
		public override void BasePageLoad()
		{
			this.propSessionDataObject = this.GetSessionData();

			if (!this.IsPostBack)
			{
				// Completed is tested before HasError, so a completed search shows its report even
				// if HasError is also set.
				if (this.SessionDataObject.Completed)
				{
					this.LoadResults();

					this.DxLabelReportTime.Text = this.SessionDataObject.ProcessTimeStartDisplay;
					this.DxLabelProcessTime.Text = this.SessionDataObject.ProcessTimeDisplay;

					this.DxLabelErrorMessage.Text = "";
					this.PanelError.Visible = false;
					this.PanelInput.Visible = false;
					this.PanelReport.Visible = true;
				}
				else if (this.SessionDataObject.HasError)
				{
					this.ShowErrorPanel();
				}
				else
				{
					// A search that is neither completed nor failed, such as a new one, shows only
					// the input panel.
					this.DxLabelErrorMessage.Text = "";
					this.PanelError.Visible = false;
					this.PanelInput.Visible = true;
					this.PanelReport.Visible = false;
				}
			}
			else
			{
				if (this.SessionDataObject.Completed)
				{
					this.LoadResults();
				}
			}

			// The export runs last so the grid has been bound by LoadResults, and for export-only
			// requests GetSessionData has already run the search again.
			if (this.ExportOnly)
			{
				this.ExportReport(this.ExportFormat);
			}
		}

		/// <summary>
		/// Returns the stored PermSearchData, or saves and returns a new empty one when nothing is
		/// stored, the stored value is of another type, or reading fails. The only exception passed
		/// on is a failed export re-run.
		/// </summary>
		private FENSAREX.SharePoint.WebApp.SPEM.Session.PermSearchData GetSessionData()
		{
			FENSAREX.SharePoint.WebApp.SPEM.Session.PermSearchData result = null;

			try
			{
				object tempOjbect = this.GetSessionState();

				if (tempOjbect == null)
				{
					result = new FENSAREX.SharePoint.WebApp.SPEM.Session.PermSearchData();
					this.SaveSessionState(result);
				}
				else if (tempOjbect is FENSAREX.SharePoint.WebApp.SPEM.Session.PermSearchData)
				{
					result = (FENSAREX.SharePoint.WebApp.SPEM.Session.PermSearchData)tempOjbect;

					// Must be a report export back to export the object
					if (this.ExportOnly)
					{
						// For an export request the stored list is emptied and the options are
						// restored before Process runs, so the search starts again from the saved
						// input.
						result.CurrentDataList.Clear();
						result.ProcessOptions.RestoreToPreProcessingState();
						result.Process(this.CurrentUserFeature, this.CurrentAppManager);
					}
				}
				else
				{
					result = new FENSAREX.SharePoint.WebApp.SPEM.Session.PermSearchData();
					this.SaveSessionState(result);
				}
			}
			catch
			{
				// A failed export re-run is passed on so the stored search stays in session.
				if (this.ExportOnly && result != null)
				{
					throw;
				}
				// Any other failure, including one while reading the session, drops the stored
				// state in favour of a new empty search.
				result = new FENSAREX.SharePoint.WebApp.SPEM.Session.PermSearchData();
				this.SaveSessionState(result);
			}
			return result;
		}

		/// <summary>
		/// Called from the popup callback. Defaults come from the feature title, so a title "Perm
		/// Search" gives the schedule name "Perm Search - Schedule", and the destination is the
		/// host web user's email.
		/// </summary>
		private void InitScheduleProps()
		{
			this.CtrlFeatureSchedulerMain.HeaderText = this.CurrentUserFeature.Title;
			this.CtrlFeatureSchedulerMain.OwnerLogin = this.CurrentUser.Login;
			this.CtrlFeatureSchedulerMain.FeatureTitle = this.CurrentUserFeature.Title;
			this.CtrlFeatureSchedulerMain.ScheduleName = String.Format("{0} - Schedule", this.CurrentUserFeature.Title);
			this.CtrlFeatureSchedulerMain.ScheduleDescription = "";
			this.CtrlFeatureSchedulerMain.Destination = this.CurrentAppManager.HostWeb.CurrentUser.Email;
			this.CtrlFeatureSchedulerMain.IsDestinationEmail = true;
			this.CtrlFeatureSchedulerMain.LoadSchedules();
		}

		private void LoadResults()
		{
			// The page size comes from the user's profile, the value saved on the Profile page.
			this.DxGridViewResults.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;

			this.DxGridViewResults.SettingsText.Title = "SharePoint Permission Level Search (" + this.SessionDataObject.RoleName + ")";
			this.DxGridViewResults.KeyFieldName = "SiteGuid";
			this.DxGridViewResults.DataSource = this.SessionDataObject.CurrentDataList;
			this.DxGridViewResults.DataBind();
		}

		/// <summary>
		/// The error and input panels are shown together, and LoadDefaultValues refills the role
		/// name so the user can correct it and run again.
		/// </summary>
		private void ShowErrorPanel()
		{
			this.DxLabelReportTime.Text = "";
			this.DxLabelProcessTime.Text = "";
			// If reading the exception message throws, for example because no exception is stored,
			// the label keeps its earlier text.
			try { this.DxLabelErrorMessage.Text = this.SessionDataObject.CurrentException.Message; }
			catch { }
			// A search that exceeded the record limit gets its own header, while every other
			// failure gets a general one.
			if (this.SessionDataObject.MaxRecordCountExceeded == true)
			{
				this.DxRoundPanelError.HeaderText = "Search: Too many results";
			}
			else
			{
				this.DxRoundPanelError.HeaderText = "Search Error";
			}
			this.LoadDefaultValues();
			this.PanelError.Visible = true;
			this.PanelInput.Visible = true;
			this.PanelReport.Visible = false;
		}

		private void LoadDefaultValues()
		{
			this.DxTextRoleName.SetTextBoxValue(this.SessionDataObject.RoleName);
		}

		/// <summary>
		/// All four known formats go through the same report generator, and any other value throws.
		/// </summary>
		private void ExportReport(ReportExportFormat exportFormat)
		{
			switch (exportFormat)
			{
				case ReportExportFormat.CSV:
				case ReportExportFormat.PDF:
				case ReportExportFormat.RTF:
				case ReportExportFormat.XLS:
					this.ExportXtraReport(exportFormat);
					break;
				default:
					throw new NotImplementedException(String.Format("Unknown export format '{0}'", exportFormat.ToString()));
			}
		}

		/// <summary>
		/// The report is built from the grid, so the grid must already be bound. The header adds
		/// the role name and scope, and the two icon columns are left out.
		/// </summary>
		private void ExportXtraReport(ReportExportFormat exportFormat)
		{
			FENSAREX.SharePoint.WebApp.SPEM.XtraReports.XtraReportGenerator reportGenerator = new FENSAREX.SharePoint.WebApp.SPEM.XtraReports.XtraReportGenerator(this.DxGridViewResults, exportFormat, this.CurrentUserFeature.Title, String.Empty);
			reportGenerator.CenterHeaderData.Add("Permission Level Name:", this.SessionDataObject.RoleName);
			reportGenerator.CenterHeaderData.Add("Scope:", this.SessionDataObject.ProcessOptions.GetSiteScopeTextElement());
			reportGenerator.HiddenGridViewColumnNames.Add("SiteIconUrl");
			reportGenerator.HiddenGridViewColumnNames.Add("IconUrl");
			reportGenerator.Generate();
		}
		#endregion

		#region Events
		#region Page_Events
		#endregion

		#region Control Events
		/// <summary>
		/// The input is copied into the session object before it is checked, so the typed name is
		/// kept when validation fails.
		/// </summary>
		protected void DxButtonRun_Click(object sender, EventArgs e)
		{
			this.DxLabelRoleNameError.Text = "";
			this.DxLabelSitesError.Text = "";

			this.SessionDataObject.RoleName = this.DxTextRoleName.Text;
			this.SessionDataObject.ProcessOptions = this.DxTreeViewMain.GetProcessOptions();

			// Fault validation
			if (this.SessionDataObject.RoleName.Length == 0)
			{
				this.DxLabelRoleNameError.Text = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.PermSearch.PermissionLevelNoInputErrorMessage;
				this.DxTreeViewMain.ResetTreeView();
			}
			else if (this.SessionDataObject.ProcessOptions.HasItems == false)
			{
				this.DxLabelSitesError.Text = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.Global.ReportObjectSelectionErrorMessage;
				this.DxTreeViewMain.ResetTreeView();
			}
			else
			{
				this.SessionDataObject.ProcessLeadingHtml = FENSAREX.SharePoint.Core.SPEM.Common.GetGeneralRequestIsBeingProcessedMessage(this.CurrentUserFeature.Title);

				// Every exception is caught and stored with HasError set, so the next load shows
				// the error panel instead of losing the failure.
				Action longProcessAction = () =>
				{
					try
					{
						this.SessionDataObject.Process(this.CurrentUserFeature, this.CurrentAppManager);
						// Saving after Process makes the completed results available when the page
						// loads again.
						this.SaveSessionState(this.SessionDataObject);
					}
					catch (Exception ex)
					{
						this.SessionDataObject.CurrentException = ex;
						this.SessionDataObject.HasError = true;
						this.SaveSessionState(this.SessionDataObject);
					}
				};

				this.DoLongRunningOperation(this.SessionDataObject.ProcessLeadingHtml, this.SessionDataObject.ProcessTrailingHtml, this.CurrentUserFeature.Url, true, longProcessAction);
			}
		}

		/// <summary>
		/// Clearing the session means a later visit to this page starts with an empty search.
		/// </summary>
		protected void DxButtonCancel_Click(object sender, EventArgs e)
		{
			this.ClearSessionState();
			this.RedirectToUrl("Default.aspx");
		}

		protected void DxMenuMain_ItemClick(object source, DevExpress.Web.ASPxMenu.MenuItemEventArgs e)
		{
			string itemName = e.Item.Name;

			// "New" clears the session and reloads the feature page, which then shows the input
			// panel.
			if (itemName.Equals("New"))
			{
				this.ClearSessionState();
				Response.Redirect(this.CurrentUserFeature.Url);
			}
			else if (itemName.Equals("Cancel"))
			{
				this.ClearSessionState();
				this.RedirectToUrl("Default.aspx");
			}
			else if (itemName.StartsWith("Export"))
			{
				ReportExportFormat reportExportFormat;

				// The item name maps to a format, so "ExportPDF" gives PDF, and any other name
				// that starts with "Export" throws.
				switch (itemName)
				{
					case "ExportCSV":
						reportExportFormat = ReportExportFormat.CSV;
						break;
					case "ExportPDF":
						reportExportFormat = ReportExportFormat.PDF;
						break;
					case "ExportRTF":
						reportExportFormat = ReportExportFormat.RTF;
						break;
					case "ExportXLS":
						reportExportFormat = ReportExportFormat.XLS;
						break;
					default:
						throw new NotImplementedException();
				}

				this.ExportReport(reportExportFormat);
			}
		}

		/// <summary>
		/// The scheduler is filled each time the popup calls back, so it always shows the current
		/// user's and feature's details.
		/// </summary>
		protected void DxPopupWindowSchedule_WindowCallback(object source, DevExpress.Web.ASPxPopupControl.PopupWindowCallbackArgs e)
		{
			this.InitScheduleProps();
		}

		protected void DxButtonScheduleSave_Click(object sender, EventArgs e)
		{
			// Save the current session
			int reportSessionId = Process.CreateScheduleSessionFromExistingSession(this.CurrentUser.Login);

			// create the schedule and save it
			ScheduleBase schedule = this.CtrlFeatureSchedulerMain.GetSchedule();
			ExtendedFeatureSchedule scheduleData = new ExtendedFeatureSchedule();
			scheduleData.DestinationAddress = this.CtrlFeatureSchedulerMain.Destination;
			scheduleData.FeatureId = this.CurrentUserFeature.FeatureID;
			scheduleData.Owner = this.CurrentUser.Login;
			scheduleData.ReportSessionId = reportSessionId;
			scheduleData.Schedule = schedule;
			// The scheduler's email flag chooses between email delivery and delivery to a document
			// library.
			if (this.CtrlFeatureSchedulerMain.IsDestinationEmail == true)
			{
				scheduleData.DestinationType = FeatureScheduleDestinationType.Email;
			}
			else
			{
				scheduleData.DestinationType = FeatureScheduleDestinationType.DocumentLibrary;
			}
			Process.SaveFeatureSchedule(scheduleData);

			// hide the form
			this.DxPopupWindowSchedule.ShowOnPageLoad = false;
		}
		#endregion

		#region Control Methods
		#endregion
		#endregion
	}
}
