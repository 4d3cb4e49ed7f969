/*
 * Copies a SharePoint group's name, owner and membership settings, and builds a table with one row
 * per direct member for display. The constructor reads the flags, looks up the owner's display
 * name, defines the eleven columns, and then calls LoadMembers. The columns must exist before
 * LoadMembers runs because every row is filled by column name. For each member, LoadMembers adds
 * the parent web's title and URL, the member's permission string on that web, and links to the
 * permissions, user display and user edit pages.
 */
using System;
using System.Data;
using System.Web;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using FENSAREX.SharePoint.Core.SPEM.Security;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    [Serializable]
    public class AuditSharePointGroup
    {
        #region " Constructors "

        public AuditSharePointGroup(SPGroup group)
        {
            // These defaults are overwritten from the group a few lines later, so they only matter
            // if reading the group throws first.
            AllowMembersEditMembership = false;
            AllowRequestToJoinLeave = false;
            AutoAcceptRequestToJoinLeave = false;
            OnlyAllowMembersViewMembership = false;

            Name = group.Name;

            OnlyAllowMembersViewMembership = group.OnlyAllowMembersViewMembership;
            AllowMembersEditMembership = group.AllowMembersEditMembership;
            AllowRequestToJoinLeave = group.AllowRequestToJoinLeave;
            AutoAcceptRequestToJoinLeave = group.AutoAcceptRequestToJoinLeave;

            // The owner is looked up by ID among all users of the parent web. Any exception sets
            // OwnerName to an empty string. A null result leaves OwnerName unset.
            try
            {
                SPUser owner = group.ParentWeb.AllUsers.GetByID(group.Owner.ID);

                if (owner != null)
                {
                    OwnerName = owner.Name;
                }
            }
            catch
            {
                OwnerName = "";
            }

            // Add the table columns
            DataTableMembers = new DataTable();
            DataTableMembers.Columns.Add("ImageUrl", typeof(string));
            DataTableMembers.Columns.Add("UserID", typeof(int));
            DataTableMembers.Columns.Add("WebTitle", typeof(string));
            DataTableMembers.Columns.Add("WebUrl", typeof(string));
            DataTableMembers.Columns.Add("AccountName", typeof(string));
            DataTableMembers.Columns.Add("DisplayName", typeof(string));
            DataTableMembers.Columns.Add("Permissions", typeof(string));
            DataTableMembers.Columns.Add("EditPermissionsUrl", typeof(string));
            DataTableMembers.Columns.Add("ViewUserUrl", typeof(string));
            DataTableMembers.Columns.Add("EditUserUrl", typeof(string));
            DataTableMembers.Columns.Add("IsSecurityGroup", typeof(bool));

            this.LoadMembers(group);
        }

        #endregion

        #region " Properties "

        public bool AllowMembersEditMembership { get; set; }
        public bool AllowRequestToJoinLeave { get; set; }
        public bool AutoAcceptRequestToJoinLeave { get; set; }

        public DataTable DataTableMembers { get; set; }

        public string Name { get; set; }

        public bool OnlyAllowMembersViewMembership { get; set; }

        public string OwnerName { get; set; }

        public string Permissions { get; set; }

        /// <summary>
        /// The table is created in the constructor, so this count is available on every instance;
        /// it is zero for a group with no users.
        /// </summary>
        public int MembersCount
        {
            get { return this.DataTableMembers.Rows.Count; }
        }
        #endregion

        #region " Private Methods "

        private void LoadMembers(SPGroup group)
        {
            // Each entry in group.Users becomes one row, including entries that are themselves
            // domain groups.
            foreach (SPUser user in group.Users)
            {
                DataRow dataRow = DataTableMembers.NewRow();

                // The role assignment is looked up per user on the group's parent web, so
                // Permissions shows rights on that web, not on the group itself. A member with no
                // direct assignment there, e.g. one with access only through the group, gets none.
                SPRoleAssignment member = group.ParentWeb.FindRoleAssignmentForMember(user);

                dataRow["ImageUrl"] = "/_layouts/spem/assets/images/aduser.png";
                dataRow["UserID"] = user.ID;
                dataRow["WebTitle"] = group.ParentWeb.Title;
                dataRow["WebUrl"] = group.ParentWeb.Url;
                dataRow["AccountName"] = user.LoginName;
                dataRow["DisplayName"] = user.Name;
                dataRow["Permissions"] = member != null ? member.GetPermissionsString() : string.Empty;
                // The parent web URL is used twice: once as it is, as the page prefix, and once
                // URL-encoded in the obj parameter followed by ",WEB". The sel parameter carries
                // the member's ID.
                dataRow["EditPermissionsUrl"] = string.Format("{0}/_layouts/editprms.aspx?obj={1},WEB&sel={2}", group.ParentWeb.Url, SPEncode.UrlEncode(group.ParentWeb.Url), user.ID);
                // Both user links use the member's ID on the parent web, so they open that web's
                // user pages.
                dataRow["ViewUserUrl"] = string.Format("{0}/_layouts/userdisp.aspx?ID={1}", group.ParentWeb.Url, user.ID);
                dataRow["EditUserUrl"] = string.Format("{0}/_layouts/useredit.aspx?ID={1}", group.ParentWeb.Url, user.ID);
                // The flag is true when the member is a directory security group rather than a
                // single user account.
                dataRow["IsSecurityGroup"] = user.IsDomainGroup;

                DataTableMembers.Rows.Add(dataRow);
            }
        }
        #endregion
    }
}
