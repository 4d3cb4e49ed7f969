/*
 * Runs a search built from a login, display name and email against a site selection, shows the
 * matches in a grid, and offers export and scheduled delivery. A UserSearchData object kept in
 * session state carries the inputs, options, result list and error state between requests. Each
 * load fetches or creates that object first, then picks the error, input or report panel. The Run
 * button validates the input, processes inside DoLongRunningOperation and saves the outcome back
 * to session. An export request reprocesses the last search and renders the bound grid through
 * XtraReportGenerator.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxPopupControl;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM;
using FENSAREX.SharePoint.WebApp.SPEM.Session;
using FENSAREX.SharePoint.WebApp.SPEM.Controls;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.WebApp.SPEM.Assets;
using FENSAREX.SharePoint.WebApp.SPEM.XtraReports;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
	public partial class UserSearch : FeatureBasePage
	{
		/// <summary>
		/// Assigned only in BasePageLoad from GetSessionData. Members use it without a null check,
		/// so they depend on that assignment having happened first.
		/// </summary>
		protected internal UserSearchData SessionDataObject { get { return propSessionDataObject; } }
		private UserSearchData propSessionDataObject;

		public override String FeatureKey
		{
			get { return "UserSearch"; }
		}

		public UserSearch()
			: base(true, true, false)
		{
		}

		public override void BasePageLoad()
		{
			// Must come first, because every branch below and every event handler reads
			// SessionDataObject.
			propSessionDataObject = GetSessionData();

			// On a first request the panels follow the session state. A completed search shows the
			// report, a stored error shows the error panel with the inputs, and anything else
			// shows an empty input form.
			if (!IsPostBack)
			{
				if (SessionDataObject.Completed)
				{
					LoadResults();

					DxLabelReportTime.Text = SessionDataObject.ProcessTimeStartDisplay;
					DxLabelProcessTime.Text = SessionDataObject.ProcessTimeDisplay;
					DxLabelErrorMessage.Text = "";

					PanelError.Visible = false;
					PanelInput.Visible = false;
					PanelReport.Visible = true;
				}
				else if (SessionDataObject.HasError)
				{
					ShowErrorPanel();
				}
				else
				{
					DxLabelReportTime.Text = "";
					DxLabelProcessTime.Text = "";
					DxLabelErrorMessage.Text = "";
					PanelError.Visible = false;
					PanelInput.Visible = true;
					PanelReport.Visible = false;
				}
			}
			else
			{
				// On postback only the grid is rebound, and only when results exist, so the grid
				// has its data source on this request too; panel visibility is left unchanged.
				if (SessionDataObject.Completed)
				{
					LoadResults();
				}
			}

			// Runs after the grid is bound, because ExportXtraReport builds its output from
			// DxGridViewResults.
			if (ExportOnly)
				ExportReport(ExportFormat);
		}

		/// <summary>
		/// Returns the session's UserSearchData, replacing a missing or wrong-typed entry with a
		/// new object that is saved immediately.
		/// </summary>
		private UserSearchData GetSessionData()
		{
			try
			{
				UserSearchData eDataObject = null;
				var eSessionState = GetSessionState();

				if (eSessionState == null)
				{
					eDataObject = new UserSearchData();
					SaveSessionState(eDataObject);
				}
				else
				{
					if (eSessionState is UserSearchData)
					{
						eDataObject = (UserSearchData)eSessionState;

						if (ExportOnly)
						{
							// Export requested, reprocess the data from the last process
							eDataObject.CurrentDataList.Clear();
							// Clearing the list and resetting the options before Process makes the
							// rerun start from the same state as the original run.
							eDataObject.ProcessOptions.RestoreToPreProcessingState();
							eDataObject.Process(CurrentUserFeature, CurrentAppManager);
						}
					}
					else
					{
						// Create a new object
						eDataObject = new UserSearchData();
						SaveSessionState(eDataObject);
					}
				}

				return eDataObject;
			}
			catch 
			{
				// During an export the exception is rethrown rather than hidden. On a normal load
				// any failure discards the stored search and starts over with a fresh saved
				// object.
				if (ExportOnly)
				{
					throw;
				}

				var eData = new UserSearchData();
				SaveSessionState(eData);
				return eData;
			}
		}

		#region Schedule Email Methods

		/// <summary>
		/// Prefills the scheduler with the feature title, the current user as owner and the host
		/// web user's email as the destination, then loads existing schedules. It is called from
		/// the popup's window callback.
		/// </summary>
		private void InitScheduleProps()
		{
			CtrlFeatureSchedulerMain.HeaderText = CurrentUserFeature.Title;
			CtrlFeatureSchedulerMain.OwnerLogin = CurrentUser.Login;
			CtrlFeatureSchedulerMain.FeatureTitle = CurrentUserFeature.Title;
			CtrlFeatureSchedulerMain.ScheduleName = String.Format("{0} - Schedule", CurrentUserFeature.Title);
			CtrlFeatureSchedulerMain.ScheduleDescription = "";
			CtrlFeatureSchedulerMain.Destination = CurrentAppManager.HostWeb.CurrentUser.Email;
			CtrlFeatureSchedulerMain.IsDestinationEmail = true;
			CtrlFeatureSchedulerMain.LoadSchedules();
		}

		#endregion Schedule Email Methods

		#region Data Loading Methods

		/// <summary>
		/// Binds the session result list to the grid, keyed on SiteGuid, using the user's page
		/// size, and puts the row count in the title. For example, 1234 rows gives "User Search
		/// (1,234)" with N0 under a culture that groups with commas.
		/// </summary>
		private void LoadResults()
		{
			DxGridViewResults.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
			DxGridViewResults.KeyFieldName = "SiteGuid";
			DxGridViewResults.DataSource = SessionDataObject.CurrentDataList;
			DxGridViewResults.DataBind();
			
			try
			{
				DxGridViewResults.SettingsText.Title = "User Search (" + SessionDataObject.CurrentDataList.Count.ToString("N0") + ")";
			}
			catch
			{
				DxGridViewResults.SettingsText.Title = "User Search (Error)";
			}
		}

		#endregion Data Loading Methods

		#region Methods

		/// <summary>
		/// Shows the stored error with the input form still visible and refilled, so the criteria
		/// can be corrected and run again. The header tells the too-many-results case apart from
		/// other errors.
		/// </summary>
		private void ShowErrorPanel()
		{
			DxLabelReportTime.Text = "";
			DxLabelProcessTime.Text = "";

			try
			{
				// If no exception object was stored, the empty catch leaves the message label as
				// it is.
				DxLabelErrorMessage.Text = SessionDataObject.CurrentException.Message;
			}
			catch
			{ }

			if (SessionDataObject.MaxRecordCountExceeded)
				DxRoundPanelError.HeaderText = "Search: Too many results";
			else
				DxRoundPanelError.HeaderText = "Search Error";

			LoadDefaultValues();
			PanelError.Visible = true;
			PanelInput.Visible = true;
			PanelReport.Visible = false;
		}

		private void LoadDefaultValues()
		{
			DxTextLoginName.SetTextBoxValue(SessionDataObject.AccountLogin);
			DxTextDisplayName.SetTextBoxValue(SessionDataObject.AccountName);
			DxTextEmailAddress.SetTextBoxValue(SessionDataObject.AccountEmail);
		}

		private void ExportReport(ReportExportFormat exportFormat)
		{
			// Only CSV, PDF, RTF and XLS are accepted; any other value throws
			// NotImplementedException.
			if (exportFormat == ReportExportFormat.CSV || exportFormat == ReportExportFormat.PDF 
				|| exportFormat == ReportExportFormat.RTF || exportFormat == ReportExportFormat.XLS)
			{
				ExportXtraReport(exportFormat);
			}
			else
			{
				throw new NotImplementedException(String.Format("Unknown export format '{0}'", exportFormat.ToString()));
			}
		}

		private void ExportXtraReport(ReportExportFormat exportFormat)
		{
			// The report header lists the three search criteria and the site scope, and the two
			// icon URL columns are left out of the output.
			var eReportGenerator = new XtraReportGenerator(DxGridViewResults, exportFormat, CurrentUserFeature.Title, String.Empty);

			eReportGenerator.CenterHeaderData.Add("User Login:", XtraReportGenerator.GetStringHeaderElement(SessionDataObject.AccountLogin));
			eReportGenerator.CenterHeaderData.Add("Display Name:", XtraReportGenerator.GetStringHeaderElement(SessionDataObject.AccountName));
			eReportGenerator.CenterHeaderData.Add("Email Address:", XtraReportGenerator.GetStringHeaderElement(SessionDataObject.AccountEmail));
			eReportGenerator.CenterHeaderData.Add("Scope:", SessionDataObject.ProcessOptions.GetSiteScopeTextElement());
			eReportGenerator.HiddenGridViewColumnNames.Add("IconUrl");
			eReportGenerator.HiddenGridViewColumnNames.Add("SiteIconUrl");

			eReportGenerator.Generate();
		}
		#endregion Methods

		#region Event Handlers

		/// <summary>
		/// Both error labels are cleared first so messages from a previous attempt do not linger.
		/// </summary>
		protected void DxButtonRun_Click(object sender, EventArgs e)
		{
			DxLabelSearchPropertiesError.Text = "";
			DxLabelSitesError.Text = "";

			SessionDataObject.AccountLogin = DxTextLoginName.Text;
			SessionDataObject.AccountName = DxTextDisplayName.Text;
			SessionDataObject.AccountEmail = DxTextEmailAddress.Text;
			SessionDataObject.ProcessOptions = DxTreeViewMain.GetProcessOptions();

			// At least one of login, display name or email must be non-empty, and the site
			// selection must have items. Each failed check shows its message, resets the tree view
			// and returns without processing.
			if (SessionDataObject.AccountLogin.Length == 0
				&& SessionDataObject.AccountName.Length == 0 && SessionDataObject.AccountEmail.Length == 0)
			{
				DxLabelSearchPropertiesError.Text = Assets.Resources.UserSearch.SearchCriteriaNoInputErrorMessage;
				DxTreeViewMain.ResetTreeView();
				return;
			}

			else if (!SessionDataObject.ProcessOptions.HasItems)
			{
				DxLabelSitesError.Text = Assets.Resources.Global.ReportObjectSelectionErrorMessage;
				DxTreeViewMain.ResetTreeView();
				return;
			}

			SessionDataObject.ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(CurrentUserFeature.Title);
			// The outcome is saved to session on success and on failure alike. BasePageLoad's
			// Completed and HasError checks read this stored state to choose between the report
			// and the error panel.
			DoLongRunningOperation(SessionDataObject.ProcessLeadingHtml, SessionDataObject.ProcessTrailingHtml,
				CurrentUserFeature.Url, true, new Action(() =>
				{
					try
					{
						SessionDataObject.Process(CurrentUserFeature, CurrentAppManager);
						SaveSessionState(SessionDataObject);
					}
					catch (Exception ex)
					{
						SessionDataObject.CurrentException = ex;
						SessionDataObject.HasError = true;
						SaveSessionState(SessionDataObject);
					}
				}));
		}

		protected void DxButtonCancel_Click(object sender, EventArgs e)
		{
			ClearSessionState();
			RedirectToUrl("Default.aspx");
		}

		protected void DxMenuMain_ItemClick(object source, DevExpress.Web.ASPxMenu.MenuItemEventArgs e)
		{
			// "New" clears the session and reloads this feature's page empty, while "Cancel"
			// clears it and goes to Default.aspx. Any other item must be one of the four export
			// names, or NotImplementedException is thrown.
			if (e.Item.Name.Equals("New"))
			{
				ClearSessionState();
				Response.Redirect(CurrentUserFeature.Url);
			}
			else if (e.Item.Name.Equals("Cancel"))
			{
				ClearSessionState();
				RedirectToUrl("Default.aspx");
			}
			else
			{
				ReportExportFormat eExportFormat = ReportExportFormat.CSV;

				switch (e.Item.Name)
				{
					case "ExportCSV":
						eExportFormat = ReportExportFormat.CSV;
						break;
					case "ExportPDF":
						eExportFormat = ReportExportFormat.PDF;
						break;
					case "ExportRTF":
						eExportFormat = ReportExportFormat.RTF;
						break;
					case "ExportXLS":
						eExportFormat = ReportExportFormat.XLS;
						break;
					default:
						throw new NotImplementedException();
				}

				ExportReport(eExportFormat);
			}
		}

		#region CtrlFeatureSchedulerMainEventHandlers

		protected void DxPopupWindowSchedule_WindowCallback(object source, PopupWindowCallbackArgs e)
		{
			InitScheduleProps();
		}

		protected void DxButtonScheduleSave_Click(object sender, EventArgs e)
		{
			// Links the schedule to a session id that Process creates from the current user's
			// existing session.
			var iSessionID = Process.CreateScheduleSessionFromExistingSession(CurrentUser.Login);
			var iScheduleData = CtrlFeatureSchedulerMain.GetSchedule();
			var iScheduleDataExtended = new ExtendedFeatureSchedule();

			iScheduleDataExtended.DestinationAddress = CtrlFeatureSchedulerMain.Destination;
			iScheduleDataExtended.FeatureId = CurrentUserFeature.FeatureID;
			iScheduleDataExtended.Owner = CurrentUser.Login;
			iScheduleDataExtended.ReportSessionId = iSessionID;
			iScheduleDataExtended.Schedule = iScheduleData;

			// The destination is email when the scheduler says so; otherwise it is a document
			// library.
			if (CtrlFeatureSchedulerMain.IsDestinationEmail)
				iScheduleDataExtended.DestinationType = FeatureScheduleDestinationType.Email;
			else
				iScheduleDataExtended.DestinationType = FeatureScheduleDestinationType.DocumentLibrary;

			Process.SaveFeatureSchedule(iScheduleDataExtended);

			// Keeps the popup closed on the page's next render once the schedule is saved.
			DxPopupWindowSchedule.ShowOnPageLoad = false;
		}
		#endregion CtrlFeatureSchedulerMainEventHandlers

		#endregion Event Handlers
	}
}
