using System.Collections.Generic;
using System.Linq;

using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// Feature lookups the SPEM pages use; AppManager must be set first.
    /// </summary>
    public static partial class Features
    {
        /// <summary>
        /// Features of the reporting kind.
        /// </summary>
        public static List<Feature> ReportingFeatures
        {
            get { return AppManager.SPEMDatabaseManager.GetFeatures(FeatureType.Reporting.ToString()); }
        }

        /// <summary>
        /// Features of the management kind.
        /// </summary>
        public static List<Feature> ManagementFeatures
        {
            get { return AppManager.SPEMDatabaseManager.GetFeatures(FeatureType.Management.ToString()); }
        }

        /// <summary>
        /// The features a new user is given when not all features are assigned: the reporting ones.
        /// </summary>
        public static List<Feature> DefaultFeatures
        {
            get { return ReportingFeatures; }
        }

        /// <summary>
        /// The feature with the given key, or null.
        /// </summary>
        public static Feature GetFeature(string key)
        {
            return AppManager.SPEMDatabaseManager.GetFeatures(null).Find(feature => feature.Key == key);
        }

        /// <summary>
        /// The features of the category (and its subcategories when asked) that are delegated to the
        /// user, in the category's display order.
        /// </summary>
        public static List<Feature> GetDelegatedFeatures(User user, Category category, bool includeChildCategories)
        {
            Categories.AppManager = AppManager;
            return Categories.GetCategoryFeatures(category.ID, includeChildCategories).ToList()
                .Where(feature => user.UserFeatures.Any(userFeature => userFeature.Key == feature.Key)).ToList();
        }
    }
}
