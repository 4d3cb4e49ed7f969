/*
 * Builds access summaries for a SharePoint list item as UserAccess entries in a dictionary keyed
 * by entry name. The GetSecurity*ItemAccess methods first add web application policy entries, then
 * resolve the login as a site user and pass the shared dictionary to FillUserItemAccess, which
 * adds site collection admin, direct assignment and SharePoint group entries. When
 * FillUserItemAccess meets a key already present, it appends an account to that entry instead of
 * creating a second one, so repeated calls on one dictionary merge their results. Most lookups sit
 * in their own try with an empty catch, so one failed step keeps the entries gathered so far.
 */
using System.Collections.Generic;
using Microsoft.SharePoint ; 
using Microsoft.SharePoint.Administration ; 
using FENSAREX.SharePoint.Core.SPEM.Data ; 
using FENSAREX.SharePoint.Core.SPEM.Security ; 

namespace FENSAREX.SharePoint.Core.SPEM.Extensions { 
    /// <summary>
    /// Extension class for SPListItem class.
    /// </summary>
    public static class SPListItemExtensions { 

        /// <summary>
        /// Fills the user access with the specified information.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="isDomainGroup">if set to <c>true</c> [is domain group].</param>
        /// <param name="user">The user.</param>
        /// <param name="listAccess">The list access.</param>
        public static void FillUserItemAccess(this SPListItem item, bool isDomainGroup, SPUser user, Dictionary<string, UserAccess> listAccess) {
            // Type label recorded on the accounts added below: "ADGroup" when the principal itself
            // is a domain group, otherwise "ADUser".
            string accountType = "ADUser" ; 
            if (user.IsDomainGroup) accountType = "ADGroup" ; 

            // Check if user is site admin
            try {
                // Site collection admins get an entry keyed "<login> (Site Collection
                // Administrator)" with GroupID -1 and no roles, so they appear even without any
                // assignment on the item. If that key already exists, Dictionary.Add throws and
                // the empty catch skips the entry.
                if (user.IsSiteAdmin) {
                    UserAccess ua = new UserAccess() ; 
                    ua.SiteGuid = item.ParentList.ParentWeb.Site.ID ; 
                    ua.WebGuid = item.ParentList.ParentWeb.ID ; 
                    ua.GroupID = -1 ;
                    ua.GroupName = string.Format("{0} (Site Collection Administrator)", user.LoginName) ; 
                    ua.IsDomainGroup = false ; 
                    ua.IsSharePointGroup = false ; 
                    ua.IsSiteCollectionAdmin = true ; 
                    ua.AddUserAccount(-1, "", user.LoginName, user.Name, "SiteAdmin") ; 
                    listAccess.Add(ua.GroupName, ua) ; 
                } 
            } catch { } 

            try { 
                // Looks up the user's direct role assignment on the item; a failing lookup lands
                // in the empty catch, so the group pass below still runs.
                SPRoleAssignment roleAssignment = item.RoleAssignments.GetAssignmentByPrincipal(user) ; 
                if (roleAssignment != null) { 
                    string key = user.LoginName ; 
                    // For an existing key only the account is appended; the roles stored when the
                    // entry was created are not added again.
                    if(listAccess.ContainsKey(key)) { 
                        UserAccess ua = listAccess[key] ; 
                        ua.AddUserAccount(user.ID, user.Email, user.LoginName, user.Name, accountType) ; 
                    } else { 
                        UserAccess ua = new UserAccess(); 
                        ua.SiteGuid = item.ParentList.ParentWeb.Site.ID ; 
                        ua.WebGuid = item.ParentList.ParentWeb.ID ; 
                        ua.GroupID = -1 ; 
                        ua.GroupName = key ; 
                        ua.IsDomainGroup = user.IsDomainGroup; 
                        ua.IsSharePointGroup = false ; 
                        ua.AddUserRoles(roleAssignment) ; 
                        ua.AddUserAccount(user.ID, user.Email, user.LoginName, user.Name, accountType) ; 
                        listAccess.Add(ua.GroupName, ua) ; 
                    }
                }
            } catch { } 
            
            // Each SharePoint group the user belongs to has its own try, so a failure for one
            // group skips only that group. Enumerating user.Groups is outside any try and can
            // still throw to the caller.
            foreach(SPGroup group in user.Groups) { 
                try { 
                    SPRoleAssignment roleAssignmentGroup = item.RoleAssignments.GetAssignmentByPrincipal(group) ; 
                    string key = group.Name ; 
                    if(listAccess.ContainsKey(key)) { 
                        UserAccess ua = listAccess[key] ; 
                        // Appends this user to a group entry built earlier, for example by a
                        // previous FillUserItemAccess call for another member of the same group.
                        ua.AddUserAccount(group.ID, "", user.LoginName, user.Name, accountType) ; 
                    } else { 
                        UserAccess ua = new UserAccess(); 
                        ua.SiteGuid = item.ParentList.ParentWeb.Site.ID ; 
                        ua.WebGuid = item.ParentList.ParentWeb.ID ; 
                        ua.GroupID = -1 ; 
                        ua.GroupName = key ; 
                        ua.IsDomainGroup = false; 
                        ua.IsSharePointGroup = true ; 
                        // The group's roles are stored once, when its entry is created, and the
                        // entry is flagged as a SharePoint group rather than a domain group.
                        ua.AddUserRoles(roleAssignmentGroup) ; 
                        ua.AddUserAccount(user.ID, user.Email, user.LoginName, user.Name, accountType) ; 
                        listAccess.Add(ua.GroupName, ua) ; 
                    }
                } catch { } 
            }
        }

        /// <summary>
        /// Gets the address of the item's display form.
        /// </summary>
        /// <param name="item">The item.</param>
        public static string GetListViewItemUrl(this SPListItem item) {
            string listMainUrl = item.ParentList.GetListUrl() ;
            int index = listMainUrl.LastIndexOf("/") ;
            if(index >= 0) {
                listMainUrl = listMainUrl.Substring(0, index) ;
            }
            // Substring stops before the last slash, so the text ends in "/" only when the address
            // had a doubled slash; this branch avoids adding another.
            if (listMainUrl.EndsWith("/")) {
                listMainUrl = string.Format("{0}DispForm.aspx?ID={1}", listMainUrl, item.ID) ;
            } else {
                listMainUrl = string.Format("{0}/DispForm.aspx?ID={1}", listMainUrl, item.ID) ;
            }
            return listMainUrl ;
        }

        /// <summary>
        /// Gets the security group item access.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="userLogin">The user login.</param>
        /// <param name="accountType">Type of the account.</param>
        /// <param name="group">The group.</param>
        public static ICollection<UserAccess> GetSecurityGroupItemAccess(this SPListItem item, string userLogin, string accountType, SecurityGroup group) {
            // Policy entries use the key "<login> (Web Application Policy)", which does not
            // collide with the plain-login key used for direct assignments.
            Dictionary<string, UserAccess> listAccess = new Dictionary<string, UserAccess>() ;

            // A policy for the exact login adds an entry carrying the policy's rights. This lookup
            // is outside any try, so its exceptions reach the caller.
            SPPolicy policy = item.ParentList.ParentWeb.Site.WebApplication.Policies[userLogin] ; 
            if (policy != null) {
                UserAccess ua = new UserAccess() ; 
                ua.SiteGuid = item.ParentList.ParentWeb.Site.ID ; 
                ua.WebGuid = item.ParentList.ParentWeb.ID ; 
                ua.GroupID = -1 ; 
                ua.GroupName = string.Format("{0} (Web Application Policy)", userLogin) ; 
                ua.IsDomainGroup = false; 
                ua.IsSharePointGroup = false ; 
                ua.AddUserPolicies(policy) ; 
                ua.AddUserAccount(-1, "", ua.GroupName, policy.DisplayName, accountType) ; 
                listAccess.Add(ua.GroupName, ua) ; 
            }

            try {
                // If resolving the login as a site user throws, the catch returns only the policy
                // entry, if any.
                SPUser spuser = item.ParentList.ParentWeb.SiteUsers[userLogin] ; 
                if(spuser != null) {
                    FillUserItemAccess(item, true, spuser, listAccess) ; 
                }
            } catch { } 

            // Empty when neither a policy nor a site user was found.
            return listAccess.Values ; 
        }

        /// <summary>
        /// Gets the security member item access.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="userLogin">The user login.</param>
        /// <param name="accountType">Type of the account.</param>
        /// <param name="member">The member.</param>
        public static ICollection<UserAccess> GetSecurityMemberItemAccess(this SPListItem item, string userLogin, string accountType, SecurityMember member) { 
            Dictionary<string, UserAccess> listAccess = new Dictionary<string, UserAccess>() ; 

            SPPolicy policy = item.ParentList.ParentWeb.Site.WebApplication.Policies[userLogin] ; 
            if (policy != null) {
                UserAccess ua = new UserAccess() ; 
                ua.SiteGuid = item.ParentList.ParentWeb.Site.ID ; 
                ua.WebGuid = item.ParentList.ParentWeb.ID ; 
                ua.GroupID = -1 ; 
                ua.GroupName = string.Format("{0} (Web Application Policy)", userLogin) ; 
                ua.IsDomainGroup = false; 
                ua.IsSharePointGroup = false ; 
                ua.AddUserPolicies(policy) ; 
                ua.AddUserAccount(-1, "", ua.GroupName, policy.DisplayName, accountType) ; 
                listAccess.Add(ua.GroupName, ua) ; 
            }

            try {
                SPUser spuser = item.ParentList.ParentWeb.SiteUsers[userLogin] ; 
                if(spuser != null) {
                    FillUserItemAccess(item, true, spuser, listAccess) ; 
                }
            } catch { } 

            return listAccess.Values ; 
        }

        /// <summary>
        /// Gets the security user item access.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="user">The user.</param>
        public static ICollection<UserAccess> GetSecurityUserItemAccess(this SPListItem item, SecurityUser user) { 
            Dictionary<string, UserAccess> listAccess = new Dictionary<string, UserAccess>() ; 
            
            // For a user, policies are checked for the login and then for every directory group
            // from GetGroups, each group getting its own "<group> (Policy)" entry.
            SPPolicy policy = item.ParentList.ParentWeb.Site.WebApplication.Policies[user.Login] ; 
            if (policy != null) {
                UserAccess ua = new UserAccess() ; 
                ua.SiteGuid = item.ParentList.ParentWeb.Site.ID ; 
                ua.WebGuid = item.ParentList.ParentWeb.ID ; 
                ua.GroupID = -1 ; 
                ua.GroupName = string.Format("{0} (Web Application Policy)", user.Login) ; 
                ua.IsDomainGroup = false; 
                ua.IsSharePointGroup = false ; 
                ua.AddUserPolicies(policy) ; 
                ua.AddUserAccount(-1, "", ua.GroupName, policy.DisplayName, Common.ADUser) ; 
                listAccess.Add(ua.GroupName, ua) ; 
            }

            string[] userGroups = user.GetGroups() ; 
            foreach(string groupName in userGroups) { 
                try {
                    SPPolicy groupPolicy = item.ParentList.ParentWeb.Site.WebApplication.Policies[groupName] ; 
                    if (groupPolicy != null) {
                        UserAccess ua = new UserAccess() ; 
                        ua.SiteGuid = item.ParentList.ParentWeb.Site.ID ; 
                        ua.WebGuid = item.ParentList.ParentWeb.ID ; 
                        ua.GroupID = -1 ; 
                        ua.GroupName = string.Format("{0} (Policy)", groupName) ; 
                        ua.IsDomainGroup = true; 
                        ua.IsSharePointGroup = false ; 
                        ua.AddUserPolicies(groupPolicy) ; 
                        ua.AddUserAccount(-1, "", ua.GroupName, groupPolicy.DisplayName, Common.ADUser) ; 
                        // A duplicate key or failed lookup for one group skips only that group.
                        listAccess.Add(ua.GroupName, ua) ; 
                    }
                } catch { } 
            }

            // Site-user passes run after all policy entries exist, first for the user, then for
            // each group found as a site user. Because FillUserItemAccess merges on existing keys,
            // a SharePoint group reached through both ends up as one entry holding both accounts.
            try {
                SPUser spuser = item.ParentList.ParentWeb.SiteUsers[user.Login] ; 
                if(spuser != null) {
                    FillUserItemAccess(item, true, spuser, listAccess) ; 
                }
            } catch { } 

            foreach(string groupName in userGroups) { 
                try { 
                    SPUser spuser = item.ParentList.ParentWeb.SiteUsers[groupName] ; 
                    if(spuser != null) {
                        FillUserItemAccess(item, true, spuser, listAccess) ; 
                    }
                } catch { } 
            }

            return listAccess.Values ; 
        }

        /// <summary>
        /// Gets the SP group item access.
        /// </summary>
        /// <param name="group">The group.</param>
        public static ICollection<UserAccess> GetSPGroupItemAccess(this SPListItem item, SPGroup group) {
            // Builds one entry keyed by the group name, with the group's own ID and its role
            // bindings on the item; any failure, including the assignment lookup, yields an empty
            // list instead of an exception.
            try { 
                Dictionary<string, UserAccess> listAccess = new Dictionary<string, UserAccess>() ;

                SPRoleAssignment roleAssignment = item.RoleAssignments.GetAssignmentByPrincipal(group) ; 

                UserAccess ua = new UserAccess() ; 
                ua.SiteGuid = item.ParentList.ParentWeb.Site.ID ; 
                ua.WebGuid = item.ParentList.ParentWeb.ID ; 
                ua.GroupID = group.ID ; 
                ua.GroupName = group.Name ; 
                ua.IsDomainGroup = false; 
                ua.IsSharePointGroup = true ; 
                ua.AddUserRoles(roleAssignment) ; 
                listAccess.Add(group.Name, ua) ; 

                return listAccess.Values ; 
            } catch { 
                return new List<UserAccess>(0) ; 
            }
        }
    }
}
