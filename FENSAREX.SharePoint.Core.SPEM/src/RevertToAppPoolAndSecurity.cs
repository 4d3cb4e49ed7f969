using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml;
using System.Threading;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using FENSAREX.SharePoint.Core.SPEM.Security;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.Core.SPEM
{
    public class RevertToAppPool
    {
        [DllImport("advapi32.dll")]
        static extern bool RevertToSelf();

        WindowsIdentity currentUser; // Will Store the Current Identity
        bool reverted;

        public RevertToAppPool() // Constructor
        {
            // Captured before any reversion, so it is the identity restored by
            // ReturnToImpersonatingCurrentUser.
            currentUser = WindowsIdentity.GetCurrent();
        }

        public void UseAppPoolIdentity()
        {
            // The system account needs no reversion. In that case reverted stays false and
            // ReturnToImpersonatingCurrentUser does nothing.
            if (!WindowsIdentity.GetCurrent().IsSystem) // If this was Not Found to be already the System Account
            {
                // On success this thread runs as the process identity. A failed reversion throws
                // instead of carrying on under the impersonated user.
                if (RevertToSelf()) // If Reversion Succeeded then Set the reverted Flag to True
                {
                    reverted = true;
                }
                else // Else We Failed so Raise a Security Exception
                    throw new System.Security.SecurityException();
            }
        }

        public void ReturnToImpersonatingCurrentUser()
        {
            // Restores only when this instance did the reversion, so calling it without a
            // successful UseAppPoolIdentity does nothing.
            if (reverted) // We Only Do This if the Reversion Succeeded
                currentUser.Impersonate(); // Using the WindowsIdentity we Saved at the Constructor
            // Allows us to Impersonate the Current User Without Knowledge of the User's Name or Password

        }

        public static WindowsIdentity GetAppPoolIdentity()
        {
            // Quick Method Utilising C# Closures Detaches Using Delegates

            WindowsIdentity returnValue = null;
            // Both locals are written by the worker thread and read only after Join, which makes
            // those writes visible to this thread.
            Win32Exception revertToSelfException = null;

            // Create the new thread
            Thread newThread = new Thread(delegate()
            {
                if (RevertToSelf())
                    returnValue = WindowsIdentity.GetCurrent();
                else
                {
                    int errorCode = Marshal.GetLastWin32Error();
                    revertToSelfException = new Win32Exception(errorCode);
                }
            });

            // Start the thread
            newThread.Start();

            // Wait for thread to end
            newThread.Join();

            // If we had a Revert to Self Exception
            if (revertToSelfException != null)
                throw revertToSelfException;

            return returnValue;
        }
    }
}

namespace FENSAREX.SharePoint.Core.SPEM.Security
{
    /// <summary>
    /// Contains all the attributes required to construct the security
    /// configuration document
    /// </summary>
    public class SecurityConfig
    {

        /// <summary>
        /// Contains a List of registered domains for checking
        /// </summary>
        public List<SecurityDomain> Domains { get; set; }

        #region Construction

        /// <summary>
        /// Initializes the list of domains
        /// </summary>
        public SecurityConfig()
        {
            Domains = new List<SecurityDomain>(0);
        }

        #endregion Construction

        #region Functions

        /// <summary>
        /// Attempts to locate the passed attribute name and retrieve its value
        /// passed on the node provided
        /// Returns blank if error occured or attribute not found
        /// </summary>
        /// <param name="name">Attribute name to locate</param>
        /// <param name="xmlNode">Node to locate the attribute on</param>
        /// <returns>String value of attribute value or blank</returns>
        private string GetAttributeValue(string name, XmlNode xmlNode)
        {
            try
            {
                // A missing attribute or a null node throws inside the try, so both come back as
                // an empty string rather than null.
                return xmlNode.Attributes[name].Value;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Creates a XML attribute of the passed name and value with the correct
        /// parent XML document type
        /// </summary>
        /// <param name="name">Name of the attribute</param>
        /// <param name="value">The value for the attribute</param>
        /// <param name="xmlDoc">The parent document type this will exist under</param>
        /// <returns>XML document attribute instance</returns>
        private XmlAttribute CreateAttribute(string name, string value, XmlDocument xmlDoc)
        {
            XmlAttribute xmlAttribute = xmlDoc.CreateAttribute(name);
            xmlAttribute.Value = value;
            return xmlAttribute;
        }

        /// <summary>
        /// Locates a registered domain in the list using the given
        /// netbios name passed
        /// </summary>
        /// <param name="netBiosName">NetBios of Domain to Locate</param>
        /// <returns>Null or Domain located</returns>
        public SecurityDomain GetDomain(string netBiosName)
        {
            // Exact, case-sensitive match. With duplicate entries the first one added wins, and
            // null comes back when none match.
            foreach (SecurityDomain domain in Domains)
                if (domain.NetBiosName.Equals(netBiosName))
                    return domain;
            return null;
        }

        /// <summary>
        /// Locates a registered domain in the list using the given
        /// DNS name passed
        /// </summary>
        /// <param name="dnsName">DNS Name of Domain to Locate</param>
        /// <returns>Null or Domain located</returns>
        public SecurityDomain GetDomainByDnsName(string dnsName)
        {
            // Same rule as GetDomain, but DnsName is stored as given, so the case must match
            // exactly.
            foreach (SecurityDomain domain in Domains)
                if (domain.DnsName.Equals(dnsName))
                    return domain;
            return null;
        }

        /// <summary>
        /// Lets caller add a security domain to the list of domain information
        /// </summary>
        /// <param name="dnsName">Added DNS Name of the Domain</param>
        /// <param name="netBiosName">Added NetBios Name of the Domain</param>
        /// <param name="userName">Added User Name for Domain Access</param>
        /// <param name="password">Added User Password for Domain Access</param>
        public void AddDomain(string dnsName, string netBiosName, string userName, string password)
        {
            // There is no duplicate check. Adding the same domain twice gives two entries and two
            // Domain nodes in the XML.
            SecurityDomain secDomain = new SecurityDomain(dnsName, netBiosName, userName, password);
            Domains.Add(secDomain);
        }

        /// <summary>
        /// Joins all the available information cached in the class and generates a XML
        /// configuration document so that we can save it in the SPList instance for configuration
        /// </summary>
        /// <returns>
        /// Configuration Document
        /// </returns>
        public string GetXmlString()
        {
            // Create new XmlDocument
            XmlDocument xmlDocument = new XmlDocument();
            // Create a root element called Domains and we will append
            // nodes of domains to this node for saving
            XmlElement xmlDomainsNode = xmlDocument.CreateElement("Domains");
            // With no domains the result is just an empty Domains root element. Otherwise each
            // domain becomes one Domain child carrying the four attributes below.
            xmlDocument.AppendChild(xmlDomainsNode);

            // Iterate over our current input domains
            foreach (SecurityDomain securityDomain in Domains)
            {
                // Create a Domain element and append it to the Domains Element
                XmlElement xmlDomainNode = xmlDocument.CreateElement("Domain");
                xmlDomainsNode.AppendChild(xmlDomainNode);
                // Append all the available properties of the security domain to the
                // created domain node
                xmlDomainNode.Attributes.Append(CreateAttribute("DnsName", securityDomain.DnsName, xmlDocument));
                xmlDomainNode.Attributes.Append(CreateAttribute("NetBiosName", securityDomain.NetBiosName, xmlDocument));
                xmlDomainNode.Attributes.Append(CreateAttribute("UserName", securityDomain.UserName, xmlDocument));
                xmlDomainNode.Attributes.Append(CreateAttribute("Password", securityDomain.EncryptedPassword, xmlDocument));
            }

            // Return the current XML Structure as the outer XML configuration document
            return xmlDocument.OuterXml;
        }

        #endregion Functions 
    }
}

namespace FENSAREX.SharePoint.Core.SPEM.Security
{
    /// <summary>
    /// Constains the network information about a domain
    /// </summary>
    [Serializable()]
    public class SecurityDomain
    {

        /// <summary> 
        /// DomainName - Contains the DomainName
        /// </summary>
        public string DnsName
        {
            get { return propDnsName; }
            set { propDnsName = value; }
        }
        private string propDnsName = "";


        /// <summary>
        /// NetBiosName - Contains the Network NetBios Name
        /// </summary>
        public string NetBiosName
        {
            get { return propNetBiosName; }
            // NetBIOS names are always stored upper-cased, so GetDomain matches only upper-case
            // input: "CORP" is found, "corp" is not. A null value throws here.
            set { propNetBiosName = value.ToUpper(); }
        }
        private string propNetBiosName = "";


        /// <summary>
        /// UserName - Contains a UserName for Authentication
        /// Access to the Active Directory
        /// Should be in the format Domain\UserName
        /// </summary>
        public string UserName
        {
            get { return propUserName; }
            set { propUserName = value; }
        }
        private string propUserName = "";


        /// <summary>
        /// Password - Contains the password for the above 
        /// UserName
        /// If this value is blank then we assume the SharePoint
        /// Service Account
        /// </summary> 
        public string Password
        {
            get { return propPassword; }
            set { propPassword = value; }
        }
        private string propPassword = "";


        /// <summary>
        /// LdapPath - Contains the Resolved LDAP path to the Domain
        ///            to access Active Directory
        /// </summary>
        public string LdapPath
        {
            get { return propLdapPath; }
            set { propLdapPath = value; }
        }
        private string propLdapPath = "";


        /// <summary>
        /// EncryptedPassword - Returns the password encrypted for output,
        /// and stores the assigned value as the password
        /// </summary> 
        public string EncryptedPassword
        {
            // Getter and setter are not inverses: reading yields CryptoUtils output, while writing
            // stores the value unchanged as Password. An empty or null Password, or any encryption
            // failure, reads as an empty string, so a failure looks the same as no password.
            get
            {
                try
                {
                    if (Password.Length == 0)
                        return "";
                    else
                        return CryptoUtils.Encrypt(Password);
                }
                catch
                {
                    return "";
                }
            }
            set { Password = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityDomain" /> class.
        /// </summary>
        /// <param name="dnsName">Name of the DNS.</param>
        /// <param name="netBiosName">Name of the net bios.</param>
        public SecurityDomain(string dnsName, string netBiosName)
        {
            DnsName = dnsName;
            NetBiosName = netBiosName;
            Init();
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityDomain" /> class.
        /// </summary>
        /// <param name="dnsName">Name of the DNS.</param>
        /// <param name="netBiosName">Name of the net bios.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        public SecurityDomain(string dnsName, string netBiosName, string userName, string password)
        {
            DnsName = dnsName;
            NetBiosName = netBiosName;
            UserName = userName;
            Password = password;
            Init();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Init()
        {
            LdapPath = String.Format("LDAP://{0}", DnsName);
        }
    }
}
 
namespace FENSAREX.SharePoint.Core.SPEM.Security
{
    /// <summary>
    /// 
    /// SecurityGroup class which inherits from the SecurityMember class
    /// when accessing from Active Directory for User Searching
    /// 
    /// </summary>
    public class SecurityGroup : SecurityMember
    {
        /// <summary>
        /// GroupScope - Contains the Active Directory Group Scope
        /// </summary>
        public string GroupScope
        {
            get { return propGroupScope; }
            set { propGroupScope = value; }
        }
        private string propGroupScope = "";

        /// <summary>
        /// IsSecurityGroup - True | False | Null if this Active Directory Group
        /// is a Security Group
        /// </summary>
        public bool? IsSecurityGroup
        {
            get { return propIsSecurityGroup; }
            set { propIsSecurityGroup = value; }
        }
        private bool? propIsSecurityGroup = null;


        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityGroup" /> class.
        /// </summary>
        /// <param name="groupPrincipal">The group principal.</param>
        public SecurityGroup(GroupPrincipal groupPrincipal) : base(groupPrincipal)
        {
            // Reading the scope from the principal may fail. GroupScope then keeps its
            // empty-string default and construction continues.
            try
            {
                GroupScope = groupPrincipal.GroupScope.ToString();
            }
            catch { }
            IsSecurityGroup = groupPrincipal.IsSecurityGroup;
            // Set after the base constructor, so every SecurityGroup built from a principal
            // reports as found.
            IsFound = true;
        }

        /// <summary>
        /// http://support.microsoft.com/kb/818045
        /// </summary>
        /// <returns></returns>
        public string[] GetGroups()
        {
            // Each entry is the domain and account joined by a backslash: DomainName "CORP" and
            // SamAccountName "Sales" give "CORP\Sales". The output keeps the order of Groups, and
            // an empty Groups list gives an empty array, never null. GetDataTableWebAppPolicies
            // looks up policies by these names.
            string[] fullyQualifiedGroups = new string[Groups.Count];

            for (int ii = 0; ii < Groups.Count; ii++)
            {
                SecurityGroup securityGroup = Groups[ii];
                fullyQualifiedGroups[ii] = String.Format("{0}\\{1}", securityGroup.DomainName, securityGroup.SamAccountName);
            }

            return fullyQualifiedGroups;
        }

        /// <summary>
        /// Retrieves the users of this SecurityGroup cnverted into a sortable DataTable
        /// </summary>
        /// <param name="sortField">Field to sort by</param>
        /// <param name="sortOrder">Order to sort by</param>
        /// <returns></returns>
        public DataTable GetUsersDataTable(string sortField, string sortOrder)
        {
            // Any failure while building or sorting returns null rather than an empty table, so
            // callers must check for null.
            try
            {
                using (DataTable rawDataTable = new DataTable())
                {
                    rawDataTable.Columns.Add(new DataColumn("AccountIconUrl"));
                    rawDataTable.Columns.Add(new DataColumn("AccountType"));
                    rawDataTable.Columns.Add(new DataColumn("DomainName"));   // Contains the DomainName
                    rawDataTable.Columns.Add(new DataColumn("AccountName"));   // Contains the Account Name
                    rawDataTable.Columns.Add(new DataColumn("FirstName"));   // Contains the FirstName
                    rawDataTable.Columns.Add(new DataColumn("LastName"));   // Contains the LastName
                    rawDataTable.Columns.Add(new DataColumn("DisplayName"));   // Contains the DisplayName
                    rawDataTable.Columns.Add(new DataColumn("Name"));   // Contains the Name
                    rawDataTable.Columns.Add(new DataColumn("PrincipalName"));   // Contains the PrincipalName
                    rawDataTable.Columns.Add(new DataColumn("MembershipCount"));   // Contains the Group Memberships

                    foreach (SecurityUser user in Users)
                    {
                        DataRow dataRow = rawDataTable.NewRow();
                        dataRow["AccountIconUrl"] = "/_layouts/spem/assets/images/aduser.png";
                        dataRow["AccountType"] = "ADUser";
                        // Every row takes this group's DomainName, not a value read from the
                        // member user.
                        dataRow["DomainName"] = DomainName;
                        dataRow["AccountName"] = user.Login;
                        dataRow["FirstName"] = user.FirstName;
                        dataRow["LastName"] = user.LastName;
                        dataRow["DisplayName"] = user.DisplayName;
                        dataRow["Name"] = user.Name;
                        dataRow["PrincipalName"] = user.SamAccountName;
                        dataRow["MembershipCount"] = user.Groups.Count;
                        rawDataTable.Rows.Add(dataRow);
                    }

                    // sortField and sortOrder form the sort expression as given, so "LastName" and
                    // "DESC" give "LastName DESC". Every column here is string typed, so
                    // MembershipCount sorts as text: in ascending order 10 comes before 9. An
                    // unknown field name throws, and the method then returns null.
                    DataRow[] sortedRows = rawDataTable.Select("", String.Format("{0} {1}", sortField, sortOrder));
                    DataTable sortedDataTable = new DataTable();
                    sortedDataTable.Columns.Add(new DataColumn("AccountIconUrl"));
                    sortedDataTable.Columns.Add(new DataColumn("AccountType"));
                    sortedDataTable.Columns.Add(new DataColumn("DomainName"));
                    sortedDataTable.Columns.Add(new DataColumn("AccountName"));
                    sortedDataTable.Columns.Add(new DataColumn("FirstName"));
                    sortedDataTable.Columns.Add(new DataColumn("LastName"));
                    sortedDataTable.Columns.Add(new DataColumn("DisplayName"));
                    sortedDataTable.Columns.Add(new DataColumn("Name"));
                    sortedDataTable.Columns.Add(new DataColumn("PrincipalName"));
                    sortedDataTable.Columns.Add(new DataColumn("MembershipCount"));

                    // Rows from Select still belong to rawDataTable, which the using block
                    // disposes, and a row cannot be added to a second table. So each value is
                    // copied into a fresh row of sortedDataTable.
                    for (int ii = 0; ii < (sortedRows as DataRow[]).GetLength(0); ii++)
                    {
                        DataRow dataRow = sortedDataTable.NewRow();
                        dataRow["AccountIconUrl"] = sortedRows[ii]["AccountIconUrl"];
                        dataRow["AccountType"] = sortedRows[ii]["AccountType"];
                        dataRow["DomainName"] = sortedRows[ii]["DomainName"];
                        dataRow["AccountName"] = sortedRows[ii]["AccountName"];
                        dataRow["FirstName"] = sortedRows[ii]["FirstName"];
                        dataRow["LastName"] = sortedRows[ii]["LastName"];
                        dataRow["DisplayName"] = sortedRows[ii]["DisplayName"];
                        dataRow["Name"] = sortedRows[ii]["Name"];
                        dataRow["PrincipalName"] = sortedRows[ii]["PrincipalName"];
                        dataRow["MembershipCount"] = sortedRows[ii]["MembershipCount"];
                        sortedDataTable.Rows.Add(dataRow);
                    }
                    return sortedDataTable;
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Determines if a named Active Directory Group is 
        /// found within the Users member groups
        /// accountName is not case sensitive
        /// </summary>
        /// <param name="accountName">Filter by this Active Directory Group
        /// Just the Group NetBiosName \ Account Name snippet
        /// Example: Department People</param>
        /// <returns></returns>
        public bool HasGroup(string accountName)
        {
            // Whole-name, case-insensitive match against Login: "department people" matches
            // "Department People", but "Department" does not. A null accountName throws.
            string lowerSearchGroup = accountName.ToLower();
            foreach (SecurityGroup securityGroup in Groups)
            {
                string lowerMemberGroup = securityGroup.Login.ToLower();
                if (lowerMemberGroup.Equals(lowerSearchGroup))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Determines if a named Active Directory Account is 
        /// found within the Groups member users
        /// accountName is not case sensitive
        /// </summary>
        /// <param name="accountName">Filter by this Active Directory Account Name
        /// (SamAccountName)</param>
        /// <returns></returns>
        public bool HasUser(string accountName)
        {
            // Same matching as HasGroup, applied to each member user's Login.
            string lowerSearchUser = accountName.ToLower();
            foreach (SecurityUser securityUser in Users)
            {
                string lowerMemberUser = securityUser.Login.ToLower();
                if (lowerMemberUser.Equals(lowerSearchUser))
                    return true;
            }
            return false;
        }

        public override DataTable GetDataTableWebAppPolicies(List<Guid> listWebApps)
        {
            // The table is always returned, with no rows when nothing matches, and is never null.
            DataTable dtResult = new DataTable();
            dtResult.Columns.Add("WebAppGuid", typeof(Guid));
            dtResult.Columns.Add("WebApplication", typeof(string));
            dtResult.Columns.Add("DisplayName", typeof(string));
            dtResult.Columns.Add("IsSystemUser", typeof(bool));
            dtResult.Columns.Add("UserName", typeof(string));
            dtResult.Columns.Add("Roles", typeof(string));
            dtResult.Columns.Add("IsGrantPolicy", typeof(bool));
            dtResult.Columns.Add("IsDenyPolicy", typeof(bool));
            dtResult.Columns.Add("IsDomainGroup", typeof(bool));

            string[] strGroups = GetGroups();

            SPFarm farm = SPFarm.Local;
            foreach (SPService srv in farm.Services)
            {
                // Only web services hold web applications; all other farm services are skipped.
                if (srv is SPWebService)
                {
                    SPWebService wSrv = (SPWebService)srv;
                    foreach (SPWebApplication webApp in wSrv.WebApplications)
                    {
                        // Web applications whose Id is not in listWebApps are skipped. A null list
                        // throws at the first web application.
                        if (listWebApps.Contains(webApp.Id))
                        {
                            // This group's own policy, keyed by Login, is marked IsDomainGroup
                            // false. One further row, marked true, follows for each group in
                            // Groups that has its own policy, so one web application can
                            // contribute several rows.
                            SPPolicy webAppPolicy = webApp.Policies[this.Login];
                            if (webAppPolicy != null)
                            {
                                DataRow _dr = dtResult.NewRow();

                                bool isGrant = webAppPolicy.IsGrantPolicy();
                                bool isDeny = webAppPolicy.IsDenyPolicy();

                                _dr["WebAppGuid"] = webApp.Id;
                                _dr["WebApplication"] = webApp.Name;
                                _dr["DisplayName"] = webAppPolicy.DisplayName;
                                _dr["IsSystemUser"] = webAppPolicy.IsSystemUser;
                                _dr["UserName"] = webAppPolicy.UserName;
                                _dr["Roles"] = GetRoleNames(webAppPolicy.PolicyRoleBindings);
                                _dr["IsGrantPolicy"] = webAppPolicy.IsGrantPolicy();
                                _dr["IsDenyPolicy"] = webAppPolicy.IsDenyPolicy();
                                _dr["IsDomainGroup"] = false;
                                dtResult.Rows.Add(_dr);
                            }

                            if (strGroups != null && strGroups.Length > 0)
                            {
                                foreach (string group in strGroups)
                                {
                                    // A group with no policy in this web application adds no row.
                                    SPPolicy webAppPolicyGroup = webApp.Policies[group];
                                    if (webAppPolicyGroup != null)
                                    {
                                        DataRow _dr = dtResult.NewRow();

                                        bool isGrant = webAppPolicyGroup.IsGrantPolicy();
                                        bool isDeny = webAppPolicyGroup.IsDenyPolicy();

                                        _dr["WebAppGuid"] = webApp.Id;
                                        _dr["WebApplication"] = webApp.Name;
                                        _dr["DisplayName"] = webAppPolicyGroup.DisplayName;
                                        _dr["IsSystemUser"] = webAppPolicyGroup.IsSystemUser;
                                        _dr["UserName"] = webAppPolicyGroup.UserName;
                                        _dr["Roles"] = GetRoleNames(webAppPolicyGroup.PolicyRoleBindings);
                                        _dr["IsGrantPolicy"] = webAppPolicyGroup.IsGrantPolicy();
                                        _dr["IsDenyPolicy"] = webAppPolicyGroup.IsDenyPolicy();
                                        _dr["IsDomainGroup"] = true;
                                        dtResult.Rows.Add(_dr);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return dtResult;
        }
    }
}
