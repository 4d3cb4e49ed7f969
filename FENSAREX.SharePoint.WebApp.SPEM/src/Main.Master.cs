using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebControls;
using System.Reflection;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Data.Filtering;
using DevExpress.Web.ASPxPopupControl;
using DevExpress.Web.ASPxTreeView;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxClasses.Internal;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class Main : MasterPage
    {
        private Version _assemblyVersion;

        private Version AssemblyVersion
        {
            get
            {
                // The first read loads the executing assembly's version and caches it in the
                // field; later reads on this master instance reuse it.
                return _assemblyVersion ?? (_assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version);
            }
        }

        #region Page Life-Cycle Management
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Each registration inserts at index 0 of the head, so the last call ends up
                // first. The rendered order is Homepage.css, Main.Master.css, SPEM.css,
                // entityeditor.ie9fix.js, SPEM_4_9.js, followed by the head's existing content.
                RegisterClientJavaScriptFile("~/Assets/Scripts/SPEM_4_9.js");
                RegisterClientJavaScriptFile("~/Assets/Scripts/entityeditor.ie9fix.js");
                RegisterClientStyleSheetFile("~/Assets/Styles/SPEM.css");
                RegisterClientStyleSheetFile("~/Assets/Styles/Main.Master.css");
                RegisterClientStyleSheetFile("~/Assets/Styles/Homepage.css");
                DxProductNameLabel.Text = StaticStrings.ApplicationName;
                DxProductTagLineLabel.Text = Core.SPEM.Common.ApplicationTagLine;
                // Shows only three parts, e.g. version 4.9.1200.37 shows "4.9.1200". The revision
                // (37) is used only as the cache value on the links.
                VersionLabel.Text = string.Format(MainMaster.VersionLabelText, AssemblyVersion.Major + "." + AssemblyVersion.Minor + "." + AssemblyVersion.Build);
                CopyrightLabel.Text = MainMaster.CopyrightText;

                if (this.Page is BasePage)
                {
                    BasePage basePage = this.Page as BasePage;
                    // The labels are checked for null because the feature title test below also
                    // treats a missing label as empty.
                    if (DxFeatureNameLabel != null) DxFeatureNameLabel.Text = basePage.PageTitle;
                    if (DxFeatureDescriptionLabel != null) DxFeatureDescriptionLabel.Text = basePage.PageDescription;
                    // A missing label is treated as having empty text. The feature title area is
                    // hidden when both texts are empty.
                    if ((DxFeatureNameLabel == null || string.IsNullOrEmpty(DxFeatureNameLabel.Text)) && (DxFeatureDescriptionLabel == null || string.IsNullOrEmpty(DxFeatureDescriptionLabel.Text)))
                    {
                        mainmaster_featuretitle.Visible = false;
                    }
                    else { mainmaster_featuretitle.Visible = true; }

                    // Without an application manager the link keeps the visibility set in the
                    // markup.
                    if (basePage.CurrentAppManager != null) FeatureMappingHyperLink.Visible = basePage.CurrentAppManager.ShowFeatureMapping;
                    // Both values are needed: the title goes into the link text and the URL goes
                    // into the help topic path after "sharepoint_em_help/".
                    if (basePage.HelpTitle != string.Empty && basePage.HelpUrl != string.Empty)
                    {
                        DxFeatureHelpTextHyperLink.Text = string.Format(Assets.Resources.MainMaster.HelpMenuFeatureHelpLinkText, basePage.HelpTitle);
                        DxFeatureHelpTextHyperLink.NavigateUrl = string.Format("javascript:SPEMHelp('/_layouts/spem/help/Default_CSH.htm#sharepoint_em_help/{0}');", basePage.HelpUrl);
                    }
                }

                DxHelpHeaderProductName.Text = StaticStrings.ApplicationName;
                DxHelpHeaderText.Text = MainMaster.HelpMenuHeaderText;
                DxAboutHelpTextHyperLink.Text = string.Format(MainMaster.HelpMenuAboutLinkText, StaticStrings.ProductName);
                DxGeneralHelpTextHyperLink.Text = string.Format(MainMaster.HelpMenuGeneralHelpLinkText, StaticStrings.ProductName);

                // Added on every load, after all other setup; an exception earlier in the try
                // block stops it from being added.
                Microsoft.SharePoint.WebControls.FormDigest SPMasterFormDigest = new Microsoft.SharePoint.WebControls.FormDigest();
                this.Controls.Add(SPMasterFormDigest);
            }
            catch (Exception ex)
            {
                Logger.Instance.Error("Error on main master page.", ex);
                // SPEncode.UrlEncode keeps characters in the exception message from breaking the
                // query string.
                HttpContext.Current.Response.Redirect(string.Format("~/Error.aspx?ErrorMessage={0}", SPEncode.UrlEncode("Error on main master page: " + ex.Message)));
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Example:
        /// RegisterClientJavaScriptFile("~/Assets/Scripts/jquery-1.4.1.min.js") ;
        /// </summary>
        private void RegisterClientJavaScriptFile(string scriptFilePath)
        {
            // ResolveUrl turns the "~/" path into one relative to the application. Appending the
            // revision, e.g. "?v=37", changes the URL whenever the build revision changes.
            HtmlGenericControl headerScript = new HtmlGenericControl("script");
            headerScript.Attributes.Add("type", "text/javascript");
            int currentVersion = AssemblyVersion.Revision;
            headerScript.Attributes.Add("src", this.ResolveUrl(scriptFilePath) + "?v=" + currentVersion);
            this.Page.Header.Controls.AddAt(0, headerScript);
        }

        /// <summary>
        /// Builds a link element the same way as the script element above, with the same revision
        /// query value and the same insert at the front of the head.
        /// </summary>
        private void RegisterClientStyleSheetFile(string styleSheetFilePath)
        {
            HtmlGenericControl stylesheet = new HtmlGenericControl("link");
            stylesheet.Attributes.Add("rel", "stylesheet");
            int currentVersion = AssemblyVersion.Revision;
            stylesheet.Attributes.Add("href", this.ResolveUrl(styleSheetFilePath) + "?v=" + currentVersion);
            this.Page.Header.Controls.AddAt(0, stylesheet);
        }
        #endregion
    }
}
