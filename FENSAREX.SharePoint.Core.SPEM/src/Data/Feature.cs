using System;
using System.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// Represents a feature. The feature details are from the SPEM_Feature table.
    /// </summary>
    public class Feature
    {
        /// <summary>
        /// SPEM ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// SPEM FeatureKey
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// SPEM Title
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// SPEM Hover Text
        /// </summary>
        public string HoverText { get; set; }

        /// <summary>
        /// SPEM Description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// SPEM Compatibility
        /// </summary>
        public string Compatibility { get; set; }

        /// <summary>
        /// SPEM Url
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// SPEM ReportUrl
        /// </summary>
        public string ReportUrl { get; set; }

        /// <summary>
        /// SPEM HelpUrl
        /// </summary>
        public string HelpUrl { get; set; }

        /// <summary>
        /// SPEM FeatureType
        /// </summary>
        public string FeatureType { get; set; }

        /// <summary>
        /// SPEM QuickLinkUrl
        /// </summary>
        public string QuickLinkUrl { get; set; }

        /// <summary>
        /// SPEM QuickLinkOrderNumber
        /// </summary>
        public int QuickLinkOrderNumber { get; set; }

        /// <summary>
        /// SPEM DateCreated
        /// </summary>
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// SPEM DateModified
        /// </summary>
        public DateTime DateModified { get; set; }

        /// <summary>
        /// Gets the image icon url by looking at the FeatureType property.
        /// </summary>
        public string ImageIconUrl 
        { 
            get 
            {
                // Lazy: the icon URL is computed once, on first read. An empty result is computed
                // again on the next read.
                if (_imageIconUrl.IsNullOrEmpty())
                {
                    // The cached value is not reset when FeatureType changes, so a changed
                    // FeatureType is ignored after the first read.
                    _imageIconUrl = ImagePath.GetFeatureIconUrl(this.FeatureType);
                }

                return _imageIconUrl;
            }
        }

        private string _imageIconUrl = string.Empty;

        /// <summary>
        /// Initializes the default ID value to -1 since most people wouldn't have
        /// an ID value of -1.
        /// </summary>
        public Feature()
        {
            // -1 marks a Feature that has not been loaded from the database.
            this.ID = -1;
            this.Key = string.Empty;
            this.Title = string.Empty;
            this.HoverText = string.Empty;
            this.Description = string.Empty;
            this.Compatibility = string.Empty;
            this.Url = string.Empty;
            this.ReportUrl = string.Empty;
            this.HelpUrl = string.Empty;
            this.FeatureType = string.Empty;
            this.QuickLinkUrl = string.Empty;
            this.QuickLinkOrderNumber = -1;
            // Uses the SQL minimum date rather than DateTime.MinValue so the value can be stored
            // in SQL datetime, and it still counts as empty under IsNullOrEmpty.
            this.DateCreated = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            this.DateModified = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
        }

        /// <summary>
        /// Constructs a Feature object based on the datarows getting passed in.
        /// </summary>
        /// <param name="dataRow"></param>
        public Feature(DataRow dataRow)
        {
            // Column names must match the SPEM_Feature query output.
            this.ID = dataRow.GetIntValue("FeatureID");
            this.Key = dataRow.GetStringValue("FeatureKey");
            this.Title = dataRow.GetStringValue("Title");
            this.HoverText = dataRow.GetStringValue("HoverText");
            this.Description = dataRow.GetStringValue("Description");
            this.Compatibility = dataRow.GetStringValue("Compatibility");
            this.Url = dataRow.GetStringValue("Url");
            this.ReportUrl = dataRow.GetStringValue("ReportUrl");
            this.HelpUrl = dataRow.GetStringValue("HelpUrl");
            this.FeatureType = dataRow.GetStringValue("FeatureType");
            this.QuickLinkUrl = dataRow.GetStringValue("QuickLinkUrl");
            this.QuickLinkOrderNumber = dataRow.GetIntValue("QuickLinkOrderNumber");
            this.DateCreated = dataRow.GetDateTimeValue("DateCreated");
            this.DateModified = dataRow.GetDateTimeValue("DateModified");
        }
    }
}
