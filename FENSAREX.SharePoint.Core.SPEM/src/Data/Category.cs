/*
 * Represents one category, built either from a data row or as an empty placeholder. The row
 * constructor copies the columns and then loads the category's features and child categories
 * through the static Categories helpers, which requires setting the shared Features.AppManager
 * first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    public class Category
    {
        private readonly ApplicationManager _applicationManager;

        public int ID { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string ImageUrl { get; set; }

        public string DisplayOrder { get; set; }

        public int ParentCategoryID { get; set; }

        public DateTime DateCreated { get; set; }

        public DateTime DateModified { get; set; }

        public List<Feature> Features { get; set; }

        public List<Category> SubCategories { get; set; }

        public Category(DataRow dataRow, ApplicationManager applicationManager)
        {
            _applicationManager = applicationManager;

            // The row must supply columns with exactly these names, including CategoryID for ID.
            ID = dataRow.GetIntValue("CategoryID");
            Title = dataRow.GetStringValue("Title");
            Description = dataRow.GetStringValue("Description");
            ImageUrl = dataRow.GetStringValue("ImageUrl");
            DisplayOrder = dataRow.GetStringValue("DisplayOrder");
            ParentCategoryID = dataRow.GetIntValue("ParentCategoryID");
            DateCreated = dataRow.GetDateTimeValue("DateCreated");
            DateModified = dataRow.GetDateTimeValue("DateModified");

            //AppManager MUST be set prior to calling GetCategoryFeatures below.
            FENSAREX.SharePoint.Core.SPEM.Data.Features.AppManager = _applicationManager;

            // Both lookups use the ID read above, so each category built from a row runs these
            // further queries at construction.
            Features = Categories.GetCategoryFeatures(ID, false).ToList();
            SubCategories = Categories.GetSubCategories(ID);
        }

        public Category(ApplicationManager applicationManager)
        {
            _applicationManager = applicationManager;

            ID = -1;
            Title = string.Empty;
            Description = string.Empty;
            ImageUrl = string.Empty;
            DisplayOrder = string.Empty;
            ParentCategoryID = -1;
            // SqlDateTime.MinValue is used because DateTime.MinValue falls outside the SQL Server
            // datetime range.
            DateCreated = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            DateModified = System.Data.SqlTypes.SqlDateTime.MinValue.Value;

            // Empty lists let callers iterate Features and SubCategories without null checks.
            Features = new List<Feature>();
            SubCategories = new List<Category>();
        }

    }
}
