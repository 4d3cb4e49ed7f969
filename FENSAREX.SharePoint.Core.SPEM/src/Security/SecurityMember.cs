using System;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.Core.SPEM.Security
{
    public class SecurityMember
    {
        #region Private Variables/Properties
        /// <summary>
        /// Indicates the name of the server that the principal came from.
        /// </summary>
        private string       propConnectedServer = "";
        /// <summary>
        /// Specifies the distinguished name of the container in which to store a principal.
        /// </summary>
        private string       propContainer       = "";
        /// <summary>
        /// Specifies the DNS host name, NetBIOS name, or Active Directory Lightweight Directory Services host and (optionally) port, against which to perform directory operations.
        /// </summary>
        private string propContextName   = "";
        /// <summary>
        /// Specifies the description of the principal.
        /// </summary>
        private string propDescription   = "";
        /// <summary>
        /// Specifies the display name of the principal.
        /// </summary>
        private string propDisplayName   = "";
        /// <summary>
        /// Specifies the distinguished name of the principal.
        /// </summary>
        private string       propDistinguishedName = "";
        /// <summary>
        /// The DNS description of the computer on which the directory store for the managed AD DS security principal resides.
        /// </summary>
        private string       propDomainName      = "";
        /// <summary>
        /// Indicates the globally unique identifier of the principal.
        /// </summary>
        private Guid?        propGuid            = null;
        /// <summary>
        /// Indicates whether any errors occurred.
        /// </summary>
        private bool         propHasError        = false;
        /// <summary>
        /// Indicates whether the member was found by the search.
        /// </summary>
        private bool         propIsFound         = false;
        /// <summary>
        /// The full login name of the ClaimsUser object.
        /// </summary>
        private string       propLogin           = "";
        /// <summary>
        /// Indicates the name of a security principal
        /// </summary>
        private string       propName            = "";
        /// <summary>
        /// The unique logon name assigned to a security principal
        /// </summary>
        private string       propSamAccountName  = "";
        #endregion

        /// <summary>
        /// Indicates the name of the server that the principal came from.
        /// </summary>
        public string ConnectedServer
        {
            get { return this.propConnectedServer; }
            set { this.propConnectedServer = value; }
        }

        /// <summary>
        /// Specifies the distinguished name of the container in which to store a principal.
        /// </summary>
        public string Container
        {
            get { return this.propContainer; }
            set { this.propContainer = value; }
        }

        /// <summary>
        /// Specifies the DNS host name, NetBIOS name, or Active Directory Lightweight Directory Services host and (optionally) port, against which to perform directory operations.
        /// </summary>
        public string ContextName
        {
            get { return this.propContextName; }
            set { this.propContextName = value; }
        }

        /// <summary>
        /// Specifies the description of the principal.
        /// </summary>
        public string Description
        {
            get { return this.propDescription; }
            set { this.propDescription = value; }
        }

        /// <summary>
        /// Specifies the display name of the principal.
        /// </summary>
        public string DisplayName
        {
            get { return this.propDisplayName; }
            set { this.propDisplayName = value; }
        }

        /// <summary>
        /// Specifies the distinguished name of the principal.
        /// </summary>
        public string DistinguishedName
        {
            get { return this.propDistinguishedName; }
            set
            {
                // Parsing reads the value just stored, so the backing field must be set before the
                // try block runs.
                this.propDistinguishedName = value;
                try
                {
                    // Only the first "DC=" component is used. For
                    // "CN=Ann,OU=Staff,DC=corp,DC=example,DC=com" the domain becomes "corp", and
                    // later DC parts are ignored.
                    int _position = this.DistinguishedName.IndexOf("DC=", 0);
                    if (_position > -1)
                    {
                        _position += 3;
                        // The search starts after "DC=", so a comma that comes earlier in the name
                        // cannot end the domain segment.
                        int _stopAt = this.DistinguishedName.IndexOf(",", _position);

                        // When no comma follows the first DC component, IndexOf returns -1 and the
                        // domain runs to the end of the string.
                        if (_stopAt > _position)
                        {
                            this.propDomainName = this.DistinguishedName.Substring(_position, _stopAt - _position);
                            // The login is built from SamAccountName as it stands when
                            // DistinguishedName is assigned. A SamAccountName set later does not
                            // refresh the stored login field.
                            this.propLogin      = this.DomainName + "\\" + this.SamAccountName;
                        }
                        else
                        {
                            this.propDomainName = this.DistinguishedName.Substring(_position);
                            this.propLogin      = this.DomainName + "\\" + this.SamAccountName;
                        }
                    }
                    else
                    {
                        // With no DC component the stored login is just the account name and the
                        // domain name keeps its old value.
                        this.propLogin = this.SamAccountName;
                    }
                }
                catch (Exception ex)
                {
                    // If parsing throws, for example because DistinguishedName is null, the stored
                    // login falls back to the bare account name and the exception is dropped.
                    this.propLogin = this.SamAccountName;
                }
            }
        }
        /// <summary>
        /// Indicates the members that duplicate this member in the directory.
        /// </summary>
        public List<SecurityMember> DuplicateMembers { get; set; } = new List<SecurityMember>(0);
        /// <summary>
        /// The DNS description of the computer on which the directory store for the managed AD DS security principal resides.
        /// </summary>
        public string DomainName
        {
            // The domain is always returned in upper case, so every login built from it carries an
            // upper-case domain even when the directory stores lower case. This getter throws if
            // the field has been set to null.
            get { return this.propDomainName.ToUpper(); }
            set { this.propDomainName = value; }
        }
        /// <summary>
        /// Indicates the message text of the error.
        /// </summary>
        public string ErrorMessage { get; set; } = "";
        /// <summary>
        /// Indicates the stack trace of the error.
        /// </summary>
        public string ErrorStackTrace { get; set; } = "";
        /// <summary>
        /// Indicates the groups of which a security group is a member.
        /// </summary>
        public List<SecurityGroup> Groups { get; set; } = new List<SecurityGroup>(0);
        /// <summary>
        /// Indicates the globally unique identifier of the principal.
        /// </summary>
        public Guid? Guid
        {
            get { return this.propGuid; }
            set { this.propGuid = value; }
        }

        /// <summary>
        /// Indicates whether any errors occurred.
        /// </summary>
        public bool HasError
        {
            get { return this.propHasError; }
            set { this.propHasError = value; }
        }

        /// <summary>
        /// Indicates whether the member was found by the search.
        /// </summary>
        public bool IsFound
        {
            get { return this.propIsFound; }
            set { this.propIsFound = value; }
        }

        /// <summary>
        /// The DOMAIN\username full login name of the ClaimsUser object.
        /// </summary>
        public string Login
        {
            get
            {
                // With a domain the getter rebuilds the login from DomainName and SamAccountName.
                // With an empty domain it returns the stored login, or the bare account name.
                if (string.IsNullOrEmpty(this.propDomainName))
                {
                    return string.IsNullOrEmpty(this.propLogin) ? this.SamAccountName : this.propLogin;
                }
                return string.Format("{0}\\{1}", this.DomainName, this.SamAccountName);
            }
            set { this.propLogin = value; }
        }
        /// <summary>
        /// Indicates the members of a security group
        /// </summary>
        public List<SecurityMember> Members { get; set; } = new List<SecurityMember>(0);
        /// <summary>
        /// Indicates the name of a security principal
        /// </summary>
        public string Name
        {
            get { return this.propName; }
            set { this.propName = value; }
        }
        /// <summary>
        /// The unique logon name assigned to a security principal
        /// </summary>
        public string SamAccountName
        {
            get { return this.propSamAccountName; }
            set { this.propSamAccountName = value; }
        }
        /// <summary>
        /// Indicates the structural object class for the principal.
        /// </summary>
        public string StructuralObjectClass { get; set; } = "";
        /// <summary>
        /// Indicates the UPN for the principal.
        /// </summary>
        public string UserPrincipalName { get; set; } = "";
        /// <summary>
        /// Indicates the user principals that are in the group.
        /// </summary>
        public List<SecurityUser> Users { get; set; } = new List<SecurityUser>(0);
        /// <summary>
        /// Instantiates a new SecurityMember object.
        /// </summary>
        public SecurityMember() { }
        /// <summary>
        /// Instantiates a new SecurityMember object.
        /// </summary>
        /// <param name="accountName">The login name or display name of the member.</param>
        public SecurityMember(string accountName)
        {
            // Only an input with exactly one backslash is split. "CORP\jdoe" gives domain "CORP"
            // and account "jdoe". "jdoe" or "A\B\C" is kept whole as the account name. A null
            // input throws here.
            var _items = accountName.Split('\\');
            if(_items.Length == 2)
            {
                this.DomainName     = _items[0];
                this.SamAccountName = _items[1];
            }
            else
            {
                this.SamAccountName = accountName;
            }

            // The value passed to the Login setter is stored. When a domain is present, reads of
            // Login return DomainName + "\" + SamAccountName.
            this.Login = accountName;
            this.IsFound = false;
        }
        /// <summary>
        /// Instantiates a new SecurityMember object with data from a Principal object.
        /// </summary>
        /// <param name="principal">The Principal object from which to load data.</param>
        public SecurityMember(Principal principal)
        {
            this.ConnectedServer = principal.Context.ConnectedServer;
            this.Container       = principal.Context.Container;
            this.ContextName     = principal.Context.Name;
            this.Description     = principal.Description;
            this.DisplayName     = principal.DisplayName;
            this.Guid            = principal.Guid;
            this.Name            = principal.Name;
            this.SamAccountName  = principal.SamAccountName;

            // DistinguishedName is assigned after SamAccountName because its setter uses
            // SamAccountName to build the stored login. Moving this assignment above it would
            // leave the account part empty.
            this.DistinguishedName  = principal.DistinguishedName;
            this.StructuralObjectClass = principal.StructuralObjectClass;
            this.UserPrincipalName = principal.UserPrincipalName;
        }

        #region Public Methods
        /// <summary>
        /// Returns the web application policies that apply to this member.
        /// </summary>
        public virtual DataTable GetDataTableWebAppPolicies(List<Guid> listWebApps)
        {
            // The base class has no policy lookup and returns null, so callers must handle null
            // unless the instance overrides this method.
            return null;
        }
        #endregion

        #region Protected Internal Methods
        /// <summary>
        /// The names of the bound policy roles, joined into one comma-separated value.
        /// </summary>
        protected static string GetRoleNames(Microsoft.SharePoint.Administration.SPPolicy.SPPolicyRoleBindingCollection roleBindings)
        {
            return string.Join(", ", roleBindings.Cast<Microsoft.SharePoint.Administration.SPPolicyRole>().Select(r => r.Name));
        }

        /// <summary>
        /// Sets the domain name of member groups to that of this SecurityMember.
        /// </summary>
        protected internal void SetGroupDomainName()
        {
            // Overwrites each group's domain with this member's domain, whatever domain the group
            // had before. This changes the Login that the group reports afterwards.
            foreach(SecurityGroup _group in this.Groups)
            {
                _group.DomainName = this.DomainName;
            }
        }

        /// <summary>
        /// Sets the domain name of member users to that of this SecurityMember.
        /// </summary>
        protected internal void SetUserDomainName()
        {
            // Overwrites each user's domain with this member's domain, which changes the Login
            // each user reports.
            foreach(SecurityUser _user in this.Users)
            {
                _user.DomainName = this.DomainName;
            }
        }
        #endregion
    }

    /// <summary>
    /// The results of a claims provider process workin with a principal account.
    /// </summary>
    public class ClaimsUser : SecurityMember
    {
        /// <summary>
        /// Email address for this ClaimsUser
        /// </summary>
        public string EmailAddress
        {
            get { return this.propEmailAddress; }
            set { this.propEmailAddress = value; }
        }
        /// <summary>
        /// First name of a user
        /// </summary>
        public string FirstName
        {
            get { return this.GivenName; }
        }
        /// <summary>
        /// Employee identification number for the ClaimsUser.
        /// </summary>
        public string EmployeeId
        {
            get { return this.propEmployeeId; }
            set { this.propEmployeeId = value; }
        }
        /// <summary>
        /// Whether this ClaimsUser is currently enabled.
        /// </summary>
        public bool? Enabled
        {
            get { return this.propEnabled; }
            set { this.propEnabled = value; }
        }
        /// <summary>
        /// The First name, or given name, of a ClaimsUser
        /// </summary>
        public string GivenName
        {
            get { return this.propGivenName; }
            set { this.propGivenName = value; }
        }
        /// <summary>
        /// Alias for the last name, or surname, of a user
        /// </summary>
        public string LastName
        {
            get { return this.Surname; }
        }

        /// <summary>
        /// Middle name of the UserPrincipal
        /// </summary>
        public string MiddleName
        {
            get { return this.propMiddleName; }
            set { this.propMiddleName = value; }
        }

        /// <summary>
        /// Last, or family, name of the ClaimsUser
        /// </summary>
        public string Surname
        {
            get { return this.propSurname; }
            set { this.propSurname = value; }
        }

        #region Private Members/Properties
        string propEmailAddress  = "";
        string propEmployeeId    = "";
        bool?  propEnabled       = null;
        string propGivenName     = "";
        string propMiddleName    = "";
        string propSurname       = "";
        #endregion

        #region Constructors
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="userPrincipal">The UserPrincipal from which to load data.</param>
        public ClaimsUser(UserPrincipal userPrincipal)
            :base(userPrincipal)
        {
            this.EmailAddress  = userPrincipal.EmailAddress;
            this.EmployeeId    = userPrincipal.EmployeeId;
            this.Enabled       = userPrincipal.Enabled;
            this.GivenName     = userPrincipal.GivenName;
            this.MiddleName    = userPrincipal.MiddleName;
            this.Surname       = userPrincipal.Surname;

            // A user built from a directory principal counts as found. The string constructor
            // leaves IsFound false.
            this.IsFound       = true;
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Returns groups to which the ClaimsUser is a member in a string format.
        /// </summary>
        /// <returns>An array of string with group names.</returns>
        public string[] GetGroups()
        {
            if(this.Groups != null && this.Groups.Count > 0)
            {
                string[]   group_list = new string[this.Groups.Count];

                for(int i = 0; i < this.Groups.Count; i++)
                {
                    var _group    = this.Groups[i];
                    // Uses the same DOMAIN\account form as Login, so these strings can be matched
                    // against login-keyed collections such as web application policies.
                    group_list[i] = string.Format("{0}\\{1}", _group.DomainName, _group.SamAccountName);
                }

                return group_list;
            }

            // Returns an empty array rather than null when there are no groups, so callers can
            // loop over the result without a null check.
            return new string[0];
        }

        /// <summary>
        /// Returns groups to which the ClaimsUser is a member in a data table format.
        /// </summary>
        /// <param name="sortField">The column by which to sort the results.</param>
        /// <param name="sortOrder">The order, ascending or descending, in which to sort the results.</param>
        /// <returns>A DataTable of the groups to which the ClaimsUser belongs.</returns>
        public DataTable GetGroupsDataTable(string sortField, string sortOrder)
        {
            try
            {
                using(DataTable _unsorted = new DataTable())
                {
                    DataRow _data_row;

                    _unsorted.Columns.Add(new DataColumn("AccountIconUrl"));
                    _unsorted.Columns.Add(new DataColumn("AccountType"));
                    _unsorted.Columns.Add(new DataColumn("DomainName"));
                    _unsorted.Columns.Add(new DataColumn("AccountName"));
                    _unsorted.Columns.Add(new DataColumn("DisplayName"));
                    _unsorted.Columns.Add(new DataColumn("MembershipCount"));

                    foreach(SecurityGroup _group in this.Groups)
                    {
                        _data_row                       = _unsorted.NewRow();
                        // Every row is tagged as a directory group with a fixed icon path. The row
                        // does not come from the group's structural object class.
                        _data_row["AccountIconUrl"]     = "/_layouts/spem/assets/images/adgroup.png";
                        _data_row["AccountType"]        = "ADGroup";
                        // The row shows the user's domain, not the group's own DomainName.
                        _data_row["DomainName"]         = this.DomainName;
                        _data_row["AccountName"]        = _group.Login;
                        _data_row["DisplayName"]        = _group.Name;
                        // MembershipCount is the number of entries in the group's Users list only.
                        // Nested Members are not counted.
                        _data_row["MembershipCount"]    = _group.Users.Count;

                        _unsorted.Rows.Add(_data_row);
                    }

                    // sortField must name one of the columns above and sortOrder must be "ASC" or
                    // "DESC". Any other value makes Select throw, and the method then returns
                    // null. All columns are strings, so MembershipCount sorts as text, for example
                    // "10" before "9".
                    DataRow[] _sorted = _unsorted.Select("", string.Format("{0} {1}", sortField, sortOrder));

                    // Rows are copied into a new table because Select returns only an ordered
                    // array of rows, not a sorted table.
                    using(DataTable _sortedTable = new DataTable())
                    {
                        _sortedTable.Columns.Add(new DataColumn("AccountIconUrl"));
                        _sortedTable.Columns.Add(new DataColumn("AccountType"));
                        _sortedTable.Columns.Add(new DataColumn("DomainName"));
                        _sortedTable.Columns.Add(new DataColumn("AccountName"));
                        _sortedTable.Columns.Add(new DataColumn("DisplayName"));
                        _sortedTable.Columns.Add(new DataColumn("MembershipCount"));

                        for(int j = 0; j < _sorted.GetLength(0); j++)
                        {
                            _data_row                    = _sortedTable.NewRow();
                            _data_row["AccountIconUrl"]  = _sorted[j]["AccountIconUrl"];
                            _data_row["AccountType"]     = _sorted[j]["AccountType"];
                            _data_row["DomainName"]      = _sorted[j]["DomainName"];
                            _data_row["AccountName"]     = _sorted[j]["AccountName"];
                            _data_row["DisplayName"]     = _sorted[j]["DisplayName"];
                            _data_row["MembershipCount"] = _sorted[j]["MembershipCount"];
                            _sortedTable.Rows.Add(_data_row);
                        }

                        // The using block disposes the returned table on exit. DataTable.Dispose
                        // does not clear the rows, so the caller can still read the data.
                        return _sortedTable;
                    }
                }
            }
            catch(Exception ex)
            {
                // Any failure, including a bad sort expression, returns null with the exception
                // dropped. Callers must check for null.
                return null;
            }
        }
        /// <summary>
        /// Indicates whether the ClaimsUser is a member of a group.
        /// </summary>
        /// <param name="accountName">The login name of a group.</param>
        /// <returns>True if user is a member of named group; otherwise false.</returns>
        public bool HasGroup(string accountName)
        {
            // The comparison ignores case by lowering both sides with the current culture. A null
            // accountName throws here.
            string _accountName = accountName.ToLower();

            foreach(SecurityGroup _group in this.Groups)
            {
                // A group whose Login is null would throw here. Login is built by string.Format
                // and so is never null unless DomainName throws.
                string _login = _group.Login.ToLower();

                if(_login.Equals(_accountName))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the web application policies that apply to the ClaimsUser and its groups.
        /// </summary>
        public override DataTable GetDataTableWebAppPolicies(List<Guid> listWebApps)
        {
            var _data_table        = new DataTable();

            _data_table.Columns.Add("WebAppGuid"   , typeof(Guid  ));
            _data_table.Columns.Add("WebApplication", typeof(string));
            _data_table.Columns.Add("DisplayName"   , typeof(string));
            _data_table.Columns.Add("IsSystemUser"  , typeof(bool  ));
            _data_table.Columns.Add("UserName"      , typeof(string));
            _data_table.Columns.Add("Roles"         , typeof(string));
            _data_table.Columns.Add("IsGrantPolicy" , typeof(bool  ));
            _data_table.Columns.Add("IsDenyPolicy"  , typeof(bool  ));
            _data_table.Columns.Add("IsDomainGroup" , typeof(bool  ));

            // The group logins are computed once, outside the farm loop. They are the same for
            // every web application, so there is no need to rebuild them each time.
            var   _groups          = this.GetGroups();
            var   _farm            = Microsoft.SharePoint.Administration.SPFarm.Local;

            foreach(var _service in _farm.Services)
            {
                // Only web services hold web applications. Other farm services are skipped.
                if(_service is Microsoft.SharePoint.Administration.SPWebService)
                {
                    var _web_service = (Microsoft.SharePoint.Administration.SPWebService)_service;

                    foreach(var _web_app in _web_service.WebApplications)
                    {
                        // Only web applications whose Id appears in listWebApps are reported. An
                        // empty list gives an empty table, and a null list throws.
                        if(listWebApps.Contains(_web_app.Id))
                        {
                            // The policy collection is looked up by the computed DOMAIN\account
                            // login. A policy stored under a different form of the user's name,
                            // such as a claims-encoded login, is not found here.
                            var _web_policy = _web_app.Policies[this.Login];

                            if(_web_policy != null)
                            {
                                var _data_row = _data_table.NewRow();

                                bool _isGrant  = _web_policy.IsGrantPolicy();
                                bool _isDeny   = _web_policy.IsDenyPolicy();

                                _data_row["WebAppGuid"   ] = _web_app.Id;
                                _data_row["WebApplication"] = _web_app.Name;
                                _data_row["DisplayName"   ] = _web_policy.DisplayName;
                                _data_row["IsSystemUser"  ] = _web_policy.IsSystemUser;
                                _data_row["UserName"      ] = _web_policy.UserName;
                                // The column is typed string, so the bound role names are joined
                                // into one comma-separated value.
                                _data_row["Roles"         ] = GetRoleNames(_web_policy.PolicyRoleBindings);
                                _data_row["IsGrantPolicy" ] = _web_policy.IsGrantPolicy();
                                _data_row["IsDenyPolicy"  ] = _web_policy.IsDenyPolicy();
                                // False marks a policy matched on the user's own login. Group
                                // matches are marked true so callers can tell direct policies from
                                // inherited ones.
                                _data_row["IsDomainGroup" ] = false;

                                _data_table.Rows.Add(_data_row);
                            }

                            // Group policies are checked even when the user has a direct policy.
                            // One web application can therefore produce one row for the user plus
                            // one row for each group that has a policy.
                            if(_groups != null && _groups.Length > 0)
                            {
                                foreach(string _group in _groups)
                                {
                                    var _web_group = _web_app.Policies[_group];

                                    if(_web_group != null)
                                    {
                                        var _data_row = _data_table.NewRow();

                                        bool _isGrant  = _web_group.IsGrantPolicy();
                                        bool _isDeny   = _web_group.IsDenyPolicy();

                                        _data_row["WebAppGuid"   ] = _web_app.Id;
                                        _data_row["WebApplication"] = _web_app.Name;
                                        _data_row["DisplayName"   ] = _web_group.DisplayName;
                                        _data_row["IsSystemUser"  ] = _web_group.IsSystemUser;
                                        _data_row["UserName"      ] = _web_group.UserName;
                                        _data_row["Roles"         ] = GetRoleNames(_web_group.PolicyRoleBindings);
                                        _data_row["IsGrantPolicy" ] = _web_group.IsGrantPolicy();
                                        _data_row["IsDenyPolicy"  ] = _web_group.IsDenyPolicy();
                                        // True marks a row that applies through a directory group
                                        // rather than to the user directly.
                                        _data_row["IsDomainGroup" ] = true;

                                        _data_table.Rows.Add(_data_row);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The table is returned empty, never null, when nothing matches, and the caller owns
            // it.
            return _data_table;
        }
        #endregion
    }
}
