/*
 * Defines the table shapes used to list SharePoint groups and directory users or groups, and fills
 * single rows of those shapes from SPGroup and SPUser objects. The Create methods only build empty
 * tables with named columns. The Fill methods write to those same column names, so a row passed to
 * a Fill method should come from NewRow on the matching table. The Fill methods return the row
 * they were given and do not add it to any table, so the caller must do that.
 */
using System;
using Microsoft.SharePoint;
using System.Data;
using Microsoft.SharePoint.Utilities;


namespace FENSAREX.SharePoint.Core.SPEM
{
    /// <summary>
    /// Utility methods for SharePoint group and user data tables
    /// </summary>
    public static class SPCollectionExtensionsUtility
    {
        /// <summary>
        /// Create an ADO.NET data table for SharePoint Groups
        /// </summary>
        /// <returns></returns>
        public static DataTable CreateSPGroupsDataTable()
        {
            // Eleven columns, all set by FillSPGroupsDataRow. A column renamed here must also be
            // renamed there, or that assignment throws for an unknown column.
            DataTable dt = new DataTable()
            {
                Columns =
                {
                    {"ImageUrl", typeof(String)}, 
	                {"WebTitle", typeof(String)}, 
	                {"WebUrl", typeof(String)}, 
	                {"GroupID", typeof(Int32)}, 
	                {"DisplayName", typeof(String)}, 
	                {"Description", typeof(String)}, 
	                {"UserCount", typeof(Int32)}, 
                    {"Permissions", typeof(String)}, 
	                {"ViewMembersUrl", typeof(String)}, 
                    {"EditPermissionsUrl", typeof(String)},
                    {"EditSettingUrl", typeof(String)}
                }
            };
            return dt;
        }


        /// <summary>
        /// Create an ADO.NET data table for AD users and group
        /// </summary>
        /// <returns></returns>
        public static DataTable CreateADUsersAndGroupsDataTable()
        {
            // Ten columns, matching those set by FillADUsersOrGroupsDataRow; the same renaming
            // rule applies.
            DataTable dt = new DataTable()
            {
                Columns =
                {
                    {"ImageUrl", typeof(String)}, 
	                {"UserID", typeof(Int32)}, 
	                {"WebTitle", typeof(String)}, 
	                {"WebUrl", typeof(String)}, 
	                {"AccountName", typeof(String)}, 
	                {"DisplayName", typeof(String)}, 
                    {"Permissions", typeof(String)}, 
                    {"EditPermissionsUrl", typeof(String)},
	                {"ViewUserUrl", typeof(String)}, 
	                {"EditUserUrl", typeof(String)}
                }
            };
            return dt;
        }


        /// <summary>
        /// Fill an ADO.NET data row for SharePoint Groups
        /// </summary>
        /// <param name="dataRow"></param>
        /// <param name="group"></param>
        /// <param name="permissions"></param>
        /// <returns></returns>
        public static DataRow FillSPGroupsDataRow(DataRow dataRow, SPGroup group, string permissions)
        {
            dataRow["ImageUrl"] = "/_layouts/spem/assets/images/spgroup.png";
            dataRow["WebTitle"] = group.ParentWeb.Title;
            dataRow["WebUrl"] = group.ParentWeb.Url;
            dataRow["GroupID"] = group.ID;
            dataRow["DisplayName"] = group.Name;
            dataRow["Description"] = group.Description;
            dataRow["UserCount"] = group.Users.Count;
            // permissions is stored exactly as passed; this method does not compute it.
            dataRow["Permissions"] = permissions;
            // Each link starts at the group's parent web URL. The edit permissions link also
            // passes that URL, encoded, in the obj parameter followed by ",WEB", and selects the
            // group by its ID.
            dataRow["ViewMembersUrl"] = string.Format("{0}/_layouts/people.aspx?MembershipGroupId={1}", group.ParentWeb.Url, group.ID);
            dataRow["EditPermissionsUrl"] = string.Format("{0}/_layouts/editprms.aspx?obj={1},WEB&sel={2}", group.ParentWeb.Url, SPEncode.UrlEncode(group.ParentWeb.Url), group.ID);
            // The group name goes into the query string, so it is URL encoded first.
            dataRow["EditSettingUrl"] = string.Format("{0}/_layouts/editgrp.aspx?Group={1}", group.ParentWeb.Url, SPEncode.UrlEncode(group.Name));
            return dataRow;
        }


        /// <summary>
        /// Fill an ADO.NET data row for AD users or groups
        /// </summary>
        /// <param name="dataRow"></param>
        /// <param name="user"></param>
        /// <param name="permissions"></param>
        /// <param name="processADUserRoleAssignments"></param>
        /// <returns></returns>
        public static DataRow FillADUsersOrGroupsDataRow(DataRow dataRow, SPUser user, string permissions, bool processADUserRoleAssignments)
        {
            // The flag only chooses the icon: true gives the user image and false the group image.
            // Every other column is filled the same way in both cases.
            if (processADUserRoleAssignments)
            {
                dataRow["ImageUrl"] = "/_layouts/spem/assets/images/aduser.png";
            }
            else
            {
                dataRow["ImageUrl"] = "/_layouts/spem/assets/images/adgroup.png";
            }
            dataRow["UserID"] = user.ID;
            dataRow["WebTitle"] = user.ParentWeb.Title;
            dataRow["WebUrl"] = user.ParentWeb.Url;
            dataRow["AccountName"] = user.LoginName;
            dataRow["DisplayName"] = user.Name;
            dataRow["Permissions"] = permissions;
            // The three links are built from the parent web URL and the user ID. Only the edit
            // permissions link also carries the encoded web URL.
            dataRow["EditPermissionsUrl"] = string.Format("{0}/_layouts/editprms.aspx?obj={1},WEB&sel={2}", user.ParentWeb.Url, SPEncode.UrlEncode(user.ParentWeb.Url), user.ID);
            dataRow["ViewUserUrl"] = string.Format("{0}/_layouts/userdisp.aspx?ID={1}", user.ParentWeb.Url, user.ID);
            dataRow["EditUserUrl"] = string.Format("{0}/_layouts/useredit.aspx?ID={1}", user.ParentWeb.Url, user.ID);
            return dataRow;
        }
    }
}
