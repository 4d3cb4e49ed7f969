/*
 * A SharePoint wizard page that lets a user pick sites from a tree, choose one permission level
 * (role definition) per site in a grid, review the choices, and then run the stored data object's
 * Process as a long-running operation. Its state lives in a Session.PermRemoverData object that is
 * loaded from the SPEM database on every request, keyed by the user's login and the page's type
 * string. Each Setup method shows exactly one of four panels and binds that panel's grid to the
 * object's SitesDataTable. The handlers that change the table write the object back with
 * SaveSessionState. Cancel, Exit and New clear the stored state and redirect.
 */
namespace FENSAREX.SharePoint.WebApp.SPEM
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using System.Xml;
	using Microsoft.SharePoint;
	using Microsoft.SharePoint.Utilities;
	using Microsoft.SharePoint.Administration;
	using DevExpress.Web.ASPxEditors;
	using DevExpress.Web.ASPxTreeView;
	using FENSAREX.SharePoint.Core.SPEM;
	using FENSAREX.SharePoint.Core.SPEM.Extensions;
	using FENSAREX.SharePoint.WebApp.SPEM.Extensions;

	public class PermRemover : FeatureBasePage
	{
		#region Private Members
		/// <summary>
		/// Filled by BasePageLoad on every request, including postbacks, so each event handler
		/// works on the object that was last saved rather than on a new one.
		/// </summary>
		private Session.PermRemoverData propSessionDataObject;
		#endregion

		#region Controls
		protected Panel PanelStep1Wizard;
		protected ASPxLabel DxLabelStep1MainTitle;
		protected ASPxLabel DxLabelStep1MainName;
		protected ASPxLabel DxLabelStep1SubTitle;
		protected ASPxLabel DxLabelStep1SubName;
		protected ASPxTreeView DxTreeViewMain;
		protected ASPxLabel DxLabelStep1Error;
		protected ASPxButton DxButtonStep1Cancel;
		protected ASPxButton DxButtonStep1Next;
		protected Panel PanelStep2Wizard;
		protected ASPxLabel DxLabelStep2MainTitle;
		protected ASPxLabel DxLabelStep2MainName;
		protected ASPxLabel DxLabelStep2SubTitle;
		protected ASPxLabel DxLabelStep2SubName;
		protected TextBox TextSearch;
		protected ASPxButton DxButtonSearch;
		protected GridView GridViewWizard2;
		protected ASPxLabel DxLabelStep2Error;
		protected ASPxButton DxButtonStep2Cancel;
		protected ASPxButton DxButtonStep2Previous;
		protected ASPxButton DxButtonStep2Next;
		protected Panel PanelPreProcessWizard;
		protected ASPxLabel DxLabelStep3MainTitle;
		protected ASPxLabel DxLabelStep3MainName;
		protected ASPxLabel DxLabelStep3SubTitle;
		protected ASPxLabel DxLabelStep3SubName;
		protected Label LabelPreProcessCount;
		protected DropDownList ListPreProcessPageSize;
		protected GridView GridViewPreProcess;
		protected ASPxButton DxButtonPreProcessCancel;
		protected ASPxButton DxButtonStepPreProcessPrevious;
		protected ASPxButton DxButtonStepPreProcessRun;
		protected Panel PanelPostProcessWizard;
		protected ASPxLabel DxLabelStep4MainTitle;
		protected ASPxLabel DxLabelStep4MainName;
		protected ASPxLabel DxLabelStep4SubTitle;
		protected ASPxLabel DxLabelStep4SubName;
		protected Label LabelPostProcessCount;
		protected DropDownList ListPostProcessPageSize;
		protected GridView GridViewPostProcess;
		protected ASPxButton DxButtonPostProcessNew;
		protected ASPxButton DxButtonPostProcessExit;
		#endregion

		#region Public Properties
		public override string FeatureKey
		{
			get { return "PermRemover"; }
		}

		protected internal Session.PermRemoverData SessionDataObject
		{
			get { return this.propSessionDataObject; }
		}
		#endregion

		#region Constructors
		public PermRemover() : base(false, true, true) { }
		#endregion

		#region Public Methods
		/// <summary>
		/// Runs on every request so the handlers always find the session object. Panels are
		/// switched here only on the first GET; on a postback the click handlers decide which Setup
		/// method to call. A saved object that reports Completed reopens on the post-process
		/// summary, and any other object starts at step 1.
		/// </summary>
		public override void BasePageLoad()
		{
			this.propSessionDataObject = this.GetSessionData();

			if (!this.IsPostBack)
			{
				if (this.SessionDataObject.Completed)
				{
					this.SetupPostProcess();
				}
				else
				{
					this.SetupStep1();
				}
			}
		}

		/// <summary>
		/// Returns the stored object only when it is a PermRemoverData. When nothing is stored,
		/// something of another type is stored, or the lookup throws, a new object is created and
		/// saved under the same login and page key, so the caller never receives null.
		/// </summary>
		private Session.PermRemoverData GetSessionData()
		{
			Session.PermRemoverData oRet = null;

			try
			{
				object oTmpSession = this.CurrentAppManager.SPEMDatabaseManager.GetSessionData(this.CurrentUser.Login, this.Page.ToString());
				if (oTmpSession == null)
				{
					oRet = new Session.PermRemoverData();
					this.CurrentAppManager.SPEMDatabaseManager.UpdateSession(this.CurrentUser.Login, this.Page.ToString(), oRet);
				}
				else if (oTmpSession is Session.PermRemoverData)
				{
					oRet = (Session.PermRemoverData)oTmpSession;
				}
				else
				{
					oRet = new Session.PermRemoverData();
					this.CurrentAppManager.SPEMDatabaseManager.UpdateSession(this.CurrentUser.Login, this.Page.ToString(), oRet);
				}

				return oRet;
			}
			catch
			{
				oRet = new Session.PermRemoverData();
				this.CurrentAppManager.SPEMDatabaseManager.UpdateSession(this.CurrentUser.Login, this.Page.ToString(), oRet);
				return oRet;
			}
		}
		#endregion

		#region Setup Methods
		private void SetupStep1()
		{
			// Both summary screens set -1 instead of a step number, so only steps 1 and 2 are
			// numbered.
			this.SessionDataObject.WizardStep = 1;

			this.DxLabelStep1MainTitle.Text = "Site Selection";

			this.PanelStep1Wizard.Visible = true;
			this.PanelStep2Wizard.Visible = false;
			this.PanelPreProcessWizard.Visible = false;
			this.PanelPostProcessWizard.Visible = false;
		}

		private void SetupStep2()
		{
			this.SessionDataObject.WizardStep = 2;

			this.DxLabelStep2MainTitle.Text = "Permission Level Selection";

			// Binding fires GridViewWizard2_RowDataBound for each displayed row, and that handler
			// builds the row's permission-level drop-down.
			this.GridViewWizard2.DataSource = this.SessionDataObject.SitesDataTable;
			this.GridViewWizard2.DataBind();

			this.PanelStep1Wizard.Visible = false;
			this.PanelStep2Wizard.Visible = true;
			this.PanelPreProcessWizard.Visible = false;
			this.PanelPostProcessWizard.Visible = false;
		}

		private void SetupPreProcess()
		{
			this.SessionDataObject.WizardStep = -1;

			this.DxLabelStep3MainTitle.Text = "Pre-Process Summary";

			this.GridViewPreProcess.DataSource = this.SessionDataObject.SitesDataTable;
			this.GridViewPreProcess.DataBind();

			// The N0 format adds group separators and no decimals, so 1234 rows show as "1,234"
			// under an en-US culture.
			this.LabelPreProcessCount.Text = "Permission Level To Be Revoked: " + this.SessionDataObject.SitesDataTable.Rows.Count.ToString("N0");
			
			this.PanelStep1Wizard.Visible = false;
			this.PanelStep2Wizard.Visible = false;
			this.PanelPreProcessWizard.Visible = true;
			this.PanelPostProcessWizard.Visible = false;
		}

		private void SetupPostProcess()
		{
			this.SessionDataObject.WizardStep = -1;

			this.DxLabelStep4MainTitle.Text = "Post-Process Summary";

			this.GridViewPostProcess.DataSource = this.SessionDataObject.SitesDataTable;
			this.GridViewPostProcess.DataBind();

			this.LabelPostProcessCount.Text = "Total Permission Levels Revoked: " + this.SessionDataObject.SitesDataTable.Rows.Count.ToString("N0");

			this.PanelStep1Wizard.Visible = false;
			this.PanelStep2Wizard.Visible = false;
			this.PanelPreProcessWizard.Visible = false;
			this.PanelPostProcessWizard.Visible = true;
		}
		#endregion

		#region Page and Control Events
		protected void DxButtonStep1Cancel_Click(object sender, EventArgs e)
		{
			this.ClearSessionState();
			this.RedirectToUrl("Default.aspx");
		}

		protected void DxButtonStep1Next_Click(object sender, EventArgs e)
		{
			// Reading the tree and building the table run with elevated privileges. With an empty
			// selection, only the error label is set: the wizard stays on step 1 and nothing is
			// saved.
			SPSecurity.RunWithElevatedPrivileges(delegate()
			{
				this.SessionDataObject.SelectedSites = this.DxTreeViewMain.GetSelectedWebs();

				if (this.SessionDataObject.SelectedSites.Count == 0)
				{
					this.DxLabelStep1Error.Text = Assets.Resources.Global.NoTargetSiteSelectedErrorMessage;
				}
				else
				{
					this.SessionDataObject.CreateSitesDataTable(this.CurrentAppManager);

					this.SetupStep2();
					this.SaveSessionState(this.SessionDataObject);									
				}
			});
		}

		protected void DxButtonStep2Cancel_Click(object sender, EventArgs e)
		{
			this.ClearSessionState();
			this.RedirectToUrl("Default.aspx");
		}

		protected void DxButtonStep2Previous_Click(object sender, EventArgs e)
		{
			this.SetupStep1();
		}

		protected void DxButtonStep2Next_Click(object sender, EventArgs e)
		{
			SPSecurity.RunWithElevatedPrivileges(delegate()
			{
				// Only the rows on the displayed grid page have drop-downs, so their current
				// choices are copied into the RoleName column before the table moves on. Without
				// this step, choices made since the last page change or sort would be lost.
				this.GridViewWizard2.SetValuesFromGridViewDropDownList("RoleName", "ListSiteRoles", this.SessionDataObject.SitesDataTable);

				this.SetupPreProcess();
				this.SaveSessionState(this.SessionDataObject);
			});
		}

		protected void DxButtonPreProcessCancel_Click(object sender, EventArgs e)
		{
			this.ClearSessionState();
			this.RedirectToUrl("Default.aspx");
		}

		protected void DxButtonStepPreProcessPrevious_Click(object sender, EventArgs e)
		{
			this.SetupStep2();
		}

		protected void DxButtonStepPreProcessRun_Click(object sender, EventArgs e)
		{
			XmlDocument oXmlDocument = new XmlDocument();
			XmlElement oXmlElement = oXmlDocument.CreateElement(this.FeatureKey);
			oXmlDocument.AppendChild(oXmlElement);

			// The operation delegate processes the data and then saves the object. A later fresh
			// load of the page goes through BasePageLoad, which shows the post-process summary if
			// the saved object reports Completed.
			this.SessionDataObject.ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(this.CurrentUserFeature.Title);
			this.DoLongRunningOperation(this.SessionDataObject.ProcessLeadingHtml, this.SessionDataObject.ProcessTrailingHtml, this.CurrentUserFeature.Url, true, delegate()
			{
				// Process
				this.SessionDataObject.Process(this.CurrentAppManager);
				this.SaveSessionState(this.SessionDataObject);
			});
		}

		protected void DxButtonPostProcessNew_Click(object sender, EventArgs e)
		{
			this.ClearSessionState();
			// Clearing the state before redirecting to the feature's own URL makes the next load
			// start again from GetSessionData and step 1.
			this.RedirectToUrl(this.CurrentUserFeature.Url);
		}

		protected void DxButtonPostProcessExit_Click(object sender, EventArgs e)
		{
			this.ClearSessionState();
			this.RedirectToUrl("Default.aspx");
		}

		/// <summary>
		/// Applies one permission-level name to every site at once. For each row, the typed name is
		/// looked up in that row's web, and RoleName is set to the definition's own Name. If the
		/// web or the name can't be resolved, the empty catch leaves that row unchanged. For
		/// example, typing a name that exists in two of three webs updates two rows. The rebind
		/// then preselects the new value in each drop-down.
		/// </summary>
		protected void DxButtonSearch_Click(object sender, EventArgs e)
		{
			SPSecurity.RunWithElevatedPrivileges(delegate()
			{
				string sSearchText = this.TextSearch.Text;

				Guid gSiteGuid, gWebGuid;
				SPWeb oWeb;
				SPRoleDefinition oRoleDefinition;

				foreach (DataRow oDataRow in this.SessionDataObject.SitesDataTable.Rows)
				{
					try
					{
						gSiteGuid = oDataRow.GetGuidValue("SiteGuid");
						gWebGuid = oDataRow.GetGuidValue("WebGuid");
						oWeb = this.CurrentAppManager.GetCacheWeb(gSiteGuid, gWebGuid);
						oRoleDefinition = oWeb.RoleDefinitions[sSearchText];
						oDataRow["RoleName"] = oRoleDefinition.Name;
					}
					catch
					{
					}
				}

				this.GridViewWizard2.DataSource = this.SessionDataObject.SitesDataTable;
				this.GridViewWizard2.DataBind();

				this.SaveSessionState(this.SessionDataObject);
			});
		}

		/// <summary>
		/// Builds each row's drop-down from scratch on every bind: the two placeholder items first,
		/// then the web's role definitions, then the stored choice is reselected. Items are never
		/// kept from an earlier bind.
		/// </summary>
		protected void GridViewWizard2_RowDataBound(object sender, GridViewRowEventArgs e)
		{
			if (e.Row.RowType == DataControlRowType.DataRow)
			{
				DataRowView oDataRowView = (DataRowView)e.Row.DataItem;
				DropDownList oDropDownList = (DropDownList)e.Row.FindControl("ListSiteRoles");

				if (oDropDownList != null)
				{
					oDropDownList.Items.Add(new ListItem("-- Select Permission Level --", "-- Select Permission Level --"));
					oDropDownList.Items.Add(new ListItem("-- Skip --", "-- Skip --"));

					Guid gSiteGuid = oDataRowView.Row.GetGuidValue("SiteGuid");
					Guid gWebGuid = oDataRowView.Row.GetGuidValue("WebGuid");
					string sSelectedTarget = oDataRowView.Row.GetStringValue("RoleName");



					SPWeb oWeb = null;

					// Only fetching the web is elevated; the role definitions are then read from
					// the returned web outside the delegate.
					SPSecurity.RunWithElevatedPrivileges(delegate()
					{
						oWeb = this.CurrentAppManager.GetCacheWeb(gSiteGuid, gWebGuid);
					});

					SPRoleDefinitionCollection oRoleDefinitions = oWeb.RoleDefinitions;
					// Keyed by name, so the drop-down lists the definitions in sorted name order
					// rather than in collection order.
					SortedList<string, string> slRoleDefinitions = new SortedList<string, string>();
					SPBasePermissions oBasePermissions;
					// The comparisons below test for equality with this exact set of five rights.
					// A definition holding these five plus ViewListItems stays in the list, while
					// one holding exactly these five is hidden, as is any definition equal to
					// FullMask.
					SPBasePermissions oLimitedAccessPermissions = SPBasePermissions.ViewFormPages | SPBasePermissions.Open | SPBasePermissions.BrowseUserInfo | SPBasePermissions.UseClientIntegration | SPBasePermissions.UseRemoteAPIs;

					foreach (SPRoleDefinition oRoleDefinition in oRoleDefinitions)
					{
						oBasePermissions = oRoleDefinition.BasePermissions;
						if (oBasePermissions != oLimitedAccessPermissions && oBasePermissions != SPBasePermissions.FullMask)
						{
							slRoleDefinitions.Add(oRoleDefinition.Name, oRoleDefinition.Name);
						}
					}

					foreach (string sRoledefinition in slRoleDefinitions.Values)
					{
						oDropDownList.Items.Add(new ListItem(sRoledefinition, sRoledefinition));
					}

					// Find Match
					if (sSelectedTarget.Length > 0)
					{
						// Runs only when RoleName is non-empty. Otherwise the first placeholder
						// stays selected, because a DropDownList shows its first item by default.
						oDropDownList.SetSelectedListItemByValue(sSelectedTarget);
					}
				}
			}
		}

		protected void GridViewWizard2_PageIndexChanging(object sender, GridViewPageEventArgs e)
		{
			// The drop-down choices on the page being left must be stored before the page changes,
			// because the new page's drop-downs are rebuilt from the table in RowDataBound.
			this.GridViewWizard2.SetValuesFromGridViewDropDownList("RoleName", "ListSiteRoles", this.SessionDataObject.SitesDataTable);

			this.GridViewWizard2.PageIndex = e.NewPageIndex;
			this.GridViewWizard2.DataSource = this.SessionDataObject.SitesDataTable;
			this.GridViewWizard2.DataBind();

			this.SaveSessionState(this.SessionDataObject);
		}

		protected void GridViewWizard2_Sorting(object sender, GridViewSortEventArgs e)
		{
			this.GridViewWizard2.SetValuesFromGridViewDropDownList("RoleName", "ListSiteRoles", this.SessionDataObject.SitesDataTable);

			// The field is set before sorting because the table is sorted by the object's
			// CurrentSortExpression. The sorted table replaces the stored one, and since the
			// drop-down choices were copied in first, they move with their rows.
			this.SessionDataObject.CurrentSortField = e.SortExpression;
			this.SessionDataObject.SitesDataTable = this.SessionDataObject.SitesDataTable.SortDataTable(this.SessionDataObject.CurrentSortExpression);

			this.GridViewWizard2.DataSource = this.SessionDataObject.SitesDataTable;
			this.GridViewWizard2.DataBind();

			this.SaveSessionState(this.SessionDataObject);
		}

		protected void ListPreProcessPageSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Resetting to page 0 keeps the index valid when the page count shrinks. For example,
			// with 50 rows on page 4 of size 10, a size of 50 leaves only page 0. Convert.ToInt32
			// throws a FormatException if an item's value is not numeric.
			this.GridViewPreProcess.PageIndex = 0;
			this.GridViewPreProcess.PageSize = Convert.ToInt32(this.ListPreProcessPageSize.SelectedItem.Value);

			this.GridViewPreProcess.DataSource = this.SessionDataObject.SitesDataTable;
			this.GridViewPreProcess.DataBind();
		}

		/// <summary>
		/// The summary grids have no editable cells, so paging only rebinds and saves nothing.
		/// </summary>
		protected void GridViewPreProcess_PageIndexChanging(object sender, GridViewPageEventArgs e)
		{
			this.GridViewPreProcess.PageIndex = e.NewPageIndex;
			this.GridViewPreProcess.DataSource = this.SessionDataObject.SitesDataTable;
			this.GridViewPreProcess.DataBind();
		}

		protected void GridViewPreProcess_Sorting(object sender, GridViewSortEventArgs e)
		{
			this.SessionDataObject.CurrentSortField = e.SortExpression;
			this.SessionDataObject.SitesDataTable = this.SessionDataObject.SitesDataTable.SortDataTable(this.SessionDataObject.CurrentSortExpression);

			this.GridViewPreProcess.DataSource = this.SessionDataObject.SitesDataTable;
			this.GridViewPreProcess.DataBind();

			this.SaveSessionState(this.SessionDataObject);
		}

		protected void ListPostProcessPageSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.GridViewPostProcess.PageIndex = 0;
			this.GridViewPostProcess.PageSize = Convert.ToInt32(this.ListPostProcessPageSize.SelectedItem.Value);

			this.GridViewPostProcess.DataSource = this.SessionDataObject.SitesDataTable;
			this.GridViewPostProcess.DataBind();
		}

		protected void GridViewPostProcess_PageIndexChanging(object sender, GridViewPageEventArgs e)
		{
			this.GridViewPostProcess.PageIndex = e.NewPageIndex;
			this.GridViewPostProcess.DataSource = this.SessionDataObject.SitesDataTable;
			this.GridViewPostProcess.DataBind();
		}

		protected void GridViewPostProcess_Sorting(object sender, GridViewSortEventArgs e)
		{
			// Sorts the shared table in place of the stored one, so the new order is also what the
			// other grids show when they are next bound.
			this.SessionDataObject.CurrentSortField = e.SortExpression;
			this.SessionDataObject.SitesDataTable = this.SessionDataObject.SitesDataTable.SortDataTable(this.SessionDataObject.CurrentSortExpression);

			this.GridViewPostProcess.DataSource = this.SessionDataObject.SitesDataTable;
			this.GridViewPostProcess.DataBind();

			this.SaveSessionState(this.SessionDataObject);
		}
		#endregion
	}
}
