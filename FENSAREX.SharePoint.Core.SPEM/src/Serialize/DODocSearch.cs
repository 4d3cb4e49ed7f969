/*
 * Holds one document result of a search report as a serializable object: site, web, list and item
 * identifiers, item names and versions, dates, URLs and error fields. The parameterless
 * constructor keeps every field at its initializer: empty strings, Guid.Empty, -1,
 * DateTime.MinValue and HasError false. The DataRow constructor reads named columns through
 * DataRow extension getters. It derives the web, list and item URLs, the site and item icons, and
 * the dates through an ApplicationManager, and it resets the error fields.
 */
using System;
using System.Data;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Properties;

namespace FENSAREX.SharePoint.Core.SPEM.Serialize
{
    /// <summary>
    /// [Serializable] lets .NET serialization write the object. Every field is a string, Guid, int,
    /// bool or DateTime.
    /// </summary>
    [Serializable]
    public class DODocSearch
    {
        /// <summary>
        /// Declared apart from the other backing fields but behaves the same. HasError stays false
        /// unless a caller sets it.
        /// </summary>
        private bool propHasError = false;
        //Report...
        public string ReportIcon { get { return propReportIcon; } set { propReportIcon = value; } }
        public Guid SiteGuid { get { return propSiteGuid; } set { propSiteGuid = value; } }
        public Guid WebGuid { get { return propWebGuid; } set { propWebGuid = value; } }
        public string WebTitle { get { return propWebTitle; } set { propWebTitle = value; } }
        public string WebUrl { get { return propWebUrl; } set { propWebUrl = value; } }
        public Guid ListGuid { get { return propListGuid; } set { propListGuid = value; } }
        public string ListTitle { get { return propListTitle; } set { propListTitle = value; } }
        public Guid ItemGuid { get { return propItemGuid; } set { propItemGuid = value; } }
        public int ItemID { get { return propItemID; } set { propItemID = value; } }
        public string ItemDirName { get { return propItemDirName; } set { propItemDirName = value; } }
        public string ItemLeafName { get { return propItemLeafName; } set { propItemLeafName = value; } }
        public string ItemFileExtension { get { return propItemFileExtension; } set { propItemFileExtension = value; } }
        public string ItemState { get { return propItemState; } set { propItemState = value; } }
        public int ItemVersion { get { return propItemVersion; } set { propItemVersion = value; } }
        public int ItemDocVersion { get { return propItemDocVersion; } set { propItemDocVersion = value; } }
        public DateTime ItemDeletedDate { get { return propItemDeletedDate; } set { propItemDeletedDate = value; } }
        public DateTime ItemCreatedDate { get { return propItemCreatedDate; } set { propItemCreatedDate = value; } }
        public DateTime ItemModifiedDate { get { return propItemModifiedDate; } set { propItemModifiedDate = value; } }
        public DateTime TimeLastWritten { get { return propTimeLastWritten; } set { propTimeLastWritten = value; } }
        public string WebAppUrl { get { return propWebAppUrl; } set { propWebAppUrl = value; } }
        public string FullUrl { get { return propFullUrl; } set { propFullUrl = value; } }
        public Guid SecurityGuid { get { return propSecurityGuid; } set { propSecurityGuid = value; } }
        public int DefinitionID { get { return propDefinitionID; } set { propDefinitionID = value; } }
        public int ConfigID { get { return propConfigID; } set { propConfigID = value; } }
        public string SiteIconUrl { get { return propSiteIconUrl; } set { propSiteIconUrl = value; } }
        public string ItemIconUrl { get { return propItemIconUrl; } set { propItemIconUrl = value; } }
        public string ListUrl { get { return propListUrl; } set { propListUrl = value; } }
        public string ItemUrl { get { return propItemUrl; } set { propItemUrl = value; } }
        public bool HasError { get { return propHasError; } set { propHasError = value; } }
        public string ErrorMessage { get { return propErrorMessage; } set { propErrorMessage = value; } }
        public string ErrorStackTrace { get { return propErrorStackTrace; } set { propErrorStackTrace = value; } }

        /// <summary>
        /// These backing fields follow the properties, but their initializers still run before
        /// either constructor body. That is why the parameterless constructor yields exactly these
        /// values.
        /// </summary>
        private string propReportIcon = "";
        private Guid propSiteGuid = Guid.Empty;
        private Guid propWebGuid = Guid.Empty;
        private string propWebTitle = "";
        private string propWebUrl = "";
        private Guid propListGuid = Guid.Empty;
        private string propListTitle = "";
        private Guid propItemGuid = Guid.Empty;
        private int propItemID = -1;
        private string propItemDirName = "";
        private string propItemLeafName = "";
        private string propItemFileExtension = "";
        private string propItemState = "";
        private int propItemVersion = -1;
        private int propItemDocVersion = -1;
        private DateTime propItemDeletedDate = DateTime.MinValue;
        private DateTime propItemCreatedDate = DateTime.MinValue;
        private DateTime propItemModifiedDate = DateTime.MinValue;
        private DateTime propTimeLastWritten = DateTime.MinValue;
        private string propWebAppUrl = "";
        private string propFullUrl = "";
        private Guid propSecurityGuid = Guid.Empty;
        private int propDefinitionID = -1;
        private int propConfigID = -1;
        private string propSiteIconUrl = "";
        private string propItemIconUrl = "";
        private string propListUrl = "";
        private string propItemUrl = "";
        private string propErrorMessage = "";
        private string propErrorStackTrace = "";

        public DODocSearch()
        {
            //Empty...
        }

        /// <summary>
        /// Builds the object from one result row. appManager must not be null, because it supplies
        /// the site icon, the host web for the item icon, and the date conversion.
        /// </summary>
        public DODocSearch(DataRow dataRow, ApplicationManager appManager)
        {
            // These four columns are read into locals first because the URL properties below are
            // composed from them.
            string itemDirName = dataRow.GetStringValue("ItemDirName");
            string itemLeafName = dataRow.GetStringValue("ItemLeafName");
            string webAppUrl = dataRow.GetStringValue("WebAppUrl");
            string fullUrl = dataRow.GetStringValue("FullUrl");

            //Report...
            this.ReportIcon = dataRow.GetStringValue("ReportIcon");
            this.SiteGuid = dataRow.GetGuidValue("SiteGuid");
            this.WebGuid = dataRow.GetGuidValue("WebGuid");
            this.WebTitle = dataRow.GetStringValue("WebTitle");
            // Plain concatenation with no separator added. FullUrl "/sites/team" appended to a web
            // application URL with no trailing slash gives that URL followed by /sites/team. A
            // slash on both sides would be doubled.
            this.WebUrl = webAppUrl + fullUrl;
            this.ListGuid = dataRow.GetGuidValue("ListGuid");
            this.ListTitle = dataRow.GetStringValue("ListTitle");
            this.ItemGuid = dataRow.GetGuidValue("ItemGuid");
            this.ItemID = dataRow.GetIntValue("ItemID");
            this.ItemDirName = dataRow.GetStringValue("ItemDirName");
            this.ItemLeafName = dataRow.GetStringValue("ItemLeafName");
            this.ItemFileExtension = dataRow.GetStringValue("ItemFileExtension");
            this.ItemState = dataRow.GetStringValue("ItemState");
            this.ItemVersion = dataRow.GetIntValue("ItemVersion");
            this.ItemDocVersion = dataRow.GetIntValue("ItemDocVersion");
            this.WebAppUrl = dataRow.GetStringValue("WebAppUrl");
            this.FullUrl = dataRow.GetStringValue("FullUrl");
            this.SecurityGuid = dataRow.GetGuidValue("SecurityGuid");
            this.DefinitionID = dataRow.GetIntValue("DefinitionID");
            this.ConfigID = dataRow.GetIntValue("ConfigID");
            // Runs only after DefinitionID, ConfigID, WebGuid and SecurityGuid are assigned,
            // because it reads those properties. Moving it earlier would pass their default
            // values.
            this.SiteIconUrl = appManager.GetSiteIcon(this.DefinitionID, this.ConfigID, this.WebGuid, this.SecurityGuid);
            // MapToIcon chooses an icon file name from the leaf name in the context of the host
            // web. That file name is then placed under /_layouts/images/.
            this.ItemIconUrl = string.Format("/_layouts/images/{0}", Microsoft.SharePoint.Utilities.SPUtility.MapToIcon(appManager.HostWeb, itemLeafName, string.Empty));
            // ListUrl builds on WebUrl and ItemUrl builds on ListUrl, so these assignments must
            // keep this order. For example, directory "Shared Documents" and leaf "plan.docx" end
            // in WebUrl/Shared Documents/plan.docx.
            this.ListUrl = string.Format("{0}/{1}", this.WebUrl, itemDirName);
            this.ItemUrl = string.Format("{0}/{1}", this.ListUrl, itemLeafName);
            // Each date is passed through appManager.UTCToLocalTime before it is stored, so these
            // properties hold the converted values, not the raw column values.
            this.ItemDeletedDate = appManager.UTCToLocalTime(dataRow.GetDateTimeValue("ItemDeletedDate"));
            this.ItemCreatedDate = appManager.UTCToLocalTime(dataRow.GetDateTimeValue("ItemCreatedDate"));
            this.ItemModifiedDate = appManager.UTCToLocalTime(dataRow.GetDateTimeValue("ItemModifiedDate"));
            // The value comes from the ItemWrittenDate column; the property name and the column
            // name differ.
            this.TimeLastWritten = appManager.UTCToLocalTime(dataRow.GetDateTimeValue("ItemWrittenDate"));
            // The error fields are reset to the same values their initializers already gave them.
            this.HasError = false;
            this.ErrorMessage = "";
            this.ErrorStackTrace = "";
        }
    }
}
