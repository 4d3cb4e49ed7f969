/*
 * Holds metadata about one SharePoint list and the web, site, web application and farm that
 * contain it. An instance is filled in one of three ways: by opening the list through the
 * SharePoint object model, either by site URL and list title or by site, web and list GUIDs, both
 * of which hand the open SPList to Init; or from a database result row. Every backing field starts
 * at a default (empty string, Guid.Empty, DateTime.MinValue, true for Active and Hidden), so any
 * property the chosen constructor does not assign keeps that default. ListUrl and
 * ListPermissionsUrl have no backing field and are rebuilt from other properties on every read.
 * LoadItems and CreateListItemsAllDataTable reopen SharePoint from SiteGuid, WebGuid and ListGuid,
 * so those must be set before either is called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// Contains SPList Meta Data.
    /// </summary>
    [Serializable]
    public class ListData
    {
        /// <summary>
        /// Starts as true and no constructor shown here assigns it.
        /// </summary>
        public bool Active
        {
            get { return propActive; }
            set { propActive = value; }
        }       

        public string AuditImageUrl
        {
            get { return propAuditImageUrl; }
            set { propAuditImageUrl = value; }
        }     

        public System.Guid FarmGuid
        {
            get { return propFarmGuid; }
            set { propFarmGuid = value; }
        }      

        /// <summary>
        /// Starts as true; only the DataRow constructor assigns it, so instances built through Init
        /// keep true whatever the list's own setting is.
        /// </summary>
        public bool Hidden
        {
            get { return propHidden; }
            set { propHidden = value; }
        }       

        /// <summary>
        /// Starts as an empty list; no constructor and not LoadItems adds to it, so it stays empty
        /// unless a caller assigns it.
        /// </summary>
        public List<ItemData> Items
        {
            get { return propItems; }
            set { propItems = value; }
        }

        /// <summary>
        /// ItemCount, InheritItemCount and UniqueItemCount are set only by the DataRow constructor,
        /// from the ItemCount, ListInheritItemCount and ListUniqueItemCount columns; otherwise they
        /// stay 0.
        /// </summary>
        private int propItemCount;
        
        public int ItemCount
        {
            get { return propItemCount; }
            set { propItemCount = value; }
        }

        private int propInheritItemCount;
        
        public int InheritItemCount
        {
            get { return propInheritItemCount; }
            set { propInheritItemCount = value; }
        }

        private int propUniqueItemCount;
        
        public int UniqueItemCount
        {
            get { return propUniqueItemCount; }
            set { propUniqueItemCount = value; }
        }

        /// <summary>
        /// Set only from a DataRow; otherwise stays DateTime.MinValue, as does
        /// LastItemModifiedDate.
        /// </summary>
        public DateTime LastItemDeletedDate
        {
            get { return propLastItemDeletedDate; }
            set { propLastItemDeletedDate = value; }
        }        

        public DateTime LastItemModifiedDate
        {
            get { return propLastItemModifiedDate; }
            set { propLastItemModifiedDate = value; }
        }         

        public string ListAuditUrl
        {
            get { return propListAuditUrl; }
            set { propListAuditUrl = value; }
        }      

        public string ListDefaultViewUrl
        {
            get { return propListDefaultViewUrl; }
            set { propListDefaultViewUrl = value; }          
        }      

        /// <summary>
        /// Set only in Init, and only when the list has at least one form; otherwise it stays an
        /// empty string.
        /// </summary>
        public string ListDisplayFormUrl
        {
            get { return propListDisplayFormUrl; }
            set { propListDisplayFormUrl = value; }
        }      

        public System.Guid ListGuid
        {
            get { return propListGuid; }
            set { propListGuid = value; }
        }

        private bool propListHasUniqueRoleAssignments;
        
        public bool ListHasUniqueRoleAssignments
        {
            get { return propListHasUniqueRoleAssignments; }
            set { propListHasUniqueRoleAssignments = value; }
        }       

        public string ListImageUrl
        {
            get { return propListImageUrl; }
            set { propListImageUrl = value; }
        }       

        /// <summary>
        /// Read-only and recomputed on every get from WebUrl and the string form of ListGuid, with
        /// an empty third argument, so it follows later changes to either property.
        /// </summary>
        public string ListPermissionsUrl
        {
            get
            {
               return Common.GetPermissionsLinkUrl(WebUrl, ListGuid.GetStringValue(), "");
            }
        }        

        public string ListSettingsUrl
        {
            get { return propListSettingsUrl; }
            set { propListSettingsUrl = value; }
        }        

        public string ListTemplateName
        {
            get { return propListTemplateName; }
            set { propListTemplateName = value; }
        }       

        public string ListTitle
        {
            get { return propListTitle; }
            set { propListTitle = value; }
        }       

        public string ListTitleColumnName
        {
            get { return propListTitleColumnName; }
            set { propListTitleColumnName = value; }
        }

        /// <summary>
        /// Read-only; rebuilt on each get by combining WebUrl with ListDefaultViewUrl through the
        /// CleanUrl extension, so it depends on both being set.
        /// </summary>
        public string ListUrl
        {
            get
            {
                return WebUrl.CleanUrl(ListDefaultViewUrl);
            }
        }       

        public string Message
        {
            get { return propMessage; }
            set { propMessage = value; }
        }       

        /// <summary>
        /// Filled only from the Permissions column of a DataRow; Init leaves it empty.
        /// </summary>
        public string Permissions
        {
            get { return propPermissions; }
            set { propPermissions = value; }
        }       

        public string SecurityImageUrl
        {
            get { return propSecurityImageUrl; }
            set { propSecurityImageUrl = value; }
        }       

        /// <summary>
        /// Used with WebGuid and ListGuid to reopen the list in LoadItems;
        /// CreateListItemsAllDataTable also opens the site from it, so a Guid.Empty here makes both
        /// fail to open anything.
        /// </summary>
        public System.Guid SiteGuid
        {
            get { return propSiteGuid; }
            set { propSiteGuid = value; }
        }       

        public string Status
        {
            get { return propStatus; }
            set { propStatus = value; }
        }

        /// <summary>
        /// WebAppGuid and FarmGuid are assigned only in Init; instances built from a DataRow keep
        /// Guid.Empty.
        /// </summary>
        public System.Guid WebAppGuid
        {
            get { return propWebAppGuid; }
            set { propWebAppGuid = value; }
        }
       
        public System.Guid WebGuid
        {
            get { return propWebGuid; }
            set { propWebGuid = value; }
        }

        private bool propWebHasUniqueRoleAssignments;
        
        public bool WebHasUniqueRoleAssignments
        {
            get { return propWebHasUniqueRoleAssignments; }
            set { propWebHasUniqueRoleAssignments = value; }
        }

        private bool propWebHasUniqueRoleDefinitions;
        
        public bool WebHasUniqueRoleDefinitions
        {
            get { return propWebHasUniqueRoleDefinitions; }
            set { propWebHasUniqueRoleDefinitions = value; }
        }       

        public string WebImageUrl
        {
            get { return propWebImageUrl; }
            set { propWebImageUrl = value; }
        }      

        public string WebRelativeUrl
        {
            get { return propWebRelativeUrl; }
            set { propWebRelativeUrl = value; }
        }      

        public string WebTitle
        {
            get { return propWebTitle; }
            set { propWebTitle = value; }
        }       

        public string WebUrl
        {
            get { return propWebUrl; }
            set { propWebUrl = value; }
        }

        /// <summary>
        /// Defaults for every backing field; properties not assigned by the constructor in use
        /// return these values.
        /// </summary>
        private bool propActive = true;
        private string propAuditImageUrl = "";
        private System.Guid propFarmGuid = System.Guid.Empty;
        private bool propHidden = true;
        private List<ItemData> propItems = new List<ItemData>(0);
        private DateTime propLastItemDeletedDate = DateTime.MinValue;
        private DateTime propLastItemModifiedDate = DateTime.MinValue;
        private string propListAuditUrl = "";
        private string propListDefaultViewUrl = "";
        private string propListDisplayFormUrl = "";
        private System.Guid propListGuid = System.Guid.Empty;
        private string propListImageUrl = "";
        private string propListSettingsUrl = "";
        private string propListTemplateName = "";
        private string propListTitle = "";
        private string propListTitleColumnName = "";
        private string propMessage = "";
        private string propPermissions = "";
        private string propSecurityImageUrl = "";
        private System.Guid propSiteGuid = System.Guid.Empty;
        private string propStatus = "";
        private System.Guid propWebAppGuid = System.Guid.Empty;
        private System.Guid propWebGuid = System.Guid.Empty;
        private string propWebImageUrl = "";
        private string propWebRelativeUrl = "";
        private string propWebTitle = "";
        private string propWebUrl = "";
        
        public ListData() { }

        /// <summary>
        /// OpenWeb with no arguments opens the web that siteUrl points to, and the list is looked
        /// up there by its title; Init runs inside both using blocks because it reads ParentWeb and
        /// Site, which must still be open.
        /// </summary>
        public ListData(string siteUrl, string listName)
        {
            using (SPSite site = new SPSite(siteUrl))
            {
                using (SPWeb web = site.OpenWeb())
                {
                    SPList list = web.Lists[listName];

                    Init(list);
                }
            }
        }

        /// <summary>
        /// Same as the URL constructor, but the site, web and list are each found by GUID.
        /// </summary>
        public ListData(Guid siteGuid, Guid webGuid, Guid listGuid)
        {
            using (SPSite site = new SPSite(siteGuid))
            {
                using (SPWeb web = site.OpenWeb(webGuid))
                {
                    SPList list = web.Lists[listGuid];
                    Init(list);
                }
            }
        }

        /// <summary>
        /// Constructs the ListData object based on the datarow result from a database query.
        /// </summary>
        /// <param name="dataRow"></param>
        public ListData(DataRow dataRow)
        {
            // Column names differ from property names in several places (DisplayName to ListTitle,
            // ImageUrl to ListImageUrl, WebIconUrl to WebImageUrl). FarmGuid, WebAppGuid,
            // ListDisplayFormUrl, ListTitleColumnName, WebRelativeUrl and the two web role flags
            // are not read here and keep their defaults.
            SiteGuid = dataRow.GetGuidValue("SiteGuid");
            WebGuid = dataRow.GetGuidValue("WebGuid");
            ListGuid = dataRow.GetGuidValue("ListGuid");
            ListTitle = dataRow.GetStringValue("DisplayName");
            ListHasUniqueRoleAssignments = dataRow.GetBoolValue("HasUniqueRoleAssignments");
            Permissions = dataRow.GetStringValue("Permissions");
            Hidden = dataRow.GetBoolValue("Hidden");
            ItemCount = dataRow.GetIntValue("ItemCount");
            InheritItemCount = dataRow.GetIntValue("ListInheritItemCount");
            UniqueItemCount = dataRow.GetIntValue("ListUniqueItemCount");
            LastItemDeletedDate = dataRow.GetDateTimeValue("LastItemDeletedDate");
            LastItemModifiedDate = dataRow.GetDateTimeValue("LastItemModifiedDate");
            ListImageUrl = dataRow.GetStringValue("ImageUrl");
            SecurityImageUrl = dataRow.GetStringValue("SecurityImageUrl");
            AuditImageUrl = dataRow.GetStringValue("AuditImageUrl");
            ListDefaultViewUrl = dataRow.GetStringValue("ListDefaultViewUrl");
            ListTemplateName = dataRow.GetStringValue("ListTemplateName");
            ListSettingsUrl = dataRow.GetStringValue("ListSettingsUrl");
            ListAuditUrl = dataRow.GetStringValue("ListAuditUrl");
            WebTitle = dataRow.GetStringValue("WebTitle");
            WebUrl = dataRow.GetStringValue("WebUrl");
            WebImageUrl = dataRow.GetStringValue("WebIconUrl");
        }

        /// <summary>
        /// Copies identifiers and settings from the list and its parent chain; the caller must keep
        /// the SPSite and SPWeb open for the whole call.
        /// </summary>
        private void Init(SPList list)
        {
            FarmGuid = list.ParentWeb.Site.WebApplication.Farm.Id;
            WebAppGuid = list.ParentWeb.Site.WebApplication.Id;
            SiteGuid = list.ParentWeb.Site.ID;
            WebGuid = list.ParentWeb.ID;
            ListGuid = list.ID;
            WebHasUniqueRoleAssignments = list.ParentWeb.HasUniqueRoleAssignments;
            WebHasUniqueRoleDefinitions = list.ParentWeb.HasUniqueRoleDefinitions;
            WebRelativeUrl = list.ParentWeb.ServerRelativeUrl;
            WebTitle = list.ParentWeb.Title;
            WebUrl = list.ParentWeb.Url;
            ListDefaultViewUrl = list.DefaultViewUrl;

            // Guard for lists with no forms; in that case ListDisplayFormUrl stays empty.
            if (list.Forms.Count > 0)
            {
                ListDisplayFormUrl = list.Forms[PAGETYPE.PAGE_DISPLAYFORM].Url;
            }

            ListHasUniqueRoleAssignments = list.HasUniqueRoleAssignments;
            ListImageUrl = list.ImageUrl;
            ListTitle = list.Title;
            // Stored so CreateListItemsAllDataTable can pass the list's title column to its query.
            ListTitleColumnName = list.GetTitleColName();
        }
        
   
        /// <summary>
        /// Gets a datatable containing all the columns of a list
        /// </summary>
        /// <returns></returns>
        private DataTable CreateListItemsAllDataTable()
        {
            // Declared outside the using block so the ContentDatabase built from the open site's
            // content database is still reachable for the query at the return, which also passes
            // ListTitleColumnName and the three GUIDs.
            ContentDatabase cd = null;

            using(SPSite site = new SPSite(this.SiteGuid))
            {
                cd = new ContentDatabase(Common.SqlCommandTimeout, "", "", "", "", "", "", site.ContentDatabase); 
            }

            return cd.GetSiteListItemsAll(this.ListTitleColumnName, this.ListGuid, this.WebGuid, this.SiteGuid);
        }

        /// <summary>
        /// Reads all items of a list and writes the time it took to the console.
        /// </summary>
        public void LoadItems()
        {
            DateTime startDate = DateTime.MinValue;
            DateTime endDate = DateTime.MinValue;

            using (SPSite site = new SPSite(this.SiteGuid))
            {
                using (SPWeb web = site.OpenWeb(this.WebGuid))
                {
                    SPList list = web.Lists[this.ListGuid];

                    //Start Date
                    startDate = DateTime.Now;

                    //Read the title of each item
                    foreach (SPListItem item in list.Items)
                    {
                        // Reading Title makes each item be fetched while the loop is timed; the
                        // value itself is discarded.
                        string title = item.Title;
                    }

                    //End Date
                    endDate = DateTime.Now;
                }
            }

            //Subtract the times and get the total time it took to read the items.
            TimeSpan totalTime = (endDate - startDate);

            Console.WriteLine("Start Date: " + startDate.ToLongTimeString());
            Console.WriteLine("End Date: " + endDate.ToLongTimeString());

            Console.WriteLine("");
            Console.WriteLine("");

            // Hours, Minutes and Seconds are components, not totals: a run of 1 h 2 min 3.5 s
            // prints 1, 2 and 3, with days and milliseconds not shown.
            Console.WriteLine("Hours: " + totalTime.Hours);
            Console.WriteLine("Minutes: " + totalTime.Minutes);
            Console.WriteLine("Seconds: " + totalTime.Seconds);

            Console.WriteLine("");
        }


        /// <summary>
        /// Returns the list title, which is an empty string if no constructor assigned it.
        /// </summary>
        public override string ToString()
        {
            return this.ListTitle;
        }      
    }
}
