/*
 * An admin page that manages the security manager's list of domains and lets an administrator look
 * up a single user. Every grid insert, update, delete and domain discovery follows the same order.
 * First it changes the in-memory domain collection. Then it writes the whole configuration,
 * serialized by GetXmlString, to the database property keyed by Common.PropKeyNameSecurityConfig.
 * Last it rebinds the grid, and it cancels the grid's own data operation so this code is the only
 * path that changes the data. The user search clears every result label and then ends with exactly
 * one of its two result panels visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Routing;
using System.Web.UI;
using System.Web.UI.WebControls;

using FENSAREX.SharePoint.Core;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Security;

using DevExpress.Data;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;

using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.WebApp.SPEM.Admin
{
	public class SecurityConfig : AdminBasePage
	{
		#region " WebControls "

		protected ASPxButton DxButtonAddNewLocalDomain;
		protected ASPxButton DxButtonImportNewLocalDomain;
		protected ASPxGridView DxGridViewDomains;
		protected ASPxLabel DxLabelDomainError;

		protected ASPxLabel DxLabelUserName;
		protected ASPxTextBox DxTextUserName;
		protected ASPxButton DxButtonUserSearch;

		protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelSearchResultsError;
		protected ASPxLabel DxLabelSearchErrorText;
		protected ASPxLabel DxTextSearchErrorText;
		protected ASPxLabel DxLabelSearchErrorMessage;
		protected ASPxLabel DxTextSearchErrorMessage;
		protected ASPxLabel DxLabelSearchErrorStackTrace;
		protected ASPxLabel DxTextSearchErrorStackTrace;

		protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelSearchResultsData;
		protected ASPxLabel DxLabelConnectedServer;
		protected ASPxLabel DxTextConnectedServer;
		protected ASPxLabel DxLabelContainer;
		protected ASPxLabel DxTextContainer;
		protected ASPxLabel DxLabelContextName;
		protected ASPxLabel DxTextContextName;
		protected ASPxLabel DxLabelDescription;
		protected ASPxLabel DxTextDescription;
		protected ASPxLabel DxLabelDisplayName;
		protected ASPxLabel DxTextDisplayName;
		protected ASPxLabel DxLabelDistinguishedName;
		protected ASPxLabel DxTextDistinguishedName;
		protected ASPxLabel DxLabelDomainName;
		protected ASPxLabel DxTextDomainName;
		protected ASPxLabel DxLabelGuid;
		protected ASPxLabel DxTextGuid;
		protected ASPxLabel DxLabelLogin;
		protected ASPxLabel DxTextLogin;
		protected ASPxLabel DxLabelName;
		protected ASPxLabel DxTextName;
		protected ASPxLabel DxLabelSamAccountName;
		protected ASPxLabel DxTextSamAccountName;
		protected ASPxLabel DxLabelUserPrincipalName;
		protected ASPxLabel DxTextUserPrincipalName;

		#endregion

		public override string FeatureKey
		{
			get { return "SecurityConfig"; }
		}

		public override void BasePageLoad()
		{
			// The result panels are hidden here only on first load, so on postbacks this method
			// does not hide a result shown by an earlier search.
			if (!IsPostBack)
			{
				DxRoundPanelSearchResultsError.Visible = false;
				DxRoundPanelSearchResultsData.Visible = false;
			}

			// The grid is rebound on every request, postbacks included, so its insert, update and
			// delete events run against the current domain list.
			LoadDomains();
		}

		private void LoadDomains()
		{
			DxGridViewDomains.DataSource = CurrentSecurityManager.Domains;
			DxGridViewDomains.DataBind();

			// The count is formatted with group separators for the current culture; for example,
			// 1234 domains gives "Domains (1,234)" under an English culture.
			DxGridViewDomains.SettingsText.Title = string.Format("Domains ({0})", CurrentSecurityManager.Domains.Count.ToString("N0"));
		}

		protected void DxButtonAddNewDomain_Click(object sender, EventArgs e)
		{
			try
			{
				DxLabelDomainError.Text = "";
				// This only opens the grid's new-row editor; the row is saved later by
				// DxGridViewDomains_RowInserting.
				DxGridViewDomains.AddNewRow();
			}
			catch (Exception x)
			{
				DxLabelDomainError.Text = "Error: " + x.Message;
			}
		}

		protected void DxButtonDiscoverDomain_Click(object sender, EventArgs e)
		{
			try
			{
				DxLabelDomainError.Text = "";

				// After discovery, the full configuration is persisted before the grid is
				// reloaded, so the grid shows what was saved.
				CurrentSecurityManager.DiscoverDomains();

				CurrentAppManager.SPEMDatabaseManager.UpdateProperty(Common.PropKeyNameSecurityConfig, CurrentSecurityManager.GetXmlString());

				LoadDomains();
			}
			catch (Exception x)
			{
				DxLabelDomainError.Text = "Error: " + x.Message;
			}
		}

		protected void DxGridViewDomains_RowDeleting(object sender, DevExpress.Web.Data.ASPxDataDeletingEventArgs e)
		{
			try
			{
				DxLabelDomainError.Text = "";

				// The key comes from the deleted row's values. If no domain has that DNS name,
				// nothing is removed, but the configuration is still saved and reloaded.
				string oldDnsName = (string)e.Values["DnsName"];

				SecurityDomain sd = CurrentSecurityManager.GetDomainByDnsName(oldDnsName);

				if (sd != null)
				{
					CurrentSecurityManager.Domains.Remove(sd);
				}

				CurrentAppManager.SPEMDatabaseManager.UpdateProperty(Common.PropKeyNameSecurityConfig, CurrentSecurityManager.GetXmlString());

				LoadDomains();

				// Cancelling stops the grid from passing the delete on to its data source, because
				// the collection has already been changed and saved above.
				e.Cancel = true;
			}
			catch (Exception x)
			{
				DxLabelDomainError.Text = "Error: " + x.Message;
			}
		}

		protected void DxGridViewDomains_RowInserting(object sender, DevExpress.Web.Data.ASPxDataInsertingEventArgs e)
		{
			try
			{
				DxLabelDomainError.Text = "";

				string dnsName = (string)e.NewValues["DnsName"];
				string netBiosName = (string)e.NewValues["NetBiosName"];
				string userName = (string)e.NewValues["UserName"];
				string password = (string)e.NewValues["Password"];

				// Null or empty inputs become empty strings, so neither the domain object nor
				// AddDomain receives a null value.
				if (string.IsNullOrEmpty(dnsName)) { dnsName = ""; }
				if (string.IsNullOrEmpty(netBiosName)) { netBiosName = ""; }
				if (string.IsNullOrEmpty(userName)) { userName = ""; }
				if (string.IsNullOrEmpty(password)) { password = ""; }

				#region " Handle Insert, Using Update(One Stop Shopping) "

				// The lookup uses the entered DNS name, so inserting a name that already exists
				// overwrites that entry in place instead of adding a second one.
				SecurityDomain sd = CurrentSecurityManager.GetDomainByDnsName(dnsName);

				if (sd != null)
				{
					sd.DnsName = dnsName;
					sd.NetBiosName = netBiosName;
					sd.UserName = userName;
					sd.Password = password;
				}
				else
				{
					CurrentSecurityManager.AddDomain(dnsName, netBiosName, userName, password);
				}

				#endregion

				CurrentAppManager.SPEMDatabaseManager.UpdateProperty(Common.PropKeyNameSecurityConfig, CurrentSecurityManager.GetXmlString());

				LoadDomains();

				// Cancel stops the grid's own insert, and CancelEdit closes the edit form once the
				// rebind has shown the saved list.
				e.Cancel = true;
				DxGridViewDomains.CancelEdit();
			}
			catch (Exception x)
			{
				DxLabelDomainError.Text = string.Format("Error: {0}", x.Message);
			}
		}

		protected void DxGridViewDomains_RowUpdating(object sender, DevExpress.Web.Data.ASPxDataUpdatingEventArgs e)
		{
			try
			{
				DxLabelDomainError.Text = "";

				// The entry is found by its old DNS name, so renaming edits the existing domain.
				// If the old name is not found, the edited values are added as a new domain.
				string oldDnsName = (string)e.OldValues["DnsName"];
				string dnsName = (string)e.NewValues["DnsName"];
				string netBiosName = (string)e.NewValues["NetBiosName"];
				string userName = (string)e.NewValues["UserName"];
				string password = (string)e.NewValues["Password"];

				if (string.IsNullOrEmpty(dnsName)) { dnsName = ""; }
				if (string.IsNullOrEmpty(netBiosName)) { netBiosName = ""; }
				if (string.IsNullOrEmpty(userName)) { userName = ""; }
				if (string.IsNullOrEmpty(password)) { password = ""; }

				#region " Handle Insert, Using Update(One Stop Shopping) "

				// On update, NetBIOS names are stored in upper case; for example, "corp" becomes
				// "CORP".
				netBiosName = netBiosName.ToUpper();

				SecurityDomain sd = CurrentSecurityManager.GetDomainByDnsName(oldDnsName);

				if (sd != null)
				{
					sd.DnsName = dnsName;
					sd.NetBiosName = netBiosName;
					sd.UserName = userName;
					sd.Password = password;
				}
				else
				{
					CurrentSecurityManager.AddDomain(dnsName, netBiosName, userName, password);
				}

				#endregion

				CurrentAppManager.SPEMDatabaseManager.UpdateProperty(Common.PropKeyNameSecurityConfig, CurrentSecurityManager.GetXmlString());

				LoadDomains();

				// As in the insert handler, the grid's own update is cancelled and the editor is
				// closed after saving.
				e.Cancel = true;
				DxGridViewDomains.CancelEdit();
			}
			catch (Exception x)
			{
				DxLabelDomainError.Text = string.Format("Error: {0}", x.Message);
			}
		}

		protected void DxButtonUserSearch_Click(object sender, EventArgs e)
		{
			// Every label is cleared first, so no value from an earlier search can remain in
			// whichever panel ends up shown.
			DxTextSearchErrorText.Text = "";
			DxTextSearchErrorMessage.Text = "";
			DxTextSearchErrorStackTrace.Text = "";

			DxTextConnectedServer.Text = "";
			DxTextContainer.Text = "";
			DxTextContextName.Text = "";
			DxTextDescription.Text = "";
			DxTextDisplayName.Text = "";
			DxTextDistinguishedName.Text = "";
			DxTextDomainName.Text = "";
			DxTextGuid.Text = "";
			DxTextLogin.Text = "";
			DxTextName.Text = "";
			DxTextSamAccountName.Text = "";
			DxTextUserPrincipalName.Text = "";

			string userName = DxTextUserName.Text;
			// An empty search box shows the error panel with a prompt and skips the lookup
			// entirely.
			if ((userName == null) || (userName.Length == 0))
			{
				DxTextSearchErrorText.Text = "";
				DxTextSearchErrorMessage.Text = "Enter A User To Lookup.";
				DxTextSearchErrorStackTrace.Text = "";

				DxTextConnectedServer.Text = "";
				DxTextContainer.Text = "";
				DxTextContextName.Text = "";
				DxTextDescription.Text = "";
				DxTextDisplayName.Text = "";
				DxTextDistinguishedName.Text = "";
				DxTextDomainName.Text = "";
				DxTextGuid.Text = "";
				DxTextLogin.Text = "";
				DxTextName.Text = "";
				DxTextSamAccountName.Text = "";
				DxTextUserPrincipalName.Text = "";

				DxRoundPanelSearchResultsError.Visible = true;
				DxRoundPanelSearchResultsData.Visible = false;

				return;
			}

			// The returned member reports failure through HasError and absence through IsFound
			// rather than by throwing. HasError is checked first, so when both apply the error
			// text is shown.
			SecurityMember member = CurrentSecurityManager.GetMember(userName, false);

			if (member.HasError)
			{
				DxTextSearchErrorText.Text = string.Format("Error Finding User ({0})", userName);
				DxTextSearchErrorMessage.Text = member.ErrorMessage;
				DxTextSearchErrorStackTrace.Text = member.ErrorStackTrace;

				DxTextConnectedServer.Text = "";
				DxTextContainer.Text = "";
				DxTextContextName.Text = "";
				DxTextDescription.Text = "";
				DxTextDisplayName.Text = "";
				DxTextDistinguishedName.Text = "";
				DxTextDomainName.Text = "";
				DxTextGuid.Text = "";
				DxTextLogin.Text = "";
				DxTextName.Text = "";
				DxTextSamAccountName.Text = "";
				DxTextUserPrincipalName.Text = "";

				DxRoundPanelSearchResultsError.Visible = true;
				DxRoundPanelSearchResultsData.Visible = false;

				return;
			}

			if (!member.IsFound)
			{
				// For a user that was not found, the member's error message and stack trace are
				// still shown, along with the searched name.
				DxTextSearchErrorText.Text = string.Format("User Not Found ({0})", userName);
				DxTextSearchErrorMessage.Text = member.ErrorMessage;
				DxTextSearchErrorStackTrace.Text = member.ErrorStackTrace;

				DxTextConnectedServer.Text = "";
				DxTextContainer.Text = "";
				DxTextContextName.Text = "";
				DxTextDescription.Text = "";
				DxTextDisplayName.Text = "";
				DxTextDistinguishedName.Text = "";
				DxTextDomainName.Text = "";
				DxTextGuid.Text = "";
				DxTextLogin.Text = "";
				DxTextName.Text = "";
				DxTextSamAccountName.Text = "";
				DxTextUserPrincipalName.Text = "";

				DxRoundPanelSearchResultsError.Visible = true;
				DxRoundPanelSearchResultsData.Visible = false;

				return;
			}

			DxTextSearchErrorText.Text = "";
			DxTextSearchErrorMessage.Text = "";
			DxTextSearchErrorStackTrace.Text = "";

			DxTextConnectedServer.Text = member.ConnectedServer;
			DxTextContainer.Text = member.Container;
			DxTextContextName.Text = member.ContextName;
			DxTextDescription.Text = member.Description;
			DxTextDisplayName.Text = member.DisplayName;
			DxTextDistinguishedName.Text = member.DistinguishedName;
			DxTextDomainName.Text = member.DomainName;
			// Any exception while formatting the GUID is swallowed, leaving that field empty while
			// the rest of the result is still shown.
			try { DxTextGuid.Text = member.Guid.ToString().ToUpper(); } catch { }
			DxTextLogin.Text = member.Login;
			DxTextName.Text = member.Name;
			DxTextSamAccountName.Text = member.SamAccountName;
			DxTextUserPrincipalName.Text = member.UserPrincipalName;

			// Only a successful lookup hides the error panel and shows the data panel.
			DxRoundPanelSearchResultsError.Visible = false;
			DxRoundPanelSearchResultsData.Visible = true;
		}
	}
}
