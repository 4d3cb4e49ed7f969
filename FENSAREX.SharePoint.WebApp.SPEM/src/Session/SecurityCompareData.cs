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
    /// This class serves the storage purposes of our Security Compare pop-up window.
    /// </summary>
    [Serializable]
    public class SecurityCompareData : BaseSessionData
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
        /// This holds the permissions from the source snapshot file if they selected one.
        /// </summary>
        public PermissionSet SourcePermSet { get; set; }

        /// <summary>
        /// This holds the type of resource they selected for the current environment.
        /// </summary>
        public SourceType SourceType { get; set; }

        /// <summary>
        /// This holds the permissions from the target snapshot file if they selected one.
        /// </summary>
        public PermissionSet TargetPermSet { get; set; }

        /// <summary>
        /// This holds the type of resource they selected for the current environment.
        /// </summary>
        public SourceType TargetType { get; set; }

        /// <summary>
        /// After processing, this holds our comprehensive comparison data.
        /// </summary>
        public PermissionCompare PermCompare { get; set; }

        /// <summary>
        /// This holds the source location where they are loading a snapshot file for comparison.
        /// </summary>
        public string SourceFileName
        {
            get
            {
                // Null is read back as an empty string, so callers can test the file name with
                // string methods without a null check first.
                if (propSourceFileName != null)
                {
                    return propSourceFileName;
                }
                else
                {
                    return "";
                }
            }

            set
            {
                // A null value is stored as an empty string, which keeps the backing field
                // non-null after any assignment.
                if (value != null)
                {
                    propSourceFileName = value;
                }
                else
                {
                    propSourceFileName = "";
                }
            }
        }

        /// <summary>
        /// This holds the item data for the chosen list from the source web.
        /// </summary>
        public List<ItemData> SourceItems
        {
            get { return (propSourceItems); }
            set { propSourceItems = value; }
        }

        /// <summary>
        /// This holds the data for the sub-lists within the chosen source web.
        /// </summary>
        public List<ListData> SourceLists
        {
            get { return (propSourceLists); }
            set { propSourceLists = value; }
        }

        /// <summary>
        /// This holds the target location where they are loading a snapshot file for comparison.
        /// </summary>
        public string TargetFileName
        {
            get
            {
                if (propTargetFileName != null)
                {
                    return propTargetFileName;
                }
                else
                {
                    return "";
                }
            }

            set
            {
                if (value != null)
                {
                    propTargetFileName = value;
                }
                else
                {
                    propTargetFileName = "";
                }
            }
        }

        /// <summary>
        /// This holds the item data for the chosen list from the target web.
        /// </summary>
        public List<ItemData> TargetItems
        {
            get { return (propTargetItems); }
            set { propTargetItems = value; }
        }

        /// <summary>
        /// This holds the data for the sub-lists within the chosen target web.
        /// </summary>
        public List<ListData> TargetLists
        {
            get { return (propTargetLists); }
            set { propTargetLists = value; }
        }

        /// <summary>
        /// Backing fields start as an empty string and empty lists, so a new object can be read and
        /// bound before any selection has been processed.
        /// </summary>
        private string propSourceFileName = "";

        private List<ItemData> propSourceItems = new List<ItemData>(0);

        private List<ListData> propSourceLists = new List<ListData>(0);

        private string propTargetFileName = "";

        private List<ItemData> propTargetItems = new List<ItemData>(0);

        private List<ListData> propTargetLists = new List<ListData>(0);


        /// <summary>
        /// This is the constructor for our Security Compare Pop-up Session State.
        /// </summary>
        protected internal SecurityCompareData(string featureTitle)
        {
            // The leading HTML is built from the feature title once, when the session object is
            // made, not each time Process runs.
            ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(featureTitle);

            //start building up our SecurityCompareData object.
            SourceType = SourceType.Sites;
            // Both permission sets start with every Include flag on, so a fresh comparison
            // captures policies, policy roles, site administrators, role definitions, users,
            // groups and role assignments unless the page turns some off.
            SourcePermSet = new PermissionSet();
            SourcePermSet.IncludeWebAppPolicyRoles = true;
            SourcePermSet.IncludeWebAppPolicies = true;
            SourcePermSet.IncludeSiteAdministrators = true;
            SourcePermSet.IncludeRoleDefinitions = true;
            SourcePermSet.IncludeUsers = true;
            SourcePermSet.IncludeGroups = true;
            SourcePermSet.IncludeRoleAssignments = true;

            // Source and target start with the same defaults. A change to one block should be made
            // in the other too, or the two sides would capture different data and the comparison
            // would show differences that are not real.
            TargetType = SourceType.Sites;
            TargetPermSet = new PermissionSet();
            TargetPermSet.IncludeWebAppPolicyRoles = true;
            TargetPermSet.IncludeWebAppPolicies = true;
            TargetPermSet.IncludeSiteAdministrators = true;
            TargetPermSet.IncludeRoleDefinitions = true;
            TargetPermSet.IncludeUsers = true;
            TargetPermSet.IncludeGroups = true;
            TargetPermSet.IncludeRoleAssignments = true;
        }


        /// <summary>
        /// When they choose to populate the source snapshot dropdown lists for a list on the Security Compare page, this code is run after they click the X button and the pop-up closes.
        /// </summary>
        /// <param name="appManager">The application manager to use to communicate with SharePoint.</param>
        public void ProcessSourceListSelection(ApplicationManager appManager)
        {
            List<ItemData> items = new List<ItemData>(0);
            ItemData oItem;
            // SiteGuid, WebGuid and ListGuid must already be set on SourcePermSet by the pop-up
            // before this runs. A bad ListGuid fails here, at the list indexer.
            SPWeb oCacheWeb = appManager.GetCacheWeb(SourcePermSet.SiteGuid, SourcePermSet.WebGuid);
            SPList oList = oCacheWeb.Lists[SourcePermSet.ListGuid];

            // The list metadata is copied into the permission set so the snapshot keeps its titles
            // and links without reopening the web.
            SourcePermSet.ListImageUrl = oList.ImageUrl;
            SourcePermSet.ListTitleColumnName = oList.GetTitleColName();
            SourcePermSet.ListTitle = oList.Title;
            SourcePermSet.ListRelativeUrl = oList.DefaultViewUrl;
            SourcePermSet.ListDisplayFormUrl = oList.Forms[PAGETYPE.PAGE_DISPLAYFORM].Url;
            SourcePermSet.ListHasUniqueRoleAssignments = oList.HasUniqueRoleAssignments;
            // The list URL is built from the parent web's URL and the default view URL.
            SourcePermSet.ListUrl = oList.ParentWeb.Url.CleanUrl(oList.DefaultViewUrl);

            // Only document libraries count as libraries. Every other base type, including surveys
            // and issue lists, is stored as false.
            if (oList.BaseType == SPBaseType.DocumentLibrary)
            {
                SourcePermSet.ListIsLibrary = true;
            }
            else
            {
                SourcePermSet.ListIsLibrary = false;
            }

            // WebUrl, used for each item below, is only set by ProcessSourceWebSelection. Running
            // this before the web selection leaves the items with whatever WebUrl the set already
            // holds.
            DataTable tblItems = appManager.DatabaseManager.GetSiteListItemsAll(SourcePermSet.ListTitleColumnName, oList, SourcePermSet.WebGuid, SourcePermSet.SiteGuid);
            foreach (DataRow dr in tblItems.Rows)
            {
                oItem = new ItemData(dr)
                {
                    ImagesServerPath = ImagesServerPath,
                    ListDisplayFormUrl = SourcePermSet.ListDisplayFormUrl,
                    ListIsLibrary = SourcePermSet.ListIsLibrary,
                    WebUrl = SourcePermSet.WebUrl
                };
                items.Add(oItem);
            }

            //this filter is required as the first item is always the root folder of our list
            SourceItems = new List<ItemData>(items.Where(o => o.HasUniqueSecurity || o.ItemType == (int)SPFileSystemObjectType.Folder));
        }


        /// <summary>
        /// When they choose to populate the source snapshot dropdown lists for a web on the Security Compare page, this code is run after they click the X button and the pop-up closes.
        /// </summary>
        /// <param name="currentFeatureUrl">This is the URL to the current feature.</param>
        /// <param name="appManager">The application manager to use to communicate with SharePoint.</param>
        public void ProcessSourceWebSelection(string currentFeatureUrl, ApplicationManager appManager)
        {
            // The list collection is replaced, not appended to, so picking a second web never
            // mixes in lists from the first one.
            SourceLists = new List<ListData>(0);
            SPWeb oCacheWeb = appManager.GetCacheWeb(SourcePermSet.SiteGuid, SourcePermSet.WebGuid);

            // Web details are stored on the permission set here. The list-selection method later
            // reads WebUrl from it, so this method has to run first.
            SourcePermSet.WebImageUrl = oCacheWeb.GetImageUrl();
            SourcePermSet.WebTitle = oCacheWeb.Title;
            SourcePermSet.WebRelativeUrl = oCacheWeb.ServerRelativeUrl;
            SourcePermSet.WebUrl = oCacheWeb.Url;
            SourcePermSet.WebHasUniqueRoleDefinitions = oCacheWeb.HasUniqueRoleDefinitions;
            SourcePermSet.WebHasUniqueRoleAssignments = oCacheWeb.HasUniqueRoleAssignments;

            using (DataTable tblLists = oCacheWeb.GetDataTableSiteLists(currentFeatureUrl, appManager.DatabaseManager))
            {
                ListData oList;
                foreach (DataRow dr in tblLists.Rows)
                {
                    oList = new ListData(dr);
                    SourceLists.Add(oList);
                }
            }
        }

        /// <summary>
        /// When they choose to populate the target snapshot dropdown lists for a list on the Security Compare page, this code is run after they click the X button and the pop-up closes.
        /// </summary>
        /// <param name="appManager">The application manager to use to communicate with SharePoint.</param>
        public void ProcessTargetListSelection(ApplicationManager appManager)
        {
            List<ItemData> items = new List<ItemData>(0);
            ItemData oItem;
            // This mirrors ProcessSourceListSelection but works on TargetPermSet and TargetItems.
            // The target GUIDs must be set before it is called.
            SPWeb oCacheWeb = appManager.GetCacheWeb(TargetPermSet.SiteGuid, TargetPermSet.WebGuid);
            SPList oList = oCacheWeb.Lists[TargetPermSet.ListGuid];

            TargetPermSet.ListImageUrl = oList.ImageUrl;
            TargetPermSet.ListTitleColumnName = oList.GetTitleColName();
            TargetPermSet.ListTitle = oList.Title;
            TargetPermSet.ListRelativeUrl = oList.DefaultViewUrl;
            TargetPermSet.ListDisplayFormUrl = oList.Forms[PAGETYPE.PAGE_DISPLAYFORM].Url;
            TargetPermSet.ListHasUniqueRoleAssignments = oList.HasUniqueRoleAssignments;
            TargetPermSet.ListUrl = oList.ParentWeb.Url.CleanUrl(oList.DefaultViewUrl);

            if (oList.BaseType == SPBaseType.DocumentLibrary)
            {
                TargetPermSet.ListIsLibrary = true;
            }
            else
            {
                TargetPermSet.ListIsLibrary = false;
            }

            // Items take their WebUrl from TargetPermSet, which ProcessTargetWebSelection fills.
            DataTable tblItems = appManager.DatabaseManager.GetSiteListItemsAll(TargetPermSet.ListTitleColumnName, oList, TargetPermSet.WebGuid, TargetPermSet.SiteGuid);
            foreach (DataRow dr in tblItems.Rows)
            {
                oItem = new ItemData(dr)
                {
                    ImagesServerPath = ImagesServerPath,
                    ListDisplayFormUrl = TargetPermSet.ListDisplayFormUrl,
                    ListIsLibrary = TargetPermSet.ListIsLibrary,
                    WebUrl = TargetPermSet.WebUrl
                };
                items.Add(oItem);
            }

            // The same filter as on the source side: only folders and items with unique security
            // are kept.
            TargetItems = new List<ItemData>(items.Where(o => o.HasUniqueSecurity || o.ItemType == (int)SPFileSystemObjectType.Folder));
        }


        /// <summary>
        /// When they choose to populate the target snapshot dropdown lists for a web on the Security Compare page, this code is run after they click the X button and the pop-up closes.
        /// </summary>
        /// <param name="currentFeatureUrl">This is the URL to the current feature.</param>
        /// <param name="appManager">The application manager to use to communicate with SharePoint.</param>
        public void ProcessTargetWebSelection(string currentFeatureUrl, ApplicationManager appManager)
        {
            // Target lists are rebuilt from scratch for each web selection.
            TargetLists = new List<ListData>(0);
            SPWeb oCacheWeb = appManager.GetCacheWeb(TargetPermSet.SiteGuid, TargetPermSet.WebGuid);

            TargetPermSet.WebImageUrl = oCacheWeb.GetImageUrl();
            TargetPermSet.WebTitle = oCacheWeb.Title;
            TargetPermSet.WebRelativeUrl = oCacheWeb.ServerRelativeUrl;
            TargetPermSet.WebUrl = oCacheWeb.Url;
            TargetPermSet.WebHasUniqueRoleDefinitions = oCacheWeb.HasUniqueRoleDefinitions;
            TargetPermSet.WebHasUniqueRoleAssignments = oCacheWeb.HasUniqueRoleAssignments;

            using (DataTable tblLists = oCacheWeb.GetDataTableSiteLists(currentFeatureUrl, appManager.DatabaseManager))
            {
                ListData oList;
                foreach (DataRow dr in tblLists.Rows)
                {
                    oList = new ListData(dr);
                    TargetLists.Add(oList);
                }
            }
        }

        /// <summary>
        /// This method is run on the pop-up window after the user has clicked on the Compare Security Snapshots from the Security Compare Menu.
        /// </summary>
        /// <param name="userFeature">The current user feature passed in to the method.</param>
        /// <param name="appManager">The application manager to use to communicate with SharePoint.</param>
        /// <param name="xmlRoot">Our XML root element for our XML document.</param>
        protected internal void Process(UserFeature userFeature, ApplicationManager appManager, System.Xml.XmlElement xmlRoot)
        {
            // Completed is cleared first, so that if a Process call throws, the state is left not
            // complete.
            Completed = false;
            ProcessTimeStart = DateTime.Now;

            // Only a side that reads the current environment is processed live. A side loaded from
            // a snapshot file keeps the data it was loaded with.
            if (SourceType == FENSAREX.SharePoint.Core.SPEM.Data.SourceType.CurrentEnvironment)
            {
                SourcePermSet.Process();
            }

            if (TargetType == FENSAREX.SharePoint.Core.SPEM.Data.SourceType.CurrentEnvironment)
            {
                TargetPermSet.Process();
            }

            // The comparison is built after both sides have been processed, so it sees the data
            // just captured, never stale data.
            PermCompare = new PermissionCompare(SourcePermSet, TargetPermSet);
            PermCompare.Process();

            Completed = true;
            ProcessTimeEnd = DateTime.Now;
        }

        public override string ToString()
        {
            // Either permission set may have been assigned null through its public setter, so each
            // combination gets its own text.
            if (SourcePermSet != null && TargetPermSet != null)
            {
                return string.Format("Source: {0} -> Target: {1}", SourcePermSet.WebTitle, TargetPermSet.WebTitle);
            }
            else if (SourcePermSet != null)
            {
                return string.Format("Source Only: {0}", SourcePermSet.WebTitle);
            }
            else if (TargetPermSet != null)
            {
                return string.Format("Target Only: {0}", TargetPermSet.WebTitle);
            }

            return "No Source Or Target Specified.";
        }
    }
}
