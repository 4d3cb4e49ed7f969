/*
 * Lets a user choose a usage report type, a date range, filters and a site scope, runs the report,
 * shows the rows in a grid, and can export the grid or save a schedule for it. The shared state is
 * a UsageReportsData object kept in session state. BasePageLoad loads it through GetSessionData
 * before anything else, every handler then works on it through SessionDataObject, and
 * SaveSessionState writes changes back. For an export-only request, GetSessionData re-runs
 * processing from the stored options, and BasePageLoad then exports the result.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Session;
using FENSAREX.SharePoint.WebApp.SPEM.XtraReports;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
	public partial class UsageReports : FeatureBasePage
	{
		#region variables

		/// <summary>
		/// Null until the start of each BasePageLoad, when GetSessionData assigns it.
		/// </summary>
		private UsageReportsData propSessionDataObject;

		#endregion variables

		#region properties

		/// <summary>
		/// Also used as the name of the root XML element passed to UsageReportsData.Process.
		/// </summary>
		public override string FeatureKey { get { return "UsageReports"; } }

		protected internal UsageReportsData SessionDataObject { get { return propSessionDataObject; } }

		#endregion properties

		public UsageReports()
			: base(true, true, false)
		{
			
		}

		#region event handlers

		public override void BasePageLoad()
		{
			// Must come first, because every branch below and every later handler reads
			// SessionDataObject.
			propSessionDataObject = GetSessionData();

			if (!IsPostBack)
			{
				Page.DataBind();
				// The date editors are limited to the span of stored usage data only on the first
				// request.
				LoadMinMaxDateRange();

				if (SessionDataObject.Completed)
				{
					LoadResults();
					
					StringBuilder reportTitle = new StringBuilder(SessionDataObject.ReportTitle);

					// DateTime.MinValue marks a date that is not set, so the title suffix has four
					// cases. Both dates set gives "from start to end". Only a start date gives
					// "from start to today". Only an end date gives "until end". No dates gives
					// "until today".
					if (SessionDataObject.DateStart.Date != DateTime.MinValue.Date && SessionDataObject.DateEnd.Date != DateTime.MinValue.Date)
					{
						reportTitle.Append(" from " + SessionDataObject.DateStart.ToShortDateString() +
										   " to " +  SessionDataObject.DateEnd.ToShortDateString());
					}
					else if (SessionDataObject.DateStart.Date != DateTime.MinValue.Date)
					{
						reportTitle.Append(" from " + SessionDataObject.DateStart.ToShortDateString() +
										   " to " + DateTime.Now.Date.ToShortDateString());
					}
					else if (SessionDataObject.DateEnd.Date != DateTime.MinValue.Date)
					{
						reportTitle.Append(" until " + SessionDataObject.DateEnd.ToShortDateString());
					}
					else
					{
						reportTitle.Append(" until " + DateTime.Now.Date.ToShortDateString());
					}

					DxGridViewResults.SettingsText.Title = reportTitle.ToString();

					DxLabelReportTime.Text = SessionDataObject.ProcessTimeStart.ToString();
					DxLabelProcessTime.Text = SessionDataObject.ProcessTimeDisplay;

					// A completed report replaces the input form with the results panel.
					PanelInput.Visible = false;
					PanelReport.Visible = true;

				}
				else
				{
					DxLabelReportTime.Text = "";
					DxLabelProcessTime.Text = "";

					PanelInput.Visible = true;
					PanelReport.Visible = false;
				}

				
			}
			else
			{
				// On postback the grid is bound again, so paging, callbacks and exports later in
				// this request work on the stored results.
				if (SessionDataObject.Completed)
				{
					LoadResults();
				}
			}

			DxLabelReportTypeDescr.Text = Common.ApplicationUsagePageTypeDescription;

			// An export-only request has already been processed again inside GetSessionData, so
			// the export reflects current data.
			if (ExportOnly)
			{
				ExportReport(ExportFormat);
			}
		}

		#endregion event handlers

		#region methods

		/// <summary>
		/// Outside an export-only request, any failure while reading or re-processing the stored
		/// data falls back to a fresh UsageReportsData, which is saved so the next request starts
		/// clean.
		/// </summary>
		private UsageReportsData GetSessionData()
		{
			UsageReportsData result = null;

			try
			{
				object o = GetSessionState();

				if (o == null)
				{
					result = new UsageReportsData(CurrentUserFeature.Title);
					SaveSessionState(result);

				}
				else if (o is UsageReportsData)
				{
					result = (UsageReportsData)o;
					
					// The options are restored to their pre-processing state and Process runs
					// again on a new XML root. The refreshed object is not saved here.
					if (ExportOnly)
					{
						XmlDocument xmlDoc = new XmlDocument();
						XmlElement e = xmlDoc.CreateElement(FeatureKey);
						xmlDoc.AppendChild(e);

						result.ProcessOptions.RestoreToPreProcessingState();
						result.Process(CurrentUserFeature, CurrentAppManager, e);
					}
				}
				else
				{
					// Any session value of another type is replaced with fresh data and saved.
					result = new UsageReportsData(CurrentUserFeature.Title);
					SaveSessionState(result);
				}



				return result;
			}
			catch
			{
				// Export-only requests rethrow so the failure surfaces instead of exporting an
				// empty report.
				if (ExportOnly)
				{
					throw;
				}

				result = new UsageReportsData(CurrentUserFeature.Title);
				SaveSessionState(result);
				return result;
			}
		}

		/// <summary>
		/// Fills the scheduler control with defaults: the feature title, the owner's login, and the
		/// host web user's email as destination. LoadSchedules runs only after these values are
		/// set.
		/// </summary>
		private void InitScheduleProps()
		{
			CtrlFeatureSchedulerMain.HeaderText = CurrentUserFeature.Title;
			CtrlFeatureSchedulerMain.OwnerLogin = CurrentUser.Login;
			CtrlFeatureSchedulerMain.FeatureTitle = CurrentUserFeature.Title;
			CtrlFeatureSchedulerMain.ScheduleName = string.Format("{0} - Schedule", CurrentUserFeature.Title);
			CtrlFeatureSchedulerMain.ScheduleDescription = "";
			CtrlFeatureSchedulerMain.Destination = CurrentAppManager.HostWeb.CurrentUser.Email;
			CtrlFeatureSchedulerMain.IsDestinationEmail = true;

			CtrlFeatureSchedulerMain.LoadSchedules();
		}

		/// <summary>
		/// Every column named here must exist in the grid markup, because the indexer looks them up
		/// by name. KeyFieldName is set before the data source and DataBind.
		/// </summary>
		private void LoadResults()
		{
			DxGridViewResults.Columns["WebAppIconUrl"].Visible = SessionDataObject.ShowColumnWebAppIconUrl;
			DxGridViewResults.Columns["WebAppTitle"].Visible = SessionDataObject.ShowColumnWebAppTitle;
			DxGridViewResults.Columns["SiteIconUrl"].Visible = SessionDataObject.ShowColumnSiteIconUrl;
			DxGridViewResults.Columns["SiteTitle"].Visible = SessionDataObject.ShowColumnSiteTitle;
			DxGridViewResults.Columns["SiteUrl"].Visible = SessionDataObject.ShowColumnSiteUrl;
			DxGridViewResults.Columns["WebIconUrl"].Visible = SessionDataObject.ShowColumnWebIconUrl;
			DxGridViewResults.Columns["WebTitle"].Visible = SessionDataObject.ShowColumnWebTitle;
			DxGridViewResults.Columns["WebUrl"].Visible = SessionDataObject.ShowColumnWebUrl;
			DxGridViewResults.Columns["DocName"].Visible = SessionDataObject.ShowColumnDocName;
			DxGridViewResults.Columns["DocUrl"].Visible = SessionDataObject.ShowColumnDocUrl;
			DxGridViewResults.Columns["UserIconUrl"].Visible = SessionDataObject.ShowColumnUserIconUrl;
			DxGridViewResults.Columns["UserName"].Visible = SessionDataObject.ShowColumnUserName;


			DxGridViewResults.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
			DxGridViewResults.KeyFieldName = SessionDataObject.KeyFieldName;
			DxGridViewResults.DataSource = SessionDataObject.CurrentDataTable;
			DxGridViewResults.DataBind();
			
		}

		private void LoadMinMaxDateRange()
		{
			// Only the first row is read. An empty table leaves the date editors as they were.
			DataTable minMaxTable = CurrentAppManager.DatabaseManager.GetUsageMinMaxDateDataTable();
			if (minMaxTable.Rows.Count > 0)
			{
				DataRow minMaxRow = minMaxTable.Rows[0];

				DateTime minDate = minMaxRow.GetDateTimeValue("MinDate");
				DateTime maxDate = minMaxRow.GetDateTimeValue("MaxDate");

				DxDateStart.MinDate = minDate.ToLocalTime();
				DxDateStart.MaxDate = maxDate.ToLocalTime();

				DxDateEnd.MinDate = minDate.ToLocalTime();
				DxDateEnd.MaxDate = maxDate.ToLocalTime();

				DxDateStart.Date = minDate;
				DxDateEnd.Date = maxDate;
			}
		}

		private void ExportReport(ReportExportFormat exportFormat)
		{
			// Only these four formats are supported. Any other value throws
			// NotImplementedException.
			if (exportFormat == ReportExportFormat.CSV ||
				exportFormat == ReportExportFormat.PDF ||
				exportFormat == ReportExportFormat.RTF ||
				exportFormat == ReportExportFormat.XLS)
			{
				ExportXtraReport(exportFormat);
			}
			else
			{
				throw new NotImplementedException(string.Format("Unknown export format '{0}'", exportFormat.ToString()));
			}
		}

		private void ExportXtraReport(ReportExportFormat exportFormat)
		{
			// The header entries describe the stored filters. The icon URL columns are left out of
			// the exported output.
			XtraReportGenerator reportGen = new XtraReportGenerator(DxGridViewResults, exportFormat, CurrentUserFeature.Title, string.Empty);
			
			//add centered header data
			reportGen.CenterHeaderData.Add("Report Type:", XtraReportGenerator.GetStringHeaderElement(SessionDataObject.ReportType));
			reportGen.CenterHeaderData.Add("Date Range:", XtraReportGenerator.GetDateHeaderElement(SessionDataObject.DateStart, SessionDataObject.DateEnd));
			reportGen.CenterHeaderData.Add("Document Name:", XtraReportGenerator.GetStringHeaderElement(SessionDataObject.DocName));
			reportGen.CenterHeaderData.Add("Document Type:", XtraReportGenerator.GetStringHeaderElement(SessionDataObject.DocType));
			reportGen.CenterHeaderData.Add("Scope:", SessionDataObject.ProcessOptions.GetSiteScopeTextElement());
			
			reportGen.HiddenGridViewColumnNames.Add("WebAppIconUrl");
			reportGen.HiddenGridViewColumnNames.Add("SiteIconUrl");
			reportGen.HiddenGridViewColumnNames.Add("WebIconUrl");
			reportGen.HiddenGridViewColumnNames.Add("UserIconUrl");

			reportGen.Generate();
		}

		#endregion methods

		#region control click events

		protected void DxButtonRun_Click(object sender, EventArgs e)
		{
			DxLabelSitesError.Text = "";

			// Copies the form inputs into the session object before validation, so invalid values
			// are stored too.
			SessionDataObject.ReportType = (string)DxListReportTypes.SelectedItem.Value;
			SessionDataObject.DocName = DxTextDocName.Text;
			SessionDataObject.DocType = DxTextDocType.Text;
			// One text box serves as both the document name and the user name filter. The callback
			// below relabels it for the top-users report.
			SessionDataObject.UserName = DxTextDocName.Text;
			SessionDataObject.DateStart = DxDateStart.Date.Date;
			// DateStart and DateEnd keep the dates used in the title and export header.
			// DateSqlStart and DateSqlEnd hold the bounds that CurrentAppManager derives from
			// them.
			SessionDataObject.DateEnd = CurrentAppManager.GetHighDate(DxDateEnd.Date.Date);
			SessionDataObject.DateSqlStart = CurrentAppManager.GetMinUTCDate(SessionDataObject.DateStart);
			SessionDataObject.DateSqlEnd = CurrentAppManager.GetMaxUTCDate(SessionDataObject.DateEnd);
			
			// Convert.ToInt32 turns a null spin value into 0, which then fails the check below.
			SessionDataObject.RowCount = Convert.ToInt32(DxTextRowCount.Value);
			SessionDataObject.SortOrder = (string)DxListSortOrder.SelectedItem.Value;
			SessionDataObject.ProcessOptions = DxTreeViewMain.GetProcessOptions();

			// The row count is checked before the site selection. On either error the tree is
			// reset and nothing is processed.
			if (SessionDataObject.RowCount < 1)
			{
				DxLabelReportTypeError.Text = Assets.Resources.UsageReports.InvalidRowCountErrorMessage;
				DxTreeViewMain.ResetTreeView();
			}
			else if (!SessionDataObject.ProcessOptions.HasItems)
			{
				DxLabelSitesError.Text = Assets.Resources.Global.ReportObjectSelectionErrorMessage;
				DxTreeViewMain.ResetTreeView();
			}
			else
			{
				// Processing runs inside DoLongRunningOperation. State is saved only after Process
				// returns, so if it throws, the stored object keeps whatever was last saved.
				DoLongRunningOperation(SessionDataObject.ProcessLeadingHtml, SessionDataObject.ProcessTrailingHtml, CurrentUserFeature.Url, false, () =>
				{
					XmlDocument xmlDoc = new XmlDocument();
					XmlElement rootElement = xmlDoc.CreateElement(FeatureKey);
					xmlDoc.AppendChild(rootElement);

					SessionDataObject.Process(CurrentUserFeature, CurrentAppManager, rootElement);

					SaveSessionState(SessionDataObject);
				});
			}
		}

		protected void DxButtonCancel_Click(object sender, EventArgs e)
		{
			// Clearing session state means the next GetSessionData call starts with a new
			// UsageReportsData.
			ClearSessionState();
			RedirectToUrl("Default.aspx");
		}

		protected void DxCallbackPanelControlsOne_Callback(object sender, DevExpress.Web.ASPxClasses.CallbackEventArgsBase e)
		{
			// Stores the chosen type so a later request sees it. Only the top-users type switches
			// the filter label to the user-name text. An unlisted type leaves the label unchanged.
			SessionDataObject.ReportType = (string)DxListReportTypes.SelectedItem.Value;

			if (SessionDataObject.ReportType.Equals(UsageReportsData.REPORT_TYPE_ACTIVITY_TOP_WEB_APPS))
			{
				DxLabelDocName.Text = Assets.Resources.UsageReports.DocumentNameFilterLabelText;
			}
			else if (SessionDataObject.ReportType.Equals(UsageReportsData.REPORT_TYPE_ACTIVITY_TOP_SITE_COLLECTIONS))
			{
				DxLabelDocName.Text = Assets.Resources.UsageReports.DocumentNameFilterLabelText;
			}
			else if (SessionDataObject.ReportType.Equals(UsageReportsData.REPORT_TYPE_ACTIVITY_TOP_SITES))
			{
				DxLabelDocName.Text = Assets.Resources.UsageReports.DocumentNameFilterLabelText;
			}
			else if (SessionDataObject.ReportType.Equals(UsageReportsData.REPORT_TYPE_ACTIVITY_TOP_DOCUMENTS))
			{
				DxLabelDocName.Text = Assets.Resources.UsageReports.DocumentNameFilterLabelText;
			}
			else if (SessionDataObject.ReportType.Equals(UsageReportsData.REPORT_TYPE_ACTIVITY_TOP_USERS))
			{
				DxLabelDocName.Text = Assets.Resources.UsageReports.UserNameFilterLabelText;
			}
			else if (SessionDataObject.ReportType.Equals(UsageReportsData.REPORT_TYPE_USAGE_SITE_COLLECTIONS) ||
				SessionDataObject.ReportType.Equals(UsageReportsData.REPORT_TYPE_USAGE_SITES))
			{
				DxLabelDocName.Text = Assets.Resources.UsageReports.DocumentNameFilterLabelText;
			}

			SaveSessionState(SessionDataObject);
		}

		#endregion callback panel events

		#region topmenu events

		protected void DxMenuMain_ItemClick(object source, DevExpress.Web.ASPxMenu.MenuItemEventArgs e)
		{
			// Response.Redirect ends the response by default, so the switch below is not reached
			// after "New".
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

			// Each export menu item maps to a format. Any other item name throws
			// NotImplementedException.
			switch (e.Item.Name)
			{
				case "ExportCSV":
					ExportReport(ReportExportFormat.CSV);
					break;
				case "ExportPDF":
					ExportReport(ReportExportFormat.PDF);
					break;
				case "ExportRTF":
					ExportReport(ReportExportFormat.RTF);
					break;
				case "ExportXLS":
					ExportReport(ReportExportFormat.XLS);
					break;
				default:
					throw new NotImplementedException();
			}
		}

		#endregion topmenu events

		#region schedule events

		protected void DxPopupWindowSchedule_WindowCallback(object source, DevExpress.Web.ASPxPopupControl.PopupWindowCallbackArgs e)
		{
			// Refreshes the scheduler's defaults and schedule list each time the popup calls back.
			InitScheduleProps();
		}

		protected void DxButtonScheduleSave_Click(object sender, EventArgs e)
		{
			// A schedule session is created from the user's existing report session, and its id
			// links the saved schedule to that report.
			int reportSessionId = Core.SPEM.Data.Process.CreateScheduleSessionFromExistingSession(CurrentUser.Login);

			Core.SPEM.Data.Schedule.ScheduleBase schedule = CtrlFeatureSchedulerMain.GetSchedule();

			Core.SPEM.Data.ExtendedFeatureSchedule fs = new Core.SPEM.Data.ExtendedFeatureSchedule();
			fs.DestinationAddress = CtrlFeatureSchedulerMain.Destination;
			fs.FeatureId = CurrentUserFeature.FeatureID;
			fs.Owner = CurrentUser.Login;
			fs.ReportSessionId = reportSessionId;
			fs.Schedule = schedule;

			// The destination type follows the scheduler's email flag. Anything that is not email
			// is saved as a document library destination.
			if (CtrlFeatureSchedulerMain.IsDestinationEmail)
			{
				fs.DestinationType = FeatureScheduleDestinationType.Email;
			}
			else
			{
				fs.DestinationType = FeatureScheduleDestinationType.DocumentLibrary;
			}

			Core.SPEM.Data.Process.SaveFeatureSchedule(fs);

			// Hides the popup after a successful save.
			DxPopupWindowSchedule.ShowOnPageLoad = false;
		}

		#endregion schedule events
	}
}
