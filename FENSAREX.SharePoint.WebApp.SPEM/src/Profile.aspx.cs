/*
 * Shows and saves the current user's login, display name, grid rows per page and tree expand
 * level. The session state is cleared on every load of this page, which drops any search another
 * feature page has stored. Saving writes the edited values through the database manager, clears
 * the session again and returns to Default.aspx.
 */
using System;

using FENSAREX.SharePoint.WebApp.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
	public partial class Profile : FeatureBasePage
	{
		#region DelegateDeclarations
		#endregion

		#region PrivateMemberVariables
		#endregion

		#region Constructors
		#endregion
		#region Destructors
		#endregion
		#region Properties
		public override string FeatureKey
		{
			get { return "Profile"; }
		}
		#endregion

		#region Enumerations
		#endregion

		#region Methods
		public override void BasePageLoad()
		{
			this.ClearSessionState();

			if (!this.IsPostBack)
			{
				this.LoadUserDetails();
			}
		}

		private void LoadUserDetails()
		{
			this.DxTextLoginName.Text = this.CurrentUser.Login;
			this.DxTextDisplayName.Text = this.CurrentUser.DisplayName;
			this.DxListDefaultGridRowsPrePage.SetSelectedItem(this.CurrentUser.DefaultGridRowsPerPage.ToString());
			this.DxListDefaultTreeExpandLevel.SetSelectedItem(this.CurrentUser.DefaultTreeExpandLevel.ToString());
			// The tree expand level can only be changed when the application-wide default is 99,
			// and any other value locks the list.
			if(this.CurrentAppManager.DefaultTreeExpandLevel == 99)
			{
				this.DxListDefaultTreeExpandLevel.Enabled = true;
			}
			else
			{
				this.DxListDefaultTreeExpandLevel.Enabled = false;
			}
		}
		#endregion

		#region Events
		#region Page_Events
		#endregion
		#region Control Events
		/// <summary>
		/// The saved rows-per-page value is the one PermSearch uses for its grid page size.
		/// </summary>
		protected void DxButtonSave_Click(object sender, EventArgs e)
		{
			this.CurrentUser.DisplayName = this.DxTextDisplayName.Text;
			this.CurrentUser.DefaultTreeExpandLevel = this.DxListDefaultTreeExpandLevel.GetSelectedIntValue();
			this.CurrentUser.DefaultGridRowsPerPage = this.DxListDefaultGridRowsPrePage.GetSelectedIntValue();

			this.CurrentAppManager.SPEMDatabaseManager.UpdateUserProfile(this.CurrentUser);
			this.ClearSessionState();
			this.RedirectToUrl("Default.aspx");
		}

		protected void DxButtonCancel_Click(object sender, EventArgs e)
		{
			this.ClearSessionState();
			this.RedirectToUrl("Default.aspx");
		}
		#endregion
		#region Control Methods
		#endregion
		#endregion
	}
}
