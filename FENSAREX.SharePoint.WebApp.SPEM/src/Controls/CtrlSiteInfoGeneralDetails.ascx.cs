/*
 * Copies the properties of one SharePoint site into DevExpress labels and, in the same
 * assignments, into DisplayModel. LoadData loads the general fields and then the security,
 * look-and-feel, miscellaneous and technical categories, each inside its own try/catch. When a
 * category throws, its round panel's header shows the error message and the next category still
 * loads. Fields assigned before the failure keep their values and later ones in that category stay
 * unset.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebControls;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;
using FENSAREX.SharePoint.WebApp.SPEM.Controls.Models;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;


namespace FENSAREX.SharePoint.WebApp.SPEM.Controls {
    public partial class CtrlSiteInfoGeneralDetails : BaseControl {
        /// <summary>
        /// DisplayModel returns this same instance, so calling LoadData again on the control
        /// overwrites its values rather than making a new model.
        /// </summary>
        private CtrlSiteInfoGeneralDetailsDisplayModel _displayModel = new CtrlSiteInfoGeneralDetailsDisplayModel();
        public CtrlSiteInfoGeneralDetailsDisplayModel DisplayModel { get { return _displayModel; } }

        public override void BaseControlLoad() {
            bool bIsPostBack = IsPostBack;
        }


        public void LoadData(SPWeb oWeb) {
            try {
                // Each chained assignment stores the same string in the model and in the label.
                DxTextTitle.Text = _displayModel.Title = oWeb.Title;
                DxTextName.Text = _displayModel.Name = oWeb.Name;
                DxTextDescription.Text = _displayModel.Description = oWeb.Description;
                DxTextUrl.Text = _displayModel.Url = oWeb.Url;
                // "G" is the general short date plus long time pattern of the current culture.
                DxTextCreated.Text = _displayModel.Created = oWeb.Created.ToString("G");
                // "N0" adds group separators and no decimals; 1234 subsites shows as "1,234" under
                // an English culture.
                DxTextSubSites.Text = _displayModel.SubSites = oWeb.Webs.Count.ToString("N0");
                DxTextLastItemModifiedDate.Text = _displayModel.LastItemModifiedDate = oWeb.LastItemModifiedDate.ToString("G");

                // A separate try means a failed author lookup shows "Error: " plus the message in
                // the author field, while the rest of the section stays as loaded.
                try {
                    DxTextAuthor.Text = _displayModel.Author = oWeb.Author.Name;
                }
                catch (Exception ex) {
                    DxTextAuthor.Text = _displayModel.Author = string.Format("Error: {0}", ex.Message);
                }
            }
            catch (Exception ex) {
                DxRoundPanelGeneral.HeaderText = string.Format("Error: {0}", ex.Message);
            }


            #region Load Category: Security
            string strAuthenticationMode;
            try {
                // Finds the authentication mode of the IIS zone that serves this site's URL; if
                // any step throws, the mode from SPSecurity.AuthenticationMode is used instead.
                try {
                    SPWebApplication oWebApplication = oWeb.Site.WebApplication;
                    SPAlternateUrl oAlternateUrl = oWebApplication.AlternateUrls[oWeb.Url];
                    SPIisSettings oIisSettings = oWebApplication.IisSettings[oAlternateUrl.UrlZone];
                    strAuthenticationMode = oIisSettings.AuthenticationMode.ToString();

                }
                catch (Exception) {
                    strAuthenticationMode = SPSecurity.AuthenticationMode.ToString();
                }
                DxTextAuthenticationMode.Text = _displayModel.AuthenticationMode = strAuthenticationMode;
                DxTextAllowAnonymousAccess.Text = _displayModel.AllowAnonymousAccess = oWeb.AllowAnonymousAccess.ToStringYn();
                DxTextRequestAccessEnabled.Text = _displayModel.RequestAccessEnabled = oWeb.RequestAccessEnabled.ToStringYn();
                DxTextRequestAccessEmail.Text = _displayModel.RequestAccessEmail = oWeb.RequestAccessEmail;
                // A site that has its own role assignments shows "Unique"; one that inherits them
                // shows "Inherited".
                if (oWeb.HasUniqueRoleAssignments) {
                    DxTextPermissions.Text = _displayModel.Permissions = "Unique";
                }
                else {
                    DxTextPermissions.Text = _displayModel.Permissions = "Inherited";
                }
            }
            catch (Exception ex) {
                DxRoundPanelSecurity.HeaderText = string.Format("Error: {0}", ex.Message);
            }
            #endregion

            #region Load Category: Look and Feel
            try {
                DxTextQuickLaunchEnabled.Text = _displayModel.QuickLaunchEnabled = oWeb.QuickLaunchEnabled.ToStringYn();
                DxTextMasterUrl.Text = _displayModel.MasterUrl = oWeb.MasterUrl;
                DxTextCustomMasterUrl.Text = _displayModel.CustomMasterUrl = oWeb.CustomMasterUrl;
                DxTextAlternateHeader.Text = _displayModel.AlternateHeader = oWeb.AlternateHeader;
                DxTextAlternateCssUrl.Text = _displayModel.AlternateCssUrl = oWeb.AlternateCssUrl;
                DxTextSiteLogoUrl.Text = _displayModel.SiteLogoUrl = oWeb.SiteLogoUrl;
                DxTextSiteLogoDescription.Text = _displayModel.SiteLogoDescription = oWeb.SiteLogoDescription;
                DxTextTheme.Text = _displayModel.Theme = oWeb.Theme;
                DxTextThemeCssUrl.Text = _displayModel.ThemeCssUrl = oWeb.ThemeCssUrl;
            }
            catch (Exception ex) {
                DxRoundPanelLookFeel.HeaderText = string.Format("Error: {0}", ex.Message);
            }
            #endregion


            #region Load Category: Miscellaneous
            try {
                DxTextAllowRssFeeds.Text = _displayModel.AllowRssFeeds = oWeb.AllowRssFeeds.ToStringYn();
                DxTextAllWebTemplatesAllowed.Text = _displayModel.AllWebTemplatesAllowed = oWeb.AllWebTemplatesAllowed.ToStringYn();
                DxTextIsADEmailEnabled.Text = _displayModel.IsADEmailEnabled = oWeb.IsADEmailEnabled.ToStringYn();
                DxTextNoCrawl.Text = _displayModel.NoCrawl = oWeb.NoCrawl.ToStringYn();
                DxTextPresenceEnabled.Text = _displayModel.PresenceEnabled = oWeb.PresenceEnabled.ToStringYn();
                DxTextProvisioned.Text = _displayModel.Provisioned = oWeb.Provisioned.ToStringYn();
                DxTextTreeViewEnabled.Text = _displayModel.TreeViewEnabled = oWeb.TreeViewEnabled.ToStringYn();
                DxTextPublicFolderRootUrl.Text = _displayModel.PublicFolderRootUrl = oWeb.PublicFolderRootUrl;
            }
            catch (Exception ex) {
                DxRoundPanelMisc.HeaderText = string.Format("Error: {0}", ex.Message);
            }
            #endregion

            #region Load Category: Technical
            try {
                // "B" formats the ID as 32 hex digits with hyphens inside braces, and ToUpper
                // turns its letters upper case.
                DxTextGuid.Text = _displayModel.Guid = oWeb.ID.ToString("B").ToUpper();
                DxTextServerRelativeUrl.Text = _displayModel.ServerRelativeUrl = oWeb.ServerRelativeUrl;
                // Language is a numeric locale identifier, so "G" prints it as a plain number.
                DxTextLanguage.Text = _displayModel.Language = oWeb.Language.ToString("G");
                DxTextLocale.Text = _displayModel.Locale = oWeb.Locale.ToString();
                DxTextIsADAccountCreationMode.Text = _displayModel.IsADAccountCreationMode = oWeb.IsADAccountCreationMode.ToStringYn();
            }
            catch (Exception ex) {
                DxRoundPanelTechnical.HeaderText = string.Format("Error: {0}", ex.Message);
            }
            #endregion

        }


    }
}
