/*
 * Wraps a SharePoint user entry that stands for a directory security group, and can list that
 * group's member users for display. The constructor copies the user's display name and login, then
 * calls LoadMembers only when asked. LoadMembers builds a three-column table (ImageUrl, Login,
 * Name), asks the SecurityManager to resolve the login, and fills one row per member user when the
 * result is a SecurityGroup. When the login does not resolve to a group, MemberLoadFailed is set
 * and the table stays empty.
 */
using System;
using System.Data;
using System.Web;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using FENSAREX.SharePoint.Core.SPEM.Security;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
	[Serializable]
	public class AuditSecurityGroup
	{
		#region " Member Variables "

        private Boolean _memberLoadFailed;

        #endregion

        #region " Constructors "

        public AuditSecurityGroup(bool loadGroupMembers, SPUser user, SecurityManager securityManager)
		{
            Name = user.Name;
            Login = user.LoginName;
            // Starts false so that an instance built without loading members does not report a
            // failure.
            _memberLoadFailed = false;

            if (loadGroupMembers)
            {
                this.LoadMembers(user, securityManager);
            }
		}

		#endregion

		#region " Properties "
        public DataTable DataTableMembers { get; set; }

        public string Login { get; set; }

        public string Name { get; set; }

        public string Permissions { get; set; }

        public bool MemberLoadFailed
        {
            get { return this._memberLoadFailed; }
        }

        /// <summary>
        /// DataTableMembers is only created by LoadMembers, so this needs the constructor to have
        /// been called with loadGroupMembers true.
        /// </summary>
        public int MembersCount
        {
            get { return this.DataTableMembers.Rows.Count; }
        }
		#endregion

        #region " Private Methods "

        private void LoadMembers(SPUser user, SecurityManager securityManager)
        {
            this.DataTableMembers = new DataTable();
            this.DataTableMembers.Columns.Add("ImageUrl", typeof(string));
            this.DataTableMembers.Columns.Add("Login", typeof(string));
            this.DataTableMembers.Columns.Add("Name", typeof(string));

            SecurityMember member = securityManager.GetMember(user.LoginName, true);

            // The `is` test is false for a null result as well as for a non-group member, so both
            // cases count as a failure and leave zero rows.
            this._memberLoadFailed = !(member is SecurityGroup);

            if (!this._memberLoadFailed)
            {
                SecurityGroup group = (SecurityGroup)member;

                DataRow dataRow;
                // Only the group's Users are read, one row each, in the order the group returns
                // them.
                foreach (SecurityUser securityUser in group.Users)
                {
                    dataRow = this.DataTableMembers.NewRow();
                    dataRow["ImageUrl"] = "/_layouts/spem/assets/images/aduser.png";
                    dataRow["Login"] = securityUser.Login;
                    dataRow["Name"] = securityUser.Name;
                    this.DataTableMembers.Rows.Add(dataRow);
                }
            }
        }
        #endregion
    }
}
