/*
 * Turns a SharePoint group collection into a DataTable with one row per group. The shared utility
 * fills each row, together with the permissions the group holds on its parent web.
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
            // The schema comes from CreateSPGroupsDataTable, the same one that
            // GetDataTableRoleAssignmentsSPGroups fills, so both methods produce rows of the same
            // shape.
            DataTable dataTable = SPCollectionExtensionsUtility.CreateSPGroupsDataTable();
            {
                foreach (SPGroup spGroup in listGroups)
                {
                    // A group with no assignment on its parent web gets an empty permission string.
                    SPRoleAssignment spRole = spGroup.ParentWeb.FindRoleAssignmentForMember(spGroup);
                    string permissions = spRole != null ? spRole.GetPermissionsString() : string.Empty;
                    DataRow data = SPCollectionExtensionsUtility.FillSPGroupsDataRow(dataTable.NewRow(), spGroup, permissions);
                    dataTable.Rows.Add(data);
                }
            }
            return dataTable;
        }
    }
}
