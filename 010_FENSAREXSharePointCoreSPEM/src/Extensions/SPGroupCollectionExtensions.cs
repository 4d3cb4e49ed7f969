using System.Data;
using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.Core.SPEM.Extensions
{
    /// <summary>
    /// Lists SharePoint groups with their permission text for the web each group belongs to.
    /// </summary>
    public static class SPGroupCollectionExtensions
    {
        //-----======_____XxX_____======-----
        public static DataTable GetDataTableSiteSharePointGroups(this SPGroupCollection listGroups)
        {
            DataTable dataTable = SPCollectionExtensionsUtility.CreateSPGroupsDataTable();
            {
                foreach (SPGroup spGroup in listGroups)
                {
                    // GetRoleAssignmentForMember throws when the group has no assignment on its
                    // parent web, so it is called only when such an assignment exists.
                    bool hasAssignment = false;
                    foreach (SPRoleAssignment assignment in spGroup.ParentWeb.RoleAssignments)
                    {
                        if (assignment.Member != null && assignment.Member.ID == spGroup.ID)
                        {
                            hasAssignment = true;
                            break;
                        }
                    }
                    SPRoleAssignment spRole = hasAssignment ? spGroup.ParentWeb.GetRoleAssignmentForMember(spGroup) : null;
                    string permissions = spRole != null ? spRole.GetPermissionsString() : string.Empty;
                    DataRow data = SPCollectionExtensionsUtility.FillSPGroupsDataRow(dataTable.NewRow(), spGroup, permissions);
                    dataTable.Rows.Add(data);
                }
            }
            return dataTable;
        }
    }
}
