using System;
using System.Collections.Generic;
using System.Data;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// Overloads without a site list, as DatabaseManager calls them: a null listSites puts no site
    /// filter on the query, so every site collection in the database is included.
    /// </summary>
    public partial class ContentDatabase
    {
        public void FillAccountSharePointGroupsAccess(string accountLogin, string[] listGroups, DataTable dataTable)
        {
            FillAccountSharePointGroupsAccess(accountLogin, listGroups, dataTable, null);
        }

        public void FillAccountDirectAccess(string accountLogin, string[] listGroups, DataTable dataTable)
        {
            FillAccountDirectAccess(accountLogin, listGroups, dataTable, null);
        }

        public void FillSiteRole(string roleName, bool showSPGroups, bool showSecUsers, bool showSecGroups, DataTable dataTable)
        {
            FillSiteRole(roleName, showSPGroups, showSecUsers, showSecGroups, dataTable, null);
        }

        public void FillSiteUserProps(string accountLogin, DataTable dataTable)
        {
            FillSiteUserProps(accountLogin, dataTable, null);
        }

        public void FillSitesSecurityInherit(DataTable dataTable)
        {
            FillSitesSecurityInherit(dataTable, null);
        }

        public void FillSitesSecurityUnique(DataTable dataTable)
        {
            FillSitesSecurityUnique(dataTable, null);
        }

        public void FillListsSecurityInherit(DataTable dataTable)
        {
            FillListsSecurityInherit(dataTable, null);
        }

        public void FillListsSecurityUnique(DataTable dataTable)
        {
            FillListsSecurityUnique(dataTable, null);
        }

        public void FillItemsSecurityInherit(string titleColumnName, DataTable dataTable)
        {
            FillItemsSecurityInherit(titleColumnName, dataTable, null);
        }

        public void FillItemsSecurityUnique(string titleColumnName, DataTable dataTable)
        {
            FillItemsSecurityUnique(titleColumnName, dataTable, null);
        }

        public void SearchDocs(string docName, string docType, long docSize, bool searchStatePublished, bool searchStateDrafts, bool searchStateVersions, bool searchStateDeleted, DateTime dateDocCreatedStart, DateTime dateDocCreatedEnd, DateTime dateDocModifiedStart, DateTime dateDocModifiedEnd, DataTable dataTable)
        {
            SearchDocs(docName, docType, docSize, searchStatePublished, searchStateDrafts, searchStateVersions, searchStateDeleted, dateDocCreatedStart, dateDocCreatedEnd, dateDocModifiedStart, dateDocModifiedEnd, dataTable, null);
        }

        public void SearchLists(string title, int minItemCount, string tableName, DateTime dateCreatedStart, DateTime dateCreatedEnd, DateTime dateModifiedStart, DateTime dateModifiedEnd, DataTable dataTable, List<int> listTypes)
        {
            SearchLists(title, minItemCount, tableName, dateCreatedStart, dateCreatedEnd, dateModifiedStart, dateModifiedEnd, dataTable, listTypes, null);
        }

        public void SearchSiteGroups(string groupName, int minMembersCount, int maxMembersCount, DataTable dataTable)
        {
            SearchSiteGroups(groupName, minMembersCount, maxMembersCount, dataTable, null);
        }

        public void SearchSiteRoles(string roleName, string tableName, DataTable dataTable)
        {
            SearchSiteRoles(roleName, tableName, dataTable, null);
        }

        public void SearchSites(string title, string url, string tableName, DateTime dateStart, DateTime dateEnd, DataTable dataTable)
        {
            SearchSites(title, url, tableName, dateStart, dateEnd, dataTable, null);
        }

        public void ReportStorageDocuments(ulong minSize, bool searchStatePublished, bool searchStateDrafts, bool searchStateVersions, bool searchStateDeleted, DataTable dataTable)
        {
            ReportStorageDocuments(minSize, searchStatePublished, searchStateDrafts, searchStateVersions, searchStateDeleted, dataTable, null);
        }

        public void ReportStorageLists(ulong minSize, bool searchStatePublished, bool searchStateDrafts, bool searchStateVersions, bool searchStateDeleted, DataTable dataTable)
        {
            ReportStorageLists(minSize, searchStatePublished, searchStateDrafts, searchStateVersions, searchStateDeleted, dataTable, null);
        }

        public void ReportStorageSiteCollections(ulong minSize, bool searchStatePublished, bool searchStateDrafts, bool searchStateVersions, bool searchStateDeleted, DataTable dataTable)
        {
            ReportStorageSiteCollections(minSize, searchStatePublished, searchStateDrafts, searchStateVersions, searchStateDeleted, dataTable, null);
        }

        public void ReportStorageSites(ulong minSize, bool searchStatePublished, bool searchStateDrafts, bool searchStateVersions, bool searchStateDeleted, DataTable dataTable)
        {
            ReportStorageSites(minSize, searchStatePublished, searchStateDrafts, searchStateVersions, searchStateDeleted, dataTable, null);
        }

        public void FillDatabaseDistinctUsers(string accountLogin, string accountName, string accountEmail, DataTable dataTable)
        {
            FillDatabaseDistinctUsers(accountLogin, accountName, accountEmail, dataTable, null);
        }

        public void FillSites(string rootTableName, string childTableName, DataSet dataSet)
        {
            FillSites(rootTableName, childTableName, dataSet, null);
        }

        public void FillSecurityAccountSites(string accountLogin, string[] listGroups, string tableName, DataSet dataSet)
        {
            FillSecurityAccountSites(accountLogin, listGroups, tableName, dataSet, null);
        }

        public void FillSiteCollectionAdmins(string userLogin, string tableName, DataSet dataSet)
        {
            FillSiteCollectionAdmins(userLogin, tableName, dataSet, null);
        }

        public void FillSharePointGroupSites(string groupName, string tableName, DataSet dataSet)
        {
            FillSharePointGroupSites(groupName, tableName, dataSet, null);
        }

        public void FillSharePointGroupMembers(string groupName, DataTable dataTable)
        {
            FillSharePointGroupMembers(groupName, dataTable, null);
        }

        public void FillSharePointGroupSiteAccess(string groupName, DataTable dataTable)
        {
            FillSharePointGroupSiteAccess(groupName, dataTable, null);
        }
    }
}
