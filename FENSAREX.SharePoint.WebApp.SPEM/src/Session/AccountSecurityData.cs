/*
 * Holds the session state for one selected security account, either a directory member
 * (Common.ADMember) or a SharePoint group (Common.SPGroup), and fills it from database queries.
 * Process loads the farm-wide root and child site tables for the account and derives a total and
 * three access-level counts from them. ProcessSelectedSite loads the lists of one web, and
 * ProcessSelectedList turns the rows for one list into ItemData objects in Items. Each entry point
 * stamps ProcessTimeStart, branches on AccountType, then sets Completed and ProcessTimeEnd, so
 * callers must set AccountName, AccountType and the selected GUIDs and URLs first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using Microsoft.SharePoint;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Security;

namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
    /// <summary>
    /// Represents the data for selected security account (AD or SPGroup).
    /// </summary>
    [Serializable]
    public class AccountSecurityData : BaseSessionData
    {
        // public properties
        protected internal string AccountDisplayName { get; set; }
        protected internal string AccountName { get; set; }
        protected internal string AccountSecurityType { get; set; }
        protected internal string AccountType { get; set; }
        /// <summary>
        /// These tables are replaced by reference from the DataSet of the last Process call; the
        /// group path never assigns DataTableAdminSites or DataTableAccessSites, and the member
        /// path never assigns DataTableSharePointGroupSites, so those keep any earlier value.
        /// </summary>
        protected internal DataTable DataTableAdminSites { get; set; }
        protected internal DataTable DataTableChildSites { get; set; }
        protected internal DataTable DataTableRootSites { get; set; }
        protected internal DataTable DataTableAccessSites { get; set; }
        protected internal DataTable DataTableSelectedSiteLists { get; set; }
        protected internal DataTable DataTableSharePointGroupSites { get; set; }
        protected internal NodeDataCollection AccountSites { get; set; }
        protected internal string FeatureReportUrl { get; set; }
        protected internal bool IsListSelected { get; set; }
        protected internal bool IsSiteSelected { get; set; }
        protected internal string ListDisplayFormUrl { get; set; }
        protected internal bool ListIsLibrary { get; set; }
        protected internal string ListTitle { get; set; }
        protected internal string ListTitleColumnName { get; set; }
        protected internal String LookupType { get; set; }
        protected internal Guid SelectedContentDatabaseGuid { get; set; }
        protected internal Guid SelectedListGuid { get; set; }
        protected internal Guid SelectedSiteGuid { get; set; }
        protected internal Guid SelectedWebGuid { get; set; }
        protected internal bool ShowAllSites { get; set; }
        protected internal string SiteTitle { get; set; }
        protected internal string SiteUrl { get; set; }
        /// <summary>
        /// The four counts are zeroed at the start of each Process call and then only added to by
        /// the site helpers.
        /// </summary>
        protected internal int UserSiteCountAdminAccess { get; set; }
        protected internal int UserSiteCountGeneralAccess { get; set; }
        protected internal int UserSiteCountLimitedAccess { get; set; }
        protected internal int UserSiteCountTotal { get; set; }
        protected internal string WebUrl { get; set; }
        protected internal List<NodeData> Sites { get; set; }
        /// <summary>
        /// Items is the one public member here; both selected-list paths replace it with a new list
        /// on each call.
        /// </summary>
        public List<ItemData> Items
        {
            get { return this.propItems; }
            set { this.propItems = value; }
        }
        /// <summary>
        /// Starts as an empty list, so reading Items before any processing gives an empty list
        /// rather than null.
        /// </summary>
        private List<ItemData> propItems = new List<ItemData>(0);

        // constructor
        protected internal AccountSecurityData()
        {
        }

        /// <summary>
        /// Aggregates the number of sites.
        /// </summary>
        protected internal void Process(UserFeature userFeature, SecurityManager securityManager, ApplicationManager appManager)
        {
            ProcessTimeStart = DateTime.Now;
            // Zeroing comes first because the helpers add to the counts rather than assign them,
            // so a second Process call on the same session object would otherwise double every
            // count.
            this.UserSiteCountAdminAccess = 0;
            this.UserSiteCountGeneralAccess = 0;
            this.UserSiteCountLimitedAccess = 0;
            this.UserSiteCountTotal = 0;
            // Runs before either branch, and both site queries receive ProcessOptions.
            ProcessOptions.CreateGuidLists(userFeature, appManager);
            // AccountType must be non-null, since Equals is called on it; a value matching neither
            // constant loads no tables but still marks the data Completed.
            if (this.AccountType.Equals(Common.ADMember))
            {
                ProcessSecurityAccountSitesData(userFeature, securityManager, appManager);
            }
            else if (this.AccountType.Equals(Common.SPGroup))
            {
                ProcessSharePointGroupSitesData(appManager);
            }
            Completed = true;
            ProcessTimeEnd = DateTime.Now;
        }

        /// <summary>
        /// Builds Items for the selected list as seen by a directory member: the member's
        /// site-admin state on the selected web goes to the item query along with the title column
        /// name and the list and content database GUIDs.
        /// </summary>
        private void ProcessSecurityAccountSelectedList(SecurityManager securityManager, ApplicationManager appManager)
        {
            SecurityMember member = securityManager.GetMember(this.AccountName, true);
            // A member that SecurityManager cannot find is replaced by a bare SecurityMember built
            // from AccountName, so the query still runs.
            if (member == null)
            {
                member = new SecurityMember(this.AccountName);
            }
            bool user_is_site_admin;
            SPWeb web = appManager.GetCacheWeb(SelectedSiteGuid, SelectedWebGuid);
            SPUser user = web.GetWebUser(member.Login);
            // A login with no SPUser on the selected web is treated as not a site admin.
            if (user != null)
            {
                user_is_site_admin = user.IsSiteAdmin;
            }
            else
            {
                user_is_site_admin = false;
            }
            DataTable items = appManager.DatabaseManager.GetSiteListItemsUserAccessAll(user_is_site_admin, this.ListTitleColumnName, member, this.SelectedListGuid, this.SelectedContentDatabaseGuid);
            // Replaced rather than appended to, so Items holds only the current list's rows; an
            // empty result table leaves an empty list.
            this.Items = new List<ItemData>(0);
            ItemData item;
            foreach (DataRow row in items.Rows)
            {
                item = new ItemData(row);
                item.AccountName = this.AccountName;
                item.AccountType = this.AccountType;
                item.FeatureReportUrl = this.FeatureReportUrl;
                item.ImagesServerPath = ImagesServerPath;
                item.ListDisplayFormUrl = this.ListDisplayFormUrl;
                // Set to false on every item, whatever this object's ListIsLibrary holds.
                item.ListIsLibrary = false;
                this.Items.Add(item);
            }
        }

        /// <summary>
        /// Same row-to-ItemData copy as the member path, but the rows come from a query keyed by
        /// the group name, with no member lookup or site-admin check.
        /// </summary>
        private void ProcessSharePointGroupSelectedList(ApplicationManager appManager)
        {
            DataTable items = appManager.DatabaseManager.GetSiteListItemsSPGroupAccessAll(false, this.AccountName, this.SelectedListGuid, this.SelectedContentDatabaseGuid);
            this.Items = new List<ItemData>(0);
            ItemData item;
            foreach (DataRow row in items.Rows)
            {
                item = new ItemData(row);
                item.AccountName = this.AccountName;
                item.AccountType = this.AccountType;
                item.FeatureReportUrl = this.FeatureReportUrl;
                item.ImagesServerPath = ImagesServerPath;
                item.ListDisplayFormUrl = this.ListDisplayFormUrl;
                item.ListIsLibrary = false;
                this.Items.Add(item);
            }
        }

        /// <summary>
        /// Processes the site collections and subsites.
        /// </summary>
        private void ProcessSecurityAccountSitesData(UserFeature userFeature, SecurityManager securityManager, ApplicationManager appManager)
        {
            // Unlike the selected-list path, an unknown account here gets a SecurityMember filled
            // in by hand and marked IsFound = false.
            SecurityMember member = securityManager.GetMember(this.AccountName, true);
            if (member == null)
            {
                string[] accountParts = this.AccountName.Split(@"\\".ToCharArray());
                string domainName = accountParts[0];
                string samAccountName = accountParts[1];
                member = new SecurityMember();
                member.DomainName = domainName;
                member.SamAccountName = samAccountName;
                member.Login = this.AccountName;
                member.IsFound = false;
            }
            this.AccountDisplayName = member.DisplayName;
            // The DataSet must hold tables named RootSites, ChildSites, UserSites and AdminSites;
            // Tables[name] returns null for a missing name and the counting below would then fail.
            DataSet ds = appManager.DatabaseManager.GetFarmSecurityAccountSites(member, ProcessOptions);
            this.DataTableRootSites = ds.Tables["RootSites"];
            this.DataTableChildSites = ds.Tables["ChildSites"];
            this.DataTableAccessSites = ds.Tables["UserSites"];
            this.DataTableAdminSites = ds.Tables["AdminSites"];
            // The total counts every row of both tables, e.g. 3 root rows and 5 child rows give 8.
            this.UserSiteCountTotal = this.UserSiteCountTotal + this.DataTableRootSites.Rows.Count;
            this.UserSiteCountTotal = this.UserSiteCountTotal + this.DataTableChildSites.Rows.Count;
            // Each level count applies a DataTable.Select boolean filter to both tables. The three
            // filters are independent, so the level counts need not sum to the total, and the
            // columns UserHasAccess, UserHasLimitedAccess and UserIsSiteAdmin must exist or Select
            // throws.
            this.UserSiteCountGeneralAccess = this.UserSiteCountGeneralAccess + this.DataTableRootSites.Select("UserHasAccess = true").Length;
            this.UserSiteCountGeneralAccess = this.UserSiteCountGeneralAccess + this.DataTableChildSites.Select("UserHasAccess = true").Length;
            this.UserSiteCountLimitedAccess = this.UserSiteCountLimitedAccess + this.DataTableRootSites.Select("UserHasLimitedAccess = true").Length;
            this.UserSiteCountLimitedAccess = this.UserSiteCountLimitedAccess + this.DataTableChildSites.Select("UserHasLimitedAccess = true").Length;
            this.UserSiteCountAdminAccess = this.UserSiteCountAdminAccess + this.DataTableRootSites.Select("UserIsSiteAdmin = true").Length;
            this.UserSiteCountAdminAccess = this.UserSiteCountAdminAccess + this.DataTableChildSites.Select("UserIsSiteAdmin = true").Length;
        }

        /// <summary>
        /// Loads the lists of the given web that are visible to the member into
        /// DataTableSelectedSiteLists, with the same fallback to a bare SecurityMember as the
        /// selected-list path.
        /// </summary>
        private void ProcessSecurityAccountSelectedSite(string reportUrl, SPWeb web, SecurityManager securityManager, ApplicationManager appManager)
        {
            SecurityMember member = securityManager.GetMember(this.AccountName, true);
            if (member == null)
            {
                member = new SecurityMember(this.AccountName);
            }
            this.DataTableSelectedSiteLists = web.GetDataTableSecurityMemberSiteLists(reportUrl, member, appManager.DatabaseManager);
        }

        private void ProcessSharePointGroupSelectedSite(string reportUrl, SPWeb web, ApplicationManager appManager)
        {
            // The group is resolved on this web by name, and both the name and the resolved group
            // go to the list query.
            SPGroup group = web.GetWebGroup(this.AccountName);
            this.DataTableSelectedSiteLists = web.GetDataTableSPGroupSiteLists(reportUrl, this.AccountName, group, appManager.DatabaseManager);
        }

        /// <summary>
        /// Group counterpart of ProcessSecurityAccountSitesData: the same counting over the root
        /// and child tables, keyed by group name, with its DataSet supplying SharePointGroupSites
        /// in place of UserSites and AdminSites.
        /// </summary>
        private void ProcessSharePointGroupSitesData(ApplicationManager appManager)
        {
            DataSet ds = appManager.DatabaseManager.GetFarmSharePointGroupSites(this.AccountName, ProcessOptions);
            this.DataTableRootSites = ds.Tables["RootSites"];
            this.DataTableChildSites = ds.Tables["ChildSites"];
            this.DataTableSharePointGroupSites = ds.Tables["SharePointGroupSites"];
            this.UserSiteCountTotal = this.UserSiteCountTotal + this.DataTableRootSites.Rows.Count;
            this.UserSiteCountTotal = this.UserSiteCountTotal + this.DataTableChildSites.Rows.Count;
            this.UserSiteCountGeneralAccess = this.UserSiteCountGeneralAccess + this.DataTableRootSites.Select("UserHasAccess = true").Length;
            this.UserSiteCountGeneralAccess = this.UserSiteCountGeneralAccess + this.DataTableChildSites.Select("UserHasAccess = true").Length;
            this.UserSiteCountLimitedAccess = this.UserSiteCountLimitedAccess + this.DataTableRootSites.Select("UserHasLimitedAccess = true").Length;
            this.UserSiteCountLimitedAccess = this.UserSiteCountLimitedAccess + this.DataTableChildSites.Select("UserHasLimitedAccess = true").Length;
            this.UserSiteCountAdminAccess = this.UserSiteCountAdminAccess + this.DataTableRootSites.Select("UserIsSiteAdmin = true").Length;
            this.UserSiteCountAdminAccess = this.UserSiteCountAdminAccess + this.DataTableChildSites.Select("UserIsSiteAdmin = true").Length;
        }

        /// <summary>
        /// Reads SelectedListGuid, SelectedContentDatabaseGuid, ListTitleColumnName and
        /// ListDisplayFormUrl, and for members also SelectedSiteGuid and SelectedWebGuid, so these
        /// must be set first; unlike Process it leaves the site counts untouched.
        /// </summary>
        protected internal void ProcessSelectedList(SecurityManager securityManager, ApplicationManager appManager)
        {
            ProcessTimeStart = DateTime.Now;
            if (this.AccountType.Equals(Common.ADMember))
            {
                ProcessSecurityAccountSelectedList(securityManager, appManager);
            }
            else if (this.AccountType.Equals(Common.SPGroup))
            {
                ProcessSharePointGroupSelectedList(appManager);
            }
            Completed = true;
            ProcessTimeEnd = DateTime.Now;
        }

        /// <summary>
        /// Entry point for one web's lists; reportUrl and web are passed through to the list query
        /// for either account type.
        /// </summary>
        protected internal void ProcessSelectedSite(string reportUrl, SPWeb web, SecurityManager securityManager, ApplicationManager appManager)
        {
            ProcessTimeStart = DateTime.Now;
            if (this.AccountType.Equals(Common.ADMember))
            {
                ProcessSecurityAccountSelectedSite(reportUrl, web, securityManager, appManager);
            }
            else if (this.AccountType.Equals(Common.SPGroup))
            {
                ProcessSharePointGroupSelectedSite(reportUrl, web, appManager);
            }
            // Title and Url are copied after the branch, so they are set even when AccountType
            // matches neither constant; web must not be null.
            this.SiteTitle = web.Title;
            this.SiteUrl = web.Url;
            Completed = true;
            ProcessTimeEnd = DateTime.Now;
        }
    }
}
