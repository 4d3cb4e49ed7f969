/*
 * Extension methods on SPList that report who can reach a list and through what, and give display
 * data about the list. FillUserListAccess is the shared step: given one SPUser, it adds entries
 * for site-collection admin rights, direct role assignments and SharePoint group membership to a
 * dictionary keyed by principal name. The GetSecurity… methods create that dictionary and feed it
 * first web application policies, then site users, so entries from several lookups merge under one
 * key. Other members resolve the title column from the list schema, list child items through a
 * ContentDatabase query, build the list URL, and count items with unique permissions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using System.Data;
using System.Xml.Serialization;
using System.Xml.Linq;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Security;
using System.Data.SqlClient;
using System.Net.Mail;

namespace FENSAREX.SharePoint.Core.SPEM.Extensions
{
    public static class SPListExtensions
    {
        #region Roles & Permissions

        /// <summary>
        /// Adds the user's access on this list to listAccess, keyed by login name or group name.
        /// The three steps each run in their own try, so a failure in one does not stop the others.
        /// Because Dictionary.Add throws on a duplicate key, a key already present is either
        /// extended with another account or, for the admin entry, skipped silently.
        /// </summary>
        public static void FillUserListAccess(this SPList list,
                                             bool isDomainGroup,
                                             SPUser user,
                                                  Dictionary<string, UserAccess> listAccess)
        {
            // The account type recorded on every entry below comes from the user object itself,
            // not from the isDomainGroup argument.
            string claimType = Common.ADUser;
            if (user.IsDomainGroup)
            {
                claimType = Common.ADGroup;
            }

            try
            {
                // Site collection admins get a separate entry whose key carries the "(Site
                // Collection Administrator)" suffix, so it never collides with the plain login key
                // used for direct assignments. No roles are attached; the account is recorded with
                // Id -1.
                if (user.IsSiteAdmin)
                {
                    UserAccess ua = new UserAccess()
                    {
                        SiteGuid = list.ParentWeb.Site.ID,
                        WebGuid = list.ParentWeb.ID,
                        GroupID = -1,
                        GroupName = string.Format("{0} (Site Collection Administrator)", user.LoginName),
                        IsDomainGroup = false,
                        IsSharePointGroup = false,
                        IsSiteCollectionAdmin = true
                    };

                    ua.AddUserAccount(-1, "", user.LoginName, user.Name, "SiteAdmin");

                    listAccess.Add(ua.GroupName, ua);
                }
            }
            catch { }

            // 1. Access using Role Assignment to the User
            try
            {
                SPRoleAssignment roleAssignment = list.RoleAssignments.GetAssignmentByPrincipal(user);
                if (roleAssignment != null)
                {
                    string keyName = user.LoginName;

                    // When an earlier call already created this key, only the account is appended;
                    // the roles recorded the first time are kept as they are.
                    if (listAccess.ContainsKey(keyName))
                    {
                        UserAccess ua = listAccess[keyName];
                        ua.AddUserAccount(user.ID, user.Email, user.LoginName, user.Name, claimType);
                    }
                    else
                    {
                        UserAccess ua = new UserAccess()
                        {
                            SiteGuid = list.ParentWeb.Site.ID,
                            WebGuid = list.ParentWeb.ID,
                            GroupID = -1,
                            GroupName = keyName,
                            IsDomainGroup = user.IsDomainGroup,
                            IsSharePointGroup = false
                        };
                        ua.AddUserRoles(roleAssignment);
                        ua.AddUserAccount(user.ID, user.Email, user.LoginName, user.Name, claimType);

                        listAccess.Add(ua.GroupName, ua);
                    }
                }
            }
            catch { }

            // One entry per SharePoint group the user belongs to, keyed by group name. When
            // several users are filled into the same dictionary, later users are appended to the
            // existing group entry. The try sits inside the loop, so one failing group only skips
            // that group.
            foreach (SPGroup group in user.Groups)
            {
                try
                {
                    SPRoleAssignment roleAssignment =
                        list.RoleAssignments.GetAssignmentByPrincipal(group);

                    string keyName = group.Name;
                    if (listAccess.ContainsKey(keyName))
                    {
                        UserAccess ua = listAccess[keyName];
                        ua.AddUserAccount(group.ID, "", user.LoginName, user.Name, claimType);
                    }
                    else
                    {
                        UserAccess ua = new UserAccess()
                        {
                            SiteGuid = list.ParentWeb.Site.ID,
                            WebGuid = list.ParentWeb.ID,
                            GroupID = -1,
                            GroupName = keyName,
                            IsDomainGroup = false,
                            IsSharePointGroup = true
                        };
                        ua.AddUserRoles(roleAssignment);
                        ua.AddUserAccount(user.ID, user.Email, user.LoginName, user.Name, claimType);

                        listAccess.Add(ua.GroupName, ua);
                    }
                }
                catch
                {
                }
            }
        }

        #endregion

        #region Data List

        /// <summary>
        /// Maps the BaseTemplate enum name to a display label, e.g. GenericList gives "Custom List"
        /// and Events gives "Calendar". A name not listed is returned unchanged.
        /// </summary>
        public static string GetTemplateName(this SPList list)
        {
            string type = list.BaseTemplate.ToString();

            // Template values with no enum name turn into their digits when converted to string,
            // so the last two branches match numeric text instead of names.
            if (type.Equals("InvalidType")) { type = "Invalid Type"; }
            else if (type.Equals("NoListTemplate")) { type = "No List Template"; }
            else if (type.Equals("GenericList")) { type = "Custom List"; }
            else if (type.Equals("DocumentLibrary")) { type = "Document Library"; }
            else if (type.Equals("Survey")) { type = "Survey"; }
            else if (type.Equals("Links")) { type = "Links"; }
            else if (type.Equals("Announcements")) { type = "Announcements"; }
            else if (type.Equals("Contacts")) { type = "Contacts"; }
            else if (type.Equals("Events")) { type = "Calendar"; }
            else if (type.Equals("Tasks")) { type = "Tasks"; }
            else if (type.Equals("DiscussionBoard")) { type = "Discussion Board"; }
            else if (type.Equals("PictureLibrary")) { type = "Picture Library"; }
            else if (type.Equals("DataSources")) { type = "Data Sources"; }
            else if (type.Equals("WebTemplateCatalog")) { type = "Site Template Gallery"; }
            else if (type.Equals("UserInformation")) { type = "User Information"; }
            else if (type.Equals("WebPartCatalog")) { type = "Web Part Gallery"; }
            else if (type.Equals("ListTemplateCatalog")) { type = "List Template Gallery"; }
            else if (type.Equals("XMLForm")) { type = "XML Form Library"; }
            else if (type.Equals("MasterPageCatalog")) { type = "Master Page Gallery"; }
            else if (type.Equals("NoCodeWorkflows")) { type = "No Code Workflows"; }
            else if (type.Equals("WorkflowProcess")) { type = "Custom Workflow Process"; }
            else if (type.Equals("WebPageLibrary")) { type = "Web Page Library"; }
            else if (type.Equals("CustomGrid")) { type = "Custom Grid"; }
            else if (type.Equals("SolutionCatalog")) { type = "Solutions"; }
            else if (type.Equals("NoCodePublic")) { type = "No Code Public Workflow"; }
            else if (type.Equals("ThemeCatalog")) { type = "Themes"; }
            else if (type.Equals("DataConnectionLibrary")) { type = "Data Connection Library"; }
            else if (type.Equals("WorkflowHistory")) { type = "Workflow History"; }
            else if (type.Equals("GanttTasks")) { type = "Project Tasks"; }
            else if (type.Equals("Meetings")) { type = "Meeting Series"; }
            else if (type.Equals("Agenda")) { type = "Agenda"; }
            else if (type.Equals("MeetingUser")) { type = "Attendees"; }
            else if (type.Equals("Decision")) { type = "Decisions"; }
            else if (type.Equals("MeetingObjective")) { type = "Objectives"; }
            else if (type.Equals("TextBox")) { type = "Text Box"; }
            else if (type.Equals("ThingsToBring")) { type = "Things To Bring"; }
            else if (type.Equals("HomePageLibrary")) { type = "Workspace Pages"; }
            else if (type.Equals("Posts")) { type = "Posts"; }
            else if (type.Equals("Comments")) { type = "Comments"; }
            else if (type.Equals("Categories")) { type = "Categories"; }
            else if (type.Equals("Facility")) { type = "Facility"; }
            else if (type.Equals("Whereabouts")) { type = "Whereabouts"; }
            else if (type.Equals("CallTrack")) { type = "Call Track"; }
            else if (type.Equals("Circulation")) { type = "Circulation"; }
            else if (type.Equals("Timecard")) { type = "Timecard"; }
            else if (type.Equals("Holidays")) { type = "Holidays"; }
            else if (type.Equals("IMEDic")) { type = "IME Dictionary"; }
            else if (type.Equals("ExternalList")) { type = "External List"; }
            else if (type.Equals("IssueTracking")) { type = "Issue Tracking"; }
            else if (type.Equals("AdminTasks")) { type = "Administrator Tasks"; }
            else if (type.Equals("HealthRules")) { type = "Health Rules"; }
            else if (type.Equals("HealthReports")) { type = "Health Reports"; }
            else if (type.Equals("506")) { type = "Process Diagram Library"; }
            else if (type.Equals("851")) { type = "System Library"; }

            return type;
        }

        /// <summary>
        /// Reads the list's SchemaXml and returns the ColName of the Text field whose StaticName is
        /// Title; "nvarchar1" is returned when no such field is found. The loop does not break, so
        /// the last matching field wins.
        /// </summary>
        public static string GetTitleColName(this SPList list)
        {
            string titleCol = "nvarchar1";
            XmlDocument schema = new XmlDocument();
            schema.LoadXml(list.SchemaXml);
            XmlNodeList fields = schema.SelectNodes("List/Fields/Field");

            foreach (XmlElement field in fields)
            {
                try
                {
                    // Attributes["..."] gives null for a missing attribute, so .Value throws and
                    // the catch skips fields without Type, StaticName or ColName.
                    string fType = field.Attributes["Type"].Value;
                    string fStaticName = field.Attributes["StaticName"].Value;
                    string fColName = field.Attributes["ColName"].Value;

                    if (fType.Equals("Text") && fStaticName.Equals("Title"))
                    {
                        titleCol = fColName;
                    }
                }
                catch
                {
                    // Ignore this column
                }
            }
            return titleCol;
        }

        public static string GetListUrl(this SPList list)
        {
            string sLocalSiteURL = list.ParentWeb.Url;
            string sLocalListURL = string.Empty;

            // Lists without a default view fall back to DefaultViewUrl; the chosen path is then
            // joined to the parent web URL through CleanUrl.
            if (list.DefaultView == null)
                sLocalListURL = list.DefaultViewUrl;
            else
                sLocalListURL = list.DefaultView.Url;

            return sLocalSiteURL.CleanUrl(sLocalListURL);
        }

        #endregion

        #region Security

        /// <summary>
        /// Collects list access for a login and for every group name the SecurityGroup returns. All
        /// of them are filled into one dictionary, so a SharePoint group reached through several
        /// members appears once, with each member appended to it.
        /// </summary>
        public static ICollection<UserAccess>
            GetSecurityGroupListAccess(this SPList list,
                                    string userLogin,
                                    SecurityGroup group)
        {
            Dictionary<string, UserAccess> listAccess =
                new Dictionary<string, UserAccess>();

            // The indexer on SiteUsers throws when the login is not found, and the empty catch
            // skips that user, as with the group lookups below.
            try
            {
                SPUser userOnGroupIfAny = list.ParentWeb.SiteUsers[userLogin];
                if (userOnGroupIfAny != null)
                {
                    list.FillUserListAccess(false, userOnGroupIfAny, listAccess);
                }
            }
            catch { }
            // Each name is looked up as a site user, and each lookup is wrapped in its own try, so
            // names that are not site users are skipped one by one.
            string[] claimGroupsOfUser = group.GetGroups();
            foreach (string claimGroupsOfUserValue in claimGroupsOfUser)
            {
                try
                {
                    SPUser claimUserIntoGroup = list.ParentWeb.SiteUsers[claimGroupsOfUserValue];
                    if (claimUserIntoGroup != null)
                    {
                        list.FillUserListAccess(true, claimUserIntoGroup, listAccess);
                    }
                }
                catch { }
            }

            return listAccess.Values;
        }

        /// <summary>
        /// Returns web application policy access for the member's login, then the member's own list
        /// access. The policy lookup is outside any try, so an exception there reaches the caller.
        /// </summary>
        public static ICollection<UserAccess>
            GetSecurityMemberListAccess(this SPList list, SecurityMember member)
        {
            Dictionary<string, UserAccess> listAccess =
                new Dictionary<string, UserAccess>();

            SPPolicy invalidClaim = list.ParentWeb.Site.WebApplication.Policies[member.Login];
            if (invalidClaim != null)
            {
                // The policy entry's key and account login are both "<login> (Web Application
                // Policy)", so it stays apart from the plain-login entry that FillUserListAccess
                // adds afterwards.
                UserAccess uaInv =
                    new UserAccess()
                    {
                        SiteGuid = list.ParentWeb.Site.ID,
                        WebGuid = list.ParentWeb.ID,
                        GroupID = -1,
                        GroupName = string.Format("{0} (Web Application Policy)", member.Login),
                        IsDomainGroup = false,
                        IsSharePointGroup = false
                    };
                uaInv.AddUserPolicies(invalidClaim);
                uaInv.AddUserAccount(-1, "", uaInv.GroupName, invalidClaim.DisplayName, Common.ADUser);
                listAccess.Add(uaInv.GroupName, uaInv);
            }

            try
            {
                SPUser userOnGroupIfAny = list.ParentWeb.SiteUsers[member.Login];
                if (userOnGroupIfAny != null)
                {
                    list.FillUserListAccess(false, userOnGroupIfAny, listAccess);
                }
            }
            catch { }

            return listAccess.Values;
        }

        /// <summary>
        /// Builds access in four passes over one dictionary: the user's web application policy, a
        /// policy for each of the user's claim groups, the user as a site user, then each claim
        /// group as a site user. Policy entries use suffixed keys, so they don't collide with keys
        /// added in the site-user passes.
        /// </summary>
        public static ICollection<UserAccess>
            GetSecurityUserListAccess(this SPList list, SecurityUser user)
        {
            Dictionary<string, UserAccess> listAccess =
                new Dictionary<string, UserAccess>();

            SPPolicy userClaim = list.ParentWeb.Site.WebApplication.Policies[user.Login];
            if (userClaim != null)
            {
                UserAccess uaUserClaim =
                    new UserAccess()
                    {
                        SiteGuid = list.ParentWeb.Site.ID,
                        WebGuid = list.ParentWeb.ID,
                        GroupID = -1,
                        GroupName = string.Format("{0} (Web Application Policy)", user.Login),
                        IsDomainGroup = false,
                        IsSharePointGroup = false
                    };
                uaUserClaim.AddUserPolicies(userClaim);
                uaUserClaim.AddUserAccount(-1, "", uaUserClaim.GroupName, userClaim.DisplayName, Common.ADUser);
                listAccess.Add(uaUserClaim.GroupName, uaUserClaim);
            }

            // The group names are fetched once and reused by both loops below, so the policy pass
            // and the site-user pass cover the same names.
            string[] claimGroupsOfUser = user.GetGroups();
            foreach (string claimGroupsOfUserValue in claimGroupsOfUser)
            {
                try
                {
                    SPPolicy userGroupClaim = list.ParentWeb.Site.WebApplication.Policies[claimGroupsOfUserValue];
                    if (userGroupClaim != null)
                    {
                        // Group policy entries are keyed "<name> (Policy)". If the same name
                        // appears twice, the second Add throws and the catch drops it.
                        UserAccess uaUserGroup =
                            new UserAccess()
                            {
                                SiteGuid = list.ParentWeb.Site.ID,
                                WebGuid = list.ParentWeb.ID,
                                GroupID = -1,
                                GroupName = string.Format("{0} (Policy)", claimGroupsOfUserValue),
                                IsDomainGroup = true,
                                IsSharePointGroup = false
                            };
                        uaUserGroup.AddUserPolicies(userGroupClaim);
                        uaUserGroup.AddUserAccount(-1, "", uaUserGroup.GroupName, userGroupClaim.DisplayName, Common.ADUser);
                        listAccess.Add(uaUserGroup.GroupName, uaUserGroup);
                    }
                }
                catch { }
            }

            try
            {
                SPUser userOnGroupIfAny = list.ParentWeb.SiteUsers[user.Login];
                if (userOnGroupIfAny != null)
                {
                    list.FillUserListAccess(false, userOnGroupIfAny, listAccess);
                }
            }
            catch { }

            foreach (string claimGroupsOfUserValue in claimGroupsOfUser)
            {
                try
                {
                    SPUser claimUserIntoGroup = list.ParentWeb.SiteUsers[claimGroupsOfUserValue];
                    if (claimUserIntoGroup != null)
                    {
                        list.FillUserListAccess(true, claimUserIntoGroup, listAccess);
                    }
                }
                catch { }
            }

            return listAccess.Values;
        }

        /// <summary>
        /// Returns at most one entry: the group's role assignment on this list, carrying the
        /// group's real Id. Any exception, including a failed assignment lookup, yields an empty
        /// list instead.
        /// </summary>
        public static ICollection<UserAccess>
            GetSPGroupListAccess(this SPList list, SPGroup group)
        {
            try
            {
                Dictionary<string, UserAccess> listAccess =
                    new Dictionary<string, UserAccess>();

                SPRoleAssignment roleAssignment =
                    list.RoleAssignments.GetAssignmentByPrincipal(group);

                UserAccess ua = new UserAccess()
                {
                    SiteGuid = list.ParentWeb.Site.ID,
                    WebGuid = list.ParentWeb.ID,
                    GroupID = group.ID,
                    GroupName = group.Name,
                    IsDomainGroup = false,
                    IsSharePointGroup = true
                };
                ua.AddUserRoles(roleAssignment);

                listAccess.Add(group.Name, ua);

                return listAccess.Values;
            }
            catch
            {
                return new List<UserAccess>(0);
            }
        }

        #endregion

        #region List item explorer

        /// <summary>
        /// Reads the children of parentGuid in this list straight from the site's content database
        /// rather than through the object model, and turns each row into a ListItemData. Any
        /// exception returns an empty list, so an error looks the same as having no children.
        /// </summary>
        public static List<ListItemData> GetChildDataItems(this SPList list, Guid parentGuid)
        {
            try
            {
                List<ListItemData> result = new List<ListItemData>(0);

                // list.ParentWeb.Site belongs to the caller and is not disposed here.
                SPSite sPtSite = list.ParentWeb.Site;
                {
                    // The physical column that holds Title is resolved from the schema so the
                    // query can read item titles.
                    string sPtTitleCol = list.GetTitleColName();

                    SPWebApplication sPtWebApp = sPtSite.WebApplication;

                    string sPtWebAppName = sPtWebApp.DisplayName;
                    string sPtDefaultZone = GetZoneUrl(sPtWebApp, SPUrlZone.Default);
                    string sPtExtranetZone = GetZoneUrl(sPtWebApp, SPUrlZone.Extranet);
                    string sPtIntranetZone = GetZoneUrl(sPtWebApp, SPUrlZone.Intranet);
                    string sPtInternetZone = GetZoneUrl(sPtWebApp, SPUrlZone.Internet);
                    string sPtCustomZone = GetZoneUrl(sPtWebApp, SPUrlZone.Custom);
                    // The ContentDatabase is built from the web application's display name, its
                    // five zone URLs (empty for zones without one) and the site's content
                    // database.
                    ContentDatabase configDB = new ContentDatabase(120, sPtWebAppName, sPtDefaultZone,
                                                                    sPtCustomZone,
                                                                    sPtIntranetZone,
                                                                    sPtInternetZone,
                                                                    sPtExtranetZone,
                                                                    sPtSite.ContentDatabase);

                    var items = configDB.GetSiteListItemsChildren(
                                                    sPtTitleCol,
                                                    parentGuid,
                                                    list.ID,
                                                    list.ParentWeb.ID,
                                                    sPtSite.ID);
                    foreach (DataRow row in items.Rows)
                    {
                        ListItemData listItem = new ListItemData(row);
                        result.Add(listItem);
                    }
                }

                return result;
            }
            catch
            {
                return new List<ListItemData>(0);
            }
        }

        /// <summary>
        /// Returns an empty string instead of throwing when the zone has no response URL.
        /// </summary>
        private static string GetZoneUrl(SPWebApplication webApp, SPUrlZone zone)
        {
            SPAlternateUrl url = webApp.AlternateUrls.GetResponseUrl(zone);
            return url == null ? string.Empty : url.Uri.ToString();
        }

        #endregion

        #region Unique Permissions

        /// <summary>
        /// Loads every item through list.Items and counts those with their own role assignments.
        /// The cost grows with the list size, and an empty list gives 0.
        /// </summary>
        public static int GetUniquePermissionItemNumber(this SPList list)
        {
            int result = 0;

            foreach (SPListItem item in list.Items)
            {
                if (item.HasUniqueRoleAssignments)
                {
                    result++;
                }
            }

            return result;
        }

        #endregion

    }
}
