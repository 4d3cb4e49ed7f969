/*
 * Splits a role assignment collection into DataTables by member kind: SharePoint groups, domain
 * groups and individual users. Each public method takes a table schema from
 * SPCollectionExtensionsUtility and hands it to one of three private loops. Each loop walks every
 * assignment, keeps only those whose permission string is non-empty and whose member matches, and
 * adds one filled row per match. Users and domain groups share one schema and one row filler, told
 * apart by the filler's final boolean argument.
 */
using System.Data;
using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.Core.SPEM.Extensions
{
    public static class SPRoleAssignmentCollectionExtensions
    {
        //-----======_____XxX_____======-----
        public static DataTable GetDataTableRoleAssignmentsSecurityUsers(this SPRoleAssignmentCollection listRoleAssignments)
        {
            return GetDataTableRoleAssignmentsADUsersAndGroups(listRoleAssignments, true);
        }

        //-----======_____XxX_____======-----
        public static DataTable GetDataTableRoleAssignmentsSecurityGroups(this SPRoleAssignmentCollection listRoleAssignments)
        {
            return GetDataTableRoleAssignmentsADUsersAndGroups(listRoleAssignments, false);
        }

        //-----======_____XxX_____======-----
        public static DataTable GetDataTableRoleAssignmentsSPGroups(this SPRoleAssignmentCollection listRoleAssignments)
        {
            DataTable dataTable = SPCollectionExtensionsUtility.CreateSPGroupsDataTable();
            return ProcessSPGroupRoleAssignments(dataTable, listRoleAssignments);
        }

        //-----======_____XxX_____======-----

        #region Private Methods

        private static DataTable GetDataTableRoleAssignmentsADUsersAndGroups(SPRoleAssignmentCollection roleAssignments, bool processADUserRoleAssignments)
        {
            DataTable dataTable = SPCollectionExtensionsUtility.CreateADUsersAndGroupsDataTable();
            if (processADUserRoleAssignments)
            {
                dataTable = ProcessADUserRoleAssignments(dataTable, roleAssignments);
            }
            else
            {
                dataTable = ProcessADGroupRoleAssignments(dataTable, roleAssignments);
            }
            return dataTable;
        }

        private static DataTable ProcessSPGroupRoleAssignments(DataTable processedRoleAssignments, SPRoleAssignmentCollection roleAssignments)
        {
            foreach (SPRoleAssignment spRole in roleAssignments)
            {
                string permissions = spRole.GetPermissionsString();
                // Assignments with an empty permission string are skipped here. The
                // collection-based methods instead keep such a member and give it an empty string.
                if ((permissions.Length > 0) && (spRole.Member is SPGroup))
                {
                    SPGroup spGroup = (SPGroup)spRole.Member;
                    DataRow data = SPCollectionExtensionsUtility.FillSPGroupsDataRow(processedRoleAssignments.NewRow(), spGroup, permissions);
                    processedRoleAssignments.Rows.Add(data);
                }
            }
            return processedRoleAssignments;
        }

        private static DataTable ProcessADGroupRoleAssignments(DataTable processedRoleAssignments, SPRoleAssignmentCollection roleAssignments)
        {
            foreach (SPRoleAssignment spRole in roleAssignments)
            {
                string permissions = spRole.GetPermissionsString();
                // Domain groups appear as SPUser members, so the IsDomainGroup check below is what
                // separates them from individual users.
                if ((permissions.Length > 0) && (spRole.Member is SPUser))
                {
                    SPUser spUser = (SPUser)spRole.Member;
                    if (spUser.IsDomainGroup)
                    {
                        // false is the same value that GetDataTableSiteSecurityGroups passes for
                        // domain groups.
                        DataRow dataRow = SPCollectionExtensionsUtility.FillADUsersOrGroupsDataRow(processedRoleAssignments.NewRow(), spUser, permissions, false);
                        processedRoleAssignments.Rows.Add(dataRow);
                    }
                }
            }

            return processedRoleAssignments;
        }

        private static DataTable ProcessADUserRoleAssignments(DataTable processedRoleAssignments, SPRoleAssignmentCollection roleAssignments)
        {
            foreach (SPRoleAssignment spRole in roleAssignments)
            {
                string permissions = spRole.GetPermissionsString();
                if ((permissions.Length > 0) && (spRole.Member is SPUser))
                {
                    SPUser spUser = (SPUser)spRole.Member;
                    if (!spUser.IsDomainGroup)
                    {
                        // true is the value passed for individual users, here and in
                        // GetDataTableSiteSecurityUsers.
                        DataRow dataRow = SPCollectionExtensionsUtility.FillADUsersOrGroupsDataRow(processedRoleAssignments.NewRow(), spUser, permissions, true);
                        processedRoleAssignments.Rows.Add(dataRow);
                    }
                }
            }
            return processedRoleAssignments;
        }

        #endregion Private Methods
    }
}
