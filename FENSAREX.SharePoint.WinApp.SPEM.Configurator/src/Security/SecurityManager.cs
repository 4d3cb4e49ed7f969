/*
 * Resolves a Windows account name to a user or group snapshot through
 * System.DirectoryServices.AccountManagement, and can also fill in its memberships and members.
 * GetMember first tries the name as a user, then as a group, in the context type of the account
 * running the process. Each Load helper sorts the search results into its own SortedLists keyed by
 * Login. It skips entries with an empty DomainName, sends repeated logins to DuplicateMembers, and
 * then appends the sorted values to the account's Groups, Members and Users lists. SecurityUser
 * copies a UserPrincipal's profile fields and offers string, table and lookup views over its
 * loaded Groups.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.Linq;

namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator.Security
{
    /// <summary>
    /// Holds no fields, so every call to GetMember runs new principal contexts and directory
    /// searches.
    /// </summary>
    public class SecurityManager
    {
        /// <summary>
        /// Returns a SecurityUser when strAccountName matches a user, otherwise a SecurityGroup, or
        /// null when neither search finds it. With bLoadMembers false only the account itself is
        /// read; with true its Groups, Users, Members and DuplicateMembers lists are filled as
        /// well.
        /// </summary>
        public static SecurityMember GetMember(string strAccountName, bool bLoadMembers)
        {
            SecurityMember oMemberAccount = null;

            // The context type (domain or local machine) of the account this process runs as
            // decides which store is searched, so the same name can resolve differently when run
            // under a local account.
            ContextType oContextType = UserPrincipal.Current.ContextType;

            oMemberAccount = GetUserAccount(strAccountName, bLoadMembers, oContextType);

            // The group search runs only after the user search comes back empty, so a user and a
            // group that share a SAM name resolve to the user.
            if (oMemberAccount == null)
            {
                oMemberAccount = GetGroupAccount(strAccountName, bLoadMembers, oContextType);
            }
            return oMemberAccount;
        }

        /// <summary>
        /// Splits on backslash. DOMAIN\Staff gives two parts, so the search uses a context named
        /// DOMAIN and the SAM name Staff. Staff alone, or a name with two backslashes, falls to the
        /// else branch and is searched whole as the SAM name in the default context.
        /// </summary>
        private static SecurityGroup GetGroupAccount(string strAccountName, bool bLoadMembers, ContextType oContextType)
        {
            SecurityGroup oGroupAccount = null;
            Principal oPrincipal = null;

            string[] strNames = strAccountName.Split(new char[] { '\\' });
            if (strNames.Length == 2)
            {
                // domain account

                PrincipalContext oPrincipalContext = null;
                // A prefix containing a space, such as NT AUTHORITY, is not used as a context
                // name; the default context of the same type is searched instead.
                if (strNames[0].Contains(" "))
                    oPrincipalContext = new PrincipalContext(oContextType);
                else
                {
                    // If no context can be created for the named domain, the exception is
                    // swallowed and the SAM name is looked up in the default context instead.
                    try { oPrincipalContext = new PrincipalContext(oContextType, strNames[0]); }
                    catch { oPrincipalContext = new PrincipalContext(oContextType); }
                }
                // Query by example: the searcher matches principals of the filter's type on
                // SamAccountName, and FindOne returns the first match or null, which is why the
                // cast below holds.
                GroupPrincipal oGroupPrincipal = new GroupPrincipal(oPrincipalContext);
                oGroupPrincipal.SamAccountName = strNames[1];

                PrincipalSearcher oPrincipalSearcher = new PrincipalSearcher(oGroupPrincipal);
                oPrincipal = oPrincipalSearcher.FindOne();

                if (oPrincipal != null)
                {
                    oGroupAccount = new SecurityGroup((GroupPrincipal)oPrincipal);
                }
                if (oGroupAccount != null && oPrincipal != null)
                {
                    if (bLoadMembers)
                    {
                        // Both loaders append to the same Groups, Members and Users lists, but
                        // each keeps its own SortedLists. Duplicate detection therefore works only
                        // within one loader: a principal returned by both calls is listed twice
                        // and does not go to DuplicateMembers.
                        LoadGroupGroups((GroupPrincipal)oPrincipal, oGroupAccount);
                        LoadGroupUsers((GroupPrincipal)oPrincipal, oGroupAccount);
                    }
                }
                // Null when no group has that SAM name.
                return oGroupAccount;
            }
            else
            {
                // A name without exactly one backslash is searched as it stands, so a\b\c is
                // matched literally as a SAM name in the default context.
                PrincipalContext oPrincipalContext = new PrincipalContext(oContextType);
                GroupPrincipal oGroupPrincipal = new GroupPrincipal(oPrincipalContext);
                oGroupPrincipal.SamAccountName = strAccountName;

                PrincipalSearcher oPrincipalSearcher = new PrincipalSearcher(oGroupPrincipal);
                oPrincipal = oPrincipalSearcher.FindOne();

                if (oPrincipal != null)
                {
                    oGroupAccount = new SecurityGroup((GroupPrincipal)oPrincipal);
                }
                if (oGroupAccount != null && oPrincipal != null)
                {
                    if (bLoadMembers)
                    {
                        LoadGroupGroups((GroupPrincipal)oPrincipal, oGroupAccount);
                        LoadGroupUsers((GroupPrincipal)oPrincipal, oGroupAccount);
                    }
                }
                return oGroupAccount;
            }
        }

        /// <summary>
        /// Mirrors GetGroupAccount with a UserPrincipal filter; the same backslash split, space
        /// check and fallback choose the context. Loading only fetches the groups the user belongs
        /// to.
        /// </summary>
        private static SecurityUser GetUserAccount(string strAccountName, bool bLoadMembers, ContextType oContextType)
        {
            SecurityUser oUserAccount = null;
            Principal oPrincipal = null;

            string[] strNames = strAccountName.Split(new char[] { '\\' });
            if (strNames.Length == 2)
            {
                // domain account

                PrincipalContext oPrincipalContext = null;

                if (strNames[0].Contains(" "))
                    oPrincipalContext = new PrincipalContext(oContextType);
                else
                {
                    try { oPrincipalContext = new PrincipalContext(oContextType, strNames[0]); }
                    catch { oPrincipalContext = new PrincipalContext(oContextType); }
                }
                UserPrincipal oUserPrincipal = new UserPrincipal(oPrincipalContext);
                oUserPrincipal.SamAccountName = strNames[1];

                PrincipalSearcher oPrincipalSearcher = new PrincipalSearcher(oUserPrincipal);
                oPrincipal = oPrincipalSearcher.FindOne();

                if (oPrincipal != null)
                {
                    oUserAccount = new SecurityUser((UserPrincipal)oPrincipal);
                }
                if (oUserAccount != null && oPrincipal != null)
                {
                    if (bLoadMembers)
                    {
                        // LoadUserGroups catches its own search errors, so a failed membership
                        // search leaves the lists shorter but does not abort the lookup.
                        LoadUserGroups((UserPrincipal)oPrincipal, oUserAccount);
                    }
                }
                return oUserAccount;
            }
            else
            {
                PrincipalContext oPrincipalContext = new PrincipalContext(oContextType);
                UserPrincipal oUserPrincipal = new UserPrincipal(oPrincipalContext);
                oUserPrincipal.SamAccountName = strAccountName;

                PrincipalSearcher oPrincipalSearcher = new PrincipalSearcher(oUserPrincipal);
                oPrincipal = oPrincipalSearcher.FindOne();

                if (oPrincipal != null)
                {
                    oUserAccount = new SecurityUser((UserPrincipal)oPrincipal);
                }
                if (oUserAccount != null && oPrincipal != null)
                {
                    if (bLoadMembers)
                    {
                        LoadUserGroups((UserPrincipal)oPrincipal, oUserAccount);
                    }
                }
                return oUserAccount;
            }
        }
        /// <summary>
        /// Collects the groups this group itself belongs to. Each result is wrapped and filed by
        /// type into one of three SortedLists keyed by Login. Entries with an empty DomainName are
        /// dropped, and a Login already present goes to DuplicateMembers. Example: logins D\b, D\a,
        /// D\b add D\a and then D\b to Groups, and the second D\b to DuplicateMembers.
        /// </summary>
        private static void LoadGroupGroups(GroupPrincipal oGroupPrincipal, SecurityGroup oGroupAccount)
        {
            SortedList<string, SecurityGroup> arrGroups =
                new SortedList<string, SecurityGroup>();
            SortedList<string, SecurityMember> arrMembers =
                new SortedList<string, SecurityMember>();
            SortedList<string, SecurityUser> arrUsers =
                new SortedList<string, SecurityUser>();

            PrincipalSearchResult<Principal> oSearchResults = oGroupPrincipal.GetGroups();
            foreach (Principal oResult in oSearchResults)
            {
                // GroupPrincipal is tested before UserPrincipal; anything else, such as a
                // ComputerPrincipal, is kept as a plain SecurityMember in Members.
                if (oResult is GroupPrincipal)
                {
                    GroupPrincipal oGroup = (GroupPrincipal)oResult;
                    SecurityGroup oSecurityGroup = new SecurityGroup(oGroup);
                    // Members with a null or empty DomainName vanish entirely; they are not
                    // counted as duplicates either.
                    if (!string.IsNullOrEmpty(oSecurityGroup.DomainName))
                    {
                        // The keys use the default string comparer, which is case-sensitive, so
                        // D\a and D\A count as different accounts.
                        if (!arrGroups.ContainsKey(oSecurityGroup.Login))
                        {
                            arrGroups.Add(oSecurityGroup.Login, oSecurityGroup);
                        }
                        else
                        {
                            oGroupAccount.DuplicateMembers.Add(oSecurityGroup);
                        }
                    }
                }
                else if (oResult is UserPrincipal)
                {
                    UserPrincipal oUser = (UserPrincipal)oResult;
                    SecurityUser oSecurityUser = new SecurityUser(oUser);
                    if (!string.IsNullOrEmpty(oSecurityUser.DomainName))
                    {
                        if (!arrUsers.ContainsKey(oSecurityUser.Login))
                        {
                            arrUsers.Add(oSecurityUser.Login, oSecurityUser);
                        }
                        else
                        {
                            oGroupAccount.DuplicateMembers.Add(oSecurityUser);
                        }
                    }
                }
                else
                {
                    SecurityMember oSecurityMember = new SecurityMember(oResult);
                    if (!string.IsNullOrEmpty(oSecurityMember.DomainName))
                    {
                        if (!arrMembers.ContainsKey(oSecurityMember.Login))
                        {
                            arrMembers.Add(oSecurityMember.Login, oSecurityMember);
                        }
                        else
                        {
                            oGroupAccount.DuplicateMembers.Add(oSecurityMember);
                        }
                    }
                }
            }

            // Values come out in key order and are appended, so entries already in the lists stay
            // and the new ones follow, sorted among themselves.
            oGroupAccount.Groups.AddRange(arrGroups.Values);
            oGroupAccount.Members.AddRange(arrMembers.Values);
            oGroupAccount.Users.AddRange(arrUsers.Values);
        }

        /// <summary>
        /// Files results the same way as LoadGroupGroups, but over GetMembers(true), which expands
        /// nested groups so that members reached through them are included.
        /// </summary>
        private static void LoadGroupUsers(GroupPrincipal oGroupPrincipal, SecurityGroup oGroupAccount)
        {
            SortedList<string, SecurityGroup> arrGroups =
                new SortedList<string, SecurityGroup>();
            SortedList<string, SecurityMember> arrMembers =
                new SortedList<string, SecurityMember>();
            SortedList<string, SecurityUser> arrUsers =
                new SortedList<string, SecurityUser>();

            PrincipalSearchResult<Principal> oSearchResults = oGroupPrincipal.GetMembers(true);

            foreach (Principal oResult in oSearchResults)
            {
                if (oResult is GroupPrincipal)
                {
                    GroupPrincipal oGroup = (GroupPrincipal)oResult;
                    SecurityGroup oSecurityGroup = new SecurityGroup(oGroup);
                    if (!string.IsNullOrEmpty(oSecurityGroup.DomainName))
                    {
                        if (!arrGroups.ContainsKey(oSecurityGroup.Login))
                        {
                            arrGroups.Add(oSecurityGroup.Login, oSecurityGroup);
                        }
                        else
                        {
                            oGroupAccount.DuplicateMembers.Add(oSecurityGroup);
                        }
                    }
                }
                else if (oResult is UserPrincipal)
                {
                    UserPrincipal oUser = (UserPrincipal)oResult;
                    SecurityUser oSecurityUser = new SecurityUser(oUser);
                    if (!string.IsNullOrEmpty(oSecurityUser.DomainName))
                    {
                        if (!arrUsers.ContainsKey(oSecurityUser.Login))
                        {
                            arrUsers.Add(oSecurityUser.Login, oSecurityUser);
                        }
                        else
                        {
                            oGroupAccount.DuplicateMembers.Add(oSecurityUser);
                        }
                    }
                }
                else
                {
                    SecurityMember oSecurityMember = new SecurityMember(oResult);
                    if (!string.IsNullOrEmpty(oSecurityMember.DomainName))
                    {
                        if (!arrMembers.ContainsKey(oSecurityMember.Login))
                        {
                            arrMembers.Add(oSecurityMember.Login, oSecurityMember);
                        }
                        else
                        {
                            oGroupAccount.DuplicateMembers.Add(oSecurityMember);
                        }
                    }
                }
            }
            oGroupAccount.Groups.AddRange(arrGroups.Values);
            oGroupAccount.Members.AddRange(arrMembers.Values);
            oGroupAccount.Users.AddRange(arrUsers.Values);
        }

        /// <summary>
        /// Fills the user's lists from two searches that share one set of SortedLists: first
        /// GetAuthorizationGroups (security groups, including ones reached through nesting), then
        /// GetGroups (direct memberships). A group found by both is therefore added once to Groups
        /// and once to DuplicateMembers.
        /// </summary>
        private static void LoadUserGroups(UserPrincipal oUserPrincipal, SecurityUser oUserAccount)
        {
            SortedList<string, SecurityGroup> arrGroups =
                new SortedList<string, SecurityGroup>();
            SortedList<string, SecurityMember> arrMembers =
                new SortedList<string, SecurityMember>();
            SortedList<string, SecurityUser> arrUsers =
                new SortedList<string, SecurityUser>();

            // Each pass has its own catch that discards any exception. A failure in the first pass
            // still lets the second run, and entries filed before the failure are kept.
            try
            {
                PrincipalSearchResult<Principal> oSearchResults = oUserPrincipal.GetAuthorizationGroups();
                foreach (Principal oResult in oSearchResults)
                {
                    if (oResult is GroupPrincipal)
                    {
                        GroupPrincipal oGroup = (GroupPrincipal)oResult;
                        SecurityGroup oSecurityGroup = new SecurityGroup(oGroup);
                        if (!string.IsNullOrEmpty(oSecurityGroup.DomainName))
                        {
                            if (!arrGroups.ContainsKey(oSecurityGroup.Login))
                            {
                                arrGroups.Add(oSecurityGroup.Login, oSecurityGroup);
                            }
                            else
                            {
                                oUserAccount.DuplicateMembers.Add(oSecurityGroup);
                            }
                        }
                    }
                    else if (oResult is UserPrincipal)
                    {
                        UserPrincipal oUser = (UserPrincipal)oResult;
                        SecurityUser oSecurityUser = new SecurityUser(oUser);
                        if (!string.IsNullOrEmpty(oSecurityUser.DomainName))
                        {
                            if (!arrUsers.ContainsKey(oSecurityUser.Login))
                            {
                                arrUsers.Add(oSecurityUser.Login, oSecurityUser);
                            }
                            else
                            {
                                oUserAccount.DuplicateMembers.Add(oSecurityUser);
                            }
                        }
                    }
                    else
                    {
                        SecurityMember oSecurityMember = new SecurityMember(oResult);
                        if (!string.IsNullOrEmpty(oSecurityMember.DomainName))
                        {
                            if (!arrMembers.ContainsKey(oSecurityMember.Login))
                            {
                                arrMembers.Add(oSecurityMember.Login, oSecurityMember);
                            }
                            else
                            {
                                oUserAccount.DuplicateMembers.Add(oSecurityMember);
                            }
                        }
                    }
                }
            }
            catch { }

            try
            {
                PrincipalSearchResult<Principal> oSearchResults = oUserPrincipal.GetGroups();

                foreach (Principal oResult in oSearchResults)
                {
                    if (oResult is GroupPrincipal)
                    {
                        GroupPrincipal oGroup = (GroupPrincipal)oResult;
                        SecurityGroup oSecurityGroup = new SecurityGroup(oGroup);
                        if (!string.IsNullOrEmpty(oSecurityGroup.DomainName))
                        {
                            if (!arrGroups.ContainsKey(oSecurityGroup.Login))
                            {
                                arrGroups.Add(oSecurityGroup.Login, oSecurityGroup);
                            }
                            else
                            {
                                oUserAccount.DuplicateMembers.Add(oSecurityGroup);
                            }
                        }
                    }
                    else if (oResult is UserPrincipal)
                    {
                        UserPrincipal oUser = (UserPrincipal)oResult;
                        SecurityUser oSecurityUser = new SecurityUser(oUser);
                        if (!string.IsNullOrEmpty(oSecurityUser.DomainName))
                        {
                            if (!arrUsers.ContainsKey(oSecurityUser.Login))
                            {
                                arrUsers.Add(oSecurityUser.Login, oSecurityUser);
                            }
                            else
                            {
                                oUserAccount.DuplicateMembers.Add(oSecurityUser);
                            }
                        }
                    }
                    else
                    {
                        SecurityMember oSecurityMember = new SecurityMember(oResult);
                        if (!string.IsNullOrEmpty(oSecurityMember.DomainName))
                        {
                            if (!arrMembers.ContainsKey(oSecurityMember.Login))
                            {
                                arrMembers.Add(oSecurityMember.Login, oSecurityMember);
                            }
                            else
                            {
                                oUserAccount.DuplicateMembers.Add(oSecurityMember);
                            }
                        }
                    }
                }
            }
            catch { }
            // Runs only after both passes, so each list receives its entries in Login order.
            oUserAccount.Groups.AddRange(arrGroups.Values);
            oUserAccount.Members.AddRange(arrMembers.Values);
            oUserAccount.Users.AddRange(arrUsers.Values);
        }
    }

    /// <summary>
    /// Snapshot of a UserPrincipal's profile fields, taken at construction; later changes in the
    /// directory are not reflected.
    /// </summary>
    public class SecurityUser : SecurityMember
    {
        private string propEmailAddress = "";
        public string EmailAddress
        {
            get { return propEmailAddress; }
            set { propEmailAddress = value; }
        }

        private string propEmployeeId = "";
        public string EmployeeId
        {
            get { return propEmployeeId; }
            set { propEmployeeId = value; }
        }

        private bool? propEnabled = null;
        public bool? Enabled
        {
            get { return propEnabled; }
            set { propEnabled = value; }
        }

        private string propGivenName = "";
        public string GivenName
        {
            get { return propGivenName; }
            set { propGivenName = value; }
        }

        /// <summary>
        /// Read-only alias of GivenName; set GivenName to change it.
        /// </summary>
        public string FirstName
        {
            get { return GivenName; }
        }

        private string propMiddleName = "";
        public string MiddleName
        {
            get { return propMiddleName; }
            set { propMiddleName = value; }
        }

        private string propSurname = "";
        public string Surname
        {
            get { return propSurname; }
            set { propSurname = value; }
        }

        public string LastName
        {
            get { return Surname; }
        }

        /// <summary>
        /// Assigns the principal's values directly, so a property the directory leaves unset
        /// becomes null here rather than the empty-string default of its field.
        /// </summary>
        public SecurityUser(UserPrincipal oUserPrincipal)
            : base(oUserPrincipal)
        {
            EmailAddress = oUserPrincipal.EmailAddress;
            EmployeeId = oUserPrincipal.EmployeeId;
            Enabled = oUserPrincipal.Enabled;
            GivenName = oUserPrincipal.GivenName;
            MiddleName = oUserPrincipal.MiddleName;
            Surname = oUserPrincipal.Surname;
        }

        #region protected
        /// <summary>
        /// Builds one DomainName\SamAccountName string per loaded group, in Groups order; the array
        /// is empty when the user was fetched without bLoadMembers.
        /// </summary>
        protected internal string[] GetGroups()
        {
            string[] arrGroups = new string[this.Groups.Count];
            for (int intIndex = 0; intIndex < this.Groups.Count; intIndex++)
            {
                SecurityGroup oGroup = this.Groups[intIndex];
                arrGroups[intIndex] = oGroup.DomainName + "\\" + oGroup.SamAccountName;
            }
            return arrGroups;
        }

        /// <summary>
        /// Builds one row per group and returns a copy sorted by strSortField and strSortOrder, for
        /// example DisplayName and DESC. Every row's DomainName column takes the user's own
        /// DomainName, and MembershipCount is the group's Users.Count.
        /// </summary>
        protected internal System.Data.DataTable GetGroupsDataTable(string strSortField, string strSortOrder)
        {
            try
            {
                System.Data.DataTable oDataTable = new System.Data.DataTable();
                oDataTable.Columns.Add(new System.Data.DataColumn("AccountIconUrl"));
                oDataTable.Columns.Add(new System.Data.DataColumn("AccountType"));
                oDataTable.Columns.Add(new System.Data.DataColumn("DomainName"));
                oDataTable.Columns.Add(new System.Data.DataColumn("AccountName"));
                oDataTable.Columns.Add(new System.Data.DataColumn("DisplayName"));
                oDataTable.Columns.Add(new System.Data.DataColumn("MembershipCount"));

                foreach (SecurityGroup oGroup in this.Groups)
                {
                    System.Data.DataRow oDataRow = oDataTable.NewRow();
                    oDataRow["AccountIconUrl"] = "";
                    oDataRow["AccountType"] = "ADGroup";
                    oDataRow["DomainName"] = this.DomainName;
                    oDataRow["AccountName"] = oGroup.Login;
                    oDataRow["DisplayName"] = oGroup.Name;
                    oDataRow["MembershipCount"] = oGroup.Users.Count;
                    oDataTable.Rows.Add(oDataRow);
                }

                // The empty filter selects every row, and the sort text is the two arguments
                // joined by a space. Columns are untyped strings, so MembershipCount sorts as
                // text: 10 comes before 9.
                System.Data.DataRow[] arrDataRows = oDataTable.Select("", strSortField + " " + strSortOrder);
                // Rows are copied into a new table because Select only returns an ordered array,
                // while the first table keeps insertion order.
                System.Data.DataTable oSortedTable = new System.Data.DataTable();
                oSortedTable.Columns.Add(new System.Data.DataColumn("AccountIconUrl"));
                oSortedTable.Columns.Add(new System.Data.DataColumn("AccountType"));
                oSortedTable.Columns.Add(new System.Data.DataColumn("DomainName"));
                oSortedTable.Columns.Add(new System.Data.DataColumn("AccountName"));
                oSortedTable.Columns.Add(new System.Data.DataColumn("DisplayName"));
                oSortedTable.Columns.Add(new System.Data.DataColumn("MembershipCount"));

                for (int intIndex = 0; intIndex < arrDataRows.GetLength(0); intIndex++)
                {
                    System.Data.DataRow oDataRow = oSortedTable.NewRow();
                    oDataRow["AccountIconUrl"] = arrDataRows[intIndex]["AccountIconUrl"];
                    oDataRow["AccountType"] = arrDataRows[intIndex]["AccountType"];
                    oDataRow["DomainName"] = arrDataRows[intIndex]["DomainName"];
                    oDataRow["AccountName"] = arrDataRows[intIndex]["AccountName"];
                    oDataRow["DisplayName"] = arrDataRows[intIndex]["DisplayName"];
                    oDataRow["MembershipCount"] = arrDataRows[intIndex]["MembershipCount"];
                    oSortedTable.Rows.Add(oDataRow);
                }

                return oSortedTable;
            }
            catch
            {
                // Any failure, including an unknown sort column or order word, returns null rather
                // than throwing, so callers must check for null.
                return null;
            }
        }

        /// <summary>
        /// Matches strAccountName against each group's Login ignoring case, so the argument must be
        /// in the same form as Login. A null argument throws, since ToLower runs outside any try.
        /// </summary>
        protected internal bool HasGroup(string strAccountName)
        {
            string strGroup = strAccountName.ToLower();
            foreach (SecurityGroup oGroup in this.Groups)
            {
                string strGroupAccountName = oGroup.Login.ToLower();
                if (strGroupAccountName.Equals(strGroup))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
