/*
 * Builds a DataTable from a site's user collection. One method keeps only domain groups and the
 * other only individual users, decided by IsDomainGroup. Both use the users-and-groups schema and
 * row filler, passing false for groups and true for users, and read each member's permissions from
 * its role assignment on the parent web. Unlike the role-assignment methods, these keep members
 * without permissions and give them an empty permission string.
 */
using System.Data;
using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.Core.SPEM.Extensions
{
    public static class SPUserCollectionExtensions
    {
        //-----======_____XxX_____======-----
        public static DataTable GetDataTableSiteSecurityGroups(this SPUserCollection listUsers)
        {
            DataTable dataTable = SPCollectionExtensionsUtility.CreateADUsersAndGroupsDataTable();

            foreach (SPUser spUser in listUsers)
            {
                if (spUser.IsDomainGroup)
                {
                    // A member with no role assignment on its parent web gets an empty permission
                    // string.
                    SPRoleAssignment spRole = spUser.ParentWeb.FindRoleAssignmentForMember(spUser);
                    DataRow dataRow = SPCollectionExtensionsUtility.FillADUsersOrGroupsDataRow(dataTable.NewRow(), spUser, spRole != null ? spRole.GetPermissionsString() : string.Empty, false);
                    dataTable.Rows.Add(dataRow);
                }
            }
            return dataTable;
        }

        //-----======_____XxX_____======-----
        public static DataTable GetDataTableSiteSecurityUsers(this SPUserCollection listUsers)
        {
            DataTable dataTable = SPCollectionExtensionsUtility.CreateADUsersAndGroupsDataTable();

            foreach (SPUser spUser in listUsers)
            {
                // This is the inverse of the test in GetDataTableSiteSecurityGroups, so every
                // member lands in exactly one of the two tables.
                if (!spUser.IsDomainGroup)
                {
                    // Same lookup as for groups, with the same empty result when no assignment exists.
                    SPRoleAssignment spRole = spUser.ParentWeb.FindRoleAssignmentForMember(spUser);
                    DataRow dataRow = SPCollectionExtensionsUtility.FillADUsersOrGroupsDataRow(dataTable.NewRow(), spUser, spRole != null ? spRole.GetPermissionsString() : string.Empty, true);
                    dataTable.Rows.Add(dataRow);
                }
            }
            return dataTable;
        }

        //-----======_____XxX_____======-----
    }
}
