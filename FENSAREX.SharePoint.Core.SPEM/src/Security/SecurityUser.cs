/*
 * Represents a directory user built from a UserPrincipal. It adds mail, employee ID, enabled state
 * and name parts to what it inherits from SecurityMember. The inherited Groups list feeds three
 * views: GetGroups makes qualified name strings, GetGroupsDataTable makes a sorted display table,
 * and HasGroup does a case-insensitive login check. GetDataTableWebAppPolicies walks the selected
 * web applications of the local SharePoint farm and reports each web-application policy that names
 * this user's Login or one of the names from GetGroups.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices.AccountManagement;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using FENSAREX.SharePoint.Core.SPEM.Properties;
using FENSAREX.SharePoint.Core.SPEM.Security;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using System.Runtime.InteropServices;

namespace FENSAREX.SharePoint.Core.SPEM.Security
{
    public class SecurityUser : SecurityMember
    {
        /// <summary>
        /// These empty defaults last only until the constructor copies the principal's values, and
        /// those values can be null.
        /// </summary>
        private string propEmailAddress = "";
        private string propEmployeeId = "";
        /// <summary>
        /// Nullable because UserPrincipal.Enabled is itself bool?, so an unknown enabled state
        /// passes through as null.
        /// </summary>
        private bool? propEnabled = null;
        private string propGivenName = "";
        private string propMiddleName = "";
        private string propSurname = "";

        #region Properties

        public string EmailAddress
        {
            get { return propEmailAddress; }
            set { propEmailAddress = value; }
        }
        public string EmployeeId
        {
            get { return propEmployeeId; }
            set { propEmployeeId = value; }
        }
        public bool? Enabled
        {
            get { return propEnabled; }
            set { propEnabled = value; }
        }
        /// <summary>
        /// Read-only alias of GivenName. Change the value through GivenName, since this property
        /// has no setter.
        /// </summary>
        public string FirstName
        {
            get { return GivenName; }
        }
        public string GivenName
        {
            get { return propGivenName; }
            set { propGivenName = value; }
        }
        /// <summary>
        /// Read-only alias of Surname.
        /// </summary>
        public string LastName
        {
            get { return Surname; }
        }
        public string MiddleName
        {
            get { return propMiddleName; }
            set { propMiddleName = value; }
        }
        public string Surname
        {
            get { return propSurname; }
            set { propSurname = value; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Copies the user-specific attributes after the base constructor has run. userPrincipal is
        /// dereferenced directly, so a null principal throws here at the latest.
        /// </summary>
        public SecurityUser(UserPrincipal userPrincipal) : base(userPrincipal)
        {
            EmailAddress = userPrincipal.EmailAddress;
            EmployeeId = userPrincipal.EmployeeId;
            Enabled = userPrincipal.Enabled;
            GivenName = userPrincipal.GivenName;
            MiddleName = userPrincipal.MiddleName;
            Surname = userPrincipal.Surname;
            // Construction from a principal sets IsFound unconditionally; nothing else in this
            // class sets it.
            IsFound = true;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Returns one name per entry in Groups, in the same order, built as
        /// DomainName\SamAccountName. For example, DomainName "EXAMPLE" and SamAccountName "Sales"
        /// give "EXAMPLE\Sales". A null or empty Groups yields an empty array, never null.
        /// </summary>
        public string[] GetGroups()
        {
            if (Groups != null && Groups.Count > 0)
            {
                string[] groups = new string[Groups.Count];
                for (int i = 0; i < Groups.Count; i++)
                {
                    SecurityGroup group = Groups[i];
                    // In this regular string literal the doubled backslash is one backslash
                    // character between the two parts.
                    groups[i] = string.Format("{0}\\{1}", group.DomainName, group.SamAccountName);
                }

                return groups;
            }
            else
                return new string[] { };
        }

        /// <summary>
        /// Builds one display row per group. Each row gets the fixed icon path, the type "ADGroup"
        /// and this user's DomainName, while AccountName, DisplayName and MembershipCount come from
        /// the group's Login, Name and Users.Count. The rows are then sorted. Any exception, for
        /// example from a null Groups or an unknown sort column, makes the method return null.
        /// </summary>
        public DataTable GetGroupsDataTable(string sortField, string sortOrder)
        {
            try
            {
                using(DataTable dataTable = new DataTable())
                {
                    // No column type is given, so every column is a string column and
                    // MembershipCount is stored as text.
                    dataTable.Columns.Add(new DataColumn("AccountIconUrl"));
                    dataTable.Columns.Add(new DataColumn("AccountType"));
                    dataTable.Columns.Add(new DataColumn("DomainName"));
                    dataTable.Columns.Add(new DataColumn("AccountName"));
                    dataTable.Columns.Add(new DataColumn("DisplayName"));
                    dataTable.Columns.Add(new DataColumn("MembershipCount"));

                    foreach (SecurityGroup group in Groups)
                    {
                        DataRow dataRow = dataTable.NewRow();
                        dataRow["AccountIconUrl"] = "/_layouts/spem/assets/images/adgroup.png";
                        dataRow["AccountType"] = "ADGroup";
                        dataRow["DomainName"] = this.DomainName;
                        dataRow["AccountName"] = group.Login;
                        dataRow["DisplayName"] = group.Name;
                        dataRow["MembershipCount"] = group.Users.Count;
                        dataTable.Rows.Add(dataRow);
                    }

                    // An empty filter keeps every row, and the sort expression joins the two
                    // arguments, e.g. "DisplayName" and "DESC" give "DisplayName DESC". Because
                    // the columns are text, counts sort as strings, so "10" comes before "9" in
                    // ascending order.
                    DataRow[] dataRows = dataTable.Select("", string.Format("{0} {1}", sortField, sortOrder));

                    // Select only returns an ordered array and leaves the first table in insertion
                    // order. The rows are therefore copied, in sorted order, into a second table
                    // with the same columns.
                    using (DataTable newDataTable = new DataTable())
                    {
                        newDataTable.Columns.Add(new DataColumn("AccountIconUrl"));
                        newDataTable.Columns.Add(new DataColumn("AccountType"));
                        newDataTable.Columns.Add(new DataColumn("DomainName"));
                        newDataTable.Columns.Add(new DataColumn("AccountName"));
                        newDataTable.Columns.Add(new DataColumn("DisplayName"));
                        newDataTable.Columns.Add(new DataColumn("MembershipCount"));

                        // GetLength(0) is the length of the one-dimensional row array, so each
                        // sorted row is copied exactly once.
                        for (int i = 0; i < dataRows.GetLength(0); i++)
                        {
                            DataRow dataRow = newDataTable.NewRow();
                            dataRow["AccountIconUrl"] = dataRows[i]["AccountIconUrl"];
                            dataRow["AccountType"] = dataRows[i]["AccountType"];
                            dataRow["DomainName"] = dataRows[i]["DomainName"];
                            dataRow["AccountName"] = dataRows[i]["AccountName"];
                            dataRow["DisplayName"] = dataRows[i]["DisplayName"];
                            dataRow["MembershipCount"] = dataRows[i]["MembershipCount"];
                            newDataTable.Rows.Add(dataRow);
                        }

                        return newDataTable;
                    }
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Lowers both sides and returns true on the first group whose Login equals accountName. It
        /// returns false when no group matches or Groups is empty. accountName, Groups and each
        /// Login must be non-null, or the call throws.
        /// </summary>
        public bool HasGroup(string accountName)
        {
            string lowerAccountName = accountName.ToLower();

            foreach(SecurityGroup group in this.Groups)
            {
                string login = group.Login.ToLower();

                if (login.Equals(lowerAccountName))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Only web applications whose Id is in listWebApps are examined, so listWebApps must not
        /// be null. For each one it first adds the policy found under this user's Login
        /// (IsDomainGroup false), then one row for each GetGroups name that has a policy
        /// (IsDomainGroup true). A direct policy plus two group policies gives three rows for that
        /// web application. With no match, the table is returned empty but with its schema.
        /// </summary>
        public override DataTable GetDataTableWebAppPolicies(List<Guid> listWebApps)
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("WebAppGuid", typeof(Guid));
            dataTable.Columns.Add("WebApplication", typeof(string));
            dataTable.Columns.Add("DisplayName", typeof(string));
            dataTable.Columns.Add("IsSystemUser", typeof(bool));
            dataTable.Columns.Add("UserName", typeof(string));
            dataTable.Columns.Add("Roles", typeof(string));
            dataTable.Columns.Add("IsGrantPolicy", typeof(bool));
            dataTable.Columns.Add("IsDenyPolicy", typeof(bool));
            dataTable.Columns.Add("IsDomainGroup", typeof(bool));

            // Computed once before the farm walk, so every web application is checked against the
            // same group names.
            string[] domainGroups = this.GetGroups();

            SPFarm farm = SPFarm.Local;

            // Only SPWebService instances hold web applications, so all other farm services are
            // skipped.
            foreach(SPService service in farm.Services)
            {
                if (service is SPWebService)
                {
                    SPWebService webService = (SPWebService)service;

                    foreach(SPWebApplication webApp in webService.WebApplications)
                    {
                        if (listWebApps.Contains(webApp.Id))
                        {
                            // The policy is looked up by account name. A web application without a
                            // policy for this login produces no user row because of the null check
                            // below.
                            SPPolicy userpolicy = webApp.Policies[this.Login];

                            if (userpolicy != null)
                            {
                                DataRow dataRow = dataTable.NewRow();

                                bool isGrantPolicy = userpolicy.IsGrantPolicy();
                                bool isDenyPolicy = userpolicy.IsDenyPolicy();

                                dataRow["WebAppGuid"] = webApp.Id;
                                dataRow["WebApplication"] = webApp.Name;
                                dataRow["DisplayName"] = userpolicy.DisplayName;
                                dataRow["IsSystemUser"] = userpolicy.IsSystemUser;
                                dataRow["UserName"] = userpolicy.UserName;
                                // The column is typed string, so the bound role names are joined
                                // into one comma-separated value.
                                dataRow["Roles"] = GetRoleNames(userpolicy.PolicyRoleBindings);
                                dataRow["IsGrantPolicy"] = userpolicy.IsGrantPolicy();
                                dataRow["IsDenyPolicy"] = userpolicy.IsDenyPolicy();
                                dataRow["IsDomainGroup"] = false;
                                dataTable.Rows.Add(dataRow);
                            }

                            // GetGroups returns an empty array when there are no groups, so this
                            // loop then adds no group rows.
                            if (domainGroups != null && domainGroups.Length > 0)
                            {
                                foreach (string domainGroup in domainGroups)
                                {
                                    SPPolicy userpolicyDomainGroup = webApp.Policies[domainGroup];

                                    if (userpolicyDomainGroup != null)
                                    {
                                        DataRow dataRow = dataTable.NewRow();

                                        bool isGrantPolicy = userpolicyDomainGroup.IsGrantPolicy();
                                        bool isDenyPolicy = userpolicyDomainGroup.IsDenyPolicy();

                                        dataRow["WebAppGuid"] = webApp.Id;
                                        dataRow["WebApplication"] = webApp.Name;
                                        dataRow["DisplayName"] = userpolicyDomainGroup.DisplayName;
                                        dataRow["IsSystemUser"] = userpolicyDomainGroup.IsSystemUser;
                                        dataRow["UserName"] = userpolicyDomainGroup.UserName;
                                        dataRow["Roles"] = GetRoleNames(userpolicyDomainGroup.PolicyRoleBindings);
                                        dataRow["IsGrantPolicy"] = userpolicyDomainGroup.IsGrantPolicy();
                                        dataRow["IsDenyPolicy"] = userpolicyDomainGroup.IsDenyPolicy();
                                        dataRow["IsDomainGroup"] = true;
                                        dataTable.Rows.Add(dataRow);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return dataTable;
        }

        #endregion Methods
    }
}
