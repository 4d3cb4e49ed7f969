/*
 * Runs a six-step wizard page that picks a source site, list and items, then a target site, list
 * and items, to compare their permissions. The wizard's progress and both selections live in one
 * session object, which GetSessionData loads or creates under the user's login and the page key.
 * BasePageLoad picks the step to render from that object's Completed flag and WizardStep number.
 * Each SetupStep method records its step, fills its labels and grid or tree list, calls
 * ResetControls and then shows only its own panel. The tree lists call the protected Get…Url and
 * Get…Text helpers for each row while they bind, and these read the current session object.
 */
namespace FENSAREX.SharePoint.WebApp.SPEM
{
	#region Imported Namespaces

	using DevExpress.Web.ASPxEditors;
	using DevExpress.Web.ASPxGridView;
	using DevExpress.Web.ASPxTreeList;

	using Microsoft.SharePoint;
	using Microsoft.SharePoint.Administration;
	using Microsoft.SharePoint.Utilities;
	using Microsoft.SharePoint.WebControls;

	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.WebControls.WebParts;
	#endregion Imported Namespaces

	public partial class SecurityCompare : FeatureBasePage
	{
		#region Constructor(s)
		/// <summary>
		/// .ctor Default Constructor
		/// </summary>
		public SecurityCompare() : 
			base(
				false, 
				true, 
				true)
		{
		}
		#endregion Constructor(s)

		#region Class Property Members
		/// <summary>
		/// Gets the feature key.
		/// </summary>
		public override string FeatureKey
		{
			get
			{
				return "SecurityCompare";
			}
		}
		#endregion Class Property Members

		#region Class Property Members (Implemented)
		/// <summary>
		/// SessionDataObject
		/// </summary>
		protected internal FENSAREX.SharePoint.WebApp.SPEM.Session.SecurityCompareData SessionDataObject
		{
			// Returns the object that BasePageLoad stores from GetSessionData; the row helpers and
			// setup steps below depend on BasePageLoad having assigned it first.
			get
			{
				return propSessionDataObject;
			}
		}
		#endregion Class Property Members (Implemented)

		#region Constant(s)
		/// <summary>
		/// Used only as the second number in each step's "Step n of 6" label.
		/// </summary>
		private int _totalSteps = 6;
		private string ExportFileName = "SnapshotPermissions.xml";
		#endregion Constant(s)

		#region Page Member Events
		/// <summary>
		/// BasePageLoad
		/// </summary>
		public override void BasePageLoad()
		{
			// Every step-name label is hidden on each load; the setup methods below only set their
			// Text, and none of them makes a label visible again.
			DxLabelStep1Name.Visible = false;
			DxLabelStep2Name.Visible = false;
			DxLabelStep3Name.Visible = false;
			DxLabelStep4Name.Visible = false;
			DxLabelStep5Name.Visible = false;
			DxLabelStep6Name.Visible = false;

			// Loaded before any step is set up, because the setup methods and the binding helpers
			// all read SessionDataObject.
			propSessionDataObject = GetSessionData();

			// On a first request the wizard either jumps straight to the results or restarts at
			// step 1, and the fresh step number is saved at once so the next postback finds it.
			if (!IsPostBack)
			{
				// If the session data object says we've already compared the data
				// then, go to the comparison results, otherwise start at the beginning

				if (SessionDataObject.Completed)
				{
					SetupResults();
				}
				else
				{
					SetupStep1();
					SaveSessionState(SessionDataObject);
				}
			}
			else
			{

				// A postback sets up the step recorded in the session object. Steps 1 and 4 have
				// no branch here, so on such a postback this method sets up no panel.
				if (SessionDataObject.Completed)
				{
					SetupResults();
				}
				else if (SessionDataObject.WizardStep == 2)
				{
					SetupStep2();
				}
				else if (SessionDataObject.WizardStep == 3)
				{
					SetupStep3();
				}
				else if (SessionDataObject.WizardStep == 5)
				{
					SetupStep5();
				}
				else if (SessionDataObject.WizardStep == 6)
				{
					SetupStep6();
				}
			}

			// The export runs after the step setup, so it sees whatever the session object holds
			// at that point.
			if (this.ExportOnly)
			{
				ExportReport(this.ExportFormat);
			}

		}
		#endregion Page Member Events

		#region Helper Methods
		/// <summary>
		/// GetSessionData
		/// </summary>
		/// <returns></returns>
		private FENSAREX.SharePoint.WebApp.SPEM.Session.SecurityCompareData GetSessionData()
		{
			// A new session object is created, given the server path of the images folder and
			// saved in three cases: nothing is stored, the stored object has a different type, or
			// the lookup throws. A stored SecurityCompareData is returned unchanged.
			FENSAREX.SharePoint.WebApp.SPEM.Session.SecurityCompareData data = null;

			try
			{
				// The stored value is keyed by the user's login together with the page's string
				// form, so each user has a separate wizard state for this page.
				object sessionSavedData = CurrentAppManager.SPEMDatabaseManager.GetSessionData(CurrentUser.Login, this.Page.ToString());

				if (sessionSavedData == null)
				{
					data = new FENSAREX.SharePoint.WebApp.SPEM.Session.SecurityCompareData(CurrentUserFeature.Title);
					data.ImagesServerPath = this.Request.MapPath("/_layouts/images/");
					CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, this.Page.ToString(), data);
				}
				else if (sessionSavedData is FENSAREX.SharePoint.WebApp.SPEM.Session.SecurityCompareData)
				{
					data = (FENSAREX.SharePoint.WebApp.SPEM.Session.SecurityCompareData)sessionSavedData;
				}
				else
				{
					data = new FENSAREX.SharePoint.WebApp.SPEM.Session.SecurityCompareData(CurrentUserFeature.Title);
					data.ImagesServerPath = this.Request.MapPath("/_layouts/images/");
					CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, this.Page.ToString(), data);
				}

				return data;
			}
			catch
			{
				data = new FENSAREX.SharePoint.WebApp.SPEM.Session.SecurityCompareData(CurrentUserFeature.Title);
				data.ImagesServerPath = this.Request.MapPath("/_layouts/images/");
				CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, this.Page.ToString(), data);
				return data;
			}
		}




		/// <summary>
		/// GetItemDisplayIconUrl
		/// </summary>
		/// <param name="container"></param>
		/// <returns></returns>
		protected string GetItemDisplayIconUrl(TreeListDataCellTemplateContainer container)
		{
			// The start value of "" is kept when the cast fails, for example when the column holds
			// DBNull, so MapToIcon still gets a string.
			string leafName = "";

			try
			{
				leafName = (string)container.GetValue("LeafName");
			}
			catch { }

			int itemType = Convert.ToInt32(container.GetValue("ItemType"));

			// Folders get a fixed folder image. Any other item gets the icon file that SharePoint
			// maps to its leaf name, so "report.docx" resolves to the icon registered for that
			// extension under /_layouts/images/.
			if (itemType == (int)DocType.Folder)
			{
				return "/_layouts/spem/assets/images/folder.png";
			}
			else
			{
				return String.Format("/_layouts/images/{0}", SPUtility.MapToIcon(CurrentAppManager.HostWeb, leafName, string.Empty));
			}
		}

		/// <summary>
		/// GetSourceItemViewLinkUrl
		/// </summary>
		/// <param name="container"></param>
		/// <returns></returns>
		protected string GetSourceItemViewLinkUrl(TreeListDataCellTemplateContainer container)
		{
			// Builds "{WebUrl}/{ListDisplayFormUrl}?ID={ItemID}" directly from the source set,
			// without the CleanUrl step that GetSourceItemLinkUrl uses.
			int itemId = Convert.ToInt32(container.GetValue("ItemID"));

			return string.Format("{0}/{1}?ID={2}", this.SessionDataObject.SourcePermSet.WebUrl, this.SessionDataObject.SourcePermSet.ListDisplayFormUrl, itemId);
		}

		/// <summary>
		/// GetTargetItemViewLinkUrl
		/// </summary>
		/// <param name="container"></param>
		/// <returns></returns>
		protected string GetTargetItemViewLinkUrl(TreeListDataCellTemplateContainer container)
		{
			// Same pattern as the source version, but based on the target set's web and display
			// form.
			int itemId = Convert.ToInt32(container.GetValue("ItemID"));

			return string.Format("{0}/{1}?ID={2}", this.SessionDataObject.TargetPermSet.WebUrl, this.SessionDataObject.TargetPermSet.ListDisplayFormUrl, itemId);
		}

		/// <summary>
		/// GetItemSecurityIconUrl
		/// </summary>
		/// <param name="container"></param>
		/// <returns></returns>
		protected string GetItemSecurityIconUrl(TreeListDataCellTemplateContainer container)
		{
			// Both GUID columns must hold parseable text: Convert.ToString turns null into "", and
			// new Guid("") throws a FormatException.
			Guid guid = new Guid(Convert.ToString(container.GetValue("DocScopeGuid")));
			Guid parentGuid = new Guid(Convert.ToString(container.GetValue("ParentDocScopeGuid")));

			bool active = Convert.ToBoolean(container.GetValue("Active"));

			// Only while WizardStep is 5 does an active row use its own SecurityImageUrl. Every
			// other case falls through to the inherit or unique check.
			if (SessionDataObject.WizardStep == 5)
			{
				if (active)
				{
					return Convert.ToString(container.GetValue("SecurityImageUrl"));
				}
			}

			// A row whose scope GUID equals its parent's scope GUID inherits its permissions and
			// gets Inherit.png. Any difference counts as unique permissions.
			if (guid.Equals(parentGuid))
			{
				return "/_layouts/spem/assets/images/Inherit.png";
			}
			else
			{
				return "/_layouts/spem/assets/images/Unique.png";
			}
		}

		/// <summary>
		/// GetSourceItemPermissionsLinkUrl
		/// </summary>
		/// <param name="container"></param>
		/// <returns></returns>
		protected string GetSourceItemPermissionsLinkUrl(TreeListDataCellTemplateContainer container)
		{
			Guid guid = new Guid(Convert.ToString(container.GetValue("DocGuid")));
			int itemId = Convert.ToInt32(container.GetValue("ItemID"));

			// The {1:B} format writes the list GUID in braces, and the same value fills both the
			// obj and List parameters. For item 7 the result is
			// "{WebUrl}/_layouts/User.aspx?obj={guid},7,LISTITEM&List={guid}".
			return string.Format("{0}/_layouts/User.aspx?obj={1:B},{2},LISTITEM&List={1:B}", this.SessionDataObject.SourcePermSet.WebUrl, this.SessionDataObject.SourcePermSet.ListGuid, itemId);
		}

		/// <summary>
		/// GetTargetItemPermissionsLinkUrl
		/// </summary>
		/// <param name="container"></param>
		/// <returns></returns>
		protected string GetTargetItemPermissionsLinkUrl(TreeListDataCellTemplateContainer container)
		{
			Guid guid = new Guid(Convert.ToString(container.GetValue("DocGuid")));
			int itemId = Convert.ToInt32(container.GetValue("ItemID"));

			// Mirrors the source version but uses the target set's web URL and list GUID.
			return string.Format("{0}/_layouts/User.aspx?obj={1:B},{2},LISTITEM&List={1:B}", this.SessionDataObject.TargetPermSet.WebUrl, this.SessionDataObject.TargetPermSet.ListGuid, itemId);
		}

		/// <summary>
		/// GetItemDisplayText
		/// </summary>
		/// <param name="container"></param>
		/// <returns></returns>
		protected string GetItemDisplayText(TreeListDataCellTemplateContainer container)
		{
			// Both values start as "" and keep that value if their cast fails, so the checks below
			// never see an uncaught cast error.
			string leafName = "";
			string title = "";

			try
			{
				leafName = (string)container.GetValue("LeafName");
			}
			catch { }

			try
			{
				title = (string)container.GetValue("ItemTitle");
			}
			catch { }

			int itemType = Convert.ToInt32(container.GetValue("ItemType"));

			// Folders always show their leaf name. Other items prefer a non-empty title and fall
			// back to the leaf name, so an item with title "" and leaf "a.txt" shows "a.txt".
			if (itemType == (int)DocType.Folder)
			{
				return leafName;
			}
			else if (title != null && title.Length > 0)
			{
				return title;
			}
			else
			{
				return leafName;
			}
		}

		/// <summary>
		/// GetSourceItemLinkUrl
		/// </summary>
		/// <param name="container"></param>
		/// <returns></returns>
		protected string GetSourceItemLinkUrl(TreeListDataCellTemplateContainer container)
		{
			// In a library, every row links to its file or folder path. In a plain list, only
			// folders link by path, and other items link to the list's display form by ID.
			if (this.SessionDataObject.SourcePermSet.ListIsLibrary)
			{
				string fileLeafName = Convert.ToString(container.GetValue("LeafName"));
				string docPath = Convert.ToString(container.GetValue("DocPath"));

				// For DocPath "Shared Documents/Sub" and LeafName "a.docx", the path is "Shared
				// Documents/Sub/a.docx", which is then passed to CleanUrl with the source web URL.
				string strSourceUrl = string.Format("{0}/{1}", docPath, fileLeafName);
				string strCleanUrl = FENSAREX.SharePoint.Core.SPEM.Extensions.StringExtensions.CleanUrl(this.SessionDataObject.SourcePermSet.WebUrl, strSourceUrl);

				// The path-based links are URL-encoded as URLs. The display-form link returned
				// further down is not encoded.
				return Microsoft.SharePoint.Utilities.SPEncode.UrlEncodeAsUrl(strCleanUrl);
			}
			else
			{
				int itemId = Convert.ToInt32(container.GetValue("ItemID"));

				int itemType = Convert.ToInt32(container.GetValue("ItemType"));

				if (itemType == (int)DocType.Folder)
				{
					string fileLeafName = Convert.ToString(container.GetValue("LeafName"));
					string docPath = Convert.ToString(container.GetValue("DocPath"));

					string strSourceUrl = string.Format("{0}/{1}", docPath, fileLeafName);
					string strCleanUrl = FENSAREX.SharePoint.Core.SPEM.Extensions.StringExtensions.CleanUrl(this.SessionDataObject.SourcePermSet.WebUrl, strSourceUrl);

					return Microsoft.SharePoint.Utilities.SPEncode.UrlEncodeAsUrl(strCleanUrl);
				}
				else
				{
					// The leading slash and "?ID=" join the display form URL to the item ID before
					// CleanUrl combines the result with the web URL.
					return FENSAREX.SharePoint.Core.SPEM.Extensions.StringExtensions.CleanUrl(this.SessionDataObject.SourcePermSet.WebUrl,
							string.Format("/{0}?ID={1}", this.SessionDataObject.SourcePermSet.ListDisplayFormUrl, itemId));
				}
			}
		}

		/// <summary>
		/// GetTargetItemLinkUrl
		/// </summary>
		/// <param name="container"></param>
		/// <returns></returns>
		protected string GetTargetItemLinkUrl(TreeListDataCellTemplateContainer container)
		{
			// Follows the same library, folder and item cases as GetSourceItemLinkUrl, but reads
			// everything from the target permission set.
			if (this.SessionDataObject.TargetPermSet.ListIsLibrary)
			{
				string fileLeafName = Convert.ToString(container.GetValue("LeafName"));
				string docPath = Convert.ToString(container.GetValue("DocPath"));

				string strTargetUrl = string.Format("{0}/{1}", docPath, fileLeafName);
				string strCleanUrl = FENSAREX.SharePoint.Core.SPEM.Extensions.StringExtensions.CleanUrl(this.SessionDataObject.TargetPermSet.WebUrl, strTargetUrl);

				return Microsoft.SharePoint.Utilities.SPEncode.UrlEncodeAsUrl(strCleanUrl);
			}
			else
			{
				int itemId = Convert.ToInt32(container.GetValue("ItemID"));

				int itemType = Convert.ToInt32(container.GetValue("ItemType"));

				if (itemType == (int)DocType.Folder)
				{
					string fileLeafName = Convert.ToString(container.GetValue("LeafName"));
					string docPath = Convert.ToString(container.GetValue("DocPath"));

					string strTargetUrl = string.Format("{0}/{1}", docPath, fileLeafName);
					string strCleanUrl = FENSAREX.SharePoint.Core.SPEM.Extensions.StringExtensions.CleanUrl(this.SessionDataObject.TargetPermSet.WebUrl, strTargetUrl);

					return Microsoft.SharePoint.Utilities.SPEncode.UrlEncodeAsUrl(strCleanUrl);
				}
				else
				{
					// Item links in a target list point to the target display form with the row's
					// ItemID.
					return FENSAREX.SharePoint.Core.SPEM.Extensions.StringExtensions.CleanUrl(this.SessionDataObject.TargetPermSet.WebUrl,
							string.Format("/{0}?ID={1}", this.SessionDataObject.TargetPermSet.ListDisplayFormUrl, itemId));
				}
			}
		}
		#endregion Helper Methods

		#region Wizard Specific Code (Setup)

		/// <summary>
		/// ResetControls
		/// </summary>
		private void ResetControls()
		{
			// Clears every step's error text and hides all seven panels, including the results
			// panel. Each setup method calls this after filling its labels and before showing its
			// own panel, so a later call would hide the panel it had just shown.
			this.DxLabelStep1Error.Text = "";
			this.DxLabelStep2Error.Text = "";
			this.DxLabelStep3Error.Text = "";
			this.DxLabelStep4Error.Text = "";
			this.DxLabelStep5Error.Text = "";
			this.DxLabelStep6Error.Text = "";

			this.PanelStep1Wizard.Visible = false;
			this.PanelStep2Wizard.Visible = false;
			this.PanelStep3Wizard.Visible = false;
			this.PanelStep4Wizard.Visible = false;
			this.PanelStep5Wizard.Visible = false;
			this.PanelStep6Wizard.Visible = false;
			this.PanelResultsWizard.Visible = false;
		}

		/// <summary>
		/// Spit out the comparison source pick site page
		/// </summary>
		private void SetupStep1()
		{
			// The step number is written to the session object before the label is formatted, so
			// the label reads "Step 1 of 6".
			this.SessionDataObject.WizardStep = 1;
			this.DxLabelStep1Name.Text = string.Format("Step {0} of {1}", this.SessionDataObject.WizardStep, _totalSteps);
			this.DxLabelStep1MainTitle.Text = "Comparison Site 1 Selection";
			this.DxLabelStep1SubTitle.Text = "";
			ResetControls();
			this.PanelStep1Wizard.Visible = true;
		}

		/// <summary>
		/// Spit out the comparison source lists / libraries of a site collection page.
		/// </summary>
		private void SetupStep2()
		{
			// Records step 2 in the session object, which lets the next postback dispatch back to
			// this method.
			this.SessionDataObject.WizardStep = 2;
			this.DxLabelStep2Name.Text = string.Format("Step {0} of {1}", this.SessionDataObject.WizardStep, _totalSteps);
			this.DxLabelStep2MainTitle.Text = "Comparison List or Library Selection";
			// The titles and URLs are HTML-encoded because they go into the label's text as
			// markup.
			this.DxLabelStep2SubTitle.Text = string.Format("Using <i><a href='{0}' target='_blank'>{1}</a></i>.",
				HttpUtility.HtmlAttributeEncode(this.SessionDataObject.SourcePermSet.WebUrl),
				HttpUtility.HtmlEncode(this.SessionDataObject.SourcePermSet.WebTitle)
				);

			// The pager size comes from the user's setting, and the grid binds the source lists
			// that are already held in the session object.
			this.DxGridViewStep2.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
			this.DxGridViewStep2.DataSource = this.SessionDataObject.SourceLists;
			this.DxGridViewStep2.DataBind();
			// N0 formats the count with group separators and no decimals, so 1234 lists show as
			// "1,234" in a culture that uses commas.
			this.DxGridViewStep2.SettingsText.Title = string.Format("{0} - Lists ({1})", this.SessionDataObject.SourcePermSet.WebTitle, this.SessionDataObject.SourceLists.Count.ToString("N0"));


			ResetControls();
			this.PanelStep2Wizard.Visible = true;
		}

		/// <summary>
		/// Spits out the comparison source items from a list or library page.
		/// </summary>
		private void SetupStep3()
		{
			this.SessionDataObject.WizardStep = 3;
			this.DxLabelStep3Name.Text = string.Format("Step {0} of {1}", this.SessionDataObject.WizardStep, _totalSteps);
			this.DxLabelStep3MainTitle.Text = "Comparison Folder, Item or Document Selection";
			// Shows both the chosen source web and the chosen list as links that open in a new
			// window.
			this.DxLabelStep3SubTitle.Text = string.Format("Using <i><a href='{0}' target='_blank'>{1}</a></i> In <i><a href='{2}' target='_blank'>{3}</a></i>",
				HttpUtility.HtmlAttributeEncode(this.SessionDataObject.SourcePermSet.WebUrl),
				HttpUtility.HtmlEncode(this.SessionDataObject.SourcePermSet.WebTitle),
				HttpUtility.HtmlAttributeEncode(this.SessionDataObject.SourcePermSet.ListUrl),
				HttpUtility.HtmlEncode(this.SessionDataObject.SourcePermSet.ListTitle)
				);

			this.DxTreeListStep3.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
			// Binding the tree list calls the row helpers above for each row, and they read the
			// source permission set.
			this.DxTreeListStep3.DataSource = this.SessionDataObject.SourceItems;
			this.DxTreeListStep3.DataBind();
			this.DxTreeListStep3.Caption = string.Format("{0} - {1} - Folders & Items ({2})", 
				this.SessionDataObject.SourcePermSet.WebTitle, 
				this.SessionDataObject.SourcePermSet.ListTitle, 
				this.SessionDataObject.SourceItems.Count.ToString("N0"));

			// Next is enabled only when the source list returned at least one item, so the wizard
			// cannot move on from an empty selection.
			if (this.SessionDataObject.SourceItems.Count > 0)
			{
				this.DxButtonStep3Next.Enabled = true;
			}
			else
			{
				this.DxButtonStep3Next.Enabled = false;
			}



			ResetControls();
			this.PanelStep3Wizard.Visible = true;
		}

		/// <summary>
		/// Spit out the comparison destination pick site page
		/// </summary>
		private void SetupStep4()
		{
			// Step 4 only resets and shows its panel. Its subtitle is blank because no target site
			// is chosen yet.
			this.SessionDataObject.WizardStep = 4;
			this.DxLabelStep4Name.Text = string.Format("Step {0} of {1}", this.SessionDataObject.WizardStep, _totalSteps);
			this.DxLabelStep4MainTitle.Text = "Comparison Site 2 Selection";
			this.DxLabelStep4SubTitle.Text = "";
			ResetControls();
			this.PanelStep4Wizard.Visible = true;
		}

		/// <summary>
		/// Spit out the comparison destination lists / libraries of a site collection page.
		/// </summary>
		private void SetupStep5()
		{
			// Records step 5, which also switches GetItemSecurityIconUrl to use each active row's
			// own SecurityImageUrl.
			this.SessionDataObject.WizardStep = 5;
			this.DxLabelStep5Name.Text = string.Format("Step {0} of {1}", this.SessionDataObject.WizardStep, _totalSteps);
			this.DxLabelStep5MainTitle.Text = "Comparison List or Library Selection";
			this.DxLabelStep5SubTitle.Text = string.Format("Using <i><a href='{0}' target='_blank'>{1}</a></i>.",
				HttpUtility.HtmlAttributeEncode(this.SessionDataObject.TargetPermSet.WebUrl),
				HttpUtility.HtmlEncode(this.SessionDataObject.TargetPermSet.WebTitle)
				);

			// Binds the target lists from the session object, the same way step 2 binds the source
			// lists.
			this.DxGridViewStep5.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
			this.DxGridViewStep5.DataSource = this.SessionDataObject.TargetLists;
			this.DxGridViewStep5.DataBind();
			this.DxGridViewStep5.SettingsText.Title = string.Format("{0} - Lists ({1})", this.SessionDataObject.TargetPermSet.WebTitle, this.SessionDataObject.TargetLists.Count.ToString("N0"));



			ResetControls();
			this.PanelStep5Wizard.Visible = true;
		}


		/// <summary>
		/// Spits out the comparison destination items from a list or library page.
		/// </summary>
		private void SetupStep6()
		{
			this.SessionDataObject.WizardStep = 6;
			this.DxLabelStep6Name.Text = string.Format("Step {0} of {1}", this.SessionDataObject.WizardStep, _totalSteps);
			this.DxLabelStep6MainTitle.Text = "Comparison Folder, Item or Document Selection";
			this.DxLabelStep6SubTitle.Text = string.Format("Using <i><a href='{0}' target='_blank'>{1}</a></i> In <i><a href='{2}' target='_blank'>{3}</a></i>",
				HttpUtility.HtmlAttributeEncode(this.SessionDataObject.TargetPermSet.WebUrl),
				HttpUtility.HtmlEncode(this.SessionDataObject.TargetPermSet.WebTitle),
				HttpUtility.HtmlAttributeEncode(this.SessionDataObject.TargetPermSet.ListUrl),
				HttpUtility.HtmlEncode(this.SessionDataObject.TargetPermSet.ListTitle)
				);

			this.DxTreeListStep6.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
			// Binding calls the row helpers for each target item, so the target permission set
			// must already be filled in.
			this.DxTreeListStep6.DataSource = this.SessionDataObject.TargetItems;
			this.DxTreeListStep6.DataBind();
			this.DxTreeListStep6.Caption = string.Format("{0} - {1} - Folders & Items ({2})",
				this.SessionDataObject.TargetPermSet.WebTitle,
				this.SessionDataObject.TargetPermSet.ListTitle,
				this.SessionDataObject.TargetItems.Count.ToString("N0"));

			// Run is enabled only when the target selection has at least one item. With zero items
			// the comparison cannot be started.
			if (this.SessionDataObject.TargetItems.Count > 0)
			{
				this.DxButtonStep6Run.Enabled = true;
			}
			else
			{
				this.DxButtonStep6Run.Enabled = false;
			}



			ResetControls();
			this.PanelStep6Wizard.Visible = true;
		}
		#endregion Wizard Specific Code (Setup)
	}
}
