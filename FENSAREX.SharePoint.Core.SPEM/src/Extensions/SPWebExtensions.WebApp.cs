using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using Microsoft.SharePoint;

using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Security;

namespace FENSAREX.SharePoint.Core.SPEM.Extensions
{
    /// <summary>
    /// Helpers on SPWeb the SPEM web application uses: lookups of users, groups and permission levels,
    /// data tables of the site's lists, roles, administrators and settings, who has access to the site,
    /// and adding, removing and cloning an account's access (each change logged as an Action element).
    /// </summary>
    public static partial class SPWebExtensions
    {
        #region Lookups

        /// <summary>
        /// The user (or domain group) with the login on the site, or null.
        /// </summary>
        public static SPUser GetWebUser(this SPWeb web, string login)
        {
            return web.SiteUsers.FirstOrDefault(user => string.Equals(user.LoginName, login, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The SharePoint group of the site with the name, or null.
        /// </summary>
        public static SPGroup GetWebGroup(this SPWeb web, string name)
        {
            return web.SiteGroups.FirstOrDefault(group => string.Equals(group.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The SharePoint group of the site collection with the name, or null.
        /// </summary>
        public static SPGroup GetSiteGroup(this SPWeb web, string name)
        {
            return web.Site.RootWeb.GetWebGroup(name);
        }

        /// <summary>
        /// The permission level with the name, or null.
        /// </summary>
        public static SPRoleDefinition GetSiteRoleByName(this SPWeb web, string name)
        {
            return web.RoleDefinitions.FirstOrDefault(role => string.Equals(role.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The site's icon, which shows whether it has its own permissions.
        /// </summary>
        public static string GetImageUrl(this SPWeb web)
        {
            return ImagePath.GetWebImageUrl(web.WebTemplateId, web.Configuration, web.ID, web.FirstUniqueAncestorWeb.ID);
        }

        /// <summary>
        /// Whether the domain group is a user of the site with a permission of its own.
        /// </summary>
        public static bool DoesSecurityGroupHaveSiteAccess(this SPWeb web, string groupName)
        {
            SPUser group = web.GetWebUser(groupName);
            return group != null && group.IsDomainGroup && HasAssignment(web, group);
        }

        private static bool HasAssignment(SPWeb web, SPPrincipal principal)
        {
            return web.RoleAssignments.Any(assignment => assignment.Member.ID == principal.ID);
        }

        #endregion

        #region Data tables

        /// <summary>
        /// One row per list or library of the site; ListUrl opens the list, FeatureUrl the feature page
        /// for it.
        /// </summary>
        public static DataTable GetDataTableSiteLists(this SPWeb web, string featureUrl, DatabaseManager databaseManager)
        {
            DataTable dataTable = CreateListsDataTable();
            foreach (SPList list in web.Lists)
            {
                AddListRow(dataTable, web, list, featureUrl);
            }
            return dataTable;
        }

        /// <summary>
        /// The lists of the site that have their own permissions.
        /// </summary>
        public static DataTable GetDataTableSiteListsUniqueSecurity(this SPWeb web, string featureUrl, ApplicationManager appManager)
        {
            DataTable dataTable = CreateListsDataTable();
            foreach (SPList list in web.Lists.Where(list => list.HasUniqueRoleAssignments))
            {
                AddListRow(dataTable, web, list, featureUrl);
            }
            return dataTable;
        }

        /// <summary>
        /// The lists of the site the security member (user or group) has access to.
        /// </summary>
        public static DataTable GetDataTableSecurityMemberSiteLists(this SPWeb web, string reportUrl, SecurityMember member, DatabaseManager databaseManager)
        {
            DataTable dataTable = CreateListsDataTable();
            foreach (SPList list in web.Lists)
            {
                if (list.GetSecurityMemberListAccess(member).Count > 0)
                {
                    AddListRow(dataTable, web, list, reportUrl);
                }
            }
            return dataTable;
        }

        /// <summary>
        /// The lists of the site the SharePoint group has access to.
        /// </summary>
        public static DataTable GetDataTableSPGroupSiteLists(this SPWeb web, string reportUrl, string accountName, SPGroup group, DatabaseManager databaseManager)
        {
            DataTable dataTable = CreateListsDataTable();
            foreach (SPList list in web.Lists)
            {
                if (group != null && list.GetSPGroupListAccess(group).Count > 0)
                {
                    AddListRow(dataTable, web, list, reportUrl);
                }
            }
            return dataTable;
        }

        private static DataTable CreateListsDataTable()
        {
            DataTable dataTable = new DataTable("SiteLists");
            dataTable.Columns.Add("ListGuid", typeof(Guid));
            dataTable.Columns.Add("DisplayName", typeof(string));
            dataTable.Columns.Add("Type", typeof(string));
            dataTable.Columns.Add("ImageUrl", typeof(string));
            dataTable.Columns.Add("ListUrl", typeof(string));
            dataTable.Columns.Add("FeatureUrl", typeof(string));
            dataTable.Columns.Add("ItemCount", typeof(int));
            dataTable.Columns.Add("HasUniqueRoleAssignments", typeof(bool));
            dataTable.Columns.Add("InheritsSecurityForm", typeof(string));
            dataTable.Columns.Add("SecurityImageUrl", typeof(string));
            dataTable.Columns.Add("NumberUniquePermissionItem", typeof(int));
            return dataTable;
        }

        private static void AddListRow(DataTable dataTable, SPWeb web, SPList list, string featureUrl)
        {
            DataRow row = dataTable.NewRow();
            row["ListGuid"] = list.ID;
            row["DisplayName"] = list.Title;
            row["Type"] = list.BaseType == SPBaseType.DocumentLibrary ? "Library" : "List";
            row["ImageUrl"] = list.ImageUrl;
            row["ListUrl"] = list.GetListUrl();
            row["FeatureUrl"] = string.Format("{0}?SiteGuid={1}&WebGuid={2}&ListGuid={3}", featureUrl, web.Site.ID, web.ID, list.ID);
            row["ItemCount"] = list.ItemCount;
            row["HasUniqueRoleAssignments"] = list.HasUniqueRoleAssignments;
            row["InheritsSecurityForm"] = list.HasUniqueRoleAssignments ? "" : web.FirstUniqueAncestorWeb.Title;
            row["SecurityImageUrl"] = ImagePath.GetListImageUrl(list.ID, list.HasUniqueRoleAssignments ? list.ID : web.ID);
            row["NumberUniquePermissionItem"] = list.Items.Count(item => item.HasUniqueRoleAssignments);
            dataTable.Rows.Add(row);
        }

        /// <summary>
        /// One row per permission level of the site, keyed by RoleID.
        /// </summary>
        public static DataTable GetDataTableSiteRoles(this SPWeb web)
        {
            DataTable dataTable = new DataTable("SiteRoles");
            dataTable.Columns.Add("RoleID", typeof(int));
            dataTable.Columns.Add("Name", typeof(string));
            dataTable.Columns.Add("Description", typeof(string));
            dataTable.Columns.Add("Permissions", typeof(string));
            dataTable.Columns.Add("ImageUrl", typeof(string));
            foreach (SPRoleDefinition role in web.RoleDefinitions)
            {
                dataTable.Rows.Add(role.Id, role.Name, role.Description, role.BasePermissions.ToString(), "/_layouts/spem/assets/images/sprole.png");
            }
            return dataTable;
        }

        /// <summary>
        /// The site collection administrators.
        /// </summary>
        public static DataTable GetDataTableSiteAdministrators(this SPWeb web)
        {
            DataTable dataTable = new DataTable("SiteAdministrators");
            dataTable.Columns.Add("UserID", typeof(int));
            dataTable.Columns.Add("AccountName", typeof(string));
            dataTable.Columns.Add("DisplayName", typeof(string));
            dataTable.Columns.Add("IsDomainGroup", typeof(bool));
            dataTable.Columns.Add("ImageUrl", typeof(string));
            dataTable.Columns.Add("WebTitle", typeof(string));
            dataTable.Columns.Add("WebUrl", typeof(string));
            foreach (SPUser user in web.SiteAdministrators)
            {
                dataTable.Rows.Add(user.ID, user.LoginName, user.Name, user.IsDomainGroup,
                    user.IsDomainGroup ? "/_layouts/spem/assets/images/ADGroup.png" : "/_layouts/spem/assets/images/ADUser.png", web.Title, web.Url);
            }
            return dataTable;
        }

        /// <summary>
        /// The policies of the site's web application.
        /// </summary>
        public static DataTable GetDataTableSiteWebAppPolicies(this SPWeb web)
        {
            DataTable dataTable = web.Site.WebApplication.GetDataTableSiteWebAppPolicies();
            if (!dataTable.Columns.Contains("WebTitle")) dataTable.Columns.Add("WebTitle", typeof(string));
            if (!dataTable.Columns.Contains("WebUrl")) dataTable.Columns.Add("WebUrl", typeof(string));
            foreach (DataRow row in dataTable.Rows)
            {
                row["WebTitle"] = web.Title;
                row["WebUrl"] = web.Url;
            }
            return dataTable;
        }

        /// <summary>
        /// The features active on the site.
        /// </summary>
        public static DataTable GetDataTableSiteFeatures(this SPWeb web)
        {
            DataTable dataTable = new DataTable("SiteFeatures");
            dataTable.Columns.Add("FeatureGuid", typeof(Guid));
            dataTable.Columns.Add("DisplayName", typeof(string));
            dataTable.Columns.Add("Scope", typeof(string));
            foreach (SPFeature feature in web.Features)
            {
                dataTable.Rows.Add(feature.DefinitionId, feature.Definition == null ? "" : feature.Definition.DisplayName, feature.Definition == null ? "" : feature.Definition.Scope.ToString());
            }
            return dataTable;
        }

        /// <summary>
        /// The event receivers registered on the site.
        /// </summary>
        public static DataTable GetDataTableSiteEvents(this SPWeb web)
        {
            DataTable dataTable = new DataTable("SiteEvents");
            dataTable.Columns.Add("Name", typeof(string));
            dataTable.Columns.Add("Type", typeof(string));
            dataTable.Columns.Add("Assembly", typeof(string));
            dataTable.Columns.Add("Class", typeof(string));
            foreach (SPEventReceiverDefinition receiver in web.EventReceivers)
            {
                dataTable.Rows.Add(receiver.Name, receiver.Type.ToString(), receiver.Assembly, receiver.Class);
            }
            return dataTable;
        }

        /// <summary>
        /// The content types of the site.
        /// </summary>
        public static DataTable GetDataTableSiteContentTypes(this SPWeb web)
        {
            DataTable dataTable = new DataTable("SiteContentTypes");
            dataTable.Columns.Add("Name", typeof(string));
            dataTable.Columns.Add("Group", typeof(string));
            dataTable.Columns.Add("Description", typeof(string));
            foreach (SPContentType contentType in web.ContentTypes)
            {
                dataTable.Rows.Add(contentType.Name, contentType.Group, contentType.Description);
            }
            return dataTable;
        }

        /// <summary>
        /// The columns (fields) of the site.
        /// </summary>
        public static DataTable GetDataTableSiteColumns(this SPWeb web)
        {
            DataTable dataTable = new DataTable("SiteColumns");
            dataTable.Columns.Add("Title", typeof(string));
            dataTable.Columns.Add("InternalName", typeof(string));
            dataTable.Columns.Add("Type", typeof(string));
            dataTable.Columns.Add("Group", typeof(string));
            foreach (SPField field in web.Fields)
            {
                dataTable.Rows.Add(field.Title, field.InternalName, field.TypeAsString, field.Group);
            }
            return dataTable;
        }

        /// <summary>
        /// The alerts set on the site.
        /// </summary>
        public static DataTable GetDataTableSiteAlerts(this SPWeb web)
        {
            DataTable dataTable = new DataTable("SiteAlerts");
            dataTable.Columns.Add("Title", typeof(string));
            dataTable.Columns.Add("User", typeof(string));
            dataTable.Columns.Add("Frequency", typeof(string));
            foreach (SPAlert alert in web.Alerts)
            {
                dataTable.Rows.Add(alert.Title, alert.User == null ? "" : alert.User.LoginName, alert.AlertFrequency.ToString());
            }
            return dataTable;
        }

        #endregion

        #region Site access

        /// <summary>
        /// The routes by which the user (directly or through its domain groups) reaches the site.
        /// </summary>
        public static ICollection<UserAccess> GetSecurityUserSiteAccess(this SPWeb web, SecurityUser user)
        {
            Dictionary<string, UserAccess> access = new Dictionary<string, UserAccess>();
            AddPolicyAccess(web, user.Login, false, access);
            string[] groups = user.GetGroups();
            foreach (string group in groups)
            {
                AddPolicyAccess(web, group, true, access);
            }
            FillUserSiteAccess(web, web.GetWebUser(user.Login), access);
            foreach (string group in groups)
            {
                FillUserSiteAccess(web, web.GetWebUser(group), access);
            }
            return access.Values;
        }

        /// <summary>
        /// The routes by which the domain group (and the groups it is in) reaches the site.
        /// </summary>
        public static ICollection<UserAccess> GetSecurityGroupSiteAccess(this SPWeb web, SecurityGroup group)
        {
            Dictionary<string, UserAccess> access = new Dictionary<string, UserAccess>();
            FillUserSiteAccess(web, web.GetWebUser(group.Login), access);
            foreach (string parent in group.GetGroups())
            {
                FillUserSiteAccess(web, web.GetWebUser(parent), access);
            }
            return access.Values;
        }

        /// <summary>
        /// The routes by which the member reaches the site: its web application policy and its own access.
        /// </summary>
        public static ICollection<UserAccess> GetSecurityMemberSiteAccess(this SPWeb web, SecurityMember member)
        {
            Dictionary<string, UserAccess> access = new Dictionary<string, UserAccess>();
            AddPolicyAccess(web, member.Login, false, access);
            FillUserSiteAccess(web, web.GetWebUser(member.Login), access);
            return access.Values;
        }

        /// <summary>
        /// The permission levels the SharePoint group holds on the site; empty when it holds none.
        /// </summary>
        public static ICollection<UserAccess> GetSPGroupSiteAccess(this SPWeb web, SPGroup group)
        {
            List<UserAccess> access = new List<UserAccess>();
            SPRoleAssignment assignment = web.RoleAssignments.FirstOrDefault(a => a.Member.ID == group.ID);
            if (assignment != null)
            {
                UserAccess userAccess = NewAccess(web, group.Name, false, true);
                userAccess.GroupID = group.ID;
                userAccess.AddUserRoles(assignment);
                access.Add(userAccess);
            }
            return access;
        }

        private static UserAccess NewAccess(SPWeb web, string name, bool isDomainGroup, bool isSharePointGroup)
        {
            return new UserAccess
            {
                SiteGuid = web.Site.ID,
                WebGuid = web.ID,
                GroupID = -1,
                GroupName = name,
                IsDomainGroup = isDomainGroup,
                IsSharePointGroup = isSharePointGroup
            };
        }

        private static void AddPolicyAccess(SPWeb web, string login, bool isDomainGroup, Dictionary<string, UserAccess> access)
        {
            Microsoft.SharePoint.Administration.SPPolicy policy = web.Site.WebApplication.Policies[login];
            if (policy == null) return;
            UserAccess userAccess = NewAccess(web, string.Format(isDomainGroup ? "{0} (Policy)" : "{0} (Web Application Policy)", login), isDomainGroup, false);
            userAccess.IsWebAppPolicy = true;
            userAccess.AddUserPolicies(policy);
            userAccess.AddUserAccount(-1, "", userAccess.GroupName, policy.DisplayName, isDomainGroup ? Common.ADGroup : Common.ADUser);
            if (!access.ContainsKey(userAccess.GroupName)) access.Add(userAccess.GroupName, userAccess);
        }

        // Site collection administration, a direct permission, and each SharePoint group of the user.
        private static void FillUserSiteAccess(SPWeb web, SPUser user, Dictionary<string, UserAccess> access)
        {
            if (user == null) return;
            string claimType = user.IsDomainGroup ? Common.ADGroup : Common.ADUser;

            if (user.IsSiteAdmin)
            {
                UserAccess admin = NewAccess(web, string.Format("{0} (Site Collection Administrator)", user.LoginName), false, false);
                admin.IsSiteCollectionAdmin = true;
                admin.AddUserAccount(-1, "", user.LoginName, user.Name, "SiteAdmin");
                if (!access.ContainsKey(admin.GroupName)) access.Add(admin.GroupName, admin);
            }

            SPRoleAssignment direct = web.RoleAssignments.FirstOrDefault(a => a.Member.ID == user.ID);
            if (direct != null)
            {
                AddAccount(web, access, user.LoginName, user, direct, user.IsDomainGroup, false, claimType);
            }

            foreach (SPGroup group in user.Groups)
            {
                SPRoleAssignment viaGroup = web.RoleAssignments.FirstOrDefault(a => a.Member.ID == group.ID);
                if (viaGroup != null)
                {
                    AddAccount(web, access, group.Name, user, viaGroup, false, true, claimType);
                }
            }
        }

        private static void AddAccount(SPWeb web, Dictionary<string, UserAccess> access, string key, SPUser user, SPRoleAssignment assignment, bool isDomainGroup, bool isSharePointGroup, string claimType)
        {
            UserAccess userAccess;
            if (!access.TryGetValue(key, out userAccess))
            {
                userAccess = NewAccess(web, key, isDomainGroup, isSharePointGroup);
                userAccess.AddUserRoles(assignment);
                access.Add(key, userAccess);
            }
            userAccess.AddUserAccount(user.ID, user.Email, user.LoginName, user.Name, claimType);
        }

        #endregion

        #region Adding, removing and cloning access

        private static XmlElement NewAction(XmlElement xmlParent, SPWeb web, string name, string account)
        {
            XmlElement xmlAction = xmlParent.OwnerDocument.CreateElement("Action");
            xmlParent.AppendChild(xmlAction);
            xmlAction.AddTextNode("Name", name);
            xmlAction.AddTextNode("Site", web.Title);
            xmlAction.AddTextNode("Url", web.Url);
            xmlAction.AddTextNode("Account", account);
            return xmlAction;
        }

        private static IEnumerable<string> SplitAccounts(string accounts)
        {
            return (accounts ?? "").Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(a => a.Trim()).Where(a => a.Length > 0);
        }

        /// <summary>
        /// Gives each account (separated by ; or ,) the permission level on the site.
        /// </summary>
        public static void AddUserToSPPermission(this SPWeb web, string accounts, string permissionName, XmlElement xmlParent)
        {
            foreach (string account in SplitAccounts(accounts))
            {
                XmlElement xmlAction = NewAction(xmlParent, web, "Add Permission Level", account);
                xmlAction.AddTextNode("PermissionLevel", permissionName);
                try
                {
                    SPRoleDefinition role = web.GetSiteRoleByName(permissionName);
                    if (role == null) throw new SPException(string.Format("Permission level '{0}' not found.", permissionName));
                    SPUser user = web.EnsureUser(account);
                    web.AllowUnsafeUpdates = true;
                    SPRoleAssignment assignment = web.RoleAssignments.FirstOrDefault(a => a.Member.ID == user.ID);
                    if (assignment == null)
                    {
                        assignment = new SPRoleAssignment(user);
                        assignment.RoleDefinitionBindings.Add(role);
                        web.RoleAssignments.Add(assignment);
                    }
                    else if (!assignment.RoleDefinitionBindings.Any(r => r.Id == role.Id))
                    {
                        assignment.RoleDefinitionBindings.Add(role);
                        assignment.Update();
                    }
                    web.Update();
                }
                catch (Exception ex)
                {
                    xmlAction.AddTextNode("Error", ex.Message);
                }
            }
        }

        /// <summary>
        /// Adds each account (separated by ; or ,) to the site's SharePoint group.
        /// </summary>
        public static void AddUserToSPGroup(this SPWeb web, string accounts, string groupName, XmlElement xmlParent)
        {
            foreach (string account in SplitAccounts(accounts))
            {
                XmlElement xmlAction = NewAction(xmlParent, web, "Add To SharePoint Group", account);
                xmlAction.AddTextNode("Group", groupName);
                try
                {
                    SPGroup group = web.GetSiteGroup(groupName);
                    if (group == null) throw new SPException(string.Format("SharePoint group '{0}' not found.", groupName));
                    web.AllowUnsafeUpdates = true;
                    group.AddUser(web.EnsureUser(account));
                    group.Update();
                }
                catch (Exception ex)
                {
                    xmlAction.AddTextNode("Error", ex.Message);
                }
            }
        }

        /// <summary>
        /// Makes the account a site collection administrator.
        /// </summary>
        public static void AddUserToSiteAdministrators(this SPWeb web, string account, XmlElement xmlParent)
        {
            XmlElement xmlAction = NewAction(xmlParent, web, "Add Site Collection Administrator", account);
            try
            {
                SPUser user = web.EnsureUser(account);
                web.AllowUnsafeUpdates = true;
                user.IsSiteAdmin = true;
                user.Update();
            }
            catch (Exception ex)
            {
                xmlAction.AddTextNode("Error", ex.Message);
            }
        }

        /// <summary>
        /// Removes the account's direct permissions on the site.
        /// </summary>
        public static void RemoveUserFromSitePermissions(this SPWeb web, string account, XmlElement xmlParent)
        {
            XmlElement xmlAction = NewAction(xmlParent, web, "Remove Direct Permissions", account);
            try
            {
                SPUser user = web.GetWebUser(account);
                if (user != null && HasAssignment(web, user))
                {
                    web.AllowUnsafeUpdates = true;
                    web.RoleAssignments.Remove(user);
                    web.Update();
                }
            }
            catch (Exception ex)
            {
                xmlAction.AddTextNode("Error", ex.Message);
            }
        }

        /// <summary>
        /// Removes the account from every SharePoint group of the site collection.
        /// </summary>
        public static void RemoveUserFromSiteSPGroups(this SPWeb web, string account, XmlElement xmlParent)
        {
            XmlElement xmlAction = NewAction(xmlParent, web, "Remove From SharePoint Groups", account);
            try
            {
                SPUser user = web.GetWebUser(account);
                if (user != null)
                {
                    web.AllowUnsafeUpdates = true;
                    foreach (SPGroup group in user.Groups.ToList())
                    {
                        group.RemoveUser(user);
                        xmlAction.AddTextNode("Group", group.Name);
                    }
                }
            }
            catch (Exception ex)
            {
                xmlAction.AddTextNode("Error", ex.Message);
            }
        }

        /// <summary>
        /// Takes site collection administration away from the account.
        /// </summary>
        public static void RemoveUserFromSiteAdministrators(this SPWeb web, string account, XmlElement xmlParent)
        {
            XmlElement xmlAction = NewAction(xmlParent, web, "Remove Site Collection Administrator", account);
            try
            {
                SPUser user = web.GetWebUser(account);
                if (user != null && user.IsSiteAdmin)
                {
                    web.AllowUnsafeUpdates = true;
                    user.IsSiteAdmin = false;
                    user.Update();
                }
            }
            catch (Exception ex)
            {
                xmlAction.AddTextNode("Error", ex.Message);
            }
        }

        /// <summary>
        /// Gives the target account the permission levels the source account holds directly on the site.
        /// </summary>
        public static void CloneSiteSPPermissions(this SPWeb web, string sourceAccount, string targetAccount, XmlElement xmlParent)
        {
            SPUser source = web.GetWebUser(sourceAccount);
            SPRoleAssignment assignment = source == null ? null : web.RoleAssignments.FirstOrDefault(a => a.Member.ID == source.ID);
            if (assignment == null) return;
            foreach (SPRoleDefinition role in assignment.RoleDefinitionBindings)
            {
                web.AddUserToSPPermission(targetAccount, role.Name, xmlParent);
            }
        }

        /// <summary>
        /// Adds the target account to the SharePoint groups the source account is in.
        /// </summary>
        public static void CloneSiteSPGroups(this SPWeb web, string sourceAccount, string targetAccount, XmlElement xmlParent)
        {
            SPUser source = web.GetWebUser(sourceAccount);
            if (source == null) return;
            foreach (SPGroup group in source.Groups)
            {
                web.AddUserToSPGroup(targetAccount, group.Name, xmlParent);
            }
        }

        #endregion
    }
}
