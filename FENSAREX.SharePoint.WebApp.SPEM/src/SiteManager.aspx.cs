/*
 * Lets a user pick a site collection or web from a scope tree and browse it on one page: general
 * and collection details, security, lists and their items, site columns, content types, alerts,
 * features and events, each shown in a DevExpress grid. All grid data and the current selection
 * live in a SiteManagerData object that is read from session state and written back after each
 * change. Callbacks from the main callback panel choose a site or list and refill that object; the
 * grid loaders only bind what it already holds. Exports and schedules first record the active
 * tab's name, because ExportReport picks its layout from that name. On an export-only request the
 * stored selection is reprocessed and the report is generated during BasePageLoad.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Web.ASPxPopupControl;
using DevExpress.Web.ASPxRoundPanel;
using DevExpress.Web.ASPxCallbackPanel;
using DevExpress.Web.ASPxTabControl;
using Microsoft.SharePoint;
using FENSAREX.SharePoint.WebApp.SPEM;
using FENSAREX.SharePoint.WebApp.SPEM.Controls;
using FENSAREX.SharePoint.WebApp.SPEM.XtraReports;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Data.Schedule;
using FENSAREX.SharePoint.WebApp.SPEM.Controls.Models;
using DevExpress.Web.ASPxMenu;
using DevExpress.Web.ASPxEditors;
using FENSAREX.SharePoint.WebApp.SPEM.Session;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
	/// <summary>
	/// Code-behind for the site manager page. The grid loaders bind only the tables cached in
	/// SessionDataObject. SharePoint is read in the callback handler, in LoadSiteData and in
	/// ExportReport.
	/// </summary>
	public class SiteManager : FeatureBasePage
	{

		#region Props & Fields

		/// <summary>
		/// Assigned by BasePageLoad through GetSessionData; null until then, so any member that
		/// reads SessionDataObject has to run after BasePageLoad.
		/// </summary>
		private SiteManagerData propSessionDataObject;

		/// <summary>
		/// Fields bound by ID to the controls declared in the page markup; ExportReport hands
		/// several of them straight to the report generator.
		/// </summary>
		protected ASPxPopupControl DxPopupWindowSchedule;
		protected PopupControlContentControl PopupControlContentControlSchedule;
		protected CtrlFeatureScheduler CtrlFeatureSchedulerMain;
		protected ASPxButton DxButtonScheduleSave;
		protected ASPxButton DxButtonScheduleCancel;
		protected ASPxRoundPanel DxRoundPanelFarmTree;
		protected FENSAREX.SharePoint.WebApp.SPEM.Controls.ScopeSelectionTreeView.CtrlScopeSelectionTreeView ScopeSelectionTreeView;
		protected ASPxCallbackPanel DxCallbackPanelMain;
		protected System.Web.UI.WebControls.Panel PanelNoSite;
		protected ASPxRoundPanel DxRoundPanelNoSite;
		protected System.Web.UI.WebControls.Panel PanelSite;
		protected ASPxMenu DxToolbarSite;
		protected ASPxRoundPanel DxRoundPanelSite;
		protected ASPxImage DxImageSiteIcon;
		protected ASPxHyperLink DxLinkSiteName;
		protected ASPxHyperLink DxLinkSiteUrl;
		protected ASPxPageControl DxPageControlMain;
		protected ASPxPageControl DxPageControlInfo;
		protected CtrlSiteInfoGeneralDetails CtrlSiteInfoGeneralDetailsMain;
		protected CtrlSiteInfoCollectionDetails CtrlSiteInfoCollectionDetailsMain;
		protected ASPxPageControl DxPageControlPermissions;
		protected ASPxGridView DxGridViewSecurityUsers;
		protected ASPxGridView DxGridViewSecurityGroups;
		protected ASPxGridView DxGridViewSPGroups;
		protected ASPxGridView DxGridViewRoles;
		protected ASPxGridView DxGridViewSCAdmins;
		protected ASPxGridView DxGridViewWAPolicies;
		protected ASPxPageControl DxPageControlSiteListsItems;
		protected ASPxGridView DxGridViewSiteLists;
		protected GridViewCommandColumnCustomButton ButtonViewListItems;
		protected ASPxTreeList DxTreeListItems;
		protected ASPxGridView DxGridViewSiteColumns;
		protected ASPxGridView DxGridViewSiteContentTypes;
		protected ASPxGridView DxGridViewSiteAlerts;
		protected ASPxGridView DxGridViewSiteFeatures;
		protected ASPxGridView DxGridViewSiteEvents;

		/// <summary>
		/// Read-only view of the session object; the setter is missing so that only GetSessionData
		/// can replace the instance.
		/// </summary>
		protected internal SiteManagerData SessionDataObject
		{
			get
			{
				return this.propSessionDataObject;
			}
		}

		#endregion Props & Fields

		public override string FeatureKey
		{
			get
			{
				return "SiteManager";
			}
		}

		public SiteManager()
			: base(false, false, true)
		{

		}

		/// <summary>
		/// Gets or creates the session object first, since everything below reads it. The scope
		/// tree receives the app manager, user and feature before it renders.
		/// </summary>
		public override void BasePageLoad()
		{
			
			this.propSessionDataObject = this.GetSessionData();

			this.ScopeSelectionTreeView.ApplicationManager = this.CurrentAppManager;
			this.ScopeSelectionTreeView.User = this.CurrentUser;
			this.ScopeSelectionTreeView.UserFeature = this.CurrentUserFeature;

			// Only the first GET forces the "no site" view. On postbacks this is skipped, so the
			// panel choice made by LoadSiteData or the callback handler is not reset here.
			if (!this.IsPostBack)
			{
				this.PanelNoSite.Visible = true;
				this.PanelSite.Visible = false;
			}

			// Once a site has been processed, every grid and the list-item tree are rebound from
			// the cached session tables, so paging, sorting and grid callbacks have data without
			// new SharePoint queries.
			if (this.SessionDataObject.Completed)
			{
				this.LoadSecurityUsers();
				this.LoadSecurityGroups();
				this.LoadSharePointGroups();
				this.LoadRoles();
				this.LoadAdmins();
				this.LoadPolicies();

				this.LoadSiteLists();
				this.LoadListItems();

				this.LoadSiteColumns();
				this.LoadSiteContentTypes();
				this.LoadSiteAlerts();
				this.LoadSiteFeatures();
				this.LoadSiteEvents();

			}

			// GetSessionData has already refreshed the tables for an export-only request, so the
			// report can be built straight away from the stored ReportName.
			if (this.ExportOnly)
			{
				this.ExportReport(this.ExportFormat);
			}

		}

		#region Private & Protected Methods

		/// <summary>
		/// Three cases decide the result. With no stored state, a new object is created and saved.
		/// State of the right type is reused. Any other type is replaced by a new object. A reused
		/// object on an export-only request is emptied and rebuilt from its stored SiteGuid/WebGuid
		/// (and ListGuid), so the exported report shows current data rather than the copy cached
		/// when the user last looked.
		/// </summary>
		private FENSAREX.SharePoint.WebApp.SPEM.Session.SiteManagerData GetSessionData()
		{

			FENSAREX.SharePoint.WebApp.SPEM.Session.SiteManagerData tmpGridViewData = null;

			try
			{

				object tmpState = this.GetSessionState();

				if (tmpState == null)
				{

					tmpGridViewData = new FENSAREX.SharePoint.WebApp.SPEM.Session.SiteManagerData();
					// Maps the SharePoint images virtual folder to its physical path on this
					// server.
					tmpGridViewData.ImagesServerPath = this.Request.MapPath("/_layouts/images/");
					this.SaveSessionState(tmpGridViewData);

				}
				else if (tmpState is FENSAREX.SharePoint.WebApp.SPEM.Session.SiteManagerData)
				{

					tmpGridViewData = (FENSAREX.SharePoint.WebApp.SPEM.Session.SiteManagerData)tmpState;

					if (this.ExportOnly)
					{
						// Every cached table is cleared before reprocessing. Without this, the
						// rows from the earlier interactive load would stay in the tables
						// alongside the new ones.
						tmpGridViewData.CurrentSecurityUsersDataTable.Clear();
						tmpGridViewData.CurrentSecurityGroupsDataTable.Clear();
						tmpGridViewData.CurrentSharePointGroupsDataTable.Clear();
						tmpGridViewData.CurrentRolesDataTable.Clear();
						tmpGridViewData.CurrentAdminsDataTable.Clear();
						tmpGridViewData.CurrentPoliciesDataTable.Clear();

						tmpGridViewData.CurrentSiteListsDataTable.Clear();
						tmpGridViewData.CurrentSiteColumnsDataTable.Clear();
						tmpGridViewData.CurrentSiteContentTypesDataTable.Clear();
						tmpGridViewData.CurrentSiteAlertsDataTable.Clear();
						tmpGridViewData.CurrentSiteFeaturesDataTable.Clear();
						tmpGridViewData.CurrentSiteEventsDataTable.Clear();

						// Rebuilds the site tables for the selection already stored in the session
						// object, using the feature URL and the app manager.
						tmpGridViewData.ProcessSelectedSite(
							this.CurrentUserFeature.Url,
							this.CurrentAppManager,
							null);

						// Guid.Empty means no list was chosen. In that case the item collection is
						// left untouched and no list processing runs.
						if (tmpGridViewData.ListGuid != Guid.Empty)
						{
							tmpGridViewData.Items.Clear();
							tmpGridViewData.ProcessSelectedList(
								this.CurrentAppManager,
								null);
						}
					}

				}
				else
				{

					tmpGridViewData = new FENSAREX.SharePoint.WebApp.SPEM.Session.SiteManagerData();
					tmpGridViewData.ImagesServerPath = this.Request.MapPath("/_layouts/images/");
					this.SaveSessionState(tmpGridViewData);

				}

				return tmpGridViewData;

			}
			catch
			{
				// An export-only request re-throws, so it fails instead of producing a report from
				// an empty object. An interactive request gets a fresh, saved session object
				// instead, which drops the previous selection and shows the page as if nothing
				// were chosen.
				if (this.ExportOnly)
				{
					throw;
				}

				tmpGridViewData = new FENSAREX.SharePoint.WebApp.SPEM.Session.SiteManagerData();
				tmpGridViewData.ImagesServerPath = this.Request.MapPath("/_layouts/images/");
				this.SaveSessionState(tmpGridViewData);

				return tmpGridViewData;

			}

		}

		/// <summary>
		/// Prefills the scheduler control from the current feature and user, then loads the
		/// existing schedules after those properties are set. For a feature titled "Site Manager"
		/// the schedule name becomes "Site Manager - Schedule". The destination defaults to the
		/// email of the host web's current user, marked as an email destination.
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

		/// <summary>
		/// Writes the web's title and URL into the two header links. The title gets a suffix of
		/// template and configuration, so a web "Team" on template STS with configuration 0 shows
		/// "Team (STS#0)". If reading those properties throws, the suffix stays empty and only the
		/// title is shown. ExportReport reads the link texts back as report header values, so it
		/// has to call this first.
		/// </summary>
		private void SetSiteNameAndUrl(SPWeb web)
		{

			String tmpSPInfo = "";

			try
			{
				tmpSPInfo = " (" + web.WebTemplate + "#" + web.Configuration + ")";
			}
			catch
			{

			}

			this.DxLinkSiteName.Text = web.Title + tmpSPInfo;
			this.DxLinkSiteName.NavigateUrl = web.Url;
			this.DxLinkSiteUrl.Text = web.Url;
			this.DxLinkSiteUrl.NavigateUrl = web.Url;

		}

		/// <summary>
		/// Builds one report from the tab named in SessionDataObject.ReportName. Detail tabs become
		/// label/value lists taken from the detail controls' display models. Grid tabs pass the
		/// on-screen grid and adjust its columns: link and image columns are hidden and some
		/// columns are added. The generator is configured inside the elevated block, and Generate
		/// runs afterwards.
		/// </summary>
		private void ExportReport(ReportExportFormat exportFormat)
		{

			// Initialize report object

			XtraReportGenerator tmpXtraReport = new XtraReportGenerator(exportFormat, this.CurrentUserFeature.Title, this.SessionDataObject.ReportTitle);

			// SPSecurity.RunWithElevatedPrivileges runs the delegate under the application pool
			// identity, so the web lookup and the detail reads don't depend on the signed-in
			// user's own rights.
			SPSecurity.RunWithElevatedPrivileges(delegate()
			{
				// Assign index data

				SPWeb tmpWeb = this.CurrentAppManager.GetCacheWeb(this.SessionDataObject.SiteGuid, this.SessionDataObject.WebGuid);
				this.SetSiteNameAndUrl(tmpWeb);
				tmpXtraReport.CenterHeaderData.Add("Site Name:", this.DxLinkSiteName.Text);
				tmpXtraReport.CenterHeaderData.Add("Site URL:", this.DxLinkSiteUrl.Text);

				// Verify report to be generated

				switch (this.SessionDataObject.ReportName)
				{
					case "DxTabPageSiteDetails":
						{

							tmpWeb = this.CurrentAppManager.GetCacheWeb(this.SessionDataObject.SiteGuid, this.SessionDataObject.WebGuid);
							// LoadData fills the control's DisplayModel, which the entries below
							// read as plain strings.
							this.CtrlSiteInfoGeneralDetailsMain.LoadData(tmpWeb);
							CtrlSiteInfoGeneralDetailsDisplayModel tmpDataSource = this.CtrlSiteInfoGeneralDetailsMain.DisplayModel;

							List<KeyValuePair<String, String>> tmpReportData = new List<KeyValuePair<String, String>>();

							// Entries whose value is String.Empty carry the section names
							// (General, Access & Permissions, Look & Feel, Miscellaneous,
							// Technical) between the field rows.
							tmpReportData.Add("General", String.Empty);
							tmpReportData.Add("Title:", tmpDataSource.Title);
							tmpReportData.Add("Name:", tmpDataSource.Name);
							tmpReportData.Add("Description:", tmpDataSource.Description);
							tmpReportData.Add("URL:", tmpDataSource.Url);
							tmpReportData.Add("Created:", tmpDataSource.Created);
							tmpReportData.Add("Author (Created By):", tmpDataSource.Author);
							tmpReportData.Add("Immediate Sub Sites:", tmpDataSource.SubSites);
							tmpReportData.Add("Last Item Modified Date:", tmpDataSource.LastItemModifiedDate);
							tmpReportData.Add("Access & Permissions", String.Empty);
							tmpReportData.Add("Permissions:", tmpDataSource.Permissions);
							tmpReportData.Add("Authentication Mode:", tmpDataSource.AuthenticationMode);
							tmpReportData.Add("Allow Anonymous Access:", tmpDataSource.AllowAnonymousAccess);
							tmpReportData.Add("Request Access Enabled:", tmpDataSource.RequestAccessEnabled);
							tmpReportData.Add("Request Access Email:", tmpDataSource.RequestAccessEmail);
							tmpReportData.Add("Look & Feel", String.Empty);
							tmpReportData.Add("Quick Launch Enabled:", tmpDataSource.QuickLaunchEnabled);
							tmpReportData.Add("Master URL:", tmpDataSource.MasterUrl);
							tmpReportData.Add("Custom Master URL:", tmpDataSource.CustomMasterUrl);
							tmpReportData.Add("Alternate Header:", tmpDataSource.AlternateHeader);
							tmpReportData.Add("Alternate Css URL:", tmpDataSource.AlternateCssUrl);
							tmpReportData.Add("Site Logo URL:", tmpDataSource.SiteLogoUrl);
							tmpReportData.Add("Site Logo Description:", tmpDataSource.SiteLogoDescription);
							tmpReportData.Add("Theme:", tmpDataSource.Theme);
							tmpReportData.Add("Theme Css URL:", tmpDataSource.ThemeCssUrl);
							tmpReportData.Add("Miscellaneous", String.Empty);
							tmpReportData.Add("Allow Rss Feeds:", tmpDataSource.AllowRssFeeds);
							tmpReportData.Add("All Web Templates Allowed:", tmpDataSource.AllWebTemplatesAllowed);
							tmpReportData.Add("Is AD Email Enabled:", tmpDataSource.IsADEmailEnabled);
							tmpReportData.Add("No Crawl:", tmpDataSource.NoCrawl);
							tmpReportData.Add("Presence Enabled:", tmpDataSource.PresenceEnabled);
							tmpReportData.Add("Provisioned:", tmpDataSource.Provisioned);
							tmpReportData.Add("Public Folder Root URL:", tmpDataSource.PublicFolderRootUrl);
							tmpReportData.Add("Tree View Enabled:", tmpDataSource.TreeViewEnabled);
							tmpReportData.Add("Technical", String.Empty);
							tmpReportData.Add("Guid:", tmpDataSource.Guid);
							tmpReportData.Add("Server Relative URL:", tmpDataSource.ServerRelativeUrl);
							tmpReportData.Add("Language:", tmpDataSource.Language);
							tmpReportData.Add("Locale:", tmpDataSource.Locale);
							tmpReportData.Add("Is AD Account Creation Mode:", tmpDataSource.IsADAccountCreationMode);

							// A list of pairs is exported instead of a grid, so the generator is
							// switched to name/value mode with a fixed table width of 500.
							tmpXtraReport.SetExportGridView(tmpReportData);
							tmpXtraReport.IsNameValueExport = true;
							tmpXtraReport.CustomTableWidth = 500;

						}
						break;
					case "DxTabPageSiteCollectionDetails":
						{

							tmpWeb = this.CurrentAppManager.GetCacheWeb(this.SessionDataObject.SiteGuid, this.SessionDataObject.WebGuid);
							// Same pattern as the general details tab, but using the site
							// collection control and its display model.
							this.CtrlSiteInfoCollectionDetailsMain.LoadData(tmpWeb);
							CtrlSiteInfoCollectionDetailsDisplayModel tmpDataSource = this.CtrlSiteInfoCollectionDetailsMain.DisplayModel;

							List<KeyValuePair<String, String>> tmpReportData = new List<KeyValuePair<String, String>>();

							tmpReportData.Add("General", String.Empty);
							tmpReportData.Add("URL:", tmpDataSource.Url);
							tmpReportData.Add("Read Only:", tmpDataSource.ReadOnly);
							tmpReportData.Add("Allow Rss Feeds:", tmpDataSource.AllowRssFeeds);
							tmpReportData.Add("Primary Owner:", tmpDataSource.PrimaryOwner);
							tmpReportData.Add("Secondary Owner):", tmpDataSource.SecondaryOwner);
							tmpReportData.Add("System Account:", tmpDataSource.SystemAccount);
							tmpReportData.Add("Last Content Modified Date:", tmpDataSource.LastContentModifiedDate);
							tmpReportData.Add("Last Security Modified Date:", tmpDataSource.LastSecurityModifiedDate);
							tmpReportData.Add("Total Site Count:", tmpDataSource.TotalSiteCount);
							tmpReportData.Add("Usage, Quota & Storage", String.Empty);
							tmpReportData.Add("Site Hits:", tmpDataSource.Hits);
							tmpReportData.Add("Site Visits:", tmpDataSource.Visits);
							tmpReportData.Add("Site Usage Bandwidth:", tmpDataSource.Bandwidth);
							tmpReportData.Add("Site Storage:", tmpDataSource.Storage);
							tmpReportData.Add("Site Discussion Storage:", tmpDataSource.DiscussionStorage);
							tmpReportData.Add("Quota Max Storage:", tmpDataSource.MaxStorage);
							tmpReportData.Add("Quota Warning Storage:", tmpDataSource.WarningStorage);
							tmpReportData.Add("Database", String.Empty);
							tmpReportData.Add("Content Database:", tmpDataSource.ContentDatabase);
							tmpReportData.Add("Content Database Name:", tmpDataSource.Name);
							tmpReportData.Add("Content Database Server:", tmpDataSource.Server);
							tmpReportData.Add("Content Database Status:", tmpDataSource.Status);
							tmpReportData.Add("Content Database Current Site Count:", tmpDataSource.CurrentSiteCount);
							tmpReportData.Add("Content Database Maximum Site Count:", tmpDataSource.MaximumSiteCount);
							tmpReportData.Add("Content Database Disk Size Required:", tmpDataSource.DiskSizeRequired);
							tmpReportData.Add("Usage, Quota & Storage", String.Empty);
							tmpReportData.Add("Guid:", tmpDataSource.Guid);
							tmpReportData.Add("Server Relative URL:", tmpDataSource.ServerRelativeUrl);
							tmpReportData.Add("Port:", tmpDataSource.Port);
							tmpReportData.Add("Host Name:", tmpDataSource.HostName);
							tmpReportData.Add("Host Header Is Site Name:", tmpDataSource.HostHeaderIsSiteName);

							tmpXtraReport.SetExportGridView(tmpReportData);
							tmpXtraReport.IsNameValueExport = true;
							tmpXtraReport.CustomTableWidth = 500;

						}
						break;
					case "DxTabPageSecurityUsers":
						{

							// URL columns used for on-screen links are left out of the export.
							// AccountName and Permissions are added with the captions the grid
							// itself shows for its "Account Name" and "Permissions" columns.
							tmpXtraReport.SetExportGridView(this.DxGridViewSecurityUsers);
							tmpXtraReport.HiddenGridViewColumnNames.Add("EditUserUrl");
							tmpXtraReport.HiddenGridViewColumnNames.Add("ViewUserUrl");
							tmpXtraReport.HiddenGridViewColumnNames.Add("EditPermissionsUrl");
							tmpXtraReport.AddedGridViewColumns.Add("AccountName", this.DxGridViewSecurityUsers.Columns["Account Name"].Caption, 0);
							tmpXtraReport.AddedGridViewColumns.Add("Permissions", this.DxGridViewSecurityUsers.Columns["Permissions"].Caption, 2);

						}
						break;
					case "DxTabPageSecurityGroups":
						{

							tmpXtraReport.SetExportGridView(this.DxGridViewSecurityGroups);
							tmpXtraReport.HiddenGridViewColumnNames.Add("EditUserUrl");
							tmpXtraReport.HiddenGridViewColumnNames.Add("ViewUserUrl");
							tmpXtraReport.HiddenGridViewColumnNames.Add("EditPermissionsUrl");
							tmpXtraReport.AddedGridViewColumns.Add("AccountName", this.DxGridViewSecurityGroups.Columns["Account Name"].Caption, 0);
							tmpXtraReport.AddedGridViewColumns.Add("Permissions", this.DxGridViewSecurityGroups.Columns["Permissions"].Caption, 2);

						}
						break;
					case "DxTabPageSPGroups":
						{

							// SharePoint groups use the same pattern with their own link columns,
							// adding DisplayName and Permissions.
							tmpXtraReport.SetExportGridView(this.DxGridViewSPGroups);
							tmpXtraReport.HiddenGridViewColumnNames.Add("EditSettingUrl");
							tmpXtraReport.HiddenGridViewColumnNames.Add("ViewMembersUrl");
							tmpXtraReport.HiddenGridViewColumnNames.Add("EditPermissionsUrl");
							tmpXtraReport.AddedGridViewColumns.Add("DisplayName", this.DxGridViewSPGroups.Columns["Display Name"].Caption, 0);
							tmpXtraReport.AddedGridViewColumns.Add("Permissions", this.DxGridViewSPGroups.Columns["Permissions"].Caption, 1);

						}
						break;
					case "DxTabPageRoles":
						{

							// Permission levels export the roles grid without its edit-link
							// column.
							tmpXtraReport.SetExportGridView(this.DxGridViewRoles);
							tmpXtraReport.HiddenGridViewColumnNames.Add("EditSettingUrl");

						}
						break;
					case "DxTabPageSCAdmins":
						{

							tmpXtraReport.SetExportGridView(this.DxGridViewSCAdmins);
							// The admin, policy, column, content type, alert, feature and event
							// tabs below differ only in the grid passed and the single column
							// hidden.
							tmpXtraReport.HiddenGridViewColumnNames.Add("ImageUrl");

						}
						break;
					case "DxTabPageWSPolicies":
						{

							tmpXtraReport.SetExportGridView(this.DxGridViewWAPolicies);
							tmpXtraReport.HiddenGridViewColumnNames.Add("ImageUrl");

						}
						break;
					case "DxTabPageSiteLists":
						{

							// The lists export hides the settings, permission, icon, button and
							// URL columns. It adds header entries from the lists grid title and
							// the session's WebUrl, plus a DisplayName column.
							tmpXtraReport.SetExportGridView(this.DxGridViewSiteLists);
							tmpXtraReport.HiddenGridViewColumnNames.Add("ListSettingsUrl");
							tmpXtraReport.HiddenGridViewColumnNames.Add("ListPermissionsUrl");
							tmpXtraReport.HiddenGridViewColumnNames.Add("SecurityImageUrl");
							tmpXtraReport.HiddenGridViewColumnNames.Add("Buttons");
							tmpXtraReport.HiddenGridViewColumnNames.Add("ListUrl");
							tmpXtraReport.CenterHeaderData.Add("Site Name:", this.DxGridViewSiteLists.SettingsText.Title);
							tmpXtraReport.CenterHeaderData.Add("Site URL:", this.SessionDataObject.WebUrl);
							tmpXtraReport.AddedGridViewColumns.Add("DisplayName", "Display Name", 1);

						}
						break;
					case "DxTabPageListItems":
						{

							// List items are exported from the tree list rather than a grid. A
							// Permissions data column named ImagePermissionsMeaning is added at
							// visible index 0, LeafName is hidden and Title is explicitly shown.
							tmpXtraReport.SetExportGridView(this.DxTreeListItems);
							tmpXtraReport.CenterHeaderData.Add("Site Name:", this.DxGridViewSiteLists.SettingsText.Title);
							tmpXtraReport.CenterHeaderData.Add("List Item Name:", this.DxTreeListItems.Caption);
							tmpXtraReport.CenterHeaderData.Add("Site URL:", this.SessionDataObject.WebUrl);

							GridViewDataColumn tmpColumn = new GridViewDataColumn("ImagePermissionsMeaning", "Permissions");
							tmpColumn.Name = "ImagePermissionsMeaning";
							tmpColumn.VisibleIndex = 0;
							tmpXtraReport.AddedGridViewColumns.Add(tmpColumn);

							tmpXtraReport.HiddenGridViewColumnNames.Add("LeafName");
							tmpXtraReport.ShownGridViewColumnNames.Add("Title");

						}
						break;
					case "DxTabPageColumns":
						{

							tmpXtraReport.SetExportGridView(this.DxGridViewSiteColumns);
							tmpXtraReport.HiddenGridViewColumnNames.Add("EditColumnUrl");

						}
						break;
					case "DxTabPageContentTypes":
						{

							tmpXtraReport.SetExportGridView(this.DxGridViewSiteContentTypes);
							tmpXtraReport.HiddenGridViewColumnNames.Add("ImageUrl");

						}
						break;
					case "DxTabPageAlerts":
						{

							tmpXtraReport.SetExportGridView(this.DxGridViewSiteAlerts);
							tmpXtraReport.HiddenGridViewColumnNames.Add("ImageUrl");

						}
						break;
					case "DxTabPageFeatures":
						{

							tmpXtraReport.SetExportGridView(this.DxGridViewSiteFeatures);
							tmpXtraReport.HiddenGridViewColumnNames.Add("ImageUrl");

						}
						break;
					case "DxTabPageEvents":
						{

							tmpXtraReport.SetExportGridView(this.DxGridViewSiteEvents);
							tmpXtraReport.HiddenGridViewColumnNames.Add("ImageUrl");

						}
						break;
					default:
						// A ReportName with no case here throws, for example a name that
						// SetSessionReportValues did not resolve to an inner tab.
						throw new NotImplementedException(String.Format("ExportReport: unknown ReportName '{0}'", this.SessionDataObject.ReportName));
				}

			});

			// Runs after the elevated delegate has returned, once headers, data and column
			// settings are all in place.
			tmpXtraReport.Generate();

		}

		#region Data Loaders

		/// <summary>
		/// Each loader follows this pattern. The page size comes from the user's setting, the key
		/// field names a column of the cached table, and the title shows the row count in N0 format
		/// (1234 rows gives "Security Users (1,234)" under an English culture). Any exception is
		/// swallowed, which leaves that grid as it was while the remaining loaders still run.
		/// </summary>
		private void LoadSecurityUsers()
		{

			try
			{

				this.DxGridViewSecurityUsers.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;

				this.DxGridViewSecurityUsers.KeyFieldName = "UserID";
				this.DxGridViewSecurityUsers.DataSource = this.SessionDataObject.CurrentSecurityUsersDataTable;
				this.DxGridViewSecurityUsers.DataBind();

				this.DxGridViewSecurityUsers.SettingsText.Title = "Security Users (" + this.SessionDataObject.CurrentSecurityUsersDataTable.Rows.Count.ToString("N0") + ")";

			}
			catch
			{

			}

		}

		/// <summary>
		/// Uses the same UserID key field as the security users grid, over the groups table.
		/// </summary>
		private void LoadSecurityGroups()
		{

			try
			{

				this.DxGridViewSecurityGroups.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;

				this.DxGridViewSecurityGroups.KeyFieldName = "UserID";
				this.DxGridViewSecurityGroups.DataSource = this.SessionDataObject.CurrentSecurityGroupsDataTable;
				this.DxGridViewSecurityGroups.DataBind();

				this.DxGridViewSecurityGroups.SettingsText.Title = "Security Groups (" + this.SessionDataObject.CurrentSecurityGroupsDataTable.Rows.Count.ToString("N0") + ")";

			}
			catch
			{

			}

		}

		/// <summary>
		/// Keyed by GroupID.
		/// </summary>
		private void LoadSharePointGroups()
		{

			try
			{

				this.DxGridViewSPGroups.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;

				this.DxGridViewSPGroups.KeyFieldName = "GroupID";
				this.DxGridViewSPGroups.DataSource = this.SessionDataObject.CurrentSharePointGroupsDataTable;
				this.DxGridViewSPGroups.DataBind();

				this.DxGridViewSPGroups.SettingsText.Title = "SharePoint Groups (" + this.SessionDataObject.CurrentSharePointGroupsDataTable.Rows.Count.ToString("N0") + ")";

			}
			catch
			{

			}

		}

		/// <summary>
		/// Keyed by RoleID.
		/// </summary>
		private void LoadRoles()
		{

			try
			{

				this.DxGridViewRoles.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;

				this.DxGridViewRoles.KeyFieldName = "RoleID";
				this.DxGridViewRoles.DataSource = this.SessionDataObject.CurrentRolesDataTable;
				this.DxGridViewRoles.DataBind();

				this.DxGridViewRoles.SettingsText.Title = "Permission Levels(" + this.SessionDataObject.CurrentRolesDataTable.Rows.Count.ToString("N0") + ")";

			}
			catch
			{
			}

		}

		/// <summary>
		/// Site collection administrators, keyed by UserID.
		/// </summary>
		private void LoadAdmins()
		{

			try
			{

				this.DxGridViewSCAdmins.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;

				this.DxGridViewSCAdmins.KeyFieldName = "UserID";
				this.DxGridViewSCAdmins.DataSource = this.SessionDataObject.CurrentAdminsDataTable;
				this.DxGridViewSCAdmins.DataBind();

				this.DxGridViewSCAdmins.SettingsText.Title = "Administrators Roles (" + this.SessionDataObject.CurrentAdminsDataTable.Rows.Count.ToString("N0") + ")";

			}
			catch
			{
			}

		}

		/// <summary>
		/// Keyed by AccountName, so each policy row needs a distinct account name for the grid to
		/// tell rows apart.
		/// </summary>
		private void LoadPolicies()
		{

			try
			{

				this.DxGridViewWAPolicies.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;

				this.DxGridViewWAPolicies.KeyFieldName = "AccountName";
				this.DxGridViewWAPolicies.DataSource = this.SessionDataObject.CurrentPoliciesDataTable;
				this.DxGridViewWAPolicies.DataBind();

				this.DxGridViewWAPolicies.SettingsText.Title = "Web Application Policies (" + this.SessionDataObject.CurrentPoliciesDataTable.Rows.Count.ToString("N0") + ")";

			}
			catch
			{
			}

		}

		/// <summary>
		/// Keyed by ListGuid. The ListSelected callback reads a row of this grid by index and takes
		/// its ListGuid.
		/// </summary>
		private void LoadSiteLists()
		{

			try
			{

				this.DxGridViewSiteLists.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;

				this.DxGridViewSiteLists.KeyFieldName = "ListGuid";
				this.DxGridViewSiteLists.DataSource = this.SessionDataObject.CurrentSiteListsDataTable;
				this.DxGridViewSiteLists.DataBind();

				this.DxGridViewSiteLists.SettingsText.Title = "Site Lists & Libraries (" + this.SessionDataObject.CurrentSiteListsDataTable.Rows.Count.ToString("N0") + ")";

			}
			catch
			{

			}

		}

		/// <summary>
		/// Keyed by InternalName.
		/// </summary>
		private void LoadSiteColumns()
		{

			try
			{

				this.DxGridViewSiteColumns.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;

				this.DxGridViewSiteColumns.KeyFieldName = "InternalName";
				this.DxGridViewSiteColumns.DataSource = this.SessionDataObject.CurrentSiteColumnsDataTable;
				this.DxGridViewSiteColumns.DataBind();

				this.DxGridViewSiteColumns.SettingsText.Title = "Site Columns (" + this.SessionDataObject.CurrentSiteColumnsDataTable.Rows.Count.ToString("N0") + ")";

			}
			catch
			{

			}

		}

		/// <summary>
		/// Keyed by DisplayName.
		/// </summary>
		private void LoadSiteContentTypes()
		{

			try
			{

				this.DxGridViewSiteContentTypes.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;

				this.DxGridViewSiteContentTypes.KeyFieldName = "DisplayName";
				this.DxGridViewSiteContentTypes.DataSource = this.SessionDataObject.CurrentSiteContentTypesDataTable;
				this.DxGridViewSiteContentTypes.DataBind();

				this.DxGridViewSiteContentTypes.SettingsText.Title = "Site Content Types (" + this.SessionDataObject.CurrentSiteContentTypesDataTable.Rows.Count.ToString("N0") + ")";

			}
			catch
			{

			}

		}

		/// <summary>
		/// Keyed by AlertGuid.
		/// </summary>
		private void LoadSiteAlerts()
		{

			try
			{

				this.DxGridViewSiteAlerts.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;

				this.DxGridViewSiteAlerts.KeyFieldName = "AlertGuid";
				this.DxGridViewSiteAlerts.DataSource = this.SessionDataObject.CurrentSiteAlertsDataTable;
				this.DxGridViewSiteAlerts.DataBind();

				this.DxGridViewSiteAlerts.SettingsText.Title = "Site Alerts (" + this.SessionDataObject.CurrentSiteAlertsDataTable.Rows.Count.ToString("N0") + ")";

			}
			catch
			{

			}

		}

		/// <summary>
		/// Keyed by Name.
		/// </summary>
		private void LoadSiteFeatures()
		{

			try
			{

				this.DxGridViewSiteFeatures.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;

				this.DxGridViewSiteFeatures.KeyFieldName = "Name";
				this.DxGridViewSiteFeatures.DataSource = this.SessionDataObject.CurrentSiteFeaturesDataTable;
				this.DxGridViewSiteFeatures.DataBind();

				this.DxGridViewSiteFeatures.SettingsText.Title = "Site Features (" + this.SessionDataObject.CurrentSiteFeaturesDataTable.Rows.Count.ToString("N0") + ")";

			}
			catch
			{

			}

		}

		/// <summary>
		/// Keyed by EventGuid.
		/// </summary>
		private void LoadSiteEvents()
		{

			try
			{

				this.DxGridViewSiteEvents.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;

				this.DxGridViewSiteEvents.KeyFieldName = "EventGuid";
				this.DxGridViewSiteEvents.DataSource = this.SessionDataObject.CurrentSiteEventsDataTable;
				this.DxGridViewSiteEvents.DataBind();

				this.DxGridViewSiteEvents.SettingsText.Title = "Site Events (" + this.SessionDataObject.CurrentSiteEventsDataTable.Rows.Count.ToString("N0") + ")";

			}
			catch
			{

			}

		}

		/// <summary>
		/// Binds the tree list to the session's Items collection; no key field is set here. The
		/// caption combines the list title and item count, so 12 items in "Documents" gives
		/// "Documents - Folders &amp; Items (12)". BasePageLoad calls it, but LoadSiteData does
		/// not, so items appear only after a list is chosen.
		/// </summary>
		private void LoadListItems()
		{

			try
			{

				this.DxTreeListItems.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;

				this.DxTreeListItems.DataSource = this.SessionDataObject.Items;
				this.DxTreeListItems.DataBind();

				this.DxTreeListItems.Caption = this.SessionDataObject.ListTitle + " - Folders & Items (" + this.SessionDataObject.Items.Count.ToString("N0") + ")";

			}
			catch
			{

			}

		}

		#endregion Data Loaders

		private void LoadSiteData()
		{

			// The web comes from the app manager's cache by the session's site and web GUIDs, so
			// SiteGuid and WebGuid have to be set before this is called.
			SPWeb tmpWeb = this.CurrentAppManager.GetCacheWeb(this.SessionDataObject.SiteGuid, this.SessionDataObject.WebGuid);
			this.SetSiteNameAndUrl(tmpWeb);

			// The icon reflects whether the web has its own role definitions or inherits them,
			// looked up by template id and configuration number.
			if (tmpWeb.HasUniqueRoleDefinitions)
			{
				this.DxImageSiteIcon.ImageUrl = this.CurrentAppManager.GetIconUniqueUrl(tmpWeb.WebTemplateId, Int32.Parse(tmpWeb.Configuration.ToString()));
			}
			else
			{
				this.DxImageSiteIcon.ImageUrl = this.CurrentAppManager.GetIconInheritedUrl(tmpWeb.WebTemplateId, Int32.Parse(tmpWeb.Configuration.ToString()));
			}

			// Client-side click script. The Schedule item opens the popup without a server round
			// trip. Items whose parent has no parent are also kept on the client. All other items
			// post back and reach DxToolbarSite_ItemClick.
			this.DxToolbarSite.ClientSideEvents.ItemClick = @"function(s,e) { if (e.item.name == 'Schedule') { DxPopupWindowSchedule.ShowWindow(); e.processOnServer = false; } else if (e.item.parent.parent == null) { e.processOnServer = false; return; } }";

			// Each toolbar item links to a SharePoint application page under this web's URL, all
			// with the same icon.
			this.SetMenuItem("DxToolbarButtonSiteSettings", tmpWeb.Url + "/_layouts/settings.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);

			this.SetMenuItem("DxToolbarButtonSitePermissions", tmpWeb.Url + "/_layouts/user.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
			this.SetMenuItem("DxToolbarButtonPeopleGroups", tmpWeb.Url + "/_layouts/people.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
			this.SetMenuItem("DxToolbarButtonAllPeople", tmpWeb.Url + "/_layouts/people.aspx?MembershipGroupId=0&FilterField1=ContentType&FilterValue1=Person", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
			this.SetMenuItem("DxToolbarButtonGroups", tmpWeb.Url + "/_layouts/groups.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
			this.SetMenuItem("DxToolbarButtonSCAdmins", tmpWeb.Url + "/_layouts/mngsiteadmin.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);

			this.SetMenuItem("DxToolbarButtonViewAllSiteContent", tmpWeb.Url + "/_layouts/viewlsts.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
			this.SetMenuItem("DxToolbarButtonCreateList", tmpWeb.Url + "/_layouts/create.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
			this.SetMenuItem("DxToolbarButtonCreateSiteColumn", tmpWeb.Url + "/_layouts/fldnew.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
			this.SetMenuItem("DxToolbarButtonManageSiteColumns", tmpWeb.Url + "/_layouts/mngfield.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
			this.SetMenuItem("DxToolbarButtonCreateSiteContentTypes", tmpWeb.Url + "/_layouts/ctypenew.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
			this.SetMenuItem("DxToolbarButtonManageSiteContentTypes", tmpWeb.Url + "/_layouts/mngctype.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
			this.SetMenuItem("DxToolbarButtonManageSiteAlerts", tmpWeb.Url + "/_layouts/sitesubs.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);
			this.SetMenuItem("DxToolbarButtonManageSiteFeatures", tmpWeb.Url + "/_layouts/managefeatures.aspx", "/_layouts/spem/assets/images/SP16.png", true, this.DxToolbarSite);

			// A failure in either detail control is ignored, so the grids below still load and the
			// site panel is still shown.
			try
			{

				this.CtrlSiteInfoGeneralDetailsMain.LoadData(tmpWeb);
				this.CtrlSiteInfoCollectionDetailsMain.LoadData(tmpWeb);

			}
			catch
			{
			}

			// Rebinds every grid except the list-item tree, which is tied to a list selection
			// rather than to the site.
			this.LoadSecurityUsers();
			this.LoadSecurityGroups();
			this.LoadSharePointGroups();
			this.LoadRoles();
			this.LoadAdmins();
			this.LoadPolicies();

			this.LoadSiteLists();
			this.LoadSiteColumns();
			this.LoadSiteContentTypes();
			this.LoadSiteAlerts();
			this.LoadSiteFeatures();
			this.LoadSiteEvents();

			// The panel switch comes last, so if an earlier step throws (for example the web
			// lookup), the "no site" panel stays visible.
			this.PanelNoSite.Visible = false;
			this.PanelSite.Visible = true;

		}

		#endregion Private & Protected Methods

		#region Event Handlers

		/// <summary>
		/// Handles callback parameters of the form "Command;argument", all under elevated
		/// privileges. SiteSelected processes the chosen tree node, ListSelected loads a list's
		/// items, and TabIndexChanged rebinds data for the newly shown tab.
		/// </summary>
		protected void DxCallbackPanelMain_Callback(object sender, DevExpress.Web.ASPxClasses.CallbackEventArgsBase e)
		{

			SPSecurity.RunWithElevatedPrivileges(delegate()
			{

				try
				{
					String[] tmpParameter = e.Parameter.Split(Char.Parse(";"));

					if (tmpParameter[0].StartsWith("SiteSelected"))
					{

						// Drops the 12-character "SiteSelected" prefix from the whole parameter,
						// not just from the first split part, so any text after the prefix,
						// including semicolons, becomes the node key.
						string strSite = e.Parameter.Substring(12, e.Parameter.Length - 12);
						if (!strSite.IsNullOrEmpty())
						{
							FENSAREX.SharePoint.WebApp.SPEM.Controls.ScopeSelectionTreeView.SPEMTreeViewNode currentNode = FENSAREX.SharePoint.WebApp.SPEM.Controls.ScopeSelectionTreeView.SPEMTreeViewNode.CreateNode(strSite);

							// Only site and web nodes can be shown. Selecting any other node type,
							// or sending an empty key, clears the selection.
							if (currentNode.Type == FENSAREX.SharePoint.WebApp.SPEM.Controls.ScopeSelectionTreeView.TreeViewNodeType.Site || currentNode.Type == FENSAREX.SharePoint.WebApp.SPEM.Controls.ScopeSelectionTreeView.TreeViewNodeType.Web)
							{

								this.SessionDataObject.SiteGuid = currentNode.SiteGuid;
								this.SessionDataObject.WebGuid = currentNode.WebGuid;
								this.SessionDataObject.ProcessSelectedSite(
											this.CurrentUserFeature.Url,
											this.CurrentAppManager,
											null);

								this.LoadSiteData();
								// A new site invalidates any previously chosen list, so the items
								// tab is disabled and the lists tab is brought to the front.
								this.DxPageControlSiteListsItems.TabPages[1].Enabled = false;
								this.DxPageControlSiteListsItems.ActiveTabIndex = this.DxPageControlSiteListsItems.TabPages[0].Index;

								// Saved after processing, so later requests and export-only
								// requests see the new selection and tables.
								this.SaveSessionState(this.SessionDataObject);
							}

							else
							{
								this.SessionDataObject.SiteGuid = Guid.Empty;
								this.SessionDataObject.WebGuid = Guid.Empty;
								// Completed is set to false, so BasePageLoad stops rebinding grids
								// from the now stale tables.
								this.SessionDataObject.Completed = false;
								this.SaveSessionState(this.SessionDataObject);
								PanelNoSite.Visible = true;
								PanelSite.Visible = false;
								ScopeSelectionTreeView.SelectedNode = null;
							}

						}
						else
						{
							this.SessionDataObject.SiteGuid = Guid.Empty;
							this.SessionDataObject.WebGuid = Guid.Empty;
							this.SessionDataObject.Completed = false;
							this.SaveSessionState(this.SessionDataObject);
							PanelNoSite.Visible = true;
							PanelSite.Visible = false;
							ScopeSelectionTreeView.SelectedNode = null;
						}
					}
					else if (tmpParameter[0].Equals("ListSelected"))
					{

						// LoadSiteData binds the lists grid first, because GetDataRow reads from
						// the grid's bound data. The argument is a row index in that grid.
						this.LoadSiteData();

						DataRow tmpRow = this.DxGridViewSiteLists.GetDataRow(Convert.ToInt32(tmpParameter[1]));
						this.SessionDataObject.ListGuid = tmpRow.GetGuidValue("ListGuid");
						this.SessionDataObject.ProcessSelectedList(
							this.CurrentAppManager,
							null);

						// A new list starts on the first page of the tree, whatever page the
						// previous list was showing.
						this.DxTreeListItems.PageIndex = 0;
						this.LoadListItems();

						this.SaveSessionState(this.SessionDataObject);

						// The items tab is enabled and activated only after the list has been
						// processed and saved.
						this.DxPageControlSiteListsItems.TabPages[1].Enabled = true;
						this.DxPageControlSiteListsItems.ActiveTabIndex = this.DxPageControlSiteListsItems.TabPages[1].Index;
					}
					else if (tmpParameter[0].Equals("TabIndexChanged"))
					{

						// Rebinds the site data and the list items so the tab that just became
						// visible has data in this callback.
						this.LoadSiteData();
						this.LoadListItems();

						Convert.ToInt32(tmpParameter[1]);
					}
				}
				catch (Exception ex)
				{

					throw ex;
				}

			});

		}

		/// <summary>
		/// Only the four export item names are handled; other posted items do nothing here. The
		/// item name maps to a report format before the report is built.
		/// </summary>
		protected void DxToolbarSite_ItemClick(object source, MenuItemEventArgs e)
		{

			String tmpName = e.Item.Name;

			if (tmpName.Equals("ExportCSV", StringComparison.InvariantCultureIgnoreCase)
				|| tmpName.Equals("ExportPDF", StringComparison.InvariantCultureIgnoreCase)
				|| tmpName.Equals("ExportRTF", StringComparison.InvariantCultureIgnoreCase)
				|| tmpName.Equals("ExportXLS", StringComparison.InvariantCultureIgnoreCase))
			{
				ReportExportFormat exportFormat;

				switch (tmpName)
				{
					case "ExportCSV":
						exportFormat = ReportExportFormat.CSV;
						break;
					case "ExportPDF":
						exportFormat = ReportExportFormat.PDF;
						break;
					case "ExportRTF":
						exportFormat = ReportExportFormat.RTF;
						break;
					case "ExportXLS":
						exportFormat = ReportExportFormat.XLS;
						break;
					default:
						throw new NotImplementedException();
				}

				// ExportReport chooses its layout from ReportName, so the active tab must be
				// recorded first.
				this.SetSessionReportValues();
				this.ExportReport(exportFormat);
			}

		}

		/// <summary>
		/// Resolves which tab a report is for. The main tab's name is used unless it is one of the
		/// three container tabs, in which case the active tab of the inner page control is used.
		/// For example, main tab DxTabPageSecurity with inner tab DxTabPageRoles gives ReportName
		/// "DxTabPageRoles", which ExportReport knows. The result is saved to session so later
		/// export and schedule requests can read it.
		/// </summary>
		private void SetSessionReportValues()
		{

			this.SessionDataObject.ReportName = this.DxPageControlMain.ActiveTabPage.Name;
			this.SessionDataObject.ReportTitle = this.DxPageControlMain.ActiveTabPage.Text;

			switch (this.SessionDataObject.ReportName)
			{
				case "DxTabPageGeneralInfo":
					this.SessionDataObject.ReportName = this.DxPageControlInfo.ActiveTabPage.Name;
					this.SessionDataObject.ReportTitle = this.DxPageControlInfo.ActiveTabPage.Text;
					break;
				case "DxTabPageSecurity":
					this.SessionDataObject.ReportName = this.DxPageControlPermissions.ActiveTabPage.Name;
					this.SessionDataObject.ReportTitle = this.DxPageControlPermissions.ActiveTabPage.Text;
					break;
				case "DxTabPageListsItems":
					this.SessionDataObject.ReportName = this.DxPageControlSiteListsItems.ActiveTabPage.Name;
					this.SessionDataObject.ReportTitle = this.DxPageControlSiteListsItems.ActiveTabPage.Text;
					break;
			}

			this.SaveSessionState(this.SessionDataObject);

		}

		/// <summary>
		/// The popup's callback refreshes the scheduler's defaults and schedule list each time it
		/// fires.
		/// </summary>
		protected void DxPopupWindowSchedule_WindowCallback(object source, DevExpress.Web.ASPxPopupControl.PopupWindowCallbackArgs e)
		{
			this.InitScheduleProps();
		}

		/// <summary>
		/// Records the active tab first, so the report session created from the user's current
		/// session names the right report. The schedule built in the popup, the destination and its
		/// type (email or document library), the feature and the owner are then stored together.
		/// Setting ShowOnPageLoad to false keeps the popup closed when the page renders again.
		/// </summary>
		protected void DxButtonScheduleSave_Click(object sender, EventArgs e)
		{
			this.SetSessionReportValues();
			int tmpSessionId = Process.CreateScheduleSessionFromExistingSession(this.CurrentUser.Login);
			ScheduleBase tmpSchedule = this.CtrlFeatureSchedulerMain.GetSchedule();

			ExtendedFeatureSchedule tmpExtendedFeatureSchedule = new ExtendedFeatureSchedule();
			tmpExtendedFeatureSchedule.DestinationAddress = this.CtrlFeatureSchedulerMain.Destination;
			tmpExtendedFeatureSchedule.FeatureId = this.CurrentUserFeature.FeatureID;
			tmpExtendedFeatureSchedule.Owner = this.CurrentUser.Login;
			tmpExtendedFeatureSchedule.ReportSessionId = tmpSessionId;
			tmpExtendedFeatureSchedule.Schedule = tmpSchedule;

			if (this.CtrlFeatureSchedulerMain.IsDestinationEmail)
			{
				tmpExtendedFeatureSchedule.DestinationType = FeatureScheduleDestinationType.Email;
			}
			else
				tmpExtendedFeatureSchedule.DestinationType = FeatureScheduleDestinationType.DocumentLibrary;

			Process.SaveFeatureSchedule(tmpExtendedFeatureSchedule);
			this.DxPopupWindowSchedule.ShowOnPageLoad = false;
		}

		#endregion Event Handlers

	}
}
