/*
 * Keeps a static cache of the category records from the SPEM database and answers lookups from it.
 * On its first read, AllCategories loads every category through AppManager.SPEMDatabaseManager, so
 * AppManager has to be set before any member here is used. HeadCategories, GetSubCategories and
 * GetCategory filter that cached list. GetCategoryFeatures reads the feature table afresh on every
 * call and matches each feature's CategoryID against the requested category and, if asked, against
 * that category's direct children.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;

using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    ///     Encapsulates all functions related to the SPEM Categories table.
    /// </summary>
    public static class Categories
    {
        #region " Member Variables "
        private static List<Category> _allCategories;
        private static List<Category> _headCategories;
        #endregion
        #region " Constructors "
        #endregion
        #region " Properties "
        /// <summary>
        /// Must be assigned before the first category read; the load goes through this manager's
        /// database manager.
        /// </summary>
        public static ApplicationManager AppManager { get; set; }

        public static List<Category> AllCategories
        {
            get
            {
                // No locking: concurrent first reads can each build a list, but the cached field is
                // only assigned once a list is completely filled.
                List<Category> allCategories = _allCategories;

                if (allCategories == null)
                {
                    allCategories = new List<Category>();

                    using (DataTable datatable = AppManager.SPEMDatabaseManager.GetAllCategories())
                    {
                        foreach (DataRow dataRow in datatable.Rows)
                        {
                            allCategories.Add(new Category(dataRow, AppManager));
                        }
                    }

                    _allCategories = allCategories;
                }
                return allCategories;
            }
        }

        /// <summary>
        /// Derived from AllCategories, so reading it first also triggers the full category load.
        /// </summary>
        public static List<Category> HeadCategories
        {
            get
            {
                List<Category> headCategories = _headCategories;

                if (headCategories == null)
                {

                    // A ParentCategoryID of 0 marks a top-level category.
                    headCategories = AllCategories.Where(category => category.ParentCategoryID == 0).ToList();

                    _headCategories = headCategories;
                }

                return headCategories;
            }
        }
        #endregion
        #region " Public Methods "
        /// <summary>
        ///     Gets the categories whose parent is the given category.
        /// </summary>
        /// <param name="categoryId">The ID of the parent category.</param>
        public static List<Category> GetSubCategories(int categoryId)
        {
            // Returns direct children only; a grandchild's ParentCategoryID names its own parent,
            // so it does not match.
            return AllCategories.Where(f => f.ParentCategoryID == categoryId).ToList();
        }

        public static Category GetCategory(int categoryId)
        {
            // Find returns the first category with that ID, or null when none matches.
            return AllCategories.Find(delegate(Category f) { return f.ID == categoryId; });
        }

        /// <summary>
        /// TryParse is false for null, empty or non-numeric text, so all of those give null instead
        /// of throwing.
        /// </summary>
        public static Category GetCategory(string categoryId)
        {
            int intCategoryId;

            if (int.TryParse(categoryId, out intCategoryId))
            {
                return GetCategory(intCategoryId);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The value stored for each feature is its DisplayOrder. With includeChildCategories set,
        /// only one level below is included: for category 5 with child 8 and grandchild 12,
        /// features in 5 and 8 are returned, but not those in 12.
        /// </summary>
        public static Dictionary<Feature, int> GetCategoryFeatures(int categoryId, bool includeChildCategories)
        {
            Dictionary<Feature, int> features = new Dictionary<Feature, int>();

            // Features are not cached; each call queries the database, and the table is disposed
            // once the dictionary is built.
            using (DataTable dt = AppManager.SPEMDatabaseManager.GetFeatures())
            {
                List<Category> subCategories = GetSubCategories(categoryId);

                foreach (DataRow dataRow in dt.Rows)
                {
                    int featureCategoryId = dataRow.GetIntValue("CategoryID");

                    if (featureCategoryId == categoryId)
                    {
                        features.Add(new Feature(dataRow), dataRow.GetIntValue("DisplayOrder"));
                    }
                    else if (includeChildCategories)
                    {
                        if (subCategories.Any(subCategory => featureCategoryId == subCategory.ID))
                        {
                            features.Add(new Feature(dataRow), dataRow.GetIntValue("DisplayOrder"));
                        }
                    }
                }
            }
            return features;
        }

        #endregion

        #region " Private Methods "
        
        #endregion
    }
}
