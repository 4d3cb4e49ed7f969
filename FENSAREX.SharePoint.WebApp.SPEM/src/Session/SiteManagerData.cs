/*
 * Holds the state of the site manager pages in the session: the selected site, web and list, the
 * tables describing the web, and the items of the selected list. Callers set SiteGuid and WebGuid,
 * plus ListGuid for a list, before calling a Process method, because both methods find the web
 * through the application manager's web cache using these ids. ProcessSelectedSite reads the web's
 * title and URL and fills one DataTable per aspect of the web, such as users, groups, roles,
 * lists, columns, features and events. ProcessSelectedList reads the list's properties and turns
 * each database row into an ItemData that carries values copied from this session object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;

using Microsoft.SharePoint;


using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
    /// <summary>
    /// Class to persist info for session to pass to various pages
    /// </summary>
    [Serializable]
    public class SiteManagerData : BaseSessionData
    {
        #region Private Class Variables

        /// <summary>
        /// Backing list for Items. It starts empty so Items is never null until a caller assigns
        /// null.
        /// </summary>
        private List<ItemData> propItems = new List<ItemData>(0);

        #endregion Private Class Variables

        #region Protected Properties

        protected internal System.Data.DataSet CurrentDataSet { get; set; }

        protected internal System.Data.DataTable CurrentSecurityUsersDataTable { get; set; }

        protected internal System.Data.DataTable CurrentSecurityGroupsDataTable { get; set; }

        protected internal System.Data.DataTable CurrentSharePointGroupsDataTable { get; set; }

        protected internal System.Data.DataTable CurrentRolesDataTable { get; set; }

        protected internal System.Data.DataTable CurrentAdminsDataTable { get; set; }

        protected internal System.Data.DataTable CurrentPoliciesDataTable { get; set; }

        protected internal System.Data.DataTable CurrentSiteListsDataTable { get; set; }

        protected internal System.Data.DataTable CurrentSiteColumnsDataTable { get; set; }

        protected internal System.Data.DataTable CurrentSiteContentTypesDataTable { get; set; }

        protected internal System.Data.DataTable CurrentSiteAlertsDataTable { get; set; }

        protected internal System.Data.DataTable CurrentSiteFeaturesDataTable { get; set; }

        protected internal System.Data.DataTable CurrentSiteEventsDataTable { get; set; }

        /// <summary>
        /// Holds the guid of a selected document; it is not read by the methods shown here.
        /// </summary>
        protected internal Guid DocGuid { get; set; }

        protected internal int ItemID { get; set; }

        protected internal string ListDisplayFormUrl { get; set; }

        protected internal bool ListIsLibrary { get; set; }

        /// <summary>
        /// Must be set before ProcessSelectedList, which indexes the web's Lists collection with
        /// it.
        /// </summary>
        protected internal Guid ListGuid { get; set; }

        protected internal string ListTitle { get; set; }

        protected internal string ListTitleColumnName { get; set; }

        protected internal string ListUrl { get; set; }

        /// <summary>
        /// SiteGuid and WebGuid together locate the cached web for both Process methods and for the
        /// list item query.
        /// </summary>
        protected internal Guid SiteGuid { get; set; }

        protected internal Guid WebGuid { get; set; }

        protected internal string WebTitle { get; set; }

        /// <summary>
        /// Set by ProcessSelectedSite and copied into every ItemData by ProcessSelectedList, so
        /// items carry a web URL only if site processing ran first.
        /// </summary>
        protected internal string WebUrl { get; set; }

        #endregion Protected Properties

        #region Public Properties

        /// <summary>
        /// The list values below are filled by ProcessSelectedList from the SharePoint list.
        /// </summary>
        public string ListImageUrl { get; set; }

        public string ListRelativeUrl { get; set; }

        public bool ListHasUniqueRoleAssignments { get; set; }

        #endregion Public Properties

        #region Redefined Base Properties

        /// <summary>
        /// Report Name
        /// </summary>
        protected internal string ReportName { get; set; }

        /// <summary>
        /// Report Title
        /// </summary>
        protected internal string ReportTitle { get; set; }

        #endregion Redefined Base Properties

        #region Class Object Properties

        /// <summary>
        /// The setter replaces the whole list, and ProcessSelectedList assigns a new empty list
        /// before each load.
        /// </summary>
        public List<ItemData> Items
        {
            get { return propItems; }
            set { propItems = value; }
        }

        #endregion Class Object Properties

        #region Public Constructors

        /// <summary>
        /// Basic Constructor
        /// </summary>
        public SiteManagerData()
        {
        }

        #endregion Public Constructors

        #region Protected Internal Methods

        /// <summary>
        /// Called when a list is selected
        /// </summary>
        protected internal void ProcessSelectedList(ApplicationManager oAppManager, XmlElement xmlRoot)
        {
            // Unlike ProcessSelectedSite, this method records timing but does not set Completed.
            ProcessTimeStart = DateTime.Now;

            // Items from a previously selected list are dropped before the new list is read.
            Items = new List<ItemData>(0);

            // The web comes from the application manager's cache, and the list is then found in it
            // by ListGuid.
            SPWeb web = oAppManager.GetCacheWeb(this.SiteGuid, this.WebGuid);
            SPList list = web.Lists[ListGuid];

            ListImageUrl = list.ImageUrl;
            // The title column name is read here because the item query below needs it, so this
            // line must come before GetSiteListItemsAll.
            ListTitleColumnName = list.GetTitleColName();
            ListTitle = list.Title;
            ListRelativeUrl = list.DefaultViewUrl;
            // The display form URL is stored so that each ItemData can build its link to the item.
            ListDisplayFormUrl = list.Forms[PAGETYPE.PAGE_DISPLAYFORM].Url;
            ListHasUniqueRoleAssignments = list.HasUniqueRoleAssignments;

            // Only document libraries count as libraries. Every other base type, including generic
            // lists and discussion boards, sets false.
            if (list.BaseType == SPBaseType.DocumentLibrary)
            {   ListIsLibrary = true;  }
            else
            {   ListIsLibrary = false;  }

            // Rows are fetched from the application database for this list, web and site, not read
            // from the SharePoint list itself.
            DataTable dt = oAppManager.DatabaseManager.GetSiteListItemsAll(ListTitleColumnName, list, WebGuid, SiteGuid);

            foreach (DataRow row in dt.Rows)
            {
                // Each row becomes an ItemData. Session-level values such as the images path,
                // display form URL, library flag and web URL are copied into it, because an item
                // cannot reach them otherwise.
                ItemData oItemData = new ItemData(row);
                oItemData.ImagesServerPath = this.ImagesServerPath;
                oItemData.ListDisplayFormUrl = this.ListDisplayFormUrl;
                oItemData.ListIsLibrary = this.ListIsLibrary;
                oItemData.WebUrl = this.WebUrl;

                Items.Add(oItemData);
            }

            ProcessTimeEnd = DateTime.Now;
        }

        /// <summary>
        /// Called when a site is selected
        /// </summary>
        protected internal void ProcessSelectedSite(string strCurrentFeatureUrl, ApplicationManager oAppManager, XmlElement xmlRoot)
        {
            // xmlRoot is accepted but not read in this method.
            ProcessTimeStart = DateTime.Now;

            SPWeb web = oAppManager.GetCacheWeb(SiteGuid, WebGuid);

            // If the web cannot be found, the title, URL and all tables keep their earlier values,
            // and Completed is still set to true below.
            if (web != null)
            {   
                WebTitle = web.Title; 
                WebUrl = web.Url;

                // Each table is built by an extension method on the web or its collections. Only
                // the lists table also needs the current feature URL and the database manager.
                this.CurrentSecurityUsersDataTable = web.Users.GetDataTableSiteSecurityUsers();
                this.CurrentSecurityGroupsDataTable = web.Users.GetDataTableSiteSecurityGroups();
                this.CurrentSharePointGroupsDataTable = web.Groups.GetDataTableSiteSharePointGroups();
                this.CurrentRolesDataTable = web.GetDataTableSiteRoles();
                this.CurrentAdminsDataTable = web.GetDataTableSiteAdministrators();
                this.CurrentPoliciesDataTable = web.GetDataTableSiteWebAppPolicies();
                this.CurrentSiteListsDataTable = web.GetDataTableSiteLists(strCurrentFeatureUrl, oAppManager.DatabaseManager);
                this.CurrentSiteColumnsDataTable = web.GetDataTableSiteColumns();
                this.CurrentSiteContentTypesDataTable = web.GetDataTableSiteContentTypes();
                this.CurrentSiteAlertsDataTable = web.GetDataTableSiteAlerts();
                this.CurrentSiteFeaturesDataTable = web.GetDataTableSiteFeatures();
                this.CurrentSiteEventsDataTable = web.GetDataTableSiteEvents();
            }

            Completed = true;
            ProcessTimeEnd = DateTime.Now;
        }

        #endregion Protected Internal Methods
    }
}
