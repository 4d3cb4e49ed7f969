using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.Core.SPEM.Extensions { 
    /// <summary>
    /// Extension class for SPSite class
    /// </summary>
    public static class SPSiteExtensions { 

        /// <summary>
        /// Check if the specified feature is active in the site
        /// </summary>
        /// <param name="site">The SPSite to check.</param>
        /// <param name="featureGuid">The feature guid to check.</param>
        public static bool IsFeatureActive(this SPSite site, System.Guid featureGuid) {
            try {
                // A feature that is not activated on the site returns null from the collection,
                // which gives false; a lookup that throws also gives false.
                SPFeature siteFeature = site.Features[featureGuid];
                if (siteFeature != null) {
                    return true;
                } 

                return false;
            } catch {
                return false;
            }
        }
    }
}
