/*
 * Lists the SharePoint groups in a collection as DataTable rows, one per group. Each row carries
 * the permissions string from the group's role assignment on its parent web.
 */
using System.Data;
using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.Core.SPEM.Extensions
{
    public static class SPGroupCollectionExtensions
    {
        //-----======_____XxX_____======-----
        public static DataTable GetDataTableSiteSharePointGroups(this SPGroupCollection listGroups)
        {
            // The column layout comes from SPCollectionExtensionsUtility.CreateSPGroupsDataTable,
            // and FillSPGroupsDataRow fills each row to match that layout.
            DataTable dataTable = SPCollectionExtensionsUtility.CreateSPGroupsDataTable();
            {
                foreach (SPGroup spGroup in listGroups)
                {
                    // The role assignment is looked up on each group's own ParentWeb, so the
                    // permissions shown are those on that web. Unlike
                    // ProcessSPGroupRoleAssignments, groups with an empty permissions string are
                    // still added.
                    SPRoleAssignment spRole = spGroup.ParentWeb.GetRoleAssignmentForMember(spGroup);
                    DataRow data = SPCollectionExtensionsUtility.FillSPGroupsDataRow(dataTable.NewRow(), spGroup, spRole.GetPermissionsString());
                    dataTable.Rows.Add(data);
                }
            }
            return dataTable;
        }
    }
}
