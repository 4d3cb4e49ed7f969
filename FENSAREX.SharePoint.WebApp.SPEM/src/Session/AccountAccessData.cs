/*
 * Collects the sites and permissions one account can reach, then turns that data into an XML
 * export. The object is kept as serializable session data. Process branches on AccountType. For a
 * directory member it resolves the account through SecurityManager, then loads the account's
 * SharePoint group assignments and direct assignments. For a SharePoint group it loads the group's
 * members and its site permissions. Each loaded table gets icon URLs and type labels written into
 * its rows, and GetXmlData later reads the same five tables, so Process has to run before
 * GetXmlData for the export to contain rows.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Xml;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Security;

namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
    /// <summary>
    /// Marked serializable so the whole object can be stored in a session store that serializes its
    /// contents, including the five DataTable results and the two selected GUIDs. Any field added
    /// here must also be serializable, or storing the object in such a store fails.
    /// </summary>
    [Serializable()]
    public class AccountAccessData : BaseSessionData
    {
        #region Constructor Routines

        /// <summary>
        /// Constructor Method
        /// </summary>
        protected internal AccountAccessData()
        {
            // NOTE: No specific initialization for this class
        }

        #endregion

        #region Local Private Class Members

        /// <summary>
        /// The string fields start as empty strings rather than null. The Equals calls on
        /// AccountType in Process and GetXmlData, and the Split on AccountName, therefore do not
        /// throw unless a caller assigns null through a property.
        /// </summary>
        private string propAccountName = "";
        private string propAccountSecurityType = "";
        private string propAccountType = "";
        private string propLookupType = "";
        /// <summary>
        /// Each result table starts empty rather than null, so the XML builders can iterate Rows
        /// before Process has run and write only empty container elements. Process replaces only
        /// the tables for the branch it takes; the other tables keep whatever they held before,
        /// which is an empty table on a fresh object.
        /// </summary>
        private DataTable propDataTableAccountSecurityMembers = new DataTable("SPEMDataTable");
        private DataTable propDataTableAccountSPGroupPermissions = new DataTable("SPEMDataTable");
        private DataTable propDataTableAccountDirectPermissions = new DataTable("SPEMDataTable");
        private DataTable propDataTableSPGroupMembers = new DataTable("SPEMDataTable");
        private DataTable propDataTableSPGroupPermissions = new DataTable("SPEMDataTable");
        /// <summary>
        /// Both GUIDs start as Guid.Empty. They are read and written only through the matching
        /// properties, and no method in this class assigns them.
        /// </summary>
        private Guid propSelectedSiteGuid = Guid.Empty;
        private Guid propSelectedWebGuid = Guid.Empty;

        #endregion

        #region Properties

        /// <summary>
        /// These are auto-properties without the backing fields above, so they start as null rather
        /// than as empty strings.
        /// </summary>
        protected internal string ReportName { get; set; }
        protected internal string ReportTitle { get; set; }

        public string AccountName { get { return propAccountName; } set { propAccountName = value; } }
        public string AccountSecurityType { get { return propAccountSecurityType; } set { propAccountSecurityType = value; } }
        public string AccountType { get { return propAccountType; } set { propAccountType = value; } }
        public string LookupType { get { return propLookupType; } set { propLookupType = value; } }

        /// <summary>
        /// Each setter replaces the whole table reference. Process stores the tables returned by
        /// DatabaseManager through these properties. Only AddXmlSecurityMembersNode checks its
        /// table for null; the other XML builders expect their table to be present.
        /// </summary>
        public DataTable DataTableAccountSecurityMembers { get { return propDataTableAccountSecurityMembers; } set { propDataTableAccountSecurityMembers = value; } }
        public DataTable DataTableAccountSPGroupPermissions { get { return propDataTableAccountSPGroupPermissions; } set { propDataTableAccountSPGroupPermissions = value; } }
        public DataTable DataTableAccountDirectPermissions { get { return propDataTableAccountDirectPermissions; } set { propDataTableAccountDirectPermissions = value; } }
        public DataTable DataTableSPGroupMembers { get { return propDataTableSPGroupMembers; } set { propDataTableSPGroupMembers = value; } }
        public DataTable DataTableSPGroupPermissions { get { return propDataTableSPGroupPermissions; } set { propDataTableSPGroupPermissions = value; } }

        public Guid SelectedSiteGuid { get { return propSelectedSiteGuid; } set { propSelectedSiteGuid = value; } }
        public Guid SelectedWebGuid { get { return propSelectedWebGuid; } set { propSelectedWebGuid = value; } }

        #endregion

        #region Local Class Routines

        /// <summary>
        /// Processes data collection for report/export output
        /// </summary>
        /// <param name="userFeature">UserFeature object of current User/Feature context</param>
        /// <param name="securityManager">SecurityManager object of current context</param>
        /// <param name="appManager">ApplicationManager object of current context</param>
        protected internal void Process(UserFeature userFeature, SecurityManager securityManager, ApplicationManager appManager)
        {
            // The two timestamps bracket the whole run. If either branch throws, neither Completed
            // nor ProcessTimeEnd is updated for this run.
            ProcessTimeStart = DateTime.Now;

            // ProcessOptions is passed to every DatabaseManager query in both branches, so its
            // GUID lists must be built before either branch starts.
            ProcessOptions.CreateGuidLists(userFeature, appManager);

            // This is an exact comparison against the two Common constants. An AccountType that
            // matches neither runs no branch, yet Completed is still set below.
            if (AccountType.Equals(Common.ADMember))
            {
                ProcessSecurityAccountSitesData(userFeature, securityManager, appManager);
            }
            else if (AccountType.Equals(Common.SPGroup))
            {
                ProcessSharePointGroupSitesData(userFeature, securityManager, appManager);
            }

            // Set after whichever branch ran has returned. It records that processing finished,
            // not that any rows were found.
            Completed = true;

            ProcessTimeEnd = DateTime.Now;
        }

        /// <summary>
        /// Collects security account data for site assignments
        /// </summary>
        private void ProcessSecurityAccountSitesData(UserFeature userFeature, SecurityManager securityManager, ApplicationManager appManager)
        {
            // Get security account object
            SecurityMember securityMember = securityManager.GetMember(AccountName, true);

            // Check to see if account is found
            if (securityMember ==  null)
            {
                // If lookup for an external account of Windows, there will be no object returned from GetMember()
                // so create the base object for referencing here
                string[] nameParts = AccountName.Split('\\');
                string securityDomainName = nameParts[0];
                string securityAccountName = nameParts[1];

                // The object built here is a plain SecurityMember, neither a SecurityUser nor a
                // SecurityGroup, so it falls through to the final else below. IsFound false marks
                // it as not resolved by GetMember, yet it is still passed to both database queries
                // as the account to look up.
                securityMember = new SecurityMember();
                securityMember.DomainName = securityDomainName;
                securityMember.SamAccountName = securityAccountName;
                securityMember.Login = AccountName;
                securityMember.IsFound = false;
            }
            
            // Determine if account is a user or a group and process
            if (securityMember is SecurityUser)
            {
                // AccountSecurityType is assigned only in the user and group branches. In the
                // third case it keeps its earlier value, which is an empty string on a fresh
                // object.
                AccountSecurityType = Common.ADUser;

                // The member table is built from the user's groups, sorted ascending by
                // AccountName. The group branch below does the same from the group's users, so the
                // XML reads the same column names in both cases.
                SecurityUser securityUser = (SecurityUser)securityMember;

                // Get the group/role settings this user is a member of
                DataTableAccountSecurityMembers = securityUser.GetGroupsDataTable("AccountName", "ASC");
            }
            else if (securityMember is SecurityGroup)
            {
                AccountSecurityType = Common.ADGroup;

                SecurityGroup securityGroup = (SecurityGroup)securityMember;

                // Get the member count and group/role settings this group has
                DataTableAccountSecurityMembers = securityGroup.GetUsersDataTable("AccountName", "ASC");
            }
            else
            {
                // Null here, rather than an empty table, marks an account that is neither a user
                // nor a group, including one that GetMember did not find.
                // AddXmlSecurityMembersNode checks for this and then writes an empty
                // SecurityMembers element.
                DataTableAccountSecurityMembers = null;
            }

            // Get all the assigned SharePoint group assignments
            DataTableAccountSPGroupPermissions = appManager.DatabaseManager.GetFarmAccountSharePointGroupsAccess(securityMember, ProcessOptions);
            // Rows are changed in place while the loop enumerates them. Only column values change,
            // not the row collection, so the foreach stays valid. The WebImageUrl, UserImageUrl
            // and UserTypeName columns must already exist in the returned table, because assigning
            // through the DataRow indexer to an unknown column name throws.
            foreach (DataRow dataRow in DataTableAccountSPGroupPermissions.Rows)
            {
                Guid webGuid = dataRow.GetGuidValue("WebGuid");
                Guid webSecurityGuid = dataRow.GetGuidValue("WebSecurityGuid");
                int webTemplateID = dataRow.GetIntValue("WebTemplateID");
                int webConfigID = dataRow.GetIntValue("WebConfigID");
                // false is passed as the fallback, so only a flag that reads true switches the row
                // to the group icon and label. Every other row is labelled as a directory user.
                bool userIsWebDomainGroup = dataRow.GetBoolValue("UserIsDomainGroup", false);

                // GetSiteIcon receives the row's template and configuration IDs plus both web
                // GUIDs. The resulting URL is stored in the row so the XML builders can copy
                // WebImageUrl without calling ApplicationManager again.
                dataRow["WebImageUrl"] = appManager.GetSiteIcon(webTemplateID, webConfigID, webGuid, webSecurityGuid);

                if (userIsWebDomainGroup)
                {
                    // These two values are what AddXmlSecuritySharePointGroupsNode later writes
                    // out as the UserImageUrl and UserTypeName attributes.
                    dataRow["UserImageUrl"] = "/_layouts/spem/assets/images/adgroup.png";
                    dataRow["UserTypeName"] = "Active Directory Group";
                }
                else
                {
                    dataRow["UserImageUrl"] = "/_layouts/spem/assets/images/aduser.png";
                    dataRow["UserTypeName"] = "Active Directory User";
                }
            }

            // Get all the assigned Web Application Policy, Site Collection User and Web direct assignments
            DataTableAccountDirectPermissions = appManager.DatabaseManager.GetFarmAccountDirectAccess(securityMember, ProcessOptions);
            // Applies the same decoration as the loop above to the direct assignment rows. Its
            // output feeds AddXmlSecurityPermissionsNode.
            foreach (DataRow dataRow in DataTableAccountDirectPermissions.Rows)
            {
                Guid webGuid = dataRow.GetGuidValue("WebGuid");
                Guid webSecurityGuid = dataRow.GetGuidValue("WebSecurityGuid");
                int webTemplateID = dataRow.GetIntValue("WebTemplateID");
                int webConfigID = dataRow.GetIntValue("WebConfigID");
                bool userIsWebDomainGroup = dataRow.GetBoolValue("UserIsDomainGroup", false);

                dataRow["WebImageUrl"] = appManager.GetSiteIcon(webTemplateID, webConfigID, webGuid, webSecurityGuid);

                if (userIsWebDomainGroup)
                {
                    dataRow["UserImageUrl"] = "/_layouts/spem/assets/images/adgroup.png";
                    dataRow["UserTypeName"] = "Active Directory Group";
                }
                else
                {
                    dataRow["UserImageUrl"] = "/_layouts/spem/assets/images/aduser.png";
                    dataRow["UserTypeName"] = "Active Directory User";
                }
            }
        }

        /// <summary>
        /// Collects Windows SharePoint Group data for site assignments
        /// </summary>
        private void ProcessSharePointGroupSitesData(UserFeature userFeature, SecurityManager securityManager, ApplicationManager appManager)
        {
            // Get the Windows SharePoint Group membership data
            DataTableSPGroupMembers = appManager.DatabaseManager.GetFarmSharePointGroupMembers(AccountName, ProcessOptions);
            // Unlike the directory branch, the group name in AccountName goes straight to the
            // database queries without a SecurityManager lookup. Member rows then get the same web
            // icon and user icon and label as the directory tables, and
            // AddXmlSharePointGroupMembersNode reads them back.
            foreach (DataRow dataRow in DataTableSPGroupMembers.Rows)
            {
                Guid webGuid = dataRow.GetGuidValue("WebGuid");
                Guid webSecurityGuid = dataRow.GetGuidValue("WebSecurityGuid");
                int webTemplateID = dataRow.GetIntValue("WebTemplateID");
                int webConfigID = dataRow.GetIntValue("WebConfigID");
                bool userIsWebDomainGroup = dataRow.GetBoolValue("UserIsDomainGroup", false);

                dataRow["WebImageUrl"] = appManager.GetSiteIcon(webTemplateID, webConfigID, webGuid, webSecurityGuid);

                if (userIsWebDomainGroup)
                {
                    dataRow["UserImageUrl"] = "/_layouts/spem/assets/images/adgroup.png";
                    dataRow["UserTypeName"] = "Active Directory Group";
                }
                else
                {
                    dataRow["UserImageUrl"] = "/_layouts/spem/assets/images/aduser.png";
                    dataRow["UserTypeName"] = "Active Directory User";
                }
            }

            // Get all the assigned SharePoint group assignments
            DataTableSPGroupPermissions = appManager.DatabaseManager.GetFarmSharePointGroupSiteAccess(AccountName, ProcessOptions);
            // Permission rows receive only WebImageUrl. No user columns are written here, and the
            // matching XML builder emits role and group attributes rather than user ones.
            foreach (DataRow dataRow in DataTableSPGroupPermissions.Rows)
            {
                Guid webGuid = dataRow.GetGuidValue("WebGuid");
                Guid webSecurityGuid = dataRow.GetGuidValue("WebSecurityGuid");
                int webTemplateID = dataRow.GetIntValue("WebTemplateID");
                int webConfigID = dataRow.GetIntValue("WebConfigID");

                dataRow["WebImageUrl"] = appManager.GetSiteIcon(webTemplateID, webConfigID, webGuid, webSecurityGuid);
            }
        }

        /// <summary>
        /// Adds all the security members xml nodes
        /// </summary>
        /// <param name="xmlParent">Variable containing the parent XmlElement</param>
        private void AddXmlSecurityMembersNode(XmlElement xmlParent)
        {
            // Each builder creates its elements through xmlParent.OwnerDocument, because an
            // element must be created by the same XmlDocument it is appended to. The container is
            // appended before any rows are read, so it is present even when there are no rows.
            XmlElement xmlNode = xmlParent.OwnerDocument.CreateElement("SecurityMembers");
            xmlParent.AppendChild(xmlNode);

            // This is the only table that can be set to null by ProcessSecurityAccountSitesData.
            // In that case the loop is skipped and the SecurityMembers element stays empty.
            if (DataTableAccountSecurityMembers != null)
            {
                foreach (DataRow dataRow in DataTableAccountSecurityMembers.Rows)
                {
                    // Create the user/group node for this element
                    XmlElement xmlSubNode = xmlParent.OwnerDocument.CreateElement("SecurityMember");
                    xmlNode.AppendChild(xmlSubNode);

                    // The attribute names differ from the column names read: AccountIconUrl
                    // becomes ImageUrl, AccountName becomes Login, DisplayName becomes Name, and
                    // MembershipCount becomes Members. All six values are read as strings.
                    xmlSubNode.AppendAttribute("ImageUrl", dataRow.GetStringValue("AccountIconUrl"));
                    xmlSubNode.AppendAttribute("Type", dataRow.GetStringValue("AccountType"));
                    xmlSubNode.AppendAttribute("Domain", dataRow.GetStringValue("DomainName"));
                    xmlSubNode.AppendAttribute("Login", dataRow.GetStringValue("AccountName"));
                    xmlSubNode.AppendAttribute("Name", dataRow.GetStringValue("DisplayName"));
                    xmlSubNode.AppendAttribute("Members", dataRow.GetStringValue("MembershipCount"));
                }
            }
        }

        /// <summary>
        /// Adds all the Sharepoint groups xml nodes
        /// </summary>
        /// <param name="xmlParent">Variable containing the parent XmlElement</param>
        private void AddXmlSecuritySharePointGroupsNode(XmlElement xmlParent)
        {
            XmlElement xmlNode = xmlParent.OwnerDocument.CreateElement("SecuritySharePointGroups");
            xmlParent.AppendChild(xmlNode);

            // This table is replaced only inside ProcessSecurityAccountSitesData. After a
            // SharePoint group run it keeps its earlier contents, which is an empty table on a
            // fresh object, so this element then has no children.
            foreach (DataRow dataRow in DataTableAccountSPGroupPermissions.Rows)
            {
                // Create the group node for this element
                XmlElement xmlSubNode = xmlParent.OwnerDocument.CreateElement("SecuritySharePointGroup");
                xmlNode.AppendChild(xmlSubNode);

                // Attributes reuse the row's column names. Each value is read through the typed
                // getter that matches the column's kind, such as Guid, string, int, long or bool.
                xmlSubNode.AppendAttribute("WebAppGuid", dataRow.GetGuidValue("WebAppGuid"));
                xmlSubNode.AppendAttribute("WebAppUrl", dataRow.GetStringValue("WebAppUrl"));
                xmlSubNode.AppendAttribute("SiteGuid", dataRow.GetGuidValue("SiteGuid"));
                xmlSubNode.AppendAttribute("WebGuid", dataRow.GetGuidValue("WebGuid"));
                xmlSubNode.AppendAttribute("WebTitle", dataRow.GetStringValue("WebTitle"));
                xmlSubNode.AppendAttribute("WebUrl", dataRow.GetStringValue("WebUrl"));
                // WebImageUrl is the value written into the row by
                // ProcessSecurityAccountSitesData, not one taken as loaded from the database.
                xmlSubNode.AppendAttribute("WebImageUrl", dataRow.GetStringValue("WebImageUrl"));
                xmlSubNode.AppendAttribute("WebSecurityGuid", dataRow.GetGuidValue("WebSecurityGuid"));
                xmlSubNode.AppendAttribute("WebScopeGuid", dataRow.GetGuidValue("WebScopeGuid"));
                xmlSubNode.AppendAttribute("WebTemplateID", dataRow.GetIntValue("WebTemplateID"));
                xmlSubNode.AppendAttribute("WebConfigID", dataRow.GetIntValue("WebConfigID"));

                xmlSubNode.AppendAttribute("RoleID", dataRow.GetIntValue("RoleID"));
                xmlSubNode.AppendAttribute("RoleTitle", dataRow.GetStringValue("RoleTitle"));
                xmlSubNode.AppendAttribute("RoleImageUrl", dataRow.GetStringValue("RoleImageUrl"));
                // The two permission values are read as 64-bit long. A value above 2,147,483,647,
                // which would not fit in an int, is still carried through.
                xmlSubNode.AppendAttribute("RolePermissions", dataRow.GetLongValue("RolePermissions"));
                xmlSubNode.AppendAttribute("RolePermissionsDeny", dataRow.GetLongValue("RolePermissionsDeny"));

                xmlSubNode.AppendAttribute("GroupID", dataRow.GetIntValue("GroupID"));
                xmlSubNode.AppendAttribute("GroupTitle", dataRow.GetStringValue("GroupTitle"));
                xmlSubNode.AppendAttribute("GroupImageUrl", dataRow.GetStringValue("GroupImageUrl"));

                xmlSubNode.AppendAttribute("UserID", dataRow.GetIntValue("UserID"));
                // UserImageUrl and UserTypeName come from the row decoration in
                // ProcessSecurityAccountSitesData and follow the UserIsDomainGroup flag written
                // just below.
                xmlSubNode.AppendAttribute("UserImageUrl", dataRow.GetStringValue("UserImageUrl"));
                xmlSubNode.AppendAttribute("UserLogin", dataRow.GetStringValue("UserLogin"));
                xmlSubNode.AppendAttribute("UserTitle", dataRow.GetStringValue("UserTitle"));
                xmlSubNode.AppendAttribute("UserEmail", dataRow.GetStringValue("UserEmail"));
                xmlSubNode.AppendAttribute("UserTypeName", dataRow.GetStringValue("UserTypeName"));
                xmlSubNode.AppendAttribute("UserIsDomainGroup", dataRow.GetBoolValue("UserIsDomainGroup"));
                xmlSubNode.AppendAttribute("UserIsSiteAdmin", dataRow.GetBoolValue("UserIsSiteAdmin"));
                xmlSubNode.AppendAttribute("UserIsActive", dataRow.GetBoolValue("UserIsActive"));
            }
        }

        /// <summary>
        /// Adds all the permissions direct xml nodes
        /// </summary>
        /// <param name="xmlParent">Variable containing the parent XmlElement</param>
        private void AddXmlSecurityPermissionsNode(XmlElement xmlParent)
        {
            XmlElement xmlNode = xmlParent.OwnerDocument.CreateElement("SecurityPermissions");
            xmlParent.AppendChild(xmlNode);

            // Writes the same attribute set as the SharePoint group assignments node, read from
            // the direct assignments table that ProcessSecurityAccountSitesData filled and
            // decorated.
            foreach (DataRow dataRow in DataTableAccountDirectPermissions.Rows)
            {
                // Create the group node for this element
                XmlElement xmlSubNode = xmlParent.OwnerDocument.CreateElement("SecurityPermission");
                xmlNode.AppendChild(xmlSubNode);

                xmlSubNode.AppendAttribute("WebAppGuid", dataRow.GetGuidValue("WebAppGuid"));
                xmlSubNode.AppendAttribute("WebAppUrl", dataRow.GetStringValue("WebAppUrl"));
                xmlSubNode.AppendAttribute("SiteGuid", dataRow.GetGuidValue("SiteGuid"));
                xmlSubNode.AppendAttribute("WebGuid", dataRow.GetGuidValue("WebGuid"));
                xmlSubNode.AppendAttribute("WebTitle", dataRow.GetStringValue("WebTitle"));
                xmlSubNode.AppendAttribute("WebUrl", dataRow.GetStringValue("WebUrl"));
                xmlSubNode.AppendAttribute("WebImageUrl", dataRow.GetStringValue("WebImageUrl"));
                xmlSubNode.AppendAttribute("WebSecurityGuid", dataRow.GetGuidValue("WebSecurityGuid"));
                xmlSubNode.AppendAttribute("WebScopeGuid", dataRow.GetGuidValue("WebScopeGuid"));
                xmlSubNode.AppendAttribute("WebTemplateID", dataRow.GetIntValue("WebTemplateID"));
                xmlSubNode.AppendAttribute("WebConfigID", dataRow.GetIntValue("WebConfigID"));

                xmlSubNode.AppendAttribute("RoleID", dataRow.GetIntValue("RoleID"));
                xmlSubNode.AppendAttribute("RoleTitle", dataRow.GetStringValue("RoleTitle"));
                xmlSubNode.AppendAttribute("RoleImageUrl", dataRow.GetStringValue("RoleImageUrl"));
                xmlSubNode.AppendAttribute("RolePermissions", dataRow.GetLongValue("RolePermissions"));
                xmlSubNode.AppendAttribute("RolePermissionsDeny", dataRow.GetLongValue("RolePermissionsDeny"));

                xmlSubNode.AppendAttribute("GroupID", dataRow.GetIntValue("GroupID"));
                xmlSubNode.AppendAttribute("GroupTitle", dataRow.GetStringValue("GroupTitle"));
                xmlSubNode.AppendAttribute("GroupImageUrl", dataRow.GetStringValue("GroupImageUrl"));

                xmlSubNode.AppendAttribute("UserID", dataRow.GetIntValue("UserID"));
                xmlSubNode.AppendAttribute("UserImageUrl", dataRow.GetStringValue("UserImageUrl"));
                xmlSubNode.AppendAttribute("UserLogin", dataRow.GetStringValue("UserLogin"));
                xmlSubNode.AppendAttribute("UserTitle", dataRow.GetStringValue("UserTitle"));
                xmlSubNode.AppendAttribute("UserEmail", dataRow.GetStringValue("UserEmail"));
                xmlSubNode.AppendAttribute("UserTypeName", dataRow.GetStringValue("UserTypeName"));
                xmlSubNode.AppendAttribute("UserIsDomainGroup", dataRow.GetBoolValue("UserIsDomainGroup"));
                xmlSubNode.AppendAttribute("UserIsSiteAdmin", dataRow.GetBoolValue("UserIsSiteAdmin"));
                xmlSubNode.AppendAttribute("UserIsActive", dataRow.GetBoolValue("UserIsActive"));
            }
        }

        /// <summary>
        /// Adds all the Windows SharePoint Group xml membership nodes
        /// </summary>
        /// <param name="xmlParent">Variable containing the parent XmlElement</param>
        private void AddXmlSharePointGroupMembersNode(XmlElement xmlParent)
        {
            XmlElement xmlNode = xmlParent.OwnerDocument.CreateElement("SharePointGroupMembers");
            xmlParent.AppendChild(xmlNode);

            // This table is filled only by ProcessSharePointGroupSitesData. Its rows carry no role
            // or permission attributes and no UserIsActive, unlike the two directory-member
            // sections.
            foreach (DataRow dataRow in DataTableSPGroupMembers.Rows)
            {
                // Create the user/group membership node for this element
                XmlElement xmlSubNode = xmlParent.OwnerDocument.CreateElement("SharePointGroupMember");
                xmlNode.AppendChild(xmlSubNode);

                xmlSubNode.AppendAttribute("WebAppGuid", dataRow.GetGuidValue("WebAppGuid"));
                xmlSubNode.AppendAttribute("WebAppUrl", dataRow.GetStringValue("WebAppUrl"));
                xmlSubNode.AppendAttribute("SiteGuid", dataRow.GetGuidValue("SiteGuid"));
                xmlSubNode.AppendAttribute("WebGuid", dataRow.GetGuidValue("WebGuid"));
                xmlSubNode.AppendAttribute("WebTitle", dataRow.GetStringValue("WebTitle"));
                xmlSubNode.AppendAttribute("WebUrl", dataRow.GetStringValue("WebUrl"));
                xmlSubNode.AppendAttribute("WebImageUrl", dataRow.GetStringValue("WebImageUrl"));
                xmlSubNode.AppendAttribute("WebSecurityGuid", dataRow.GetGuidValue("WebSecurityGuid"));
                xmlSubNode.AppendAttribute("WebScopeGuid", dataRow.GetGuidValue("WebScopeGuid"));
                xmlSubNode.AppendAttribute("WebTemplateID", dataRow.GetIntValue("WebTemplateID"));
                xmlSubNode.AppendAttribute("WebConfigID", dataRow.GetIntValue("WebConfigID"));
                
                xmlSubNode.AppendAttribute("GroupID", dataRow.GetIntValue("GroupID"));
                xmlSubNode.AppendAttribute("GroupTitle", dataRow.GetStringValue("GroupTitle"));
                xmlSubNode.AppendAttribute("GroupImageUrl", dataRow.GetStringValue("GroupImageUrl"));
                
                xmlSubNode.AppendAttribute("UserID", dataRow.GetIntValue("UserID"));
                xmlSubNode.AppendAttribute("UserImageUrl", dataRow.GetStringValue("UserImageUrl"));
                xmlSubNode.AppendAttribute("UserLogin", dataRow.GetStringValue("UserLogin"));
                xmlSubNode.AppendAttribute("UserTitle", dataRow.GetStringValue("UserTitle"));
                xmlSubNode.AppendAttribute("UserEmail", dataRow.GetStringValue("UserEmail"));
                // UserTypeName and UserImageUrl here are the labels set in
                // ProcessSharePointGroupSitesData from each member row's UserIsDomainGroup flag.
                xmlSubNode.AppendAttribute("UserTypeName", dataRow.GetStringValue("UserTypeName"));
                xmlSubNode.AppendAttribute("UserIsDomainGroup", dataRow.GetBoolValue("UserIsDomainGroup"));
                xmlSubNode.AppendAttribute("UserIsSiteAdmin", dataRow.GetBoolValue("UserIsSiteAdmin"));
            }
        }

        /// <summary>
        /// Adds all the Windows SharePoint Group xml permissions nodes
        /// </summary>
        /// <param name="xmlParent">Variable containing the parent XmlElement</param>
        private void AddXmlSharePointGroupPermissionsNode(XmlElement xmlParent)
        {
            XmlElement xmlNode = xmlParent.OwnerDocument.CreateElement("SharePointGroupPermissions");
            xmlParent.AppendChild(xmlNode);

            // Permission rows add RootWebGuid and RootWebTitle and leave out all user attributes.
            // For this table, ProcessSharePointGroupSitesData wrote only WebImageUrl.
            foreach (DataRow dataRow in DataTableSPGroupPermissions.Rows)
            {
                // Create the permission node for this element
                XmlElement xmlSubNode = xmlParent.OwnerDocument.CreateElement("SharePointGroupPermission");
                xmlNode.AppendChild(xmlSubNode);

                xmlSubNode.AppendAttribute("WebAppGuid", dataRow.GetGuidValue("WebAppGuid"));
                xmlSubNode.AppendAttribute("WebAppUrl", dataRow.GetStringValue("WebAppUrl"));
                xmlSubNode.AppendAttribute("SiteGuid", dataRow.GetGuidValue("SiteGuid"));
                xmlSubNode.AppendAttribute("RootWebGuid", dataRow.GetGuidValue("RootWebGuid"));
                xmlSubNode.AppendAttribute("RootWebTitle", dataRow.GetStringValue("RootWebTitle"));
                xmlSubNode.AppendAttribute("WebGuid", dataRow.GetGuidValue("WebGuid"));
                xmlSubNode.AppendAttribute("WebTitle", dataRow.GetStringValue("WebTitle"));
                xmlSubNode.AppendAttribute("WebUrl", dataRow.GetStringValue("WebUrl"));
                xmlSubNode.AppendAttribute("WebImageUrl", dataRow.GetStringValue("WebImageUrl"));
                xmlSubNode.AppendAttribute("WebSecurityGuid", dataRow.GetGuidValue("WebSecurityGuid"));
                xmlSubNode.AppendAttribute("WebScopeGuid", dataRow.GetGuidValue("WebScopeGuid"));
                xmlSubNode.AppendAttribute("WebTemplateID", dataRow.GetIntValue("WebTemplateID"));
                xmlSubNode.AppendAttribute("WebConfigID", dataRow.GetIntValue("WebConfigID"));

                xmlSubNode.AppendAttribute("RoleID", dataRow.GetIntValue("RoleID"));
                xmlSubNode.AppendAttribute("RoleTitle", dataRow.GetStringValue("RoleTitle"));
                xmlSubNode.AppendAttribute("RoleImageUrl", dataRow.GetStringValue("RoleImageUrl"));
                xmlSubNode.AppendAttribute("RolePermissions", dataRow.GetLongValue("RolePermissions"));
                xmlSubNode.AppendAttribute("RolePermissionsDeny", dataRow.GetLongValue("RolePermissionsDeny"));

                xmlSubNode.AppendAttribute("GroupID", dataRow.GetIntValue("GroupID"));
                xmlSubNode.AppendAttribute("GroupTitle", dataRow.GetStringValue("GroupTitle"));
                xmlSubNode.AppendAttribute("GroupImageUrl", dataRow.GetStringValue("GroupImageUrl"));
            }
        }

        /// <summary>
        /// Generates an Xml Document for the report export feature
        /// </summary>
        public XmlDocument GetXmlData(User user)
        {
            // A new document is built on every call. The DateTime attribute below records when the
            // export was made, not ProcessTimeStart or ProcessTimeEnd.
            XmlDocument xmlDocument = new XmlDocument();
            XmlElement xmlParent = xmlDocument.CreateElement("AccountAccess");
            xmlDocument.AppendChild(xmlParent);

            string accountTypeDescription = "";
            bool showSecurityMembers = false;
            bool showSecuritySharePointGroups = false;
            bool showSecurityPermissions = false;
            bool showSharePointGroupMembers = false;
            bool showSharePointGroupPermissions = false;

            // Any AccountType other than the exact text "ADMember", including an empty string,
            // takes the SharePoint group label and Show flags.
            if (AccountType.Equals("ADMember"))
            {
                accountTypeDescription = "Active Directory Member";

                // The Show flags tell the reader of the export which sections apply. Three are set
                // for a member and two for a group, and the two sets never overlap.
                showSecurityMembers = true;
                showSecuritySharePointGroups = true;
                showSecurityPermissions = true;
            }
            else
            {
                accountTypeDescription = "SharePoint Group";

                showSharePointGroupMembers = true;
                showSharePointGroupPermissions = true;
            }

            // Write xml header attributes
            xmlParent.AppendAttribute("Type", AccountType);
            xmlParent.AppendAttribute("TypeName", accountTypeDescription);
            xmlParent.AppendAttribute("Name", AccountName);
            xmlParent.AppendAttribute("Copyright", Common.EXPORT_COPYRIGHT_STATEMENT);
            xmlParent.AppendAttribute("DateTime", DateTime.Now);
            xmlParent.AppendAttribute("ShowSecurityMembers", showSecurityMembers);
            xmlParent.AppendAttribute("ShowSecuritySharePointGroups", showSecuritySharePointGroups);
            xmlParent.AppendAttribute("ShowSecurityPermissions", showSecurityPermissions);
            xmlParent.AppendAttribute("ShowSharePointGroupMembers", showSharePointGroupMembers);
            xmlParent.AppendAttribute("ShowSharePointGroupPermissions", showSharePointGroupPermissions);

            // Add the xml data nodes
            AddXmlSecurityMembersNode(xmlParent);
            // All five sections are appended in a fixed order whatever the Show flags say. The
            // sections for the branch Process did not take come from tables that are empty on a
            // fresh object.
            AddXmlSecuritySharePointGroupsNode(xmlParent);
            AddXmlSecurityPermissionsNode(xmlParent);
            AddXmlSharePointGroupMembersNode(xmlParent);
            AddXmlSharePointGroupPermissionsNode(xmlParent);

            return xmlDocument;
        }

        #endregion
    }
}
