/*
 * A four-step wizard page that takes the site access of one source account and applies it to one
 * target account, keeping all wizard state in a per-user session object stored in the SPEM
 * database. Each request loads that object in BasePageLoad; on a first load it decides which step
 * to show, and on postbacks the button handlers switch steps instead. Step 1 validates the source,
 * the target and a scope selection, then looks up both members with elevated privileges and
 * gathers the source's accessible sites. Step 2 collects the chosen sites and runs a long analysis
 * that builds the pre-process table, step 3 shows that table and starts the run, and step 4 shows
 * results and optional reports. Each step writes the session object back through SaveSessionState,
 * which is how a later request resumes at the right step or keeps a running process going.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;

using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxTreeView;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxPopupControl;
using DevExpress.Web.ASPxCallbackPanel;
using DevExpress.Web.ASPxPanel;

using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Utilities;

using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Session;
using FENSAREX.SharePoint.WebApp.SPEM.Controls;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using SEC = FENSAREX.SharePoint.Core.SPEM.Security;

using SPEMCore = FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;


namespace FENSAREX.SharePoint.WebApp.SPEM
{
	/// <summary>
	/// Wizard page for the "CloneAccount" feature; every handler reads and writes the shared
	/// session object rather than view state.
	/// </summary>
	public class CloneAccount : FeatureBasePage
	{
		#region Class Variables
		/// <summary>
		/// Set only by BasePageLoad, so SessionDataObject is null for any code that runs before it.
		/// </summary>
		private Session.CloneAccountData propSessionDataObject;
		#endregion

		#region Controls
		protected ASPxPopupControl DxPopupWindowUserSearch;
		protected PopupControlContentControl PopupControlContentControl1;
		protected ASPxCallbackPanel DxCallbackPanelUserSearch;
		protected PanelContent PanelContent1;
		protected ASPxLabel DxLabelUserSearchLogin;
		protected ASPxTextBox DxTextUserSearchLogin;
		protected ASPxLabel DxLabelUserSearchTitle;
		protected ASPxTextBox DxTextUserSearchTitle;
		protected ASPxLabel DxLabelUserSearchEmail;
		protected ASPxTextBox DxTextUserSearchEmail;
		protected ASPxButton DxButtonUserSearch;
		protected ASPxListBox DxListBoxSearchResults;
		protected ASPxLabel DxLabelUserSearchError;
		protected ASPxTextBox DxTextSelectedUserName;
		protected ASPxButton DxButtonUserSearchClose;
		protected System.Web.UI.WebControls.Panel PanelStep1Wizard;
		protected ASPxLabel DxLabelStep1MainTitle;
		protected ASPxLabel DxLabelStep1MainName;
		protected ASPxLabel DxLabelStep1SubTitle;
		protected ASPxLabel DxLabelStep1SubName;
		protected ASPxLabel DxLabelSourceTitle;
		protected ASPxTextBox DxTextSourceAccountName;
		protected ASPxButton DxButtonUserSearchPopup;
		protected ASPxLabel DxLabelSourceAccountExample;
		protected ASPxLabel DxLabelStep1SourceAccountError;
		protected ASPxLabel DxLabelTargetTitle;
		protected CtrlAccountPicker CtrlAccountPickerMain;
		protected ASPxLabel DxLabelStep1TargetAccountError;
		protected ASPxLabel DxLabelSiteCollections;
		protected ASPxTreeView DxTreeViewMain;
		protected ASPxLabel DxLabelStep1SitesError;
		protected ASPxButton DxButtonStep1Cancel;
		protected ASPxButton DxButtonStep1Next;
		protected System.Web.UI.WebControls.Panel PanelStep2Wizard;
		protected ASPxLabel DxLabelStep2MainTitle;
		protected ASPxLabel DxLabelStep2MainName;
		protected ASPxLabel DxLabelStep2SubTitle;
		protected ASPxLabel DxLabelStep2SubName;
		protected ASPxTreeView DxTreeViewResults;
		protected ASPxLabel DxLabelStep2SitesError;
		protected System.Web.UI.WebControls.CheckBox CheckADGroupReport;
		protected System.Web.UI.WebControls.CheckBox CheckWebAppsReport;
		protected ASPxLabel DxLabelStep2ADGroupReportError;
		protected ASPxButton DxButtonStep2Cancel;
		protected ASPxButton DxButtonStep2Previous;
		protected ASPxButton DxButtonStep2Next;
		protected System.Web.UI.WebControls.Panel PanelStep3Wizard;
		protected ASPxLabel DxLabelStep3MainTitle;
		protected ASPxLabel DxLabelStep3MainName;
		protected ASPxLabel DxLabelStep3SubTitle;
		protected ASPxLabel DxLabelStep3SubName;
		protected System.Web.UI.WebControls.Panel PanelInnerStep3Wizard;
		protected System.Web.UI.WebControls.Label LabelPreProcessCount;
		protected System.Web.UI.WebControls.DropDownList DropDownListWizard3PageSize;
		protected System.Web.UI.WebControls.GridView GridViewPreProcess;
		protected ASPxButton DxButtonPreProcessCancel;
		protected ASPxButton DxButtonStepPreProcessPrevious;
		protected ASPxButton DxButtonStepPreProcessRun;
		protected System.Web.UI.WebControls.Panel PanelStep4Wizard;
		protected ASPxLabel DxLabelStep4MainTitle;
		protected ASPxLabel DxLabelStep4MainName;
		protected ASPxLabel DxLabelStep4SubTitle;
		protected ASPxLabel DxLabelStep4SubName;
		protected System.Web.UI.WebControls.Panel PanelInnerStep4Wizard;
		protected System.Web.UI.WebControls.Label LabelWizardSummaryCount;
		protected System.Web.UI.WebControls.DropDownList DropDownListWizardSummaryPageSize;
		protected System.Web.UI.WebControls.GridView GridViewWizardSummary;
		protected System.Web.UI.WebControls.Panel PanelSecurityGroupsNone;
		protected System.Web.UI.WebControls.Panel PanelSecurityGroups;
		protected System.Web.UI.WebControls.Label LabelSecurityAccount;
		protected System.Web.UI.WebControls.GridView GridViewSecurityGroups;
		protected System.Web.UI.WebControls.Panel PanelWebAppPoliciesNone;
		protected System.Web.UI.WebControls.Panel PanelWebAppPolicies;
		protected System.Web.UI.WebControls.GridView GridViewWebAppPolicies;
		protected ASPxButton DxButtonPostProcessNew;
		protected ASPxButton DxButtonPostProcessExit;
		#endregion

		public CloneAccount()
			: base(true, true, false)
		{
		}

		/// <summary>
		/// Also used as the root element name of the XML audit document built when the run starts.
		/// </summary>
		public override string FeatureKey
		{
			get { return "CloneAccount"; }
		}

		protected internal Session.CloneAccountData SessionDataObject
		{
			get { return this.propSessionDataObject; }
		}

		/// <summary>
		/// Extra page setup specific to page instance
		/// </summary>
		public override void BasePageLoad()
		{
			// Must come first, because every setup method and handler below reads the session
			// object.
			this.propSessionDataObject = GetSessionData();

			// Runs on postbacks too, so the picker is configured before DxButtonStep1Next_Click
			// reads its Accounts.
			CtrlAccountPickerMain.SetSingle();
				
			if (!this.IsPostBack)
			{
				// Priority on a fresh load is Running, then Completed, then step 3; any other
				// saved step, including 2, restarts at step 1, so a user who reloads during step 2
				// sees step 1 again.
				if (SessionDataObject.Running)
					RunningProcess();
				else if (SessionDataObject.Completed)
					SetupStep4();
				else if(SessionDataObject.WizardStep == 3)
					SetupStep3();
				else
					SetupStep1();
			}
		}

		#region SessionObject Methods
		/// <summary>
		/// Keyed by the current user's login plus the page's string form. A missing entry, an entry
		/// of another type, or an exception while reading all lead to a new CloneAccountData being
		/// written back, so callers get a non-null object in each path.
		/// </summary>
		private Session.CloneAccountData GetSessionData()
		{
			Session.CloneAccountData dataObject = null;
			try
			{
				object sessionObject = null;
				sessionObject = CurrentAppManager.SPEMDatabaseManager.GetSessionData
					(CurrentUser.Login, this.Page.ToString());

				if (sessionObject == null)
				{
					dataObject = new Session.CloneAccountData();
					CurrentAppManager.SPEMDatabaseManager.UpdateSession
						(CurrentUser.Login, this.Page.ToString(), dataObject);
				}
				else if (sessionObject is Session.CloneAccountData)
					dataObject = (Session.CloneAccountData)sessionObject;
				else
				{
					dataObject = new Session.CloneAccountData();
					CurrentAppManager.SPEMDatabaseManager.UpdateSession
						(CurrentUser.Login, this.Page.ToString(), dataObject);
				}

				return dataObject;
			}
			catch (Exception)
			{
				dataObject = new Session.CloneAccountData();
				CurrentAppManager.SPEMDatabaseManager.UpdateSession
						(CurrentUser.Login, this.Page.ToString(), dataObject);
				return dataObject;
			}
		}
		#endregion

		#region Process Methods
		/// <summary>
		/// Builds the progress message from the stored processing string and the number of selected
		/// sites, formatted "N0" (for example 1234 gives "1,234" in an English culture), then hands
		/// the work to DoLongRunningOperation along with the progress and trailing HTML and the
		/// feature URL.
		/// </summary>
		private void RunningProcess()
		{
			SessionDataObject.ProcessLeadingHtml = SPEMCore.Common.GetCustomRequestIsBeingProcessedMessage(
				string.Format(Assets.Resources.CloneAccount.CloningProcessMessage,
					SessionDataObject.CloneProcessingString,
					SessionDataObject.SelectedRemoveSites.Count.ToString("N0")));

			this.DoLongRunningOperation(
				SessionDataObject.ProcessLeadingHtml,
				SessionDataObject.PctCompletedHtml + SessionDataObject.ProcessTrailingHtml,
				CurrentUserFeature.Url, true,
	   delegate() {
		   // The audit document lives in the session as a string, so it is parsed here, Process
		   // appends to its root element, and the result is serialised back on the next steps.
		   XmlDocument xmlDocument = SessionDataObject.GetXmlAuditDocument();
		   XmlElement mainElement = xmlDocument.DocumentElement;

		   SessionDataObject.Process(
				CurrentSecurityManager,
				CurrentAppManager,
				mainElement);

		    // Writing OuterXml back keeps whatever Process added to the root element in the
		    // session for later passes.
		    SessionDataObject.XmlAuditDocument = xmlDocument.OuterXml;

			// The audit log entry is written only once Process reports completion, not on partial
			// passes.
			if (SessionDataObject.Completed)
			{
				CurrentAppManager.AddAuditLog(CurrentUser.ID, CurrentUserFeature.FeatureID, xmlDocument);			             
			}

			SaveSessionState(SessionDataObject);
		});
		}
		#endregion

		#region Setup Methods

		/// <summary>
		/// Only marks the step and switches panels; values entered earlier stay in the session
		/// object.
		/// </summary>
		private void SetupStep1()
		{
			SessionDataObject.WizardStep = 1;
			this.DxLabelStep1MainTitle.Text = "Source user or group, Target user or group & Scope Selection";
	
			this.PanelStep1Wizard.Visible = true;
			this.PanelStep2Wizard.Visible = false;
			this.PanelStep3Wizard.Visible = false;
			this.PanelStep4Wizard.Visible = false;
		}

		/// <summary>
		/// Precondition: both stored names must resolve to members, because Login is read from each
		/// result directly; step 1 checks this before calling it.
		/// </summary>
		private void SetupStep2()
		{
			SessionDataObject.WizardStep = 2;

			SEC.SecurityMember sourceMember = CurrentSecurityManager.GetMember(SessionDataObject.SourceAccountName, true);
			SEC.SecurityMember targetMember = CurrentSecurityManager.GetMember(SessionDataObject.TargetAccountName, true);

			// Logins are encoded before being concatenated into markup, since these strings are
			// rendered as HTML in labels and progress messages.
			string sourceLogin = HttpUtility.HtmlEncode(sourceMember.Login);
			string targetLogin = HttpUtility.HtmlEncode(targetMember.Login);

			// Three strings are built together: htmlString is a table of source icon, arrow and
			// target for the step subtitles, processString is the inline form used in progress
			// messages, and targetString names only the target for the step 4 security groups
			// label.
			string htmlString = "<table cellpadding='1' cellspacing='0'><tr><td><span class=\"idf-labelheader2\">Copying:</span>&nbsp;</td>";
			string processString = "";
			string targetString = "";

			// A SecurityUser gets the user icon; any other member type gets the group icon. The
			// same rule is applied to the target below.
			if (sourceMember is SEC.SecurityUser)
			{
				htmlString += "<td valign=\"middle\"><img src=\"assets/images/ADUser.png\"/></td><td valign=\"middle\">" + sourceLogin + "</td>";
				processString += "<img src=\"assets/images/ADUser.png\"/> " + sourceLogin + "&nbsp;";
			}
			else
			{
				htmlString += "<td valign=\"middle\"><img src=\"assets/images/ADGroup.png\"/></td><td valign=\"middle\">" + sourceLogin + "</td>";
				processString += "<img src=\"assets/images/ADGroup.png\"/> " + sourceLogin + "&nbsp;";
			}

			htmlString += "<td>&nbsp;</td><td valign=\"middle\"><img src=\"assets/images/ArrowRight.png\"/></td><td>&nbsp;</td>";
			processString += "<img src=\"assets/images/ArrowRight.png\"/>&nbsp;";

			if (targetMember is SEC.SecurityUser)
			{
				htmlString += "<td valign=\"middle\"><img src=\"assets/images/ADUser.png\"/></td><td valign=\"middle\">" + targetLogin + "</td>";
				processString += "<img src=\"assets/images/ADUser.png\"/> " + targetLogin + "&nbsp;";

				targetString = targetString + "<table cellpadding='1' cellspacing='0'><tr><td><span class=\"idf-labelheader2\">Account Being Added:</span>&nbsp;</td><td valign=\"middle\"><img src=\"assets/images/ADUser.png\"/></td><td valign=\"middle\">" + targetLogin + "</td></tr></table>";
			}
			else
			{
				htmlString += "<td valign=\"middle\"><img src=\"assets/images/ADGroup.png\"/></td><td valign=\"middle\">" + targetLogin + "</td>";
				processString += "<img src=\"assets/images/ADGroup.png\"/> " + targetLogin + "&nbsp;";

				targetString = targetString + "<table cellpadding='1' cellspacing='0'><tr><td><span class=\"idf-labelheader2\">Account Being Added:</span>&nbsp;</td><td valign=\"middle\"><img src=\"assets/images/ADGroup.png\"/></td><td valign=\"middle\">" + targetLogin + "</td></tr></table>";
			}

			htmlString = htmlString + "</tr></table>";

			// Kept in the session so steps 3 and 4 and the running process can show them on later
			// requests without looking the members up again.
			SessionDataObject.CloneTargetAccountHtml = targetString;

			SessionDataObject.CloneHtmlString = htmlString;
			SessionDataObject.CloneProcessingString = processString;

			this.DxLabelStep2MainTitle.Text = "Site Access Selection";
			this.DxLabelStep2SubTitle.Text = SessionDataObject.CloneHtmlString;

			this.PanelStep1Wizard.Visible = false;
			this.PanelStep2Wizard.Visible = true;
			this.PanelStep3Wizard.Visible = false;
			this.PanelStep4Wizard.Visible = false;
		}

		/// <summary>
		/// CurrentDataTable here is the table produced by SetDataTable during the step 2 analysis.
		/// </summary>
		private void SetupStep3()
		{
			SessionDataObject.WizardStep = 3;
			this.DxLabelStep3MainTitle.Text = "Pre-Process Summary";
			this.DxLabelStep3SubTitle.Text = SessionDataObject.CloneHtmlString;

			this.GridViewPreProcess.DataSource = SessionDataObject.CurrentDataTable;
			this.GridViewPreProcess.DataBind();

			// For example 1500 rows shows "Total Sites To Copy: 1,500" with the culture's group
			// separator.
			this.LabelPreProcessCount.Text = "Total Sites To " + "Copy" + ": " + SessionDataObject.CurrentDataTable.Rows.Count.ToString("N0");
			
			this.PanelStep1Wizard.Visible = false;
			this.PanelStep2Wizard.Visible = false;
			this.PanelStep3Wizard.Visible = true;
			this.PanelStep4Wizard.Visible = false;
		}

		/// <summary>
		/// Reached from BasePageLoad once the session reports Completed; it rebinds the same
		/// CurrentDataTable used in step 3.
		/// </summary>
		private void SetupStep4()
		{
			SessionDataObject.WizardStep = 4;
			this.DxLabelStep4MainTitle.Text = "Post-Process Summary";
			this.DxLabelStep4SubTitle.Text = SessionDataObject.CloneHtmlString;

			this.GridViewWizardSummary.DataSource = SessionDataObject.CurrentDataTable;
			this.GridViewWizardSummary.DataBind();

			this.LabelWizardSummaryCount.Text = "Total: " + SessionDataObject.CurrentDataTable.Rows.Count.ToString("N0");

			// Each report has three states: not requested hides both panels, requested with no
			// rows shows the "none" panel, and otherwise the grid is bound and shown.
			if (SessionDataObject.ProvideADGroupReport)
			{
				LabelSecurityAccount.Text = SessionDataObject.CloneTargetAccountHtml;
				DataTable dtGroups = SessionDataObject.GetSecurityAccessGroupsDataTable();

				if (dtGroups.Rows.Count == 0)
				{
					// Binding null clears any rows rendered for an earlier request.
					this.GridViewSecurityGroups.DataSource = null;
					this.GridViewSecurityGroups.DataBind();
					this.PanelSecurityGroupsNone.Visible = true;
					this.PanelSecurityGroups.Visible = false;
				}
				else
				{
					this.GridViewSecurityGroups.DataSource = dtGroups;
					this.GridViewSecurityGroups.DataBind();
					this.PanelSecurityGroupsNone.Visible = false;
					this.PanelSecurityGroups.Visible = true;
				}
			}
			else
			{
				LabelSecurityAccount.Text = "";
				this.GridViewSecurityGroups.DataSource = null;
				this.GridViewSecurityGroups.DataBind();
				this.PanelSecurityGroupsNone.Visible = false;
				this.PanelSecurityGroups.Visible = false;
			}

			if (SessionDataObject.ProvideWebAppPoliciesReport)
			{
				if (SessionDataObject.CurrentWebAppPolociesDataTable.Rows.Count == 0)
				{
					this.PanelWebAppPolicies.Visible = false;
					this.PanelWebAppPoliciesNone.Visible = true;
				}
				else
				{
					this.GridViewWebAppPolicies.DataSource = SessionDataObject.CurrentWebAppPolociesDataTable;
					this.GridViewWebAppPolicies.DataBind();
					this.PanelWebAppPolicies.Visible = true;
					this.PanelWebAppPoliciesNone.Visible = false;
				}
			}
			else
			{
				this.PanelWebAppPolicies.Visible = false;
				this.PanelWebAppPoliciesNone.Visible = false;
			}

			this.PanelStep1Wizard.Visible = false;
			this.PanelStep2Wizard.Visible = false;
			this.PanelStep3Wizard.Visible = false;
			this.PanelStep4Wizard.Visible = true;
		}
		#endregion

		/// <summary>
		/// Needs at least one of login, title or email; results are deduplicated before the size
		/// check, and more than 1000 remaining rows (for example 1001) shows an error and leaves
		/// the list unbound.
		/// </summary>
		protected void DxCallbackPanelUserSearch_Callback(object sender, CallbackEventArgsBase e)
		{
			// Validate at least one field has an entry
			string login = this.DxTextUserSearchLogin.Text;
			string title = this.DxTextUserSearchTitle.Text;
			string email = this.DxTextUserSearchEmail.Text;

			if (login.Length == 0 && title.Length == 0 && email.Length == 0)
			{
				DxLabelUserSearchError.Text = Assets.Resources.Global.ADUserSearchMultiFieldNoInputErrorMessage;
				return;
			}

			DataTable dtResults = CurrentAppManager.DatabaseManager.GetDatabaseDistinctUsers(login, title, email, null);
			DataTable dtClean = SPEMCore.Data.DatabaseManager.CleanDuplicateUsersDataTable(dtResults);

			if (dtClean.Rows.Count > 1000)
			{
				DxLabelUserSearchError.Text = Assets.Resources.Global.ADUserSearchTooManyResultsErrorMessage;
				return;
			}

			this.DxListBoxSearchResults.DataSource = dtClean;
			this.DxListBoxSearchResults.DataBindItems();

			// An empty result still binds the list, which clears earlier results, and then shows
			// the not-found message.
			if (dtClean.Rows.Count == 0)
				this.DxLabelUserSearchError.Text = "User not found.";
		}

		/// <summary>
		/// Clearing the stored session makes the next visit start a fresh wizard at step 1.
		/// </summary>
		protected void DxButtonStep1Cancel_Click(object sender, EventArgs e)
		{
			ClearSessionState();
			RedirectToUrl("Default.aspx");
		}

		/// <summary>
		/// Checks run in order: source name given, source name contains a backslash, exactly one
		/// target picked, and at least one scope option. Each failure stops the step and resets the
		/// scope tree; more than one target stops it with no message set.
		/// </summary>
		protected void DxButtonStep1Next_Click(object sender, EventArgs e)
		{
			ArrayList aryAccounts;
			Microsoft.SharePoint.SPSecurity.CodeToRunElevated workerElevated = null;

			this.DxLabelStep1SourceAccountError.Text = "";
			this.DxLabelStep1TargetAccountError.Text = "";

			aryAccounts = this.CtrlAccountPickerMain.Accounts;

			if (DxTextSourceAccountName.Text.Length == 0)
			{
				DxLabelStep1SourceAccountError.Text = Assets.Resources.Global.ADAccountNameNoInputErrorMessage;
				DxTreeViewMain.ResetTreeView();
				return;
			}

			if (DxTextSourceAccountName.Text.IndexOf(@"\") == -1)
			{
				DxLabelStep1SourceAccountError.Text = Assets.Resources.Global.ADAccountNameInvalidInputErrorMessage;
				DxTreeViewMain.ResetTreeView();
				return;
			}

			if (aryAccounts.Count == 0)
			{
				DxLabelStep1TargetAccountError.Text = Assets.Resources.Global.ADAccountNameNoInputErrorMessage;
				DxTreeViewMain.ResetTreeView();
				return;
			}

			if (aryAccounts.Count > 1)
			{
				DxTreeViewMain.ResetTreeView();
				return;
			}

			// Stored on the in-memory session object first because the elevated delegate reads
			// them from there; they reach the database only through the SaveSessionState call at
			// the end of that delegate.
			SessionDataObject.SourceAccountName = DxTextSourceAccountName.Text;
			SessionDataObject.TargetAccountName = aryAccounts[0].ToString();

			SessionDataObject.ProcessOptions = DxTreeViewMain.GetProcessOptions();
			
			if (!SessionDataObject.ProcessOptions.HasItems)
			{
				this.DxLabelStep1SitesError.Text = Assets.Resources.Global.ReportObjectSelectionErrorMessage;
				DxTreeViewMain.ResetTreeView();
				return;
			}

			try
			{
				if (workerElevated == null)
				{
					// The delegate runs under RunWithElevatedPrivileges. If either member is
					// missing it returns before saving; otherwise it gathers the source's site
					// data, which sets UserHasAccess, and moves to step 2 only when the source has
					// access.
					workerElevated =
						new Microsoft.SharePoint.SPSecurity.CodeToRunElevated(delegate()
						{
							// Check AD Data
							SEC.SecurityMember sourceMember = CurrentSecurityManager.GetMember(SessionDataObject.SourceAccountName, true);
							SEC.SecurityMember targetMember = CurrentSecurityManager.GetMember(SessionDataObject.TargetAccountName, true);

							if (sourceMember == null)
							{
								DxLabelStep1SourceAccountError.Text = Assets.Resources.CloneAccount.SourceAccountNotFoundErrorMessage;
								DxTreeViewMain.ResetTreeView();
								return;
							}

							if (targetMember == null)
							{
								DxLabelStep1TargetAccountError.Text = Assets.Resources.CloneAccount.TargetAccountNotFoundErrorMessage;
								DxTreeViewMain.ResetTreeView();
								return;
							}

							// Process Account Properties - may be the same one as checked above, but we need the groups they belong to.
							SessionDataObject.ProcessSecurityAccountSitesData(
								sourceMember,
								CurrentUserFeature,
								CurrentAppManager);

							if (!SessionDataObject.UserHasAccess)
								DxLabelStep1SourceAccountError.Text = Assets.Resources.CloneAccount.SourceUserHasNotAccessErrorMessage;
							else if (targetMember == null)
								DxLabelStep1TargetAccountError.Text = Assets.Resources.CloneAccount.TargetAccountInvalidErrorMessage;
							else
							{
								this.DxLabelStep1SourceAccountError.Text = "";
								SetupStep2();
							}

							// Reached in both the no-access and the success outcome, so the
							// gathered site data and the step 2 strings are kept.
							SaveSessionState(SessionDataObject);
						});
				}

				Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(workerElevated);
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Builds tree children on demand from the expanded node's name prefix: an empty name
		/// yields farm nodes, then web applications the source can reach, prefixes, site
		/// collections from DataTableRootSites, and webs from DataTableChildSites. Names matching
		/// none of the prefixes leave Children unset.
		/// </summary>
		protected void DxTreeViewResults_VirtualModeCreateChildren(object source, TreeViewVirtualModeCreateChildrenEventArgs e)
		{
			ASPxTreeView treeView = source as ASPxTreeView;

			if (treeView == null || e == null)
				return;

			string nodeName = e.NodeName;
			// The application setting overrides the user's unless it is 99; for example an
			// application value of 99 with a user value of 2 gives 2, while an application value
			// of 3 gives 3 for every user.
			int expandLevel = CurrentUser.DefaultTreeExpandLevel;
			if (CurrentAppManager.DefaultTreeExpandLevel != 99)
				expandLevel = CurrentAppManager.DefaultTreeExpandLevel;

			if (String.IsNullOrEmpty(nodeName))
			{
				e.Children = treeView.GetFarmNodes(false, expandLevel);
			}
			else if (nodeName.StartsWith("Farm"))
			{
				NodeData nodeData = new NodeData(nodeName);
				SEC.SecurityMember sourceMember = CurrentSecurityManager.GetMember(SessionDataObject.SourceAccountName, true);
				
				e.Children = treeView.GetAccessWebAppNodes(false, SPEMCore.Common.ADMember, nodeData,
									sourceMember, SessionDataObject.DataTableRootSites,
									CurrentUserFeature, CurrentAppManager, expandLevel);
			}
			else if (nodeName.StartsWith("WebApp"))
			{
				NodeData nodeData = new NodeData(nodeName);
				e.Children = treeView.GetPrefixNodes(false, nodeData,
									CurrentUserFeature, expandLevel);
			}
			else if (nodeName.StartsWith("Prefix"))
			{
				NodeData nodeData = new NodeData(nodeName);
				e.Children = treeView.GetAccessSiteNodes(true, false, nodeData, 
									SessionDataObject.DataTableRootSites, CurrentAppManager, expandLevel);
			}
			else if (nodeName.StartsWith("Site") || nodeName.StartsWith("Web"))
			{
				NodeData nodeData = new NodeData(nodeName);

				e.Children = treeView.GetAccessWebNodes(true, false, nodeData,
					SessionDataObject.DataTableChildSites, expandLevel);
			}
		}

		/// <summary>
		/// Same as the step 1 cancel: the stored session is cleared before leaving.
		/// </summary>
		protected void DxButtonStep2Cancel_Click(object sender, EventArgs e)
		{
			ClearSessionState();
			RedirectToUrl("Default.aspx");
		}

		/// <summary>
		/// Returns to step 1 without clearing the stored names or options, so they can be changed
		/// and resubmitted.
		/// </summary>
		protected void DxButtonStep2Previous_Click(object sender, EventArgs e)
		{
			SetupStep1();
		}

		/// <summary>
		/// The selected sites and report choices go into the session first; with no site selected
		/// the handler stops without any message and without saving.
		/// </summary>
		protected void DxButtonStep2Next_Click(object sender, EventArgs e)
		{
			SessionDataObject.SelectedRemoveSites = DxTreeViewResults.GetSelectedWebs();
			
			SessionDataObject.ProvideADGroupReport = CheckADGroupReport.Checked;
			SessionDataObject.ProvideWebAppPoliciesReport = CheckWebAppsReport.Checked;

			if (SessionDataObject.SelectedRemoveSites.Count == 0)
				return;

			SessionDataObject.ProcessLeadingHtml = SPEMCore.Common.GetCustomRequestIsBeingProcessedMessage(
				string.Format(Assets.Resources.CloneAccount.AnalyzingSecurityProcessMessage,
					SessionDataObject.CloneProcessingString));

			string trailingHtml = String.Format(
				"<b><p style='color: #FF0000'>NOTE: This is NOT copying any permissions at this time. This process is only analyzing the permissions for the account specified.</p></b>{0}",
				SessionDataObject.ProcessTrailingHtml);

			// Before running, the trailing HTML gains a notice that this pass only analyses
			// permissions and copies none.
			this.DoLongRunningOperation(
				SessionDataObject.ProcessLeadingHtml,
				trailingHtml,
				CurrentUserFeature.Url, true, 
			delegate() {
				// If the source can no longer be resolved, a member built from the stored name is
				// used so SetDataTable still has something to work with.
				SEC.SecurityMember sourceMember = 
					CurrentSecurityManager.GetMember(SessionDataObject.SourceAccountName, true)
					?? new SEC.SecurityMember(SessionDataObject.SourceAccountName);

				SessionDataObject.SetDataTable(sourceMember, CurrentAppManager);

				// Saving step 3 here is what makes the next fresh load of the page show the
				// pre-process summary through BasePageLoad.
				SessionDataObject.WizardStep = 3;
				SaveSessionState(SessionDataObject);
			});
		}

		protected void DxButtonPreProcessCancel_Click(object sender, EventArgs e)
		{
			ClearSessionState();
			RedirectToUrl("Default.aspx");
		}

		protected void DxButtonStepPreProcessPrevious_Click(object sender, EventArgs e)
		{
			SetupStep2();
		}

		/// <summary>
		/// Resets the audit document to a single empty root element ("&lt;CloneAccount /&gt;"),
		/// records the row count as the total, sets Running and empties the web application list,
		/// then saves before starting, so a reload during the run resumes it through BasePageLoad.
		/// </summary>
		protected void DxButtonStepPreProcessRun_Click(object sender, EventArgs e)
		{
			Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(
			delegate()
			{
				// Reset.
				XmlDocument xmlDocument = new XmlDocument();
				XmlElement mainElement = xmlDocument.CreateElement(this.FeatureKey);
				xmlDocument.AppendChild(mainElement);
				SessionDataObject.XmlAuditDocument = xmlDocument.OuterXml;

				SessionDataObject.TotalProcessCount = SessionDataObject.CurrentDataTable.Rows.Count;
				SessionDataObject.Running = true;
				SessionDataObject.WebApplications = new List<Guid>(0);

				SaveSessionState(SessionDataObject);
			});

			RunningProcess();
		}

		/// <summary>
		/// After clearing, reloading the feature URL makes GetSessionData create a new object, so
		/// the wizard starts again at step 1.
		/// </summary>
		protected void DxButtonPostProcessNew_Click(object sender, EventArgs e)
		{
			ClearSessionState();
			RedirectToUrl(CurrentUserFeature.Url);
		}

		/// <summary>
		/// Same clearing as the cancel buttons, then leaves to the default page.
		/// </summary>
		protected void DxButtonPostProcessExit_Click(object sender, EventArgs e)
		{
			ClearSessionState();
			RedirectToUrl("Default.aspx");
		}

		/// <summary>
		/// The page index is reset to 0 because the old index may not exist at the new size; for
		/// example page 5 of 120 rows at 25 per page has no match when 100 rows fit on a page,
		/// which leaves only 2 pages.
		/// </summary>
		protected void DropDownListWizard3PageSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(
			delegate()
			{
				int iPageSize = Convert.ToInt32(this.DropDownListWizard3PageSize.SelectedItem.Value);
				this.GridViewPreProcess.PageSize = iPageSize;
				this.GridViewPreProcess.PageIndex = 0;

				// Original column order stored in session state
				this.GridViewPreProcess.DataSource = SessionDataObject.CurrentDataTable;
				this.GridViewPreProcess.DataBind();
			});
		}

		/// <summary>
		/// With a DataSource set in code the GridView does not page itself, so the new index is
		/// applied and the table rebound here.
		/// </summary>
		protected void GridViewPreProcess_PageIndexChanging(object sender, GridViewPageEventArgs e)
		{
			Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(
			delegate()
			{
				this.GridViewPreProcess.PageIndex = e.NewPageIndex;

				// Original column order stored in session state
				this.GridViewPreProcess.DataSource = SessionDataObject.CurrentDataTable;
				this.GridViewPreProcess.DataBind();
			});
		}

		/// <summary>
		/// The sort field is stored first because CurrentSortExpression is read from the session
		/// right after; the sorted table replaces CurrentDataTable and is saved so later paging and
		/// reloads keep the order.
		/// </summary>
		protected void GridViewPreProcess_Sorting(object sender, GridViewSortEventArgs e)
		{
			Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(
			delegate()
			{
				SessionDataObject.CurrentSortField = e.SortExpression;
				SessionDataObject.CurrentDataTable = SessionDataObject.CurrentDataTable.SortDataTable(
					SessionDataObject.CurrentSortExpression);

				// Current data is now sorted
				this.GridViewPreProcess.DataSource = SessionDataObject.CurrentDataTable;
				this.GridViewPreProcess.DataBind();

				// Save sort changes.
				SaveSessionState(SessionDataObject);
			});
		}

		/// <summary>
		/// Same rule as the step 3 page size: back to the first page, then rebind from the session
		/// table.
		/// </summary>
		protected void DropDownListWizardSummaryPageSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(
			delegate()
			{
				int iPageSize = Convert.ToInt32(this.DropDownListWizardSummaryPageSize.SelectedItem.Value);
				this.GridViewWizardSummary.PageSize = iPageSize;
				this.GridViewWizardSummary.PageIndex = 0;

				// Original column order stored in session state
				this.GridViewWizardSummary.DataSource = SessionDataObject.CurrentDataTable;
				this.GridViewWizardSummary.DataBind();
			});
		}

		/// <summary>
		/// Manual paging as in step 3, for the step 4 results grid.
		/// </summary>
		protected void GridViewWizardSummary_PageIndexChanging(object sender, GridViewPageEventArgs e)
		{
			Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(
			delegate()
			{
				this.GridViewWizardSummary.PageIndex = e.NewPageIndex;

				// Original column order stored in session state
				this.GridViewWizardSummary.DataSource = SessionDataObject.CurrentDataTable;
				this.GridViewWizardSummary.DataBind();
			});
		}

		/// <summary>
		/// Both the step 3 and step 4 grids bind the same CurrentDataTable, so a saved sort applies
		/// to whichever grid shows it next.
		/// </summary>
		protected void GridViewWizardSummary_Sorting(object sender, GridViewSortEventArgs e)
		{
			Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(
			delegate()
			{
				SessionDataObject.CurrentSortField = e.SortExpression;
				SessionDataObject.CurrentDataTable = SessionDataObject.CurrentDataTable.SortDataTable(
					SessionDataObject.CurrentSortExpression);

				// Current data is now sorted
				this.GridViewWizardSummary.DataSource = SessionDataObject.CurrentDataTable;
				this.GridViewWizardSummary.DataBind();

				// Save sort changes.
				SaveSessionState(SessionDataObject);
			});
		}

		/// <summary>
		/// Only data rows are handled; header and footer rows pass through untouched.
		/// </summary>
		protected void GridViewWebAppPolicies_RowDataBound(Object sender, GridViewRowEventArgs e)
		{
			if (e.Row.RowType == DataControlRowType.DataRow)
			{
				// retrieve relevant drv arguments
				DataRowView drv = (DataRowView)e.Row.DataItem;
				string userName = drv.Row.GetStringValue("UserName");
				// False is passed as the fallback argument for the group flag.
				bool IsDomainGroup = drv.Row.GetBoolValue("IsDomainGroup", false);

				// set labels
				System.Web.UI.WebControls.Label TextUserName = (System.Web.UI.WebControls.Label)e.Row.FindControl("TextUserName");

				if (TextUserName != null)
				{
					// For example a target "DOMAIN\b" and a row user "DOMAIN\Team" marked as a
					// domain group shows "DOMAIN\b via DOMAIN\Team"; other rows show only the
					// target name. The text is encoded because a Label renders it as HTML.
					if (IsDomainGroup == true)
						TextUserName.Text = HttpUtility.HtmlEncode(this.SessionDataObject.TargetAccountName + " via " + userName);
					else
						TextUserName.Text = HttpUtility.HtmlEncode(this.SessionDataObject.TargetAccountName);
				}
			}
		}

		/// <summary>
		/// Only Web and WebClassic nodes whose security is not inherited stay checkable; every
		/// other NodeData node loses its checkbox, and nodes without NodeData are left as they are.
		/// </summary>
		protected void DxTreeViewAccountSites_NodeDataBound(object source, TreeViewNodeEventArgs e)
		{
			TreeViewNode node = e.Node;

			if (node.DataItem != null && node.DataItem is NodeData)
			{
				NodeData nodeData = (NodeData)node.DataItem;

				if (nodeData.Type == NodeDataType.Web || nodeData.Type == NodeDataType.WebClassic)
				{
					if (CurrentAppManager.IsSecurityInherited(nodeData.WebGuid, nodeData.SecurityGuid))
					{
						node.AllowCheck = false;
					}
				}
				else
				{
					node.AllowCheck = false;
				}
			}
		}
	}
}
