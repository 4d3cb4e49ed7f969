/*
 * Wraps a directory GroupPrincipal as a SecurityMember and adds its scope and security-group flag
 * to the fields the base constructor copies. The helpers read the inherited Groups and Users
 * lists, which the constructor leaves empty. GetGroups lists the Groups entries as DOMAIN\sam
 * strings, and GetUsersDataTable turns Users into a sorted table. HasGroup and HasUser look up an
 * account by login, ignoring case.
 */
using System;
using System.DirectoryServices.AccountManagement;

namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator.Security
{
    public class SecurityGroup:SecurityMember
    {
        #region Private
        private string propGroupScope = "";
        private Nullable<bool> propIsSecurityGroup = null;
        #endregion

        #region Constructor
        /// <summary>
        /// The base constructor runs first and copies the shared principal fields. If reading the
        /// scope fails for any reason, GroupScope stays the empty string. IsSecurityGroup is copied
        /// as is and stays null when the principal gives no value.
        /// </summary>
        public SecurityGroup(GroupPrincipal oGroupPrincipal):base((Principal)oGroupPrincipal)
        {
            try
            {
                this.GroupScope = oGroupPrincipal.GroupScope.ToString(); 
            }
            catch
            {
            }
            this.IsSecurityGroup = oGroupPrincipal.IsSecurityGroup;
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Holds the text of the principal's GroupScope, or the empty string when it could not be
        /// read.
        /// </summary>
        public string GroupScope
        {
            get { return this.propGroupScope; }
            set { this.propGroupScope = value; }
        }

        public Nullable<bool> IsSecurityGroup
        {
            get { return this.propIsSecurityGroup; }
            set { this.propIsSecurityGroup = value; }
        }
        #endregion

        #region Protected funcs
        /// <summary>
        /// Builds one entry per item of Groups, in list order. DomainName comes back upper-cased,
        /// so domain "corp" with SAM name "Admins" gives "CORP\Admins". An empty Groups list gives
        /// an empty array.
        /// </summary>
        protected internal string[] GetGroups()
        {
            string[] arrMembers = new string[this.Groups.Count];
            for (int i = 0; i < this.Groups.Count; i++)
            {
                SecurityGroup item = this.Groups[i];
                arrMembers[i] = item.DomainName + "\\" + item.SamAccountName;
            }
            return arrMembers;
        }
     
        /// <summary>
        /// Returns a new table of the group's Users, ordered by strSortField and strSortOrder. Any
        /// failure, such as an unknown column name in the sort, returns null instead of throwing.
        /// </summary>
        protected internal System.Data.DataTable GetUsersDataTable(string strSortField, string strSortOrder)
        {
            System.Data.DataTable dtAllUsers;
            try
            {
                dtAllUsers = new System.Data.DataTable();
                // The columns are created without a type, so they default to string and every
                // value, MembershipCount included, is stored as text.
                dtAllUsers.Columns.Add(new System.Data.DataColumn("AccountIconUrl"));
                dtAllUsers.Columns.Add(new System.Data.DataColumn("AccountType"));
                dtAllUsers.Columns.Add(new System.Data.DataColumn("DomainName"));
                dtAllUsers.Columns.Add(new System.Data.DataColumn("AccountName"));
                dtAllUsers.Columns.Add(new System.Data.DataColumn("FirstName"));
                dtAllUsers.Columns.Add(new System.Data.DataColumn("LastName"));
                dtAllUsers.Columns.Add(new System.Data.DataColumn("DisplayName"));
                dtAllUsers.Columns.Add(new System.Data.DataColumn("Name"));
                dtAllUsers.Columns.Add(new System.Data.DataColumn("PrincipalName"));
                dtAllUsers.Columns.Add(new System.Data.DataColumn("MembershipCount"));

                foreach (SecurityUser aUser in this.Users)
                {
                    System.Data.DataRow drCurrentUser = dtAllUsers.NewRow();
                    drCurrentUser["AccountIconUrl"] = "";
                    drCurrentUser["AccountType"] = "ADUser";
                    // Every row gets the group's own domain, not a domain read from the user.
                    drCurrentUser["DomainName"] = this.DomainName;
                    drCurrentUser["AccountName"] = aUser.Login;
                    drCurrentUser["FirstName"] = aUser.FirstName;
                    drCurrentUser["LastName"] = aUser.LastName;
                    drCurrentUser["DisplayName"] = aUser.DisplayName;
                    drCurrentUser["Name"] = aUser.Name;
                    drCurrentUser["PrincipalName"] = aUser.SamAccountName;
                    drCurrentUser["MembershipCount"] = aUser.Groups.Count;
                    dtAllUsers.Rows.Add(drCurrentUser);
                }

                //Sort the table view
                System.Data.DataRow[] drrSortedRows = dtAllUsers.Select("", strSortField + " " + strSortOrder);

                System.Data.DataTable SortedDataTable = new System.Data.DataTable();
                SortedDataTable.Columns.Add(new System.Data.DataColumn("AccountIconUrl"));
                SortedDataTable.Columns.Add(new System.Data.DataColumn("AccountType"));
                SortedDataTable.Columns.Add(new System.Data.DataColumn("DomainName"));
                SortedDataTable.Columns.Add(new System.Data.DataColumn("AccountName"));
                SortedDataTable.Columns.Add(new System.Data.DataColumn("FirstName"));
                SortedDataTable.Columns.Add(new System.Data.DataColumn("LastName"));
                SortedDataTable.Columns.Add(new System.Data.DataColumn("DisplayName"));
                SortedDataTable.Columns.Add(new System.Data.DataColumn("Name"));
                SortedDataTable.Columns.Add(new System.Data.DataColumn("PrincipalName"));
                SortedDataTable.Columns.Add(new System.Data.DataColumn("MembershipCount"));

                for (int iNewRow = 0; iNewRow < drrSortedRows.GetLength(0); iNewRow++)
                {
                    System.Data.DataRow drUser = SortedDataTable.NewRow();
                    drUser["AccountIconUrl"] = drrSortedRows[iNewRow]["AccountIconUrl"];
                    drUser["AccountType"] = drrSortedRows[iNewRow]["AccountType"];
                    drUser["DomainName"] = drrSortedRows[iNewRow]["DomainName"];
                    drUser["AccountName"] = drrSortedRows[iNewRow]["AccountName"];
                    drUser["FirstName"] = drrSortedRows[iNewRow]["FirstName"];
                    drUser["LastName"] = drrSortedRows[iNewRow]["LastName"];
                    drUser["DisplayName"] = drrSortedRows[iNewRow]["DisplayName"];
                    drUser["Name"] = drrSortedRows[iNewRow]["Name"];
                    drUser["PrincipalName"] = drrSortedRows[iNewRow]["PrincipalName"];
                    drUser["MembershipCount"] = drrSortedRows[iNewRow]["MembershipCount"];
                    SortedDataTable.Rows.Add(drUser);
                }

                return SortedDataTable;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Compares each group's Login with the argument after lower-casing both, so "CORP\Admins"
        /// matches "corp\admins". Returns on the first hit, and false when Groups is empty.
        /// </summary>
        protected internal bool HasGroup(string strAccountName)
        {
            string strAccountNameLowercase = strAccountName.ToLower();
            foreach (SecurityGroup sgroup in this.Groups)
            {
                string strLogin = sgroup.Login.ToLower();
                if (strLogin.Equals(strAccountNameLowercase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same case-insensitive login match as HasGroup, run over the Users list.
        /// </summary>
        protected internal bool HasUser(string strAccountName)
        {
            string strAccountNameLowercase = strAccountName.ToLower();
            foreach (SecurityUser suser in this.Users)
            {
                string strLogin = suser.Login.ToLower();
                if (strLogin.Equals(strAccountNameLowercase))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
