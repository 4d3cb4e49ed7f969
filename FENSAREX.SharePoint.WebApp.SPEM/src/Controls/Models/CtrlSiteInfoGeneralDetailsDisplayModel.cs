/*
 * Holds, as strings, the site values that CtrlSiteInfoGeneralDetails.LoadData writes to its
 * labels, grouped like its categories: general, security, look and feel, miscellaneous and
 * technical. A property stays null when its category throws before reaching it.
 */
using System;


namespace FENSAREX.SharePoint.WebApp.SPEM.Controls.Models {
    public class CtrlSiteInfoGeneralDetailsDisplayModel {
        public string Title { set; get; }

        public string Name { set; get; }

        public string Description { set; get; }

        public string Url { set; get; }

        public string Created { set; get; }

        public string SubSites { set; get; }

        public string LastItemModifiedDate { set; get; }

        /// <summary>
        /// May hold "Error: " followed by a message when reading the site's author failed.
        /// </summary>
        public string Author { set; get; }


        /// <summary>
        /// Either the mode of the IIS zone serving the site's URL or the SPSecurity fallback when
        /// that lookup throws.
        /// </summary>
        public string AuthenticationMode { get; set; }

        public string AllowAnonymousAccess { get; set; }

        public string RequestAccessEnabled { get; set; }

        public string RequestAccessEmail { get; set; }

        public string Permissions { get; set; }



        public string QuickLaunchEnabled { get; set; }

        public string MasterUrl { get; set; }

        public string CustomMasterUrl { get; set; }

        public string AlternateHeader { get; set; }

        public string AlternateCssUrl { get; set; }

        public string SiteLogoUrl { get; set; }

        public string SiteLogoDescription { get; set; }

        public string Theme { get; set; }

        public string ThemeCssUrl { get; set; }



        public string AllowRssFeeds { get; set; }

        public string AllWebTemplatesAllowed { get; set; }

        public string IsADEmailEnabled { get; set; }

        public string NoCrawl { get; set; }

        public string PresenceEnabled { get; set; }

        public string Provisioned { get; set; }

        public string PublicFolderRootUrl { get; set; }

        public string TreeViewEnabled { get; set; }



        /// <summary>
        /// Braced, upper-case form of the site ID.
        /// </summary>
        public string Guid { get; set; }

        public string ServerRelativeUrl { get; set; }

        public string Language { get; set; }

        public string Locale { get; set; }

        public string IsADAccountCreationMode { get; set; }

        public string EventHandlersEnabled { get; set; }

    }
}
