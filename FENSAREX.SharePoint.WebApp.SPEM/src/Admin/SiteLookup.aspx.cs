/*
 * An admin page that finds a SharePoint site collection and web, either by URL or by site and web
 * GUIDs, and shows their IDs, title and URL. Each lookup runs in its own callback panel handler
 * inside SPSecurity.RunWithElevatedPrivileges, so the SharePoint objects are opened under the
 * application pool identity instead of the signed-in user's. Both handlers clear their result
 * labels first and report failures in an error label instead of letting exceptions escape. The
 * page does no work on load.
 */
using System;
using System.Web;
using System.Web.Routing;
using System.Web.UI;
using System.Web.UI.WebControls;
using FENSAREX.SharePoint.Core;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Security;
using DevExpress.Data;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.WebApp.SPEM.Admin
{
	public class SiteLookup : AdminBasePage
	{
		#region " WebControls "

		protected DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel DxCallbackPanelSiteUrl;

		protected ASPxLabel DxLabelSiteUrl;
		protected ASPxTextBox DxTextSiteUrl;
		protected ASPxButton DxButtonLookupSiteByUrl;

		protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelSiteUrlLookupResults;
		protected ASPxLabel DxLabelSiteUrlResultsSiteGuid;
		protected ASPxLabel DxTextSiteUrlResultsSiteGuid;
		protected ASPxLabel DxLabelSiteUrlResultsWebGuid;
		protected ASPxLabel DxTextSiteUrlResultsWebGuid;
		protected ASPxLabel DxLabelSiteUrlResultsSiteTitle;
		protected ASPxHyperLink DxTextSiteUrlResultsSiteTitle;
		protected ASPxLabel DxLabelSiteUrlResultsSiteUrl;
		protected ASPxHyperLink DxTextSiteUrlResultsSiteUrl;
		protected ASPxLabel DxTextSiteUrlResultsError;

		protected DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel DxCallbackPanelSiteGuid;

		protected ASPxLabel DxLabelSiteGuid;
		protected ASPxTextBox DxTextSiteGuid;
		protected ASPxLabel DxLabelWebGuid;
		protected ASPxTextBox DxTextWebGuid;
		protected ASPxButton DxButtonLookupSiteByGuid;

		protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelSiteGuidLookupResults;
		protected ASPxLabel DxLabelSiteGuidResultsSiteGuid;
		protected ASPxLabel DxTextSiteGuidResultsSiteGuid;
		protected ASPxLabel DxLabelSiteGuidResultsWebGuid;
		protected ASPxLabel DxTextSiteGuidResultsWebGuid;
		protected ASPxLabel DxLabelSiteGuidResultsSiteTitle;
		protected ASPxHyperLink DxTextSiteGuidResultsSiteTitle;
		protected ASPxLabel DxLabelSiteGuidResultsSiteUrl;
		protected ASPxHyperLink DxTextSiteGuidResultsSiteUrl;
		protected ASPxLabel DxTextSiteGuidResultsError;

		#endregion

		public override string FeatureKey
		{
			get { return "SiteLookup"; }
		}

		public override void BasePageLoad()
		{
		}

		protected void DxCallbackPanelSiteUrl_Callback(object sender, CallbackEventArgsBase e)
		{
			SPSecurity.RunWithElevatedPrivileges(delegate()
			{
				DxTextSiteUrlResultsSiteGuid.Text = "";
				DxTextSiteUrlResultsWebGuid.Text = "";
				DxTextSiteUrlResultsSiteTitle.Text = "";
				DxTextSiteUrlResultsSiteUrl.Text = "";
				DxTextSiteUrlResultsError.Text = "";

				// The SPSite is built from the URL, and OpenWeb() with no arguments returns the
				// web that URL points to; for example, a subsite URL yields that subsite rather
				// than the root web. Both objects are disposed by the using blocks.
				string siteUrl = DxTextSiteUrl.Text.Trim();

				// Any failure, whether the URL is empty, malformed or unknown, reaches the single
				// catch and shows the same prompt text.
				try
				{
					using (SPSite site = new SPSite(siteUrl))
					{
						using (SPWeb web = site.OpenWeb())
						{
							DxTextSiteUrlResultsSiteGuid.Text = site.ID.ToString().ToUpper();
							DxTextSiteUrlResultsWebGuid.Text = web.ID.ToString().ToUpper();
							DxTextSiteUrlResultsSiteTitle.Text = web.Title;
							DxTextSiteUrlResultsSiteTitle.NavigateUrl = web.Url;
							DxTextSiteUrlResultsSiteTitle.Target = "_blank";
							DxTextSiteUrlResultsSiteUrl.Text = web.Url;
							DxTextSiteUrlResultsSiteUrl.NavigateUrl = web.Url;
						}
					}

					DxTextSiteUrlResultsSiteUrl.Target = "_blank";
				}
				catch { DxTextSiteUrlResultsError.Text = "Please enter a Site URL."; }
			});
		}

		protected void DxCallbackPanelSiteGuid_Callback(object sender, CallbackEventArgsBase e)
		{
			SPSecurity.RunWithElevatedPrivileges(delegate()
			{
				DxTextSiteGuidResultsSiteGuid.Text = "";
				DxTextSiteGuidResultsWebGuid.Text = "";
				DxTextSiteGuidResultsSiteTitle.Text = "";
				DxTextSiteGuidResultsSiteUrl.Text = "";
				DxTextSiteGuidResultsError.Text = "";

				string siteGuid = DxTextSiteGuid.Text.Trim();
				string webGuid = DxTextWebGuid.Text.Trim();

				// Only the site GUID is required. An empty web GUID selects the site collection's
				// root web.
				if ((siteGuid == null) || (siteGuid.Length == 0))
				{
					DxTextSiteGuidResultsError.Text = "Please enter a Site GUID.";
					return;
				}

				SPWeb web = null;
				// openedWeb is set only when a web is opened here by GUID. The finally block
				// therefore disposes just that web and leaves RootWeb, which the SPSite owns, to
				// the SPSite's own disposal.
				SPWeb openedWeb = null;

				try
				{
					// new Guid throws FormatException for malformed text. That message, like any
					// SharePoint error for an unknown ID, ends up in the error label.
					using (SPSite site = new SPSite(new Guid(siteGuid)))
					{
						if (webGuid.Length > 0)
						{
							web = openedWeb = site.OpenWeb(new Guid(webGuid));
						}
						else
						{
							web = site.RootWeb;
						}

						DxTextSiteGuidResultsSiteGuid.Text = site.ID.ToString().ToUpper();
						DxTextSiteGuidResultsWebGuid.Text = web.ID.ToString().ToUpper();
						DxTextSiteGuidResultsSiteTitle.Text = web.Title;
						DxTextSiteGuidResultsSiteTitle.NavigateUrl = web.Url;
						DxTextSiteGuidResultsSiteTitle.Target = "_blank";
						DxTextSiteGuidResultsSiteUrl.Text = web.Url;
						DxTextSiteGuidResultsSiteUrl.NavigateUrl = web.Url;
					}

					DxTextSiteGuidResultsSiteUrl.Target = "_blank";
				}
				catch (Exception x)
				{
					DxTextSiteGuidResultsError.Text = x.Message;
				}
				finally
				{
					if (openedWeb != null) { openedWeb.Dispose(); }
				}
			});
		}
	}
}
