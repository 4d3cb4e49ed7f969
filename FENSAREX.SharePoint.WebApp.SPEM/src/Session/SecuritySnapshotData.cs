using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;

namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
    /// <summary>
    /// This class serves the storage purposes of our Security Snapshot pop-up window.
    /// </summary>
    [Serializable]
    public class SecuritySnapshotData : BaseSessionData
    {
        /// <summary>
        /// Stores the report file title since there are two paths it could have gone down.
        /// </summary>
        protected internal string ReportName { get; set; }

        /// <summary>
        /// Stores the report title since there are two paths it could have gone down.
        /// </summary>
        protected internal string ReportTitle { get; set; }

        /// <summary>
        /// This holds the source location where they are loading a snapshot file for comparison.
        /// </summary>
        public string FileName
        {
            // A null file name is returned as an empty string.
            get
            {
                if (propFileName != null)
                {
                    return propFileName;
                }
                else
                {
                    return "";
                }
            }

            // Assigning null stores an empty string instead.
            set
            {
                if (value != null)
                {
                    propFileName = value;
                }
                else
                {
                    propFileName = "";
                }
            }
        }

        /// <summary>
        /// This holds the item data for the chosen list.
        /// </summary>
        public List<ItemData> Items
        {
            get { return (propItems); }
            set { propItems = value; }
        }

        /// <summary>
        /// This holds the data for the sub-lists within the chosen web.
        /// </summary>
        public List<ListData> Lists
        {
            get { return (propLists); }
            set { propLists = value; }
        }

        /// <summary>
        /// This is the permissions selected by the user to be captured.
        /// </summary>
        public PermissionSet PermSet
        {
            get { return (propPermSet); }
            set { propPermSet = value; }
        }

        /// <summary>
        /// This is the from location where they selected to snapshot their permissions from.
        /// </summary>
        public SourceType Source
        {
            get { return (propSource); }
            set { propSource = value; }
        }

        /// <summary>
        /// Fields start empty, not null, so the page can bind to them before anything is selected.
        /// propPermSet is the exception: it is set only in the constructor.
        /// </summary>
        private string propFileName = "";

        private List<ItemData> propItems = new List<ItemData>(0);

        private List<ListData> propLists = new List<ListData>(0);

        private PermissionSet propPermSet;

        private SourceType propSource = FENSAREX.SharePoint.Core.SPEM.Data.SourceType.Sites;


        /// <summary>
        /// This is the constructor for our Security Snapshot Pop-up Session State.
        /// </summary>
        public SecuritySnapshotData(string featureTitle)
        {
            ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(featureTitle);

            //start building up our SecuritySnapshotData object.
            Source = SourceType.Sites;
            // Every Include flag starts on, so by default a snapshot captures policies, policy
            // roles, site administrators, role definitions, users, groups and role assignments.
            PermSet = new PermissionSet();
            PermSet.IncludeWebAppPolicyRoles = true;
            PermSet.IncludeWebAppPolicies = true;
            PermSet.IncludeSiteAdministrators = true;
            PermSet.IncludeRoleDefinitions = true;
            PermSet.IncludeUsers = true;
            PermSet.IncludeGroups = true;
            PermSet.IncludeRoleAssignments = true;
        }


        /// <summary>
        /// When they choose to populate the snapshot dropdown lists for a list on the Security Snapshot page, this code is run after they click the X button and the pop-up closes.
        /// </summary>
        /// <param name="appManager">The application manager to use to communicate with SharePoint.</param>
        public void ProcessListSelection(ApplicationManager appManager)
        {
            List<ItemData> items = new List<ItemData>(0);
            ItemData oItem;
            // PermSet.SiteGuid, WebGuid and ListGuid must be set before this is called. A ListGuid
            // that does not exist fails at the list indexer.
            SPWeb oCacheWeb = appManager.GetCacheWeb(PermSet.SiteGuid, PermSet.WebGuid);
            SPList oList = oCacheWeb.Lists[PermSet.ListGuid];

            PermSet.ListImageUrl = oList.ImageUrl;
            PermSet.ListTitleColumnName = oList.GetTitleColName();
            PermSet.ListTitle = oList.Title;
            PermSet.ListRelativeUrl = oList.DefaultViewUrl;
            PermSet.ListDisplayFormUrl = oList.Forms[PAGETYPE.PAGE_DISPLAYFORM].Url;
            PermSet.ListHasUniqueRoleAssignments = oList.HasUniqueRoleAssignments;
            PermSet.ListUrl = oList.ParentWeb.Url.CleanUrl(oList.DefaultViewUrl);

            // Only document libraries set ListIsLibrary to true.
            if (oList.BaseType == SPBaseType.DocumentLibrary)
            {
                PermSet.ListIsLibrary = true;
            }
            else
            {
                PermSet.ListIsLibrary = false;
            }

            // Each item takes its WebUrl from PermSet, which ProcessWebSelection fills, so the web
            // has to be selected first.
            using (DataTable tblItems = appManager.DatabaseManager.GetSiteListItemsAll(PermSet.ListTitleColumnName, oList, PermSet.WebGuid, PermSet.SiteGuid))
            {
                foreach (DataRow dr in tblItems.Rows)
                {
                    oItem = new ItemData(dr)
                    {
                        ImagesServerPath = ImagesServerPath,
                        ListDisplayFormUrl = PermSet.ListDisplayFormUrl,
                        ListIsLibrary = PermSet.ListIsLibrary,
                        WebUrl = PermSet.WebUrl
                    };
                    items.Add(oItem);
                }
            }

            //this filter is required as the first item is always the root folder of our list
            Items = new List<ItemData>(items.Where(o => o.HasUniqueSecurity || o.ItemType == (int)SPFileSystemObjectType.Folder));
        }


        /// <summary>
        /// When they choose to populate the snapshot dropdown lists for a web on the Security Snapshot page, this code is run after they click the X button and the pop-up closes.
        /// </summary>
        /// <param name="currentFeatureUrl">This is the URL to the current feature.</param>
        /// <param name="appManager">The application manager to use to communicate with SharePoint.</param>
        public void ProcessWebSelection(string currentFeatureUrl, ApplicationManager appManager)
        {
            // Lists is replaced on each web selection, so lists from an earlier web never remain.
            Lists = new List<ListData>(0);
            SPWeb oCacheWeb = appManager.GetCacheWeb(PermSet.SiteGuid, PermSet.WebGuid);

            // The web details stored here are what ProcessListSelection later copies onto each
            // item.
            PermSet.WebImageUrl = oCacheWeb.GetImageUrl();
            PermSet.WebTitle = oCacheWeb.Title;
            PermSet.WebRelativeUrl = oCacheWeb.ServerRelativeUrl;
            PermSet.WebUrl = oCacheWeb.Url;
            PermSet.WebHasUniqueRoleDefinitions = oCacheWeb.HasUniqueRoleDefinitions;
            PermSet.WebHasUniqueRoleAssignments = oCacheWeb.HasUniqueRoleAssignments;

            using (DataTable tblLists = oCacheWeb.GetDataTableSiteLists(currentFeatureUrl, appManager.DatabaseManager))
            {
                foreach (DataRow dr in tblLists.Rows)
                {
                    ListData oList = new ListData(dr);
                    Lists.Add(oList);
                }
            }
        }

        /// <summary>
        /// This method is run on the pop-up window after the user has clicked on the Snapshot Security from the Security Snapshot Menu.
        /// </summary>
        /// <param name="userFeature">The current user feature passed in to the method.</param>
        /// <param name="appManager">The application manager to use to communicate with SharePoint.</param>
        /// <param name="xmlRoot">Our XML root element for our XML document.</param>
        protected internal void Process(UserFeature userFeature, ApplicationManager appManager, System.Xml.XmlElement xmlRoot)
        {
            // Completed stays false if PermSet.Process throws, so a failed capture is never
            // reported as finished.
            Completed = false;
            ProcessTimeStart = DateTime.Now;
            PermSet.Process();

            Completed = true;
            ProcessTimeEnd = DateTime.Now;
        }
    }
}
