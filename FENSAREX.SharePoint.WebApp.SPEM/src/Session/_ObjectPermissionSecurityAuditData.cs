/*
 * Holds the state of one permission audit of a web application, site, list, folder or item, and
 * turns it into an XML report. The site, list and item audit methods find the cached web by
 * SiteGuid and WebGuid and clear earlier results through ResetAllAuditObjects. They then copy the
 * web's general settings and fill the data tables and group lists through the Process helpers,
 * each of which is gated by a Show flag. GetXmlData later reads those same fields and tables to
 * build a SecurityAudit document, so an audit has to run before the report is built, and the Show
 * flags should keep their values between the two calls. ProcessSelectedList and
 * ProcessSelectedSite separately load the item rows of a chosen list, or the list table of a
 * chosen site.
 */
using System;
using System.Xml;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Security;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using FENSAREX.SharePoint.Core.SPEM.Permissions;
using FENSAREX.SharePoint.Core.SPEM.Extensions; 

namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
    /// <summary>
    /// Marked serializable, so an instance can be serialized as one object graph together with
    /// everything it references, including the DataTables and the lists of audit groups.
    /// </summary>
    [Serializable]
    public class _ObjectPermissionSecurityAuditData: BaseSessionData
    {
        #region Properties
        /// <summary>
        /// Copied from the web's AllowAnonymousAccess by AuditWebSecuritySettings, and set back to
        /// false by ResetAllAuditObjects.
        /// </summary>
        protected internal bool AnonymousAccessEnabled { get; set; }
        /// <summary>
        /// ProcessSelectedList sets this to false each time it loads a list's items.
        /// </summary>
        protected internal bool AuditCompleted { get; set; }
        /// <summary>
        /// Picks the security-settings section that GetXmlData writes. It is compared with the
        /// AuditTypes names Site, List, Folder and Item, and with the literal texts "Site" and
        /// "Web" when the page-break attribute is decided.
        /// </summary>
        protected internal string AuditType { get; set; }
        protected internal string CurrentSelectedSecurityGroupLogin { get; set; }
        protected internal string CurrentSelectedSharePointGroupName { get; set; }
        protected internal string CurrentSelectedRoleName { get; set; }
        protected internal string CurrentSelectedRoleDescription { get; set; }
        /// <summary>
        /// Filled by ProcessSelectedSite with the lists of the selected web. It keeps its previous
        /// value when that web cannot be found.
        /// </summary>
        protected internal DataTable CurrentSiteListsDataTable { get; set; }
        protected internal DataTable DataTableCurrentSecurityGroupMembers { get; set; }
        protected internal DataTable DataTableCurrentSPGroupMembers { get; set; }
        /// <summary>
        /// Filled by ProcessPermissionLevels only while ShowPermissionLevels is set. Otherwise it
        /// stays the empty table created by ResetAllAuditObjects.
        /// </summary>
        protected internal DataTable DataTableRoles { get; set; }
        protected internal DataTable DataTableCurrentRolePermissions { get; set; }
        /// <summary>
        /// Together with DataTableSecurityUsers and DataTableSharePointGroups, this holds the rows
        /// that the security-settings sections of the report write out. The web, list or item
        /// overload of ProcessSitePermissions fills these tables, depending on which object the
        /// permissions are taken from.
        /// </summary>
        protected internal DataTable DataTableSecurityGroups { get; set; }
        protected internal DataTable DataTableSecurityUsers { get; set; }
        protected internal DataTable DataTableSharePointGroups { get; set; }
        /// <summary>
        /// Filled by ProcessSiteCollectionAdmins and read by both AddXmlSiteAdminsNode overloads.
        /// </summary>
        protected internal DataTable DataTableSiteCollectionAdmins { get; set; }
        /// <summary>
        /// Filled from either a web or a web application by the two ProcessWebApplicationPolicies
        /// overloads, and read by AddXmlWebAppPoliciesNode.
        /// </summary>
        protected internal DataTable DataTableWebApplicationPolicies { get; set; }
        protected internal Guid DocGuid { get; set; }
        protected internal bool HasListItems { get; set; }
        protected internal bool HasSiteLists { get; set; }
        /// <summary>
        /// True when the audited web has its own role assignments. When it is false, the
        /// InheritSecuritySite fields describe the ancestor the web takes its permissions from.
        /// </summary>
        protected internal bool HasUniqueRoleAssingments { get; set; }
        protected internal bool HasUniqueRoleDefinitions { get; set; }
        /// <summary>
        /// A policy-name text that AddXmlWebAppPermissionPoliciesNode splits on commas. Each part
        /// is passed to GetPermissionPolicyDataTable. ResetAllAuditObjects does not clear it.
        /// </summary>
        protected internal string WebApplicationPermissionPolicies { get; set; }
        /// <summary>
        /// This field and the two that follow are set only when the web inherits permissions. They
        /// then name the web's first ancestor with unique assignments. When the web has unique
        /// assignments they stay empty after the reset.
        /// </summary>
        protected internal string InheritSecuritySiteIconUrl { get; set; }
        protected internal string InheritSecuritySiteTitle { get; set; }
        protected internal string InheritSecuritySiteUrl { get; set; }
        /// <summary>
        /// Identifier of the audited item or folder within the list ListGuid. The item audit and
        /// the folder section of the report pass it to GetItemById.
        /// </summary>
        protected internal int ItemID { get; set; }
        protected internal int FolderID { get; set; }
        protected internal string ItemImageUrl { get; set; }
        /// <summary>
        /// True when the item has no unique role assignments. The folder and item sections of
        /// GetXmlData write their permission rows only when this is false.
        /// </summary>
        protected internal bool ItemInheritSecurity { get; set; }
        protected internal string ItemInheritSecurityTitle { get; set; }
        protected internal string ItemInheritSecurityUrl { get; set; }
        protected internal string ItemTitle { get; set; }
        protected internal string ItemUrl { get; set; }
        /// <summary>
        /// Holds the item's Level as text. It stays empty when reading Level throws.
        /// </summary>
        protected internal string ItemVersion { get; set; }
        /// <summary>
        /// Set to true at the end of the web, list and item audits even when the web could not be
        /// found. It only says the call finished, not that data was collected.
        /// </summary>
        protected internal bool IsAuditComplete { get; set; }
        /// <summary>
        /// An absolute URL, built by CleanUrl from the site collection URL and the list's default
        /// view URL.
        /// </summary>
        protected internal string ListDefaultViewUrl { get; set; }
        protected internal string ListDisplayFormUrl { get; set; }
        protected internal Guid ListGuid { get; set; }
        protected internal string ListImageUrl { get; set; }
        /// <summary>
        /// True when the list has no unique role assignments. In that case ListInheritSecurityTitle
        /// and ListInheritSecurityUrl name the web that supplies the permissions.
        /// </summary>
        protected internal bool ListInheritSecurity { get; set; }
        protected internal string ListInheritSecurityTitle { get; set; }
        protected internal string ListInheritSecurityUrl { get; set; }
        protected internal bool ListIsLibrary { get; set; }
        protected internal string ListTitle { get; set; }
        /// <summary>
        /// The internal name of the list's title column, taken from GetTitleColName.
        /// ProcessSelectedList passes it to the database query for the list items.
        /// </summary>
        protected internal string ListTitleColumnName { get; set; }
        protected internal string ListUrl { get; set; }
        protected internal int ListVersion { get; set; }
        protected internal string PrimaryOwnerEmail { get; set; }
        protected internal string PrimaryOwnerLogin { get; set; }
        protected internal string PrimaryOwnerTitle { get; set; }
        protected internal string SecondaryOwnerEmail { get; set; }
        protected internal string SecondaryOwnerLogin { get; set; }
        protected internal string SecondaryOwnerTitle { get; set; }
        /// <summary>
        /// Domain groups found during an audit. Entries are appended, so ResetAllAuditObjects must
        /// replace the list before each audit, or results from several audits would mix.
        /// </summary>
        protected internal List<AuditSecurityGroup> SecurityGroupsMembers { get; set; }
        /// <summary>
        /// Portal groups found during an audit, together with the permission text of each.
        /// AddXmlSharePointGroupMembershipsNode writes out their members.
        /// </summary>
        protected internal List<AuditSharePointGroup> SharePointGroupsMembers { get; set; }
        /// <summary>
        /// One entry per role definition of the audited web. ProcessPermissionLevels appends to it,
        /// and the permission-level XML writers expand each entry.
        /// </summary>
        protected internal List<RoleDefinitionData> RoleDefinitionsData { get; set; }
        /// <summary>
        /// The Show flags control both sides: whether the Process helpers collect a section, and
        /// whether GetXmlData writes it.
        /// </summary>
        protected internal bool ShowSecurityGroups { get; set; }
        protected internal bool ShowSharePointGroups { get; set; }
        protected internal bool ShowSiteCollectionAdmins { get; set; }
        protected internal bool ShowSitePermissions { get; set; }
        protected internal bool ShowPermissionLevels { get; set; }
        protected internal bool ShowWebApplicationPolicies { get; set; }
        protected internal bool ShowSecuritySettings { get; set; }
        /// <summary>
        /// SiteGuid and WebGuid together are the key passed to ApplicationManager.GetCacheWeb
        /// wherever this class needs the audited web.
        /// </summary>
        protected internal Guid SiteGuid { get; set; }
        /// <summary>
        /// These six counters are incremented with ++ in AuditWebSecuritySettings. The list total
        /// always equals the unique count plus the inherit count, and the same holds for the
        /// subsite counters.
        /// </summary>
        protected internal int TotalListCount { get; set; }
        protected internal int TotalListInheritCount { get; set; }
        protected internal int TotalListUniqueCount { get; set; }
        protected internal int TotalSubSitesCount { get; set; }
        protected internal int TotalSubSitesInheritCount { get; set; }
        protected internal int TotalSubSitesUniqueCount { get; set; }
        protected internal string WebApplicationName { get; set; }
        /// <summary>
        /// Identifies the web application. GetPermissionPolicyDataTable, ProcessWebAppAudit and
        /// AddXmlWebAppPoliciesNode look it up.
        /// </summary>
        protected internal Guid WebAppGuid { get; set; }
        protected internal Guid WebGuid { get; set; }
        protected internal string WebIconUrl { get; set; }
        protected internal string WebTitle { get; set; }
        protected internal string WebTypeName { get; set; }
        protected internal string WebUrl { get; set; }
        protected internal string ReportName { get; set; }
        protected internal string ReportTitle { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Creates the three collections empty, so the group lookups and XML writers can loop over
        /// them before any audit has run. The DataTables are left null until ResetAllAuditObjects
        /// or an audit step assigns them.
        /// </summary>
        public _ObjectPermissionSecurityAuditData()
        {
            SecurityGroupsMembers = new List<AuditSecurityGroup>(0);
            SharePointGroupsMembers = new List<AuditSharePointGroup>(0);
            RoleDefinitionsData = new List<RoleDefinitionData>();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Records each domain group that holds a role assignment on a list or item. The permission
        /// text comes from the list or item assignment being walked.
        /// </summary>
        private void AuditListItemSecurityGroups(SPRoleAssignmentCollection oRoleAssignments, SPWeb oWeb, SecurityManager securityManager, ApplicationManager appManager)
        {
            // Each assignment in the collection is a single member with its role bindings. The
            // member's permission text is read before the member type is checked.
            foreach (SPRoleAssignment spRoleAssignment in oRoleAssignments)
            {               
                //Get Assigned Role or Inherited role
                string strPermissions = spRoleAssignment.GetPermissionsString();

                //SPGroup || SPUser
                if (spRoleAssignment.Member is SPUser)
                {
                    SPUser spUser = (SPUser)spRoleAssignment.Member;

                    // Only domain groups are recorded here. Individual users and portal groups
                    // that appear in the same assignment collection are skipped.
                    if (spUser.IsDomainGroup)
                    {
                        AuditSecurityGroup auditSecurityGroup = new AuditSecurityGroup(true, spUser, securityManager);
                        auditSecurityGroup.Permissions = strPermissions;
                        
                        // Appended to the list that ResetAllAuditObjects replaced when the audit
                        // began, so the list holds only groups of the object being audited.
                        SecurityGroupsMembers.Add(auditSecurityGroup);                        
                    }
                }
            }
        }
        /// <summary>
        /// Records each portal group that holds a role assignment on a list or item. As in the
        /// domain-group path, the permission text here is taken from that same list or item
        /// assignment.
        /// </summary>
        private void AuditListItemSharePointGroups(SPRoleAssignmentCollection oRoleAssignments, SPWeb oWeb)
        {
            foreach (SPRoleAssignment spRoleAssignment in oRoleAssignments)
            {
                // Portal groups are the only members kept. The permission string is still computed
                // for every assignment, including user assignments that are then skipped.
                SPRoleAssignment spWebRoleAssignment = spRoleAssignment;
                string strPermissions = spWebRoleAssignment.GetPermissionsString();

                //SPGroup || SPUser
                if (spRoleAssignment.Member is SPGroup)
                {
                    SPGroup spSPGroup = (SPGroup)spRoleAssignment.Member;

                    // The group wrapper gets the permission text of this object's assignment
                    // rather than the group's assignment on the web.
                    // AddXmlSharePointGroupMembershipsNode writes that text later.
                    AuditSharePointGroup auditSharePointGroup = new AuditSharePointGroup(spSPGroup);
                    auditSharePointGroup.Permissions = strPermissions;
                    
                    SharePointGroupsMembers.Add(auditSharePointGroup);                        
                }                
            }
        }
        /// <summary>
        /// Fills the web header fields: URL, title, template, web application name, icon and both
        /// site-collection contacts. The site, list and item audits all call it first, so report
        /// headers carry web data whatever the audited object is.
        /// </summary>
        private void AuditWebGeneralSettings(SPWeb oWeb, ApplicationManager oAppManager)
        {
            //General Settings
            WebUrl = oWeb.Url;
            WebTitle = oWeb.Title;
            WebTypeName = oWeb.WebTemplate;
            WebApplicationName = oWeb.Site.WebApplication.DisplayName;

            //set security image
            if (oWeb.HasUniqueRoleAssignments) {
                // The icon depends on whether the web breaks inheritance. The template id and the
                // numeric configuration are handed to ApplicationManager, which resolves the icon
                // URL.
                WebIconUrl = oAppManager.GetIconUniqueUrl(oWeb.WebTemplateId, Convert.ToInt32(oWeb.Configuration));
            } else {
                WebIconUrl = oAppManager.GetIconInheritedUrl(oWeb.WebTemplateId, Convert.ToInt32(oWeb.Configuration));
            }

            //Primary Site Collection Administrator
            try
            {
                // Any exception while reading the owner is swallowed. The owner fields then keep
                // the empty values from ResetAllAuditObjects, and the audit goes on.
                if (oWeb.Site.Owner != null)
                {
                    PrimaryOwnerTitle = oWeb.Site.Owner.Name;
                    // The login and email are stored with their separators already in place, so
                    // the report can put them straight after the name. For example, name N, login
                    // L and email E display as N - L (E).
                    PrimaryOwnerLogin = GetSiteOwnerLoginString(oWeb.Site.Owner.LoginName);
                    PrimaryOwnerEmail = GetSiteOwnerEmailString(oWeb.Site.Owner.Email);
                }
            }
            catch
            { }

            //Secondary Owner
            try
            {
                // Handled like the primary owner. A missing contact or an exception leaves the
                // secondary fields empty.
                if (oWeb.Site.SecondaryContact != null)
                {
                    SecondaryOwnerTitle = oWeb.Site.SecondaryContact.Name;
                    SecondaryOwnerLogin = GetSiteOwnerLoginString(oWeb.Site.SecondaryContact.LoginName);
                    SecondaryOwnerEmail = GetSiteOwnerEmailString(oWeb.Site.SecondaryContact.Email);
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Returns the login with a leading " - ", so login L gives " - L". A null or empty login
        /// gives an empty string, so nothing extra appears after the owner name.
        /// </summary>
        private string GetSiteOwnerLoginString(string login)
        {
            if (!login.IsNullOrEmpty())
            {
                return " - " + login;
            }

            return string.Empty;
        }
        /// <summary>
        /// Returns the email in parentheses with a leading space, so email E gives " (E)". A null
        /// or empty email gives an empty string.
        /// </summary>
        private string GetSiteOwnerEmailString(string email)
        {
            if (!email.IsNullOrEmpty())
            {
                return " (" + email + ")";
            }

            return string.Empty;
        }
        /// <summary>
        /// Records whether the web has unique role assignments and definitions, where inherited
        /// permissions come from, and whether anonymous access is allowed. It then counts the web's
        /// lists and direct subwebs, split into those with unique and those with inherited
        /// permissions.
        /// </summary>
        private void AuditWebSecuritySettings(SPWeb oWeb, ApplicationManager oAppManager)
        {
            HasUniqueRoleAssingments = oWeb.HasUniqueRoleAssignments;
            HasUniqueRoleDefinitions = oWeb.HasUniqueRoleDefinitions;
            // Only an inheriting web gets its source filled in, from FirstUniqueAncestorWeb. A web
            // with unique assignments leaves these fields empty after the reset.
            if (!oWeb.HasUniqueRoleAssignments)
            {
                InheritSecuritySiteTitle = oWeb.FirstUniqueAncestorWeb.Title;                
                // The ancestor has unique assignments by definition, so its icon is always taken
                // from the unique-icon lookup.
                InheritSecuritySiteIconUrl = oAppManager.GetIconUniqueUrl(oWeb.FirstUniqueAncestorWeb.WebTemplateId,Convert.ToInt32(oWeb.FirstUniqueAncestorWeb.Configuration));
                InheritSecuritySiteUrl = oWeb.FirstUniqueAncestorWeb.Url;
            }

            //Anonymous Access
            AnonymousAccessEnabled = oWeb.AllowAnonymousAccess;

            //Lists - Count
            foreach (SPList list in oWeb.Lists)
            {
                // Each list adds to the total and to exactly one of the two sub-counters. For
                // example, five lists of which two are unique give totals of 5, 2 and 3.
                TotalListCount++;

                // Only the list's own HasUniqueRoleAssignments is checked. Items with unique
                // permissions inside an inheriting list do not change these counts.
                if (list.HasUniqueRoleAssignments)
                {
                    TotalListUniqueCount++;
                }
                else
                {
                    TotalListInheritCount++;
                }
            }

            //Sub webs - Count
            foreach (SPWeb subWeb in oWeb.Webs)
            {
                // Only direct children from oWeb.Webs are counted, not deeper descendants. Every
                // SPWeb opened by the enumeration is disposed in the finally block, even when
                // reading its permissions throws.
                try
                {
                    TotalSubSitesCount++;
                    if (subWeb.HasUniqueRoleAssignments)
                    {
                        TotalSubSitesUniqueCount++;                        
                    }
                    else
                    {
                        TotalSubSitesInheritCount++;
                    }
                }
                finally
                {
                    if(subWeb != null)  subWeb.Dispose();
                }
            }
        }
        #endregion

        #region Protected Internal Methods

        #region General Data
        /// <summary>
        /// Linear search with a case-sensitive ordinal comparison of the login. It returns the
        /// first matching group, or null when none matches. AddXmlSecurityGroupsNode calls it for
        /// each security-group row.
        /// </summary>
        protected internal AuditSecurityGroup GetSecurityGroupByLogin(string securityGroupLogin)
        {
            foreach (AuditSecurityGroup securityGroup in SecurityGroupsMembers)
            {
                if (securityGroup.Login.Equals(securityGroupLogin))  return securityGroup;
            }

            return null;
        }
        /// <summary>
        /// Matches on the group Name and returns the first hit, or null when none matches. Only
        /// groups collected by the last audit are searched.
        /// </summary>
        protected internal AuditSharePointGroup GetSharePointGroupName(string strSPGroupLogin)
        {
            foreach (AuditSharePointGroup auditSPGroup in SharePointGroupsMembers)
            {
                if (auditSPGroup.Name.Equals(strSPGroupLogin)) return auditSPGroup;
            }

            return null;
        }
        #endregion

        #region Audit As Site
        /// <summary>
        /// Must run before each audit. The counters are incremented and the group lists appended
        /// to, so a second audit on the same instance would otherwise add its results to those of
        /// the first. The DataTables are replaced with empty ones, so report writers can loop over
        /// them even when a Show flag skipped filling. Fields not listed here, such as WebUrl and
        /// WebTitle, keep their earlier values until an audit step sets them.
        /// </summary>
        private void ResetAllAuditObjects()
        {
            //Security Groups/SharePoint Groups
            SecurityGroupsMembers = new List<AuditSecurityGroup>(0);
            SharePointGroupsMembers = new List<AuditSharePointGroup>(0);
            RoleDefinitionsData = new List<RoleDefinitionData>();
            
            WebIconUrl = "";
            WebTypeName = "";
            WebApplicationName = "";
            PrimaryOwnerTitle = "";
            PrimaryOwnerLogin = "";
            PrimaryOwnerEmail = "";
            SecondaryOwnerTitle = "";
            SecondaryOwnerLogin = "";
            SecondaryOwnerEmail = "";
            HasUniqueRoleAssingments = false;
            HasUniqueRoleDefinitions = false;
            InheritSecuritySiteTitle = "";
            InheritSecuritySiteUrl = "";
            InheritSecuritySiteIconUrl = "";
            AnonymousAccessEnabled = false;
            TotalListCount = 0;
            TotalListInheritCount = 0;
            TotalListUniqueCount = 0;
            TotalSubSitesCount = 0;
            TotalSubSitesInheritCount = 0;
            TotalSubSitesUniqueCount = 0;
            IsAuditComplete = false;
            DataTableRoles = new DataTable();
            DataTableSecurityGroups = new DataTable();
            DataTableSecurityUsers = new DataTable();
            DataTableSharePointGroups = new DataTable();
            DataTableSiteCollectionAdmins = new DataTable();
            DataTableWebApplicationPolicies = new DataTable();
            ListImageUrl = "";
            ListTitle = "";
            ListDefaultViewUrl = "";
            ListVersion = 0;
            ItemTitle = "";
            ItemUrl = "";
            ItemVersion = "";
            ItemImageUrl = "";
            ItemInheritSecurity = false;
        }
        /// <summary>
        /// Audits a web. The order matters: the reset clears old results, general settings fill the
        /// header, AuditWebSecuritySettings adds counts and the inheritance source, and then the
        /// permission and general sections fill the tables.
        /// </summary>
        protected internal void ProcessWebAudit(SecurityManager securityManager, ApplicationManager appManager)
        {
            SPWeb spWeb = appManager.GetCacheWeb(SiteGuid, WebGuid);
            
            // When the cached web cannot be found, nothing is reset. Earlier results stay in
            // place, yet IsAuditComplete is still set below.
            if (spWeb != null)
            {
                ResetAllAuditObjects();

                //General Site Settings                
                AuditWebGeneralSettings(spWeb, appManager);

                //Security
                AuditWebSecuritySettings(spWeb, appManager);

                // The web-specific sections read permissions from the web itself. The general
                // sections that follow add permission levels, site-collection administrators and
                // web application policies.
                ProcessWebSpecificAuditSections(spWeb, securityManager, appManager);
                ProcessGeneralAuditSections(spWeb, securityManager, appManager);
            }

            IsAuditComplete = true;
        }
        #endregion

        #region Audit As Web Application
        /// <summary>
        /// Audits only the policies of the web application identified by WebAppGuid. After the
        /// reset, every other table stays empty and every other list stays without entries.
        /// </summary>
        protected internal void ProcessWebAppAudit(SecurityManager securityManager, ApplicationManager appManager)
        {
            ResetAllAuditObjects();            
            // Uses the SPWebApplication overload, which fills the same policy table and
            // policy-name text as the web overload, but without going through a web.
            ProcessWebApplicationPolicies(appManager.GetWebApplication(WebAppGuid));          
        }
        #endregion

        #region Audit As Site
        /// <summary>
        /// Runs the same steps as ProcessWebAudit, but does not set IsAuditComplete.
        /// </summary>
        protected internal void ProcessSiteAudit(SecurityManager securityManager, ApplicationManager appManager)
        {
            SPWeb spWeb = appManager.GetCacheWeb(SiteGuid, WebGuid);

            if (spWeb != null)
            {
                ResetAllAuditObjects();

                //General Site Settings                
                AuditWebGeneralSettings(spWeb, appManager);

                //Security
                AuditWebSecuritySettings(spWeb, appManager);

                ProcessWebSpecificAuditSections(spWeb, securityManager, appManager);
                ProcessGeneralAuditSections(spWeb, securityManager, appManager);
            }
        }
        #endregion

        #region Audit As List
        /// <summary>
        /// Audits a list. It first fills the web header, then the list fields, then collects
        /// permissions from the nearest object that holds its own: the list when it is unique,
        /// otherwise the web.
        /// </summary>
        protected internal void ProcessListAudit(SecurityManager securityManager, ApplicationManager appManager)
        {
            SPWeb spWeb = appManager.GetCacheWeb(SiteGuid, WebGuid);

            if (spWeb != null)
            {
                ResetAllAuditObjects();

                //General Site Settings                
                AuditWebGeneralSettings(spWeb, appManager);

                // The list is looked up by ListGuid in the lists of the cached web.
                SPList list = spWeb.Lists[ListGuid];

                //List settings
                ListImageUrl = list.ImageUrl;
                ListTitle = list.Title;
                // The default view URL is made absolute from the site collection URL through
                // CleanUrl. The item audit below builds the same field the same way.
                ListDefaultViewUrl = spWeb.Site.Url.CleanUrl(list.DefaultViewUrl);
                ListVersion = list.Version;

                // A list with its own assignments is audited through its role assignments, and the
                // inherit fields are cleared, so stale values from an earlier audit cannot appear.
                if (list.HasUniqueRoleAssignments)
                {                    
                    ListInheritSecurity = false;
                    ListInheritSecurityTitle = "";
                    ListInheritSecurityUrl = "";
                    ProcessListSpecificAuditSections(spWeb, list, securityManager, appManager);
                }
                else
                {
                    ListInheritSecurity = true;
                    // An inheriting list has the same effective permissions as its web, so the
                    // web's users and groups are collected in its place.
                    ProcessWebSpecificAuditSections(spWeb, securityManager, appManager);

                    // The inheritance source is the web when the web is unique, otherwise the
                    // web's first unique ancestor. For example, a list in web W, where W inherits
                    // from root R, reports R.
                    if (spWeb.HasUniqueRoleAssignments)
                    {
                        ListInheritSecurityTitle = spWeb.Title;
                        ListInheritSecurityUrl = spWeb.Url;
                    }
                    else
                    {
                        ListInheritSecurityTitle = spWeb.FirstUniqueAncestorWeb.Title;
                        ListInheritSecurityUrl = spWeb.FirstUniqueAncestorWeb.Url;
                    }
                }

                // Permission levels, administrators and policies are always read at web level,
                // whatever the list's inheritance.
                ProcessGeneralAuditSections(spWeb, securityManager, appManager);
            }

            IsAuditComplete = true;
        }
        #endregion

        #region Audit As Item
        /// <summary>
        /// Audits an item. Permissions are collected from the nearest object with unique
        /// assignments, checked in the order item, list, web. The list fields are filled at the
        /// end.
        /// </summary>
        protected internal void ProcessItemAudit(SecurityManager securityManager, ApplicationManager appManager)
        {
            SPWeb spWeb = appManager.GetCacheWeb(SiteGuid, WebGuid);
            
            if (spWeb != null)
            {
                ResetAllAuditObjects();

                //General Site Settings                
                AuditWebGeneralSettings(spWeb, appManager);

                //Get List
                SPList list = spWeb.Lists[ListGuid];
                // ItemID is resolved within the list ListGuid of the cached web.
                SPListItem item = list.GetItemById(ItemID);

                //Item Setting
                ItemTitle = item.DisplayName;
                // Document-library items link straight to their file, for example {web
                // URL}/Docs/f.docx. Items of other lists link to the display form with the item
                // id, for example {web URL}/Lists/T/DispForm.aspx?ID=7.
                if (list.BaseType == SPBaseType.DocumentLibrary)
                {
                    ItemUrl = string.Format("{0}/{1}", spWeb.Url, item.Url);
                }
                else
                {
                    ItemUrl = string.Format("{0}/{1}?ID={2}", spWeb.Url, list.Forms[PAGETYPE.PAGE_DISPLAYFORM].Url, item.ID);
                }

                // Reading Level is wrapped in a try, so a failure leaves ItemVersion empty from
                // the reset instead of stopping the audit.
                try
                {
                    //Item version
                    ItemVersion = item.Level.ToString();
                }
                catch
                {
                }

                // Every item gets the same generic icon path, whatever the list type.
                ItemImageUrl = "/_layouts/images/itgen.gif";

                // An item with its own assignments is audited through them, and its inherit fields
                // are cleared.
                if (item.HasUniqueRoleAssignments)
                {
                    ItemInheritSecurity = false;
                    ItemInheritSecurityTitle = "";
                    ItemInheritSecurityUrl = "";

                    ProcessItemSpecificAuditSections(spWeb, item, securityManager, appManager);

                }
                else
                {
                    ItemInheritSecurity = true;

                    // When the list is unique, the item inherits from it. The list's title and
                    // absolute default-view URL become the inheritance source, and the list's role
                    // assignments supply the permission rows.
                    if (list.HasUniqueRoleAssignments)
                    {
                        ItemInheritSecurityTitle = list.Title;
                        // DefaultViewUrl is server-relative, so it is made absolute through
                        // CleanUrl, as in the list audit.
                        ItemInheritSecurityUrl = spWeb.Site.Url.CleanUrl(list.DefaultViewUrl);

                        ProcessListSpecificAuditSections(spWeb, list, securityManager, appManager);

                    }
                    else
                    {
                        // When the list also inherits, the web's permissions are collected. The
                        // source is the web when it is unique, otherwise its first unique
                        // ancestor.
                        ProcessWebSpecificAuditSections(spWeb, securityManager, appManager);
                        if (spWeb.HasUniqueRoleAssignments)
                        {
                            ItemInheritSecurityTitle = spWeb.Title;
                            ItemInheritSecurityUrl = spWeb.Url;
                        }
                        else
                        {
                            ItemInheritSecurityTitle = spWeb.FirstUniqueAncestorWeb.Title;
                            ItemInheritSecurityUrl = spWeb.FirstUniqueAncestorWeb.Url;
                        }
                    }
                }

                // The list fields are filled here so the report can show the item's parent list in
                // the same form that ProcessListAudit uses.
                ListImageUrl = list.ImageUrl;
                ListTitle = list.Title;
                ListDefaultViewUrl = spWeb.Site.Url.CleanUrl(list.DefaultViewUrl);
                ListVersion = list.Version;
                ProcessGeneralAuditSections(spWeb, securityManager, appManager);
            }

            IsAuditComplete = true;
        }
        #endregion

        #region Process Methods
        /// <summary>
        /// Each of these calls checks its own Show flag, so any of them may leave its data empty.
        /// </summary>
        private void ProcessWebSpecificAuditSections(SPWeb web, SecurityManager securityManager, ApplicationManager appManager)
        {
            ProcessSitePermissions(web);
            ProcessSecurityGroups(web, securityManager, appManager);
            ProcessSharePointGroups(web);
        }
        /// <summary>
        /// Same three sections as for a web, but they read the list's role assignments instead of
        /// the web's user and group collections.
        /// </summary>
        private void ProcessListSpecificAuditSections(SPWeb web, SPList list, SecurityManager securityManager, ApplicationManager appManager)
        {
            ProcessSitePermissions(list);
            ProcessSecurityGroups(web,list, securityManager, appManager);
            ProcessSharePointGroups(web, list);
        }
        /// <summary>
        /// Same three sections, reading the item's own role assignments.
        /// </summary>
        private void ProcessItemSpecificAuditSections(SPWeb web, SPListItem item, SecurityManager securityManager, ApplicationManager appManager)
        {
            ProcessSitePermissions(item);
            ProcessSecurityGroups(web,item, securityManager, appManager);
            ProcessSharePointGroups(web, item);
        }
        /// <summary>
        /// Permission levels, administrators and policies are defined at web, site-collection and
        /// web-application level, so these always take the web.
        /// </summary>
        private void ProcessGeneralAuditSections(SPWeb web, SecurityManager securityManager, ApplicationManager appManager)
        {
            ProcessPermissionLevels(web);
            ProcessSiteCollectionAdmins(web);
            ProcessWebApplicationPolicies(web);
        }
        /// <summary>
        /// Fills the user, domain-group and portal-group tables from the web's Users and Groups
        /// collections through the table-building extension methods.
        /// </summary>
        private void ProcessSitePermissions(SPWeb web)
        {
            if (ShowSitePermissions)
            {
                DataTableSecurityUsers = web.Users.GetDataTableSiteSecurityUsers();
                DataTableSecurityGroups = web.Users.GetDataTableSiteSecurityGroups();
                DataTableSharePointGroups = web.Groups.GetDataTableSiteSharePointGroups();                
            }
        }
        /// <summary>
        /// Builds the three tables from the list's role assignments, so only members assigned
        /// directly on the list appear.
        /// </summary>
        private void ProcessSitePermissions(SPList list)
        {
            if (ShowSitePermissions)
            {                
                DataTableSecurityUsers = list.RoleAssignments.GetDataTableRoleAssignmentsSecurityUsers();
                DataTableSecurityGroups = list.RoleAssignments.GetDataTableRoleAssignmentsSecurityGroups();
                DataTableSharePointGroups = list.RoleAssignments.GetDataTableRoleAssignmentsSPGroups();                
            }
        }
        private void ProcessSitePermissions(SPListItem item)
        {
            if (ShowSitePermissions)
            {                
                DataTableSecurityUsers = item.RoleAssignments.GetDataTableRoleAssignmentsSecurityUsers();
                DataTableSecurityGroups = item.RoleAssignments.GetDataTableRoleAssignmentsSecurityGroups();
                DataTableSharePointGroups = item.RoleAssignments.GetDataTableRoleAssignmentsSPGroups();                
            }
        }
        /// <summary>
        /// Fills the roles table and appends one RoleDefinitionData per role definition of the web.
        /// Appending relies on ResetAllAuditObjects having replaced RoleDefinitionsData first.
        /// </summary>
        private void ProcessPermissionLevels(SPWeb web)
        {
            RoleDefinitionData roleDefData;

            if (ShowPermissionLevels)
            {
                DataTableRoles = web.GetDataTableSiteRoles();

                foreach (SPRoleDefinition spRoleDefinition in web.RoleDefinitions)
                {
                    roleDefData = new RoleDefinitionData(spRoleDefinition);
                    RoleDefinitionsData.Add(roleDefData);
                }
            }
        }
        /// <summary>
        /// Builds one row per base permission of the role. Every row carries the role's name,
        /// edit-settings URL and image, and the rows come back sorted by permission type, with List
        /// first, then Site, then Personal.
        /// </summary>
        public DataTable GetRolePermissionsDataTable(RoleDefinitionData roleDefinitionData)
        {
            DataTable dt = new DataTable();

            dt.Columns.Add("EditSettingUrl");
            dt.Columns.Add("ImageUrl");
            dt.Columns.Add("DisplayName");

            dt.Columns.Add("PermissionName");
            dt.Columns.Add("PermissionDescription");
            dt.Columns.Add("PermissionType");
            dt.Columns.Add("OrderTerm", typeof(int));

            List<BasePermission> basePermissionsList = roleDefinitionData.BasePermissionsList;
            //The Masked Full control permission
            if (roleDefinitionData.BasePermissionsList.Count == 1)
            {
                if ((long)roleDefinitionData.BasePermissionsList.First().SPBasePermission == Int64.MaxValue)
                {
                    basePermissionsList = BasePermissions.CompleteBasePermissionsList.FindAll(s => 
                        (long)s.SPBasePermission != Int64.MaxValue && s.SPBasePermission != 0);
                }
                else if(roleDefinitionData.BasePermissionsList.First().SPBasePermission == 0)
                {
                    basePermissionsList = new List<BasePermission>();
                }
            }

            foreach (BasePermission basePermission in basePermissionsList)
            {
                DataRow dr = dt.NewRow();

                dr["PermissionName"] = basePermission.Name;
                dr["PermissionDescription"] = basePermission.Description;
                dr["PermissionType"] = basePermission.Type;

                // Types other than List, Site and Personal get 0, so they sort ahead of all
                // others.
                int portSort = PermissionPolicySortOrder(basePermission.Type.ToString());

                dr["OrderTerm"] = portSort; // PermissionPolicyType sort                
                dr["EditSettingUrl"] = roleDefinitionData.RoleEditSettingsUrl;
                dr["ImageUrl"] = roleDefinitionData.ImageUrl;
                dr["DisplayName"] = roleDefinitionData.Name;

                dt.Rows.Add(dr);
            }

            //Sort direction            
            DataView dvPermisions = dt.DefaultView;
            dvPermisions.Sort = "OrderTerm ASC";//PermissionPolicyType
            // ToTable copies the rows in view order, so the returned table is already sorted and
            // callers can read its Rows as they come.
            dt = dvPermisions.ToTable();

            return dt;
        }
        /// <summary>
        /// Looks up the named policy role in the web application WebAppGuid and turns its grant and
        /// deny masks into rows marked Grant or Deny. Permissions of type Personal are left out,
        /// and the result is sorted by type.
        /// </summary>
        public DataTable GetPermissionPolicyDataTable(string permissionPolicyName)
        {
            // Permission names used for the Deny rows instead of the policy's own deny mask, but
            // only when that mask's text equals the fixed value checked below.
            string[] strInheritedPermission = {"ManageLists",
                                "CancelCheckout",
                                "EditListItems",
                                "ApproveItems",
                                "DeleteVersions",
                                "CreateAlerts",
                                "ManagePermissions",
                                "ManageSubwebs",
                                "ManageWeb",
                                "AddAndCustomizePages",
                                "ApplyThemeAndBorder",
                                "ApplyStyleSheets",
                                "CreateGroups",
                                "CreateSSCSite",
                                "ManageAlerts",
                                "EditMyUserInfo",
                                "ManagePersonalViews",
                                "AddDelPrivateWebParts",
                                "UpdatePersonalWebParts"
                            };

            DataTable dt = new DataTable();
            dt.Columns.Add("PermissionPolicyDisplayName", typeof(string));
            dt.Columns.Add("PermissionPolicyState", typeof(string));
            dt.Columns.Add("PermissionPolicyDescription", typeof(string));
            dt.Columns.Add("PermissionPolicyType", typeof(string));
            dt.Columns.Add("OrderByTerm", typeof(int));

            SPFarm spFarm = SPFarm.Local;
            // The web application is read here from the local farm rather than through
            // ApplicationManager.
            SPWebApplication spWebApp = spFarm.GetWebApplication(WebAppGuid);

            SPPolicyRole permissionPolicy = spWebApp.PolicyRoles[permissionPolicyName];
            // The flags enum's ToString gives names joined by ", ", for example "ViewListItems,
            // AddListItems". After the split, every name except the first starts with a space.
            // Enum.Parse accepts that space.
            string[] strGrantRightsMask = permissionPolicy.GrantRightsMask.ToString().Split(',');

            foreach (string systemPermission in strGrantRightsMask)
            {
                if (!string.IsNullOrEmpty(systemPermission))
                {
                    //check for full controll
                    if (systemPermission.Equals(SPBasePermissions.FullMask.ToString()))
                    {
                        List<BasePermission> basePermissionsList = BasePermissions.CompleteBasePermissionsList;                                               
                        foreach (BasePermission basePermission in basePermissionsList)
                        {
                            if (basePermission.Type != BasePermissionType.Personal)
                            {
                                try
                                {
                                    DataRow dr = dt.NewRow();

                                    dr["PermissionPolicyDisplayName"] = basePermission.Name;
                                    dr["PermissionPolicyDescription"] = basePermission.Description;
                                    dr["PermissionPolicyType"] = basePermission.Type;

                                    int portSort = PermissionPolicySortOrder(basePermission.Type.ToString());

                                    dr["OrderByTerm"] = portSort; // PermissionPolicyType sort
                                    dr["PermissionPolicyState"] = "Grant";
                                    dt.Rows.Add(dr);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    else
                    {
                        //Check for nother permissions                
                        try
                        {
                            // Names that fail to parse, and helper lookups that throw, are skipped
                            // silently by the empty catch, so a bad name drops only its own row.
                            SPBasePermissions spiBasePermissions = (SPBasePermissions)Enum.Parse(typeof(SPBasePermissions), systemPermission);

                            if (BasePermissions.GetType(spiBasePermissions) != BasePermissionType.Personal)
                            {
                                DataRow dr = dt.NewRow();

                                dr["PermissionPolicyDisplayName"] = BasePermissions.GetName(spiBasePermissions);
                                dr["PermissionPolicyDescription"] = BasePermissions.GetDescription(spiBasePermissions);
                                dr["PermissionPolicyType"] = BasePermissions.GetType(spiBasePermissions);

                                int portSort = PermissionPolicySortOrder(BasePermissions.GetType(spiBasePermissions).ToString());

                                dr["OrderByTerm"] = portSort; // PermissionPolicyType sort
                                dr["PermissionPolicyState"] = "Grant";
                                dt.Rows.Add(dr);
                            }
                        }
                        catch
                        {
                        }
                    }

                } // end -- if

            } // end -- foreach

            string[] strDeniedRightsMask = permissionPolicy.DenyRightsMask.ToString().Split(',');

            // The deny mask is compared by its whole decimal text. A flags enum's ToString gives a
            // number only when the value cannot be written as flag names, so a named-flag mask
            // never matches, and goes through the split branch below.
            if (permissionPolicy.DenyRightsMask.ToString().Equals("4611685812065333150"))
            {
                // Each fixed name runs through the same FullMask check, Enum.Parse and Personal
                // filter as the deny-mask names, and gives Deny rows.
                foreach (string permission in strInheritedPermission)
                {
                    if (!string.IsNullOrEmpty(permission))
                    {
                        if (permission.Equals(SPBasePermissions.FullMask.ToString()))
                        {                            
                            List<BasePermission> basePermissionsList = BasePermissions.CompleteBasePermissionsList;
                            foreach (BasePermission basePermission in basePermissionsList)
                            {
                                if (basePermission.Type != BasePermissionType.Personal)
                                {
                                    try
                                    {
                                        DataRow dr = dt.NewRow();

                                        dr["PermissionPolicyDisplayName"] = basePermission.Name;
                                        dr["PermissionPolicyDescription"] = basePermission.Description;
                                        dr["PermissionPolicyType"] = basePermission.Type;

                                        int portSort = PermissionPolicySortOrder(basePermission.Type.ToString());

                                        dr["OrderByTerm"] = portSort; // PermissionPolicyType sort
                                        dr["PermissionPolicyState"] = "Deny";
                                        dt.Rows.Add(dr);
                                    }
                                    catch
                                    {
                                    }
                                }

                            }
                        }
                        else
                        {
                            try
                            {
                                SPBasePermissions spiBasePermissions = (SPBasePermissions)Enum.Parse(typeof(SPBasePermissions), permission);

                                if (BasePermissions.GetType(spiBasePermissions) != BasePermissionType.Personal)
                                {
                                    DataRow dr = dt.NewRow();

                                    dr["PermissionPolicyDisplayName"] = BasePermissions.GetName(spiBasePermissions);
                                    dr["PermissionPolicyDescription"] = BasePermissions.GetDescription(spiBasePermissions);
                                    dr["PermissionPolicyType"] = BasePermissions.GetType(spiBasePermissions);

                                    int portSort = PermissionPolicySortOrder(BasePermissions.GetType(spiBasePermissions).ToString());

                                    dr["OrderByTerm"] = portSort; // PermissionPolicyType sort
                                    dr["PermissionPolicyState"] = "Deny";
                                    dt.Rows.Add(dr);
                                }
                            }
                            catch
                            {
                            }
                        }

                    } // end -- if !String.Empty                    

                } // end -- foreach strInheritedPermission
            }
            else
            {
                // Mirrors the grant loop, but every row it adds is marked Deny.
                foreach (string systemPermission in strDeniedRightsMask)
                {
                    if (!string.IsNullOrEmpty(systemPermission))
                    {
                        //check for full controll
                        if (systemPermission.Equals(SPBasePermissions.FullMask.ToString()))
                        {
                            List<BasePermission> basePermissionsList = BasePermissions.CompleteBasePermissionsList;

                            foreach (BasePermission basePermission in basePermissionsList)
                            {
                                if (basePermission.Type != BasePermissionType.Personal)
                                {
                                    try
                                    {
                                        DataRow dr = dt.NewRow();

                                        dr["PermissionPolicyDisplayName"] = basePermission.Name;
                                        dr["PermissionPolicyDescription"] = basePermission.Description;
                                        dr["PermissionPolicyType"] = basePermission.Type;
                                        
                                        int portSort = PermissionPolicySortOrder(basePermission.Type.ToString());
                                        
                                        dr["OrderByTerm"] = portSort; // PermissionPolicyType sort
                                        dr["PermissionPolicyState"] = "Deny";
                                        dt.Rows.Add(dr);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        else
                        {
                            //Check for nother permissions                
                            try
                            {
                                SPBasePermissions spiBasePermissions = (SPBasePermissions)Enum.Parse(typeof(SPBasePermissions), systemPermission);

                                if (BasePermissions.GetType(spiBasePermissions) != BasePermissionType.Personal)
                                {
                                    DataRow dr = dt.NewRow();

                                    dr["PermissionPolicyDisplayName"] = BasePermissions.GetName(spiBasePermissions);
                                    dr["PermissionPolicyDescription"] = BasePermissions.GetDescription(spiBasePermissions);
                                    dr["PermissionPolicyType"] = BasePermissions.GetType(spiBasePermissions);
                                    
                                    int portSort = PermissionPolicySortOrder(BasePermissions.GetType(spiBasePermissions).ToString());
                                    
                                    dr["OrderByTerm"] = portSort; // PermissionPolicyType sort
                                    dr["PermissionPolicyState"] = "Deny";
                                    dt.Rows.Add(dr);
                                }
                            }
                            catch
                            {
                            }
                        }

                    } // end -- if

                } // end -- foreach
            }

            //Sort direction            
            DataView dvPermisions = dt.DefaultView;
            // Grant and Deny rows are mixed and ordered only by type. A caller that needs them
            // grouped by state has to sort again.
            dvPermisions.Sort = "OrderByTerm ASC";//PermissionPolicyType
            dt = dvPermisions.ToTable();

            return dt;
        }
        /// <summary>
        /// Maps a permission type name to its sort key, ignoring case. For example, "List" gives 1,
        /// "SITE" gives 2, "personal" gives 3, and any other name gives 0.
        /// </summary>
        private int PermissionPolicySortOrder(string policyType)
        {//1.List, 2.Site, 3.Personal.

            int sort = 0;

            switch (policyType.ToUpper())
            {
                case "LIST":
                    sort = 1;
                    break;                    
                
                case "SITE":                    
                    sort = 2;
                    break;

                case "PERSONAL":
                    sort = 3;
                    break;                    
            }

            return sort;
        }
        /// <summary>
        /// Walks the web's Users collection and keeps only domain groups. Each one gets the
        /// permission text of its role assignment on its parent web before it is added to
        /// SecurityGroupsMembers.
        /// </summary>
        private void ProcessSecurityGroups(SPWeb web, SecurityManager securityManager, ApplicationManager appManager)
        {
            if (ShowSecurityGroups)
            {
                foreach (SPUser spUser in web.Users)
                {
                    if (spUser.IsDomainGroup)
                    {

                        //Get Assigned Role or Inherited role
                        string strPermissions = "";
                        // The assignment is taken from the user's ParentWeb, and its permission
                        // text is stored with the group.
                        SPRoleAssignment spRoleAssignment = spUser.ParentWeb.GetRoleAssignmentForMember(spUser);
                        strPermissions = spRoleAssignment.GetPermissionsString();


                        //Check AD
                        AuditSecurityGroup auditSecurityGroup = new AuditSecurityGroup(true, spUser, securityManager);
                        auditSecurityGroup.Permissions = strPermissions;
                                                
                        SecurityGroupsMembers.Add(auditSecurityGroup);
                    }
                }
            }
        }
        /// <summary>
        /// For a list or an item, the domain groups come from the object's role assignments,
        /// through AuditListItemSecurityGroups.
        /// </summary>
        private void ProcessSecurityGroups(SPWeb web,SPList list, SecurityManager securityManager, ApplicationManager appManager)
        {
            if (ShowSecurityGroups)
            {
                AuditListItemSecurityGroups(list.RoleAssignments, web, securityManager, appManager);                
            }
        }
        private void ProcessSecurityGroups(SPWeb web, SPListItem item, SecurityManager securityManager, ApplicationManager appManager)
        {
            if (ShowSecurityGroups)
            {
                AuditListItemSecurityGroups(item.RoleAssignments, web, securityManager, appManager);                
            }
        }
        /// <summary>
        /// Lists every group in the web's Groups collection, with the permission text of the
        /// group's assignment on this web.
        /// </summary>
        private void ProcessSharePointGroups(SPWeb web)
        {
            if (ShowSharePointGroups)
            {
                foreach (SPGroup spGroup in web.Groups)
                {
                    //Member values
                    string strPermissions = "";
                    // The group's assignment on this web supplies the permission text stored with
                    // it.
                    SPRoleAssignment spRoleAssignment = web.GetRoleAssignmentForMember(spGroup);
                    strPermissions = spRoleAssignment.GetPermissionsString();

                    AuditSharePointGroup auditSharePointGroup = new AuditSharePointGroup(spGroup);
                    auditSharePointGroup.Permissions = strPermissions;
                    
                    SharePointGroupsMembers.Add(auditSharePointGroup);
                }
            }
        }
        /// <summary>
        /// For a list or an item, only groups that hold an assignment on that object are collected.
        /// </summary>
        private void ProcessSharePointGroups(SPWeb web, SPList list)
        {
            if (ShowSharePointGroups)
            {
                AuditListItemSharePointGroups(list.RoleAssignments, web);                
            }
        }
        private void ProcessSharePointGroups(SPWeb web, SPListItem item)
        {
            if (ShowSharePointGroups)
            {
                AuditListItemSharePointGroups(item.RoleAssignments, web);                
            }
        }
        /// <summary>
        /// Fills the administrators table only while ShowSiteCollectionAdmins is set. Otherwise it
        /// stays empty after the reset.
        /// </summary>
        private void ProcessSiteCollectionAdmins(SPWeb web)
        {
            if (ShowSiteCollectionAdmins)
            {
                DataTableSiteCollectionAdmins = web.GetDataTableSiteAdministrators();
            }
        }
        /// <summary>
        /// Fills the policy table, then reads the policy names. A failure while reading the names
        /// is swallowed, so WebApplicationPermissionPolicies keeps its earlier value.
        /// </summary>
        private void ProcessWebApplicationPolicies(SPWeb web)
        {
            if (ShowWebApplicationPolicies)
            {
                DataTableWebApplicationPolicies = web.GetDataTableSiteWebAppPolicies();
                try
                {
                    WebApplicationPermissionPolicies = web.Site.WebApplication.GetWebAppPermissionPolicy();
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Same as the web overload, but works from a web application directly. ProcessWebAppAudit
        /// uses it.
        /// </summary>
        private void ProcessWebApplicationPolicies(SPWebApplication webApp)
        {
            if (ShowWebApplicationPolicies)
            {
                DataTableWebApplicationPolicies = webApp.GetDataTableSiteWebAppPolicies();
                try
                {
                    WebApplicationPermissionPolicies = webApp.GetWebAppPermissionPolicy();
                }
                catch
                {
                }
            }
        }

        #endregion
        #endregion

        #region Protected Internal Methods - ProcessTimer
        /// <summary>
        /// Starts empty. ProcessSelectedList replaces it on every call, so rows from an earlier
        /// list never carry over.
        /// </summary>
        private List<ItemData> _items = new List<ItemData>(0);
        public List<ItemData> Items
        {
            get
            {
                return this._items;
            }
            set
            {
                this._items = value;
            }
        }

        /// <summary>
        /// The list's DefaultViewUrl as the list returns it. Unlike ListDefaultViewUrl, it is not
        /// made absolute.
        /// </summary>
        public string ListRelativeUrl { get; set; }

        public bool ListHasUniqueRoleAssignments { get; set; }

        public bool ShowChildObject { get; set; }

        public bool IsUniquePermission { get; set; }

        public SecurityAuditReportListItemFilterType ItemsFilterType { get; set; }

        /// <summary>
        /// ShowItems adds item rows under the list and folder sections, and ShowLists adds one
        /// child row per list under the site section.
        /// </summary>
        protected internal bool ShowItems { get; set; }

        protected internal bool ShowLists { get; set; }

        protected internal bool ShowSites { get; set; }

        /// <summary>
        /// Loads a list's metadata and all of its item rows from the database manager, and turns
        /// each row into an ItemData that carries the list's link context. The time spent is
        /// recorded in ProcessTimeStart and ProcessTimeEnd.
        /// </summary>
        protected internal void ProcessSelectedList(UserFeature userFeature, ApplicationManager appManager, XmlElement xmlRoot)
        {
            ProcessTimeStart = DateTime.Now;
            // Replaced at the start, so a second call does not append to the items of the previous
            // one.
            Items = new List<ItemData>(0);

            //Get web
            SPWeb web = appManager.GetCacheWeb(SiteGuid, WebGuid);

            SPList list = web.Lists[ListGuid];
            ListImageUrl = list.ImageUrl;
            ListTitleColumnName = list.GetTitleColName();
            ListTitle = list.Title;
            ListRelativeUrl = list.DefaultViewUrl;
            // The display form URL is copied onto each ItemData below, alongside the library flag.
            ListDisplayFormUrl = list.Forms[PAGETYPE.PAGE_DISPLAYFORM].Url;
            ListHasUniqueRoleAssignments = list.HasUniqueRoleAssignments;

            if (list.BaseType == SPBaseType.DocumentLibrary)
            {
                ListIsLibrary = true;
            }
            else
            {
                ListIsLibrary = false;
            }

            DataTable dt;            

            //Get All list items
            dt = appManager.DatabaseManager.GetSiteListItemsAll(ListTitleColumnName, list, WebGuid, SiteGuid);

            foreach (DataRow dr in dt.Rows)
            {
                ItemData itemData = new ItemData(dr);
                itemData.FeatureReportUrl = userFeature.ReportUrl;
                // The report URL, the images path, the display form, the library flag and the web
                // URL are copied onto each item. WebUrl is not set in this method; it holds
                // whatever an earlier call stored.
                itemData.ImagesServerPath = ImagesServerPath;
                itemData.ListDisplayFormUrl = ListDisplayFormUrl;
                itemData.ListIsLibrary = this.ListIsLibrary;
                itemData.WebUrl = this.WebUrl;
                Items.Add(itemData);
            }

            // The item view flags: both lists and items are available, while AuditCompleted is
            // cleared.
            AuditCompleted = false;
            Completed = true;
            HasSiteLists = true;
            HasListItems = true;

            ProcessTimeEnd = DateTime.Now;
        }

        /// <summary>
        /// Loads the title, URL and list table of the selected web, and records the time spent.
        /// </summary>
        protected internal void ProcessSelectedSite(string strCurrentFeatureUrl, ApplicationManager oAppManager, XmlElement xmlRoot)
        {
            ProcessTimeStart = DateTime.Now;

            //Get web
            SPWeb web = oAppManager.GetCacheWeb(SiteGuid, WebGuid);
            
            // When the web is missing, the title, URL and table keep their earlier values, but the
            // flags below are still set.
            if (web != null)
            {
                WebTitle = web.Title;
                WebUrl = web.Url;

                //Get data table
                CurrentSiteListsDataTable = web.GetDataTableSiteLists(strCurrentFeatureUrl, 
                    oAppManager.DatabaseManager);
            }

            // A site selection shows lists but no items, so HasListItems is cleared.
            Completed = false;
            HasSiteLists = true;
            HasListItems = false;

            ProcessTimeEnd = DateTime.Now;
        }
        #endregion       
   
        #region Protected Internal Methods GetXmlData
        /// <summary>
        /// Builds the SecurityAudit XML from data already collected by an audit. Each Show flag
        /// adds an attribute telling the report which section to render, plus the matching child
        /// nodes. Security groups are not written into the XML; they are handed back through the
        /// out parameter.
        /// </summary>
        public XmlDocument GetXmlData(User user, bool showSiteSettings, ApplicationManager appManager, bool? firsHasChildNodes, out List<AuditSecurityGroup> SecurityGroups)
        {
            XmlDocument xmlReport = new XmlDocument();

            XmlElement nodeSecurityAudit = xmlReport.CreateElement("SecurityAudit");
            xmlReport.AppendChild(nodeSecurityAudit);
            nodeSecurityAudit.AppendAttribute("Type", AuditType);

            // BreakPageAtt is true only when firsHasChildNodes is true and the audit type is
            // "Site" or "Web". A null value, or a true value with type "List", both give false.
            if (!firsHasChildNodes.HasValue)
            {
                nodeSecurityAudit.AppendAttribute("BreakPageAtt", false);
            }
            else
            {
                nodeSecurityAudit.AppendAttribute("BreakPageAtt", (((AuditType == "Site" || AuditType == "Web") && firsHasChildNodes.Value)) ? true : false);
            }

            nodeSecurityAudit.AppendAttribute("OwnerLogin", user.Login);
            nodeSecurityAudit.AppendAttribute("OwnerName", user.DisplayName);
            nodeSecurityAudit.AppendAttribute("Copyright", Common.EXPORT_COPYRIGHT_STATEMENT);
            nodeSecurityAudit.AppendAttribute("DateTime", DateTime.Now);

            // Ends up as ShowSecurityOrLevelPermission. It becomes true when a site or list
            // section is written, when a folder or item has its own permissions, or when
            // permission levels are shown.
            bool showSitePermissionsAlone = false;

            // When showSiteSettings is true, ShowWebSettings is written as false. When it is
            // false, the attribute is left out.
            if (showSiteSettings)
            {
                nodeSecurityAudit.AppendAttribute("ShowWebSettings", false);
            }

            if (ShowSecuritySettings)
            {
                // Only one of these branches runs, chosen by comparing AuditType with the enum
                // names. Any other value writes no security-settings section.
                if (AuditType.Equals(AuditTypes.Site.ToString()))
                {
                    AddXmlSiteSecuritySettingsNodeObjectPermission(nodeSecurityAudit, appManager);
                    nodeSecurityAudit.AppendAttribute("ShowSiteSecuritySettings", true);
                    showSitePermissionsAlone = true;

                    nodeSecurityAudit.AppendAttribute("IsUniquePermissionSiteLevel", IsUniquePermission);
                }
                else if (AuditType.Equals(AuditTypes.List.ToString()))
                {                                        
                    nodeSecurityAudit.AppendAttribute("ShowListSettings", false);
                    AddXmlListSecuritySettingsNodeObjectPermission(nodeSecurityAudit, appManager);
                    showSitePermissionsAlone = true;

                    nodeSecurityAudit.AppendAttribute("ShowListSecuritySettings", true);                    
                    nodeSecurityAudit.AppendAttribute("IsUniquePermission", IsUniquePermission);
                }
                else if (AuditType.Equals(AuditTypes.Folder.ToString()))
                {                    
                    nodeSecurityAudit.AppendAttribute("ShowListSettings", false);
                    nodeSecurityAudit.AppendAttribute("ShowItemSettings", false);
                    nodeSecurityAudit.AppendAttribute("ShowFolderSettings", true);
                    AddXmlFolderSecuritySettingsNodeObjectPermission(nodeSecurityAudit, appManager);
                    // A folder or item counts as showing permissions only when it has its own. An
                    // inheriting one writes no permission rows.
                    showSitePermissionsAlone = !ItemInheritSecurity;

                    nodeSecurityAudit.AppendAttribute("IsUniquePermission", IsUniquePermission);
                }
                else if (AuditType.Equals(AuditTypes.Item.ToString()))
                {                    
                    nodeSecurityAudit.AppendAttribute("ShowListSettings", false);
                    nodeSecurityAudit.AppendAttribute("ShowItemSettings", false);
                    AddXmlItemSecuritySettingsNodeObjectPermission(nodeSecurityAudit);
                    showSitePermissionsAlone = !ItemInheritSecurity;

                    nodeSecurityAudit.AppendAttribute("ShowItemSecuritySettings", true);
                }
            }

            // ShowSitePermissions controls the SharePointGroups node built from the portal-group
            // table, while ShowSharePointGroups controls the membership node further down.
            if (ShowSitePermissions)
            {
                nodeSecurityAudit.AppendAttribute("ShowSharePointGroups", true);
                AddXmlSharePointGroupsNode(nodeSecurityAudit);
            }

            if (ShowPermissionLevels)
            {
                nodeSecurityAudit.AppendAttribute("ShowPermissionLevels", true);                
                // The element name and content depend on whether the cached web defines its own
                // permission levels. The same flag is also written onto the root.
                AddXmlPermissionLevelsNodeObjectPermission(nodeSecurityAudit, appManager);

                //If there's unique permission
                SPWeb spWeb = appManager.GetCacheWeb(SiteGuid, WebGuid);
                nodeSecurityAudit.AppendAttribute("HasUniqueRoleDefinitions", spWeb.HasUniqueRoleDefinitions);

                showSitePermissionsAlone = true;
            }

            if (ShowSecurityGroups)
            {
                // The caller gets the same list object, not a copy, so changes it makes show up in
                // this instance's SecurityGroupsMembers.
                SecurityGroups = SecurityGroupsMembers;
            }
            else
            {
                SecurityGroups = new List<AuditSecurityGroup>();
            }

            if (ShowSiteCollectionAdmins)
            {
                // When the portal-group memberships follow, the administrators attribute takes its
                // no-page-break name.
                if (ShowSharePointGroups)
                {
                    nodeSecurityAudit.AppendAttribute("ShowSiteCollectionAdministratorsNoPageBreak", true);
                }
                else
                {
                    nodeSecurityAudit.AppendAttribute("ShowSiteCollectionAdministrators", true);
                }

                // The overload with appManager adds the site collection's title and URL and writes
                // IsDomainGroup as Yes or No.
                AddXmlSiteAdminsNode(nodeSecurityAudit, appManager);
            }


            if (ShowSharePointGroups)
            {

                nodeSecurityAudit.AppendAttribute("ShowSharePointGroupMemberships", true);
                // The membership node is built from SharePointGroupsMembers, so it lists only the
                // groups collected by the last audit.
                AddXmlSharePointGroupMembershipsNode(nodeSecurityAudit, appManager);
            }



            if (ShowWebApplicationPolicies)
            {
                nodeSecurityAudit.AppendAttribute("ShowWebApplicationPolicies", true);
                AddXmlWebAppPoliciesNode(nodeSecurityAudit, appManager);

                // An exception while building the permission-policy details is swallowed. The
                // WebAppPermissionPolicies node, which is appended before its children, can then
                // be left with only some of its policies.
                try
                {
                    AddXmlWebAppPermissionPoliciesNode(nodeSecurityAudit);
                }
                catch
                { }
            }

            nodeSecurityAudit.AppendAttribute("ShowSecurityOrLevelPermission", showSitePermissionsAlone);

            return xmlReport;

        }
        /// <summary>
        /// Writes the web header. The icon path is prefixed with a fixed host so it becomes
        /// absolute. The owner login and email already carry their " - " and " (...)" separators.
        /// </summary>
        private void AddXmlWebSettingsNode(XmlElement xmlParent)
        {
            XmlElement node = xmlParent.OwnerDocument.CreateElement("WebSettings");
            xmlParent.AppendChild(node);

            node.AppendAttribute("ImageUrl", string.Format("http://intranet.dev.example{0}", WebIconUrl));
            node.AppendAttribute("Title", WebTitle);
            node.AppendAttribute("Url", WebUrl);
            node.AppendAttribute("Template", WebTypeName);

            node.AppendAttribute("PrimaryOwnerLogin", PrimaryOwnerLogin);
            node.AppendAttribute("PrimaryOwnerName", PrimaryOwnerTitle);
            node.AppendAttribute("PrimaryOwnerEmail", PrimaryOwnerEmail);

            node.AppendAttribute("SecondaryOwnerLogin", SecondaryOwnerLogin);
            node.AppendAttribute("SecondaryOwnerName", SecondaryOwnerTitle);
            node.AppendAttribute("SecondaryOwnerEmail", SecondaryOwnerEmail);
        }

        /// <summary>
        /// Writes the list title, the absolute default-view URL and the list version.
        /// </summary>
        private void AddXmlListSettingsNode(XmlElement xmlParent)
        {
            XmlElement node = xmlParent.OwnerDocument.CreateElement("ListSettings");
            xmlParent.AppendChild(node);

            node.AppendAttribute("Name", ListTitle);
            node.AppendAttribute("Url", ListDefaultViewUrl);
            node.AppendAttribute("Version", ListVersion);
        }

        /// <summary>
        /// Writes the item name, its link and its version text.
        /// </summary>
        private void AddXmlItemSettingsNode(XmlElement xmlParent)
        {
            XmlElement node = xmlParent.OwnerDocument.CreateElement("ItemSettings");
            xmlParent.AppendChild(node);

            node.AppendAttribute("Name", ItemTitle);
            node.AppendAttribute("Url", ItemUrl);
            node.AppendAttribute("Version", ItemVersion);
        }

        /// <summary>
        /// Writes the site section: web identity attributes, then one child per user, domain-group
        /// and portal-group row. Domain groups use the element name SiteSecurityGroups, while users
        /// and portal groups use SiteSecuritySetting. When ShowLists is set, one ChildObjectsSite
        /// row per list is added.
        /// </summary>
        private void AddXmlSiteSecuritySettingsNodeObjectPermission(XmlElement xmlParent, ApplicationManager appManager)
        {
            XmlElement nodeSettings = xmlParent.OwnerDocument.CreateElement("SiteSecuritySettings");
            xmlParent.AppendChild(nodeSettings);

            // The value comes from HasUniqueRoleAssingments, passed through ToStringYn.
            nodeSettings.AppendAttribute("SiteInheritsSecurity", HasUniqueRoleAssingments.ToStringYn());
            nodeSettings.AppendAttribute("SiteInheritsSecurityTitle", InheritSecuritySiteTitle);

            nodeSettings.AppendAttribute("ImageUrl", string.Format("http://intranet.dev.example{0}", WebIconUrl));
            nodeSettings.AppendAttribute("Title", WebTitle);
            nodeSettings.AppendAttribute("Url", WebUrl);

            XmlElement nodeSetting;
            foreach (DataRow drItem in DataTableSecurityUsers.Rows)
            {
                nodeSetting = xmlParent.OwnerDocument.CreateElement("SiteSecuritySetting");
                nodeSettings.AppendChild(nodeSetting);
                nodeSetting.AppendAttribute("Name", drItem.GetStringValue("DisplayName"));
                nodeSetting.AppendAttribute("Type", "Security User");
                nodeSetting.AppendAttribute("PermissionLevels", drItem.GetStringValue("Permissions"));
            }

            XmlElement nodeSetting2;
            foreach (DataRow drItem in DataTableSecurityGroups.Rows)
            {
                nodeSetting2 = xmlParent.OwnerDocument.CreateElement("SiteSecurityGroups");
                nodeSettings.AppendChild(nodeSetting2);
                nodeSetting2.AppendAttribute("Name", drItem.GetStringValue("DisplayName"));
                nodeSetting2.AppendAttribute("Type", "Security Group");
                nodeSetting2.AppendAttribute("PermissionLevels", drItem.GetStringValue("Permissions"));
            }

            XmlElement nodeSetting3;
            foreach (DataRow drItem in DataTableSharePointGroups.Rows)
            {
                nodeSetting3 = xmlParent.OwnerDocument.CreateElement("SiteSecuritySetting");
                nodeSettings.AppendChild(nodeSetting3);
                nodeSetting3.AppendAttribute("Name", drItem.GetStringValue("DisplayName"));
                nodeSetting3.AppendAttribute("Type", "SharePoint Group");
                nodeSetting3.AppendAttribute("PermissionLevels", drItem.GetStringValue("Permissions"));
            }

            {
                //Append childs - child objects
                if (ShowLists)
                {
                    DataTable dt;
                    // The whole child-list block is in a try. A failure stops adding rows and
                    // skips the two root attributes, while rows already added remain.
                    try
                    {                        
                        dt = appManager.GetCacheWeb(SiteGuid, WebGuid).GetDataTableSiteLists(this.WebUrl, appManager.DatabaseManager);

                        int iTotalUniqueItemsCount = 0;

                        XmlElement nodeSetting7;
                        foreach (DataRow drItem in dt.Rows)
                        {
                            nodeSetting7 = xmlParent.OwnerDocument.CreateElement("ChildObjectsSite");
                            nodeSettings.AppendChild(nodeSetting7);
                            nodeSetting7.AppendAttribute("Name", drItem.GetStringValue("DisplayName"));
                            nodeSetting7.AppendAttribute("URL", drItem.GetStringValue("ListUrl"));

                            // A list counts when it has unique assignments itself, or when any of
                            // its items does. For example, rows (false, 0), (true, 0) and (false,
                            // 3) give a count of 2.
                            if (drItem.GetBoolValue("HasUniqueRoleAssignments") || drItem.GetIntValue("NumberUniquePermissionItem") > 0)
                            {
                                iTotalUniqueItemsCount++;
                            }

                            nodeSetting7.AppendAttribute("ListInheritsSecurity", drItem.GetBoolValue("HasUniqueRoleAssignments").ToStringYn());
                            nodeSetting7.AppendAttribute("ListInheritsSecurityTitle", drItem.GetStringValue("InheritsSecurityForm"));
                            // The type "GenericList" is shown as List, and every other type is
                            // shown as Library.
                            nodeSetting7.AppendAttribute("Type", drItem.GetStringValue("Type").Equals("GenericList") ? "List" : "Library");
                            nodeSetting7.AppendAttribute("ItemCount", drItem.GetStringValue("ItemCount"));
                        }

                        // Both attributes go onto the root element, not onto the site section.
                        // ShowChildObjects is true only when ShowChildObject is set and at least
                        // one list row exists.
                        xmlParent.AppendAttribute("HasItemsUniquePermission", (iTotalUniqueItemsCount > 0 ? true : false));
                        xmlParent.AppendAttribute("ShowChildObjects", (ShowChildObject ? (dt.Rows.Count > 0 ? true : false) : false));
                    }
                    catch
                    {

                    }
                }
            }
        }
        /// <summary>
        /// Writes the list section. Its attributes come from the fields the list audit set. When
        /// the list has its own permissions, the user, domain-group and portal-group rows follow.
        /// Then folder and item children of the list's top level are added.
        /// </summary>
        private void AddXmlListSecuritySettingsNodeObjectPermission(XmlElement xmlParent, ApplicationManager appManager)
        {
            XmlElement nodeListSettings = xmlParent.OwnerDocument.CreateElement("ListSecuritySettings");
            xmlParent.AppendChild(nodeListSettings);

            // The list is fetched again by ListGuid so its folders and items can be enumerated at
            // report time.
            SPWeb web = appManager.GetCacheWeb(SiteGuid, WebGuid);
            SPList list = web.Lists[ListGuid];
            nodeListSettings.AppendAttribute("Name", ListTitle);
            nodeListSettings.AppendAttribute("Url", ListDefaultViewUrl);
            nodeListSettings.AppendAttribute("Version", ListVersion);
            //-inherit security
            nodeListSettings.AppendAttribute("ListInheritsSecurity", ListInheritSecurity.ToString().ToUpper().Equals("TRUE") ? "Yes" : "No");
            nodeListSettings.AppendAttribute("ListInheritsSecurityFrom", ListInheritSecurityTitle);
            nodeListSettings.AppendAttribute("IsUniquePermission", IsUniquePermission);

            nodeListSettings.AppendAttribute("ListHasUniquePermission", !(ListInheritSecurity));

            // Permission rows are written only for a list with its own assignments. All three
            // kinds share the element name ListSecuritySetting and differ only in their Type
            // attribute.
            if (!ListInheritSecurity)
            {
                XmlElement nodeUserSetting;
                foreach (DataRow drItem in DataTableSecurityUsers.Rows)
                {
                    nodeUserSetting = xmlParent.OwnerDocument.CreateElement("ListSecuritySetting");
                    nodeListSettings.AppendChild(nodeUserSetting);
                    nodeUserSetting.AppendAttribute("Name", drItem.GetStringValue("DisplayName"));
                    nodeUserSetting.AppendAttribute("Type", "Security User");
                    nodeUserSetting.AppendAttribute("PermissionLevels", drItem.GetStringValue("Permissions"));
                }

                XmlElement nodeSecurityGroupSetting;
                foreach (DataRow drItem in DataTableSecurityGroups.Rows)
                {
                    nodeSecurityGroupSetting = xmlParent.OwnerDocument.CreateElement("ListSecuritySetting");
                    nodeListSettings.AppendChild(nodeSecurityGroupSetting);
                    nodeSecurityGroupSetting.AppendAttribute("Name", drItem.GetStringValue("DisplayName"));
                    nodeSecurityGroupSetting.AppendAttribute("Type", "Security Group");
                    nodeSecurityGroupSetting.AppendAttribute("PermissionLevels", drItem.GetStringValue("Permissions"));
                }

                XmlElement nodeSPGroupSetting;
                foreach (DataRow drItem in DataTableSharePointGroups.Rows)
                {
                    nodeSPGroupSetting = xmlParent.OwnerDocument.CreateElement("ListSecuritySetting");
                    nodeListSettings.AppendChild(nodeSPGroupSetting);
                    nodeSPGroupSetting.AppendAttribute("Name", drItem.GetStringValue("DisplayName"));
                    nodeSPGroupSetting.AppendAttribute("Type", "SharePoint Group");
                    nodeSPGroupSetting.AppendAttribute("PermissionLevels", drItem.GetStringValue("Permissions"));
                }
            }

            // Any failure while reading folders or items is swallowed, so the list section is kept
            // without its children and without the two root attributes.
            try
            {
                SPListItemCollection items = null;
                SPQuery query = new SPQuery();

                // Selects every item whose ID is not 0 and whose content type is not Folder. No
                // recursive scope is set, so only items at the top level of the list are returned.
                query.Query =
                    @"<Where>
                                      <And>
                                         <Neq>
                                            <FieldRef Name='ID' />
                                            <Value Type='Counter'>0</Value>
                                         </Neq>
                                         <Neq>
                                            <FieldRef Name='ContentType' />
                                            <Value Type='Computed'>Folder</Value>
                                         </Neq>
                                      </And>
                                   </Where>";

                items = list.GetItems(query);

                bool listHasUniquePermission = false;

                // Children are written when the list has any folder or any top-level item.
                // list.Folders counts folders at every depth, while only the root's direct
                // subfolders are listed below.
                if (list.Folders.Count > 0 || (items != null && items.Count > 0))
                {
                    XmlElement nodeSetting5Folder = null;
                    int thisLevelSecurityInheritance = 0;

                    //Folders                        
                    foreach (SPFolder subFolder in list.RootFolder.SubFolders)
                    {
                        // Subfolders without a list item, such as system folders of a library, are
                        // skipped.
                        if (subFolder.Item != null)
                        {
                            nodeSetting5Folder = xmlParent.OwnerDocument.CreateElement("ChildObjectsList");
                            nodeListSettings.AppendChild(nodeSetting5Folder);

                            nodeSetting5Folder.AppendAttribute("Name", subFolder.Item.DisplayName);
                            nodeSetting5Folder.AppendAttribute("URL", string.Format("{0}/{1}?ID={2}", subFolder.Item.ParentList.ParentWeb.Url, list.Forms[PAGETYPE.PAGE_DISPLAYFORM].Url, subFolder.Item.ID));

                            // The flag latches: it becomes true at the first child with unique
                            // assignments and stays true.
                            if (listHasUniquePermission == false)
                                listHasUniquePermission = subFolder.Item.HasUniqueRoleAssignments;

                            nodeSetting5Folder.AppendAttribute("ItemInheritsSecurity", subFolder.Item.HasUniqueRoleAssignments.ToStringYn());
                            // A child with its own permissions gets an empty source title.
                            // Otherwise the title of its parent list is shown.
                            string parentListTitle = subFolder.Item.HasUniqueRoleAssignments ? string.Empty : subFolder.Item.ParentList.Title;
                            nodeSetting5Folder.AppendAttribute("ItemInheritsSecurityTitle", parentListTitle);
                            subFolder.GetType().ToString();
                            nodeSetting5Folder.AppendAttribute("Type", "Folder");
                            int iItemCTemp = subFolder.ItemCountSP2007();
                            nodeSetting5Folder.AppendAttribute("ItemCount", iItemCTemp.ToString());

                            // Counts the child rows written. ShowChildObjects below depends on
                            // this count, not on permissions.
                            thisLevelSecurityInheritance += 1;

                        }
                    }

                    // Item rows are added only while ShowItems is set. Folder rows are written
                    // regardless.
                    if (ShowItems)
                    {
                        foreach (SPListItem spListItem in items)
                        {
                            nodeSetting5Folder = xmlParent.OwnerDocument.CreateElement("ChildObjectsList");
                            nodeListSettings.AppendChild(nodeSetting5Folder);

                            nodeSetting5Folder.AppendAttribute("Name", spListItem.DisplayName);
                            nodeSetting5Folder.AppendAttribute("URL", string.Format("{0}/{1}?ID={2}", spListItem.ParentList.ParentWeb.Url, list.Forms[PAGETYPE.PAGE_DISPLAYFORM].Url, spListItem.ID));

                            if (listHasUniquePermission == false)
                                listHasUniquePermission = spListItem.HasUniqueRoleAssignments;

                            nodeSetting5Folder.AppendAttribute("ItemInheritsSecurity", spListItem.HasUniqueRoleAssignments.ToStringYn());
                            string parentListTitle = spListItem.HasUniqueRoleAssignments ? string.Empty : spListItem.ParentList.Title;
                            nodeSetting5Folder.AppendAttribute("ItemInheritsSecurityTitle", parentListTitle);
                            spListItem.GetType().ToString();
                            nodeSetting5Folder.AppendAttribute("Type", "Item");
                            nodeSetting5Folder.AppendAttribute("ItemCount", "");

                            thisLevelSecurityInheritance += 1;
                        }
                    }

                    // DoesListHaveItems receives the latched unique-permission flag, not an item
                    // count.
                    xmlParent.AppendAttribute("DoesListHaveItems", listHasUniquePermission);
                    xmlParent.AppendAttribute("ShowChildObjects", (ShowChildObject ? (thisLevelSecurityInheritance > 0 ? true : false) : false));
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Writes the folder section only when the folder has its own permissions. An inheriting
        /// folder adds nothing, and neither its children nor the root attributes are written.
        /// </summary>
        private void AddXmlFolderSecuritySettingsNodeObjectPermission(XmlElement xmlParent, ApplicationManager appManager)
        {
            if (!ItemInheritSecurity)
            {
                XmlElement nodeFolderSettings = xmlParent.OwnerDocument.CreateElement("FolderSecuritySettings");
                xmlParent.AppendChild(nodeFolderSettings);

                nodeFolderSettings.AppendAttribute("Name", ItemTitle);
                nodeFolderSettings.AppendAttribute("Url", ItemUrl);
                nodeFolderSettings.AppendAttribute("Version", ItemVersion);
                nodeFolderSettings.AppendAttribute("FolderInheritsSecurity", ItemInheritSecurity);


                XmlElement nodeUserSetting;
                foreach (DataRow drItem in DataTableSecurityUsers.Rows)
                {
                    nodeUserSetting = xmlParent.OwnerDocument.CreateElement("FolderSecuritySetting");
                    nodeFolderSettings.AppendChild(nodeUserSetting);
                    nodeUserSetting.AppendAttribute("Name", drItem.GetStringValue("DisplayName"));
                    nodeUserSetting.AppendAttribute("Type", "Security User");
                    nodeUserSetting.AppendAttribute("PermissionLevels", drItem.GetStringValue("Permissions"));
                }

                XmlElement nodeSecurityGroupSetting;
                foreach (DataRow drItem in DataTableSecurityGroups.Rows)
                {
                    nodeSecurityGroupSetting = xmlParent.OwnerDocument.CreateElement("FolderSecuritySetting");
                    nodeFolderSettings.AppendChild(nodeSecurityGroupSetting);
                    nodeSecurityGroupSetting.AppendAttribute("Name", drItem.GetStringValue("DisplayName"));
                    nodeSecurityGroupSetting.AppendAttribute("Type", "Security Group");
                    nodeSecurityGroupSetting.AppendAttribute("PermissionLevels", drItem.GetStringValue("Permissions"));
                }

                XmlElement nodeSPGroupSetting;
                foreach (DataRow drItem in DataTableSharePointGroups.Rows)
                {
                    nodeSPGroupSetting = xmlParent.OwnerDocument.CreateElement("FolderSecuritySetting");
                    nodeFolderSettings.AppendChild(nodeSPGroupSetting);
                    nodeSPGroupSetting.AppendAttribute("Name", drItem.GetStringValue("DisplayName"));
                    nodeSPGroupSetting.AppendAttribute("Type", "SharePoint Group");
                    nodeSPGroupSetting.AppendAttribute("PermissionLevels", drItem.GetStringValue("Permissions"));
                }              

                //Append child items
                SPWeb web = appManager.GetCacheWeb(SiteGuid, WebGuid);
                // The folder is resolved from ItemID in the list ListGuid of the cached web.
                SPList list = web.Lists[ListGuid];
                SPListItemCollection items = null;
                SPQuery query = new SPQuery();

                query.Query =
                    @"<Where>
                                      <And>
                                         <Neq>
                                            <FieldRef Name='ID' />
                                            <Value Type='Counter'>0</Value>
                                         </Neq>
                                         <Neq>
                                            <FieldRef Name='ContentType' />
                                            <Value Type='Computed'>Folder</Value>
                                         </Neq>
                                      </And>
                                   </Where>";

                // Setting query.Folder limits the query to the items directly inside this folder.
                query.Folder = list.GetItemById(ItemID).Folder;
                items = list.GetItems(query);

                // The section is written when the folder has subfolders or direct non-folder
                // items. GetItemById is called again for each use.
                if (list.GetItemById(ItemID).Folder.SubFolders.Count > 0 || (items != null && items.Count > 0))
                {
                    bool itemHasUniquePermission = false;
                    XmlElement nodeSetting5Folder = null;
                    int thisLevelSecurityInheritance = 0;

                    foreach (SPFolder subFolder in list.GetItemById(ItemID).Folder.SubFolders)
                    {
                        nodeSetting5Folder = xmlParent.OwnerDocument.CreateElement("ChildObjectsFolder");
                        nodeFolderSettings.AppendChild(nodeSetting5Folder);

                        nodeSetting5Folder.AppendAttribute("Name", subFolder.Item.DisplayName);
                        nodeSetting5Folder.AppendAttribute("URL", string.Format("{0}/{1}?ID={2}", subFolder.Item.ParentList.ParentWeb.Url, list.Forms[PAGETYPE.PAGE_DISPLAYFORM].Url, subFolder.Item.ID));

                        // Latches to true at the first child with unique assignments, as in the
                        // list section.
                        if (itemHasUniquePermission == false)
                            itemHasUniquePermission = subFolder.Item.HasUniqueRoleAssignments;

                        nodeSetting5Folder.AppendAttribute("ItemInheritsSecurity", subFolder.Item.HasUniqueRoleAssignments.ToStringYn());
                        string parentListTitle = subFolder.Item.HasUniqueRoleAssignments ? string.Empty : subFolder.Item.ParentList.Title;
                        nodeSetting5Folder.AppendAttribute("ItemInheritsSecurityTitle", parentListTitle);
                        subFolder.GetType().ToString();
                        nodeSetting5Folder.AppendAttribute("Type", "Folder");
                        int iItemCTemp = subFolder.ItemCountSP2007();
                        nodeSetting5Folder.AppendAttribute("ItemCount", iItemCTemp.ToString());

                        thisLevelSecurityInheritance += 1;
                    }

                    if (ShowItems)
                    {
                        foreach (SPListItem spListItem in items)
                        {
                            nodeSetting5Folder = xmlParent.OwnerDocument.CreateElement("ChildObjectsFolder");
                            nodeFolderSettings.AppendChild(nodeSetting5Folder);

                            nodeSetting5Folder.AppendAttribute("Name", spListItem.DisplayName);
                            nodeSetting5Folder.AppendAttribute("URL", string.Format("{0}/{1}?ID={2}", spListItem.ParentList.ParentWeb.Url, list.Forms[PAGETYPE.PAGE_DISPLAYFORM].Url, spListItem.ID));

                            if (itemHasUniquePermission == false)
                                itemHasUniquePermission = spListItem.HasUniqueRoleAssignments;

                            nodeSetting5Folder.AppendAttribute("ItemInheritsSecurity", spListItem.HasUniqueRoleAssignments.ToStringYn());
                            string parentListTitle = spListItem.HasUniqueRoleAssignments ? string.Empty : spListItem.ParentList.Title;
                            nodeSetting5Folder.AppendAttribute("ItemInheritsSecurityTitle", parentListTitle);
                            spListItem.GetType().ToString();
                            nodeSetting5Folder.AppendAttribute("Type", "Item");
                            nodeSetting5Folder.AppendAttribute("ItemCount", "");

                            thisLevelSecurityInheritance += 1;
                        }
                    }

                    // DoesFolderHaveItems receives the unique-permission flag, and
                    // ShowChildObjects needs ShowChildObject and at least one child row.
                    xmlParent.AppendAttribute("DoesFolderHaveItems", itemHasUniquePermission);
                    xmlParent.AppendAttribute("ShowChildObjects", (ShowChildObject ? (thisLevelSecurityInheritance > 0 ? true : false) : false));
                }
            }
        }
        /// <summary>
        /// Writes the item section only when the item has its own permissions. An inheriting item
        /// adds nothing to the report.
        /// </summary>
        private void AddXmlItemSecuritySettingsNodeObjectPermission(XmlElement xmlParent)
        {
            if (!ItemInheritSecurity)
            {
                XmlElement nodeItemSettings = xmlParent.OwnerDocument.CreateElement("ItemSecuritySettings");
                xmlParent.AppendChild(nodeItemSettings);

                nodeItemSettings.AppendAttribute("Name", ItemTitle);
                nodeItemSettings.AppendAttribute("Url", ItemUrl);
                nodeItemSettings.AppendAttribute("Version", ItemVersion);
                //-inherit security

                nodeItemSettings.AppendAttribute("ItemInheritsSecurity", ItemInheritSecurity);
                nodeItemSettings.AppendAttribute("ItemInheritsSecurityFrom", ItemInheritSecurityTitle);


                XmlElement nodeUserSetting;
                // The user, domain-group and portal-group rows all use the element name
                // ItemSecuritySetting and differ only in Type.
                foreach (DataRow drItem in DataTableSecurityUsers.Rows)
                {
                    nodeUserSetting = xmlParent.OwnerDocument.CreateElement("ItemSecuritySetting");
                    nodeItemSettings.AppendChild(nodeUserSetting);
                    nodeUserSetting.AppendAttribute("Name", drItem.GetStringValue("DisplayName"));
                    nodeUserSetting.AppendAttribute("Type", "Security User");
                    nodeUserSetting.AppendAttribute("PermissionLevels", drItem.GetStringValue("Permissions"));
                }

                XmlElement nodeSecurityGroupSetting;
                foreach (DataRow drItem in DataTableSecurityGroups.Rows)
                {
                    nodeSecurityGroupSetting = xmlParent.OwnerDocument.CreateElement("ItemSecuritySetting");
                    nodeItemSettings.AppendChild(nodeSecurityGroupSetting);
                    nodeSecurityGroupSetting.AppendAttribute("Name", drItem.GetStringValue("DisplayName"));
                    nodeSecurityGroupSetting.AppendAttribute("Type", "Security Group");
                    nodeSecurityGroupSetting.AppendAttribute("PermissionLevels", drItem.GetStringValue("Permissions"));
                }

                XmlElement nodeSPGroupSetting;
                foreach (DataRow drItem in DataTableSharePointGroups.Rows)
                {
                    nodeSPGroupSetting = xmlParent.OwnerDocument.CreateElement("ItemSecuritySetting");
                    nodeItemSettings.AppendChild(nodeSPGroupSetting);
                    nodeSPGroupSetting.AppendAttribute("Name", drItem.GetStringValue("DisplayName"));
                    nodeSPGroupSetting.AppendAttribute("Type", "SharePoint Group");
                    nodeSPGroupSetting.AppendAttribute("PermissionLevels", drItem.GetStringValue("Permissions"));
                }                
            }
        }


        /// <summary>
        /// Writes one SecurityUser per row of the user table. The image path is made absolute with
        /// the same fixed host as the other writers.
        /// </summary>
        private void AddXmlSecurityUsersNode(XmlElement xmlParent)
        {
            XmlElement nodeSecurityUsers = xmlParent.OwnerDocument.CreateElement("SecurityUsers");
            xmlParent.AppendChild(nodeSecurityUsers);

            XmlElement nodeSecurityUser;
            foreach (DataRow drSecurityUser in DataTableSecurityUsers.Rows)
            {
                nodeSecurityUser = xmlParent.OwnerDocument.CreateElement("SecurityUser");
                nodeSecurityUsers.AppendChild(nodeSecurityUser);
                nodeSecurityUser.AppendAttribute("UserID", drSecurityUser.GetIntValue("UserID"));
                nodeSecurityUser.AppendAttribute("AccountName", drSecurityUser.GetStringValue("AccountName"));
                nodeSecurityUser.AppendAttribute("DisplayName", drSecurityUser.GetStringValue("DisplayName"));
                nodeSecurityUser.AppendAttribute("Permissions", drSecurityUser.GetStringValue("Permissions"));
                nodeSecurityUser.AppendAttribute("ImageUrl", string.Format("http://intranet.dev.example{0}", drSecurityUser.GetStringValue("ImageUrl")));
                nodeSecurityUser.AppendAttribute("WebTitle", drSecurityUser.GetStringValue("WebTitle"));
                nodeSecurityUser.AppendAttribute("WebUrl", drSecurityUser.GetStringValue("WebUrl"));
                nodeSecurityUser.AppendAttribute("EditPermissionsUrl", drSecurityUser.GetStringValue("EditPermissionsUrl"));
                nodeSecurityUser.AppendAttribute("ViewUserUrl", drSecurityUser.GetStringValue("ViewUserUrl"));
                nodeSecurityUser.AppendAttribute("EditUserUrl", drSecurityUser.GetStringValue("EditUserUrl"));
            }
        }

        /// <summary>
        /// Writes one SecurityGroup per row of the domain-group table, with its account, permission
        /// text and links.
        /// </summary>
        private void AddXmlSecurityGroupsNode(XmlElement xmlParent)
        {
            XmlElement nodeSecurityGroups = xmlParent.OwnerDocument.CreateElement("SecurityGroups");
            xmlParent.AppendChild(nodeSecurityGroups);

            XmlElement nodeSecurityGroup;
            foreach (DataRow drSecurityGroup in DataTableSecurityGroups.Rows)
            {
                string strSecurityGroupLogin = drSecurityGroup.GetStringValue("AccountName");

                // Looks up the collected group with the row's account name. The result is null
                // when no group with that login was collected.
                AuditSecurityGroup auditSecurityGroup = GetSecurityGroupByLogin(strSecurityGroupLogin);

                nodeSecurityGroup = xmlParent.OwnerDocument.CreateElement("SecurityGroup");
                nodeSecurityGroups.AppendChild(nodeSecurityGroup);
                nodeSecurityGroup.AppendAttribute("UserID", drSecurityGroup.GetIntValue("UserID"));
                nodeSecurityGroup.AppendAttribute("AccountName", drSecurityGroup.GetStringValue("AccountName"));
                nodeSecurityGroup.AppendAttribute("DisplayName", drSecurityGroup.GetStringValue("DisplayName"));
                nodeSecurityGroup.AppendAttribute("Permissions", drSecurityGroup.GetStringValue("Permissions"));
                nodeSecurityGroup.AppendAttribute("ImageUrl", string.Format("http://intranet.dev.example{0}", drSecurityGroup.GetStringValue("ImageUrl")));
                nodeSecurityGroup.AppendAttribute("WebTitle", drSecurityGroup.GetStringValue("WebTitle"));
                nodeSecurityGroup.AppendAttribute("WebUrl", drSecurityGroup.GetStringValue("WebUrl"));
                nodeSecurityGroup.AppendAttribute("EditPermissionsUrl", drSecurityGroup.GetStringValue("EditPermissionsUrl"));
                nodeSecurityGroup.AppendAttribute("ViewUserUrl", drSecurityGroup.GetStringValue("ViewUserUrl"));
                nodeSecurityGroup.AppendAttribute("EditUserUrl", drSecurityGroup.GetStringValue("EditUserUrl"));
            }
        }

        /// <summary>
        /// Writes one SharePointGroup per row of the portal-group table, with its description and
        /// links.
        /// </summary>
        private void AddXmlSharePointGroupsNode(XmlElement xmlParent)
        {
            XmlElement nodeSharePointGroups = xmlParent.OwnerDocument.CreateElement("SharePointGroups");
            xmlParent.AppendChild(nodeSharePointGroups);

            XmlElement nodeSharePointGroup;
            foreach (DataRow drSharePointGroup in DataTableSharePointGroups.Rows)
            {
                nodeSharePointGroup = xmlParent.OwnerDocument.CreateElement("SharePointGroup");
                nodeSharePointGroups.AppendChild(nodeSharePointGroup);

                nodeSharePointGroup.AppendAttribute("GroupID", drSharePointGroup.GetIntValue("GroupID"));
                nodeSharePointGroup.AppendAttribute("DisplayName", drSharePointGroup.GetStringValue("DisplayName"));
                nodeSharePointGroup.AppendAttribute("Permissions", drSharePointGroup.GetStringValue("Permissions"));
                nodeSharePointGroup.AppendAttribute("ImageUrl", string.Format("http://intranet.dev.example{0}", drSharePointGroup.GetStringValue("ImageUrl")));
                nodeSharePointGroup.AppendAttribute("WebTitle", drSharePointGroup.GetStringValue("WebTitle"));
                nodeSharePointGroup.AppendAttribute("WebUrl", drSharePointGroup.GetStringValue("WebUrl"));
                nodeSharePointGroup.AppendAttribute("Description", drSharePointGroup.GetStringValue("Description"));
                nodeSharePointGroup.AppendAttribute("EditPermissionsUrl", drSharePointGroup.GetStringValue("EditPermissionsUrl"));
                nodeSharePointGroup.AppendAttribute("ViewMembersUrl", drSharePointGroup.GetStringValue("ViewMembersUrl"));
                nodeSharePointGroup.AppendAttribute("EditSettingUrl", drSharePointGroup.GetStringValue("EditSettingUrl"));
            }
        }

        /// <summary>
        /// Writes a Roles node with one RolePermissions per collected role. The permission rows
        /// come from GetRolePermissionsDataTable, so they are already sorted by type.
        /// </summary>
        private void AddXmlPermissionLevelsNode(XmlElement xmlParent)
        {
            XmlElement nodeRoles = xmlParent.OwnerDocument.CreateElement("Roles");
            xmlParent.AppendChild(nodeRoles);

            XmlElement nodeRolePermission;
            foreach (RoleDefinitionData RoleDefinitionItem in RoleDefinitionsData)
            {
                nodeRolePermission = xmlParent.OwnerDocument.CreateElement("RolePermissions");
                nodeRoles.AppendChild(nodeRolePermission);

                nodeRolePermission.AppendAttribute("RoleName", RoleDefinitionItem.Name);


                DataTable permissionDs = GetRolePermissionsDataTable(RoleDefinitionItem);
                foreach (DataRow permissionRow in permissionDs.Rows)
                {
                    //Get BasePermission permission
                    XmlElement nodePermission = xmlParent.OwnerDocument.CreateElement("RolePermission");
                    nodeRolePermission.AppendChild(nodePermission);
                    nodePermission.AppendAttribute("PermissionName", permissionRow["PermissionName"].ToString());
                    nodePermission.AppendAttribute("PermissionDescription", permissionRow["PermissionDescription"].ToString());
                    nodePermission.AppendAttribute("PermissionType", permissionRow["PermissionType"].ToString());
                }
            }
        }
        /// <summary>
        /// Uses the element name RolePermissions when the web defines its own permission levels,
        /// and InheritedRoles otherwise. Per-role permission rows are written only in the first
        /// case.
        /// </summary>
        private void AddXmlPermissionLevelsNodeObjectPermission(XmlElement xmlParent, ApplicationManager appManager)
        {
            SPWeb web = appManager.GetCacheWeb(SiteGuid, WebGuid);

            string nodeRolesName = "";
            if (web.HasUniqueRoleDefinitions)
            {
                nodeRolesName = "RolePermissions";
            }
            else
            {
                nodeRolesName = "InheritedRoles";
            }

            XmlElement nodeRoles = xmlParent.OwnerDocument.CreateElement(nodeRolesName);
            xmlParent.AppendChild(nodeRoles);

            nodeRoles.AppendAttribute("DoesPermissionLevelsNotInherit", web.HasUniqueRoleDefinitions);
            nodeRoles.AppendAttribute("SiteName", web.Title);
            nodeRoles.AppendAttribute("SiteUrl", web.Url);

            if (web.HasUniqueRoleDefinitions)
            {
                XmlElement permissionGroup;
                foreach (RoleDefinitionData RoleDefinitionItem in RoleDefinitionsData)
                {
                    permissionGroup = xmlParent.OwnerDocument.CreateElement("RolePermissionGroup");
                    nodeRoles.AppendChild(permissionGroup);

                    permissionGroup.AppendAttribute("RoleName", RoleDefinitionItem.Name);

                    DataTable permissionDs = GetRolePermissionsDataTable(RoleDefinitionItem);
                    foreach (DataRow permissionRow in permissionDs.Rows)
                    {
                        //Get BasePermission permission
                        XmlElement permission = xmlParent.OwnerDocument.CreateElement("RolePermission");
                        permissionGroup.AppendChild(permission);
                        permission.AppendAttribute("PermissionName", permissionRow["PermissionName"].ToString());
                        permission.AppendAttribute("PermissionDescription", permissionRow["PermissionDescription"].ToString());
                        permission.AppendAttribute("PermissionType", permissionRow["PermissionType"].ToString());
                    }
                }
            }
        }
        /// <summary>
        /// Writes each collected portal group with its member rows. Here IsSecurityGroup is written
        /// as the row's string value, not as Yes or No.
        /// </summary>
        private void AddXmlSharePointGroupMembershipsNode(XmlElement xmlParent)
        {
            XmlElement nodeSharePointGroupMemberships = xmlParent.OwnerDocument.CreateElement("SharePointGroupMemberships");
            xmlParent.AppendChild(nodeSharePointGroupMemberships);

            XmlElement nodeSharePointGroup;
            foreach (AuditSharePointGroup spgItem in SharePointGroupsMembers)
            {
                nodeSharePointGroup = xmlParent.OwnerDocument.CreateElement("SharePointGroupMembers");
                nodeSharePointGroupMemberships.AppendChild(nodeSharePointGroup);

                nodeSharePointGroup.AppendAttribute("ImageUrl", "http://intranet.dev.example/_layouts/spem/assets/images/spgroup.png");
                nodeSharePointGroup.AppendAttribute("DisplayName", spgItem.Name);
                nodeSharePointGroup.AppendAttribute("MemberCount", spgItem.MembersCount);
                nodeSharePointGroup.AppendAttribute("Permissions", spgItem.Permissions);

                XmlElement nodeMember;
                foreach (DataRow drMember in spgItem.DataTableMembers.Rows)
                {
                    nodeMember = xmlParent.OwnerDocument.CreateElement("SharePointGroupMember");
                    nodeSharePointGroup.AppendChild(nodeMember);

                    nodeMember.AppendAttribute("UserID", drMember.GetIntValue("UserID"));
                    nodeMember.AppendAttribute("AccountName", drMember.GetStringValue("AccountName"));
                    nodeMember.AppendAttribute("DisplayName", drMember.GetStringValue("DisplayName"));
                    nodeMember.AppendAttribute("ImageUrl", string.Format("http://intranet.dev.example{0}", drMember.GetStringValue("ImageUrl")));
                    nodeMember.AppendAttribute("WebTitle", drMember.GetStringValue("WebTitle"));
                    nodeMember.AppendAttribute("WebUrl", drMember.GetStringValue("WebUrl"));
                    nodeMember.AppendAttribute("EditPermissionsUrl", drMember.GetStringValue("EditPermissionsUrl"));
                    nodeMember.AppendAttribute("ViewUserUrl", drMember.GetStringValue("ViewUserUrl"));
                    nodeMember.AppendAttribute("EditUserUrl", drMember.GetStringValue("EditUserUrl"));
                    nodeMember.AppendAttribute("IsSecurityGroup", drMember.GetStringValue("IsSecurityGroup"));
                }
            }
        }
        /// <summary>
        /// Like the overload without appManager, but adds the site collection's URL and root-web
        /// title, and writes IsSecurityGroup as Yes or No. A null appManager skips only those two
        /// attributes.
        /// </summary>
        private void AddXmlSharePointGroupMembershipsNode(XmlElement xmlParent, ApplicationManager appManager)
        {
            XmlElement nodeSites = xmlParent.OwnerDocument.CreateElement("SharePointGroupMemberships");
            xmlParent.AppendChild(nodeSites);

            string strSiteColTitle;
            string strSiteColUrl;

            if (appManager != null)
            {
                strSiteColTitle = "";
                strSiteColUrl = "";
                strSiteColUrl = appManager.GetCacheSite(SiteGuid).Url;
                strSiteColTitle = appManager.GetCacheSite(SiteGuid).RootWeb.Title;
                nodeSites.AppendAttribute("SiteColTitle", strSiteColTitle);
                nodeSites.AppendAttribute("SiteColUrl", strSiteColUrl);
            }
            XmlElement nodeSharePointGroup;
            foreach (AuditSharePointGroup spgItem in SharePointGroupsMembers)
            {
                nodeSharePointGroup = xmlParent.OwnerDocument.CreateElement("SharePointGroup");
                nodeSites.AppendChild(nodeSharePointGroup);

                nodeSharePointGroup.AppendAttribute("ImageUrl", "http://intranet.dev.example/_layouts/spem/assets/images/spgroup.png");
                nodeSharePointGroup.AppendAttribute("DisplayName", spgItem.Name);
                nodeSharePointGroup.AppendAttribute("MemberCount", spgItem.MembersCount);
                nodeSharePointGroup.AppendAttribute("Permissions", spgItem.Permissions);
                nodeSharePointGroup.AppendAttribute("DisplayName", spgItem.Name);

                XmlElement nodeMember;
                foreach (DataRow drMember in spgItem.DataTableMembers.Rows)
                {
                    nodeMember = xmlParent.OwnerDocument.CreateElement("SharePointGroupMember");
                    nodeSharePointGroup.AppendChild(nodeMember);

                    nodeMember.AppendAttribute("UserID", drMember.GetIntValue("UserID"));
                    nodeMember.AppendAttribute("AccountName", drMember.GetStringValue("AccountName"));
                    nodeMember.AppendAttribute("DisplayName", drMember.GetStringValue("DisplayName"));
                    nodeMember.AppendAttribute("ImageUrl", string.Format("http://intranet.dev.example{0}", drMember.GetStringValue("ImageUrl")));
                    nodeMember.AppendAttribute("WebTitle", drMember.GetStringValue("WebTitle"));
                    nodeMember.AppendAttribute("WebUrl", drMember.GetStringValue("WebUrl"));
                    nodeMember.AppendAttribute("EditPermissionsUrl", drMember.GetStringValue("EditPermissionsUrl"));
                    nodeMember.AppendAttribute("ViewUserUrl", drMember.GetStringValue("ViewUserUrl"));
                    nodeMember.AppendAttribute("EditUserUrl", drMember.GetStringValue("EditUserUrl"));
                    nodeMember.AppendAttribute("IsSecurityGroup", drMember.GetBoolValue("IsSecurityGroup") ? "Yes" : "No");
                }
            }
        }

        /// <summary>
        /// Writes one SiteCollectionAdministrator per row. IsDomainGroup is passed as the boolean
        /// itself.
        /// </summary>
        private void AddXmlSiteAdminsNode(XmlElement xmlParent)
        {
            XmlElement nodeSiteAdmins = xmlParent.OwnerDocument.CreateElement("SiteCollectionAdministrators");
            xmlParent.AppendChild(nodeSiteAdmins);

            XmlElement nodeSiteAdmin;
            foreach (DataRow drSiteAdmin in DataTableSiteCollectionAdmins.Rows)
            {
                nodeSiteAdmin = xmlParent.OwnerDocument.CreateElement("SiteCollectionAdministrator");
                nodeSiteAdmins.AppendChild(nodeSiteAdmin);
                nodeSiteAdmin.AppendAttribute("UserID", drSiteAdmin.GetIntValue("UserID"));
                nodeSiteAdmin.AppendAttribute("AccountName", drSiteAdmin.GetStringValue("AccountName"));
                nodeSiteAdmin.AppendAttribute("DisplayName", drSiteAdmin.GetStringValue("DisplayName"));
                nodeSiteAdmin.AppendAttribute("IsDomainGroup", drSiteAdmin.GetBoolValue("IsDomainGroup"));
                nodeSiteAdmin.AppendAttribute("ImageUrl", string.Format("http://intranet.dev.example{0}", drSiteAdmin.GetStringValue("ImageUrl")));
                nodeSiteAdmin.AppendAttribute("WebTitle", drSiteAdmin.GetStringValue("WebTitle"));
                nodeSiteAdmin.AppendAttribute("WebUrl", drSiteAdmin.GetStringValue("WebUrl"));
            }
        }
        /// <summary>
        /// Adds the site collection's title and URL when appManager is given, and writes
        /// IsDomainGroup as Yes or No.
        /// </summary>
        private void AddXmlSiteAdminsNode(XmlElement xmlParent, ApplicationManager appManager)
        {
            XmlElement nodeSites = xmlParent.OwnerDocument.CreateElement("SiteCollectionAdministrators");
            xmlParent.AppendChild(nodeSites);

            string strSiteTitle;
            string strSiteUrl;

            if (appManager != null)
            {
                strSiteTitle = "";
                strSiteUrl = "";

                strSiteUrl = appManager.GetCacheSite(SiteGuid).Url;
                strSiteTitle = appManager.GetCacheSite(SiteGuid).RootWeb.Title;
                nodeSites.AppendAttribute("SiteTitle", strSiteTitle);
                nodeSites.AppendAttribute("SiteUrl", strSiteUrl);
            }

            XmlElement nodeSiteAdmin;
            foreach (DataRow drSiteAdmin in DataTableSiteCollectionAdmins.Rows)
            {
                nodeSiteAdmin = xmlParent.OwnerDocument.CreateElement("SiteCollectionAdministrator");
                nodeSites.AppendChild(nodeSiteAdmin);

                nodeSiteAdmin.AppendAttribute("UserID", drSiteAdmin.GetIntValue("UserID"));
                nodeSiteAdmin.AppendAttribute("AccountName", drSiteAdmin.GetStringValue("AccountName"));
                nodeSiteAdmin.AppendAttribute("DisplayName", drSiteAdmin.GetStringValue("DisplayName"));
                nodeSiteAdmin.AppendAttribute("IsDomainGroup", drSiteAdmin.GetBoolValue("IsDomainGroup") ? "Yes" : "No");
                nodeSiteAdmin.AppendAttribute("ImageUrl", string.Format("http://intranet.dev.example{0}", drSiteAdmin.GetStringValue("ImageUrl")));
                nodeSiteAdmin.AppendAttribute("WebTitle", drSiteAdmin.GetStringValue("WebTitle"));
                nodeSiteAdmin.AppendAttribute("WebUrl", drSiteAdmin.GetStringValue("WebUrl"));
            }
        }

        /// <summary>
        /// The web application's title and default URL are added only when appManager is given. The
        /// node is appended to the root after those attributes are set.
        /// </summary>
        private void AddXmlWebAppPoliciesNode(XmlElement xmlParent, ApplicationManager appManager)
        {
            XmlElement nodeWebAppPermissions = xmlParent.OwnerDocument.CreateElement("WebApplicationPolicies");
            if (appManager != null)
            {
                string strWebTitle = "";
                strWebTitle = appManager.GetWebApplication(WebAppGuid).DisplayName;
                nodeWebAppPermissions.AppendAttribute("WebTitle", strWebTitle);
                nodeWebAppPermissions.AppendAttribute("WebUrl", appManager.GetWebApplication(WebAppGuid).GetDefaultUrl());
            }

            xmlParent.AppendChild(nodeWebAppPermissions);

            XmlElement nodeWebAppPermission;
            foreach (DataRow drWebAppPermission in DataTableWebApplicationPolicies.Rows)
            {
                nodeWebAppPermission = xmlParent.OwnerDocument.CreateElement("WebApplicationPolicy");
                nodeWebAppPermissions.AppendChild(nodeWebAppPermission);
                nodeWebAppPermission.AppendAttribute("AccountName", drWebAppPermission.GetStringValue("AccountName"));
                nodeWebAppPermission.AppendAttribute("DisplayName", drWebAppPermission.GetStringValue("DisplayName"));
                nodeWebAppPermission.AppendAttribute("Permissions", drWebAppPermission.GetStringValue("Permissions"));
                // The IsSecurity flag becomes Yes or No, and the image path is made absolute with
                // the fixed host.
                nodeWebAppPermission.AppendAttribute("IsSecurity", drWebAppPermission.GetBoolValue("IsSecurity") ? "Yes" : "No");
                nodeWebAppPermission.AppendAttribute("ImageUrl", string.Format("http://intranet.dev.example{0}", drWebAppPermission.GetStringValue("ImageUrl")));
                nodeWebAppPermission.AppendAttribute("WebTitle", drWebAppPermission.GetStringValue("WebTitle"));
                nodeWebAppPermission.AppendAttribute("WebUrl", drWebAppPermission.GetStringValue("WebUrl"));
            }
        }
        /// <summary>
        /// Splits the stored policy names on commas. Each non-empty name becomes a
        /// WebAppPermissionPolicy node holding the Grant and Deny rows from
        /// GetPermissionPolicyDataTable.
        /// </summary>
        private void AddXmlWebAppPermissionPoliciesNode(XmlElement xmlParent)
        {
            XmlElement nodeWebAppPermissions = xmlParent.OwnerDocument.CreateElement("WebAppPermissionPolicies");
            xmlParent.AppendChild(nodeWebAppPermissions);

            // A null WebApplicationPermissionPolicies makes Split throw. GetXmlData's catch then
            // drops this node's children.
            string[] permissionPolicies = WebApplicationPermissionPolicies.Split(',');

            foreach (string policy in permissionPolicies)
            {
                if (!string.IsNullOrEmpty(policy))
                {
                    XmlElement nodeWebAppPermissionsPolicy = xmlParent.OwnerDocument.CreateElement("WebAppPermissionPolicy");
                    nodeWebAppPermissions.AppendChild(nodeWebAppPermissionsPolicy);
                    nodeWebAppPermissionsPolicy.AppendAttribute("PermissionPolicyName", policy);
                    
                    // Each call looks the web application up again through the local farm and
                    // reads both masks of the named policy.
                    DataTable dt = GetPermissionPolicyDataTable(policy);

                    foreach (DataRow dr in dt.Rows)
                    {
                        XmlElement nodePermissionPolicy = xmlParent.OwnerDocument.CreateElement("PermissionPolicyDetail");
                        nodeWebAppPermissionsPolicy.AppendChild(nodePermissionPolicy);
                        
                        nodePermissionPolicy.AppendAttribute("PermissionPolicyDisplayName", dr["PermissionPolicyDisplayName"].ToString());
                        nodePermissionPolicy.AppendAttribute("PermissionPolicyState", dr["PermissionPolicyState"].ToString());                                                
                        nodePermissionPolicy.AppendAttribute("PermissionPolicyDescription", dr["PermissionPolicyDescription"].ToString());
                        nodePermissionPolicy.AppendAttribute("PermissionPolicyType", dr["PermissionPolicyType"].ToString());
                    }
                }
            }
        }

        #endregion
    }
}
