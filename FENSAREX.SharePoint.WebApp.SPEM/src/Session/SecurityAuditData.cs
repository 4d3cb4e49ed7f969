/*
 * Holds the session state of a SharePoint security audit on one web, list or list item, and turns
 * the gathered results into an XML report. ProcessWebAudit, ProcessListAudit and ProcessItemAudit
 * each fetch the web through GetCacheWeb by SiteGuid and WebGuid and clear earlier results with
 * ResetAllAuditObjects. They then record the web's settings and read direct permissions and group
 * memberships from the nearest object with unique role assignments: the item, the list or the web.
 * Last, they add permission levels, site collection administrators and web application policies
 * from the web. The Show flags gate each section both while gathering and in GetXmlData, which
 * reads only stored fields, so the flags, AuditType and the Guid and ID properties must be set
 * before processing and kept until export. ProcessSelectedSite and ProcessSelectedList fill the
 * site's list table and a list's items, which are used to choose what to audit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Permissions;
using FENSAREX.SharePoint.Core.SPEM.Security;
using DevExpress.Web;
using DevExpress.Web.ASPxGridView;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
    /// <summary>
    /// This class helps track session state.
    /// </summary>
    [Serializable]
    public class SecurityAuditData : BaseSessionData
    {
        //=============================
        // Protected internal properties
        //=============================

        protected internal bool AnonymousAccessEnabled { get; set; }
        /// <summary>
        /// Set to false only by ProcessSelectedList. The audit methods report completion through
        /// IsAuditComplete instead.
        /// </summary>
        protected internal bool AuditCompleted { get; set; }
        /// <summary>
        /// GetXmlData compares this with "Web", "List" and "Item" by calling Equals on it, so it
        /// must be non-null before export. Any other value produces only the sections that every
        /// audit type shares.
        /// </summary>
        protected internal string AuditType { get; set; }
        protected internal string CurrentSelectedSecurityGroupLogin { get; set; }
        protected internal string CurrentSelectedSharePointGroupName { get; set; }
        protected internal string CurrentSelectedRoleName { get; set; }
        protected internal string CurrentSelectedRoleDescription { get; set; }
        /// <summary>
        /// Filled by ProcessSelectedSite from the web's GetDataTableSiteLists extension. The
        /// current feature URL is passed in so the rows can link back to it.
        /// </summary>
        protected internal DataTable CurrentSiteListsDataTable { get; set; }

        protected internal DataTable DataTableCurrentSecurityGroupMembers { get; set; }
        protected internal DataTable DataTableCurrentSPGroupMembers { get; set; }
        protected internal DataTable DataTableRoles { get; set; }
        protected internal DataTable DataTableCurrentRolePermissions { get; set; }
        protected internal DataTable DataTableSecurityGroups { get; set; }
        protected internal DataTable DataTableSecurityUsers { get; set; }
        protected internal DataTable DataTableSharePointGroups { get; set; }
        /// <summary>
        /// These tables hold rows read by name in the XML export methods. ResetAllAuditObjects
        /// replaces each one with an empty, column-less table, so a section whose flag is off
        /// exports no rows instead of stale ones.
        /// </summary>
        protected internal DataTable DataTableSiteCollectionAdmins { get; set; }
        protected internal DataTable DataTableWebApplicationPolicies { get; set; }

        /// <summary>
        /// The Guid and ID properties identify what is audited. SiteGuid and WebGuid go to
        /// GetCacheWeb, ListGuid indexes the web's Lists, and ItemID goes to GetItemById. All of
        /// them must be set before the matching Process method runs.
        /// </summary>
        protected internal Guid DocGuid { get; set; }
        protected internal bool HasListItems { get; set; }
        protected internal bool HasSiteLists { get; set; }
        /// <summary>
        /// The name is used as spelled. AuditWebSecuritySettings copies the web's flag here, and
        /// AddXmlSiteSecuritySettingsNode writes its negation as SiteInheritsSecurity.
        /// </summary>
        protected internal bool HasUniqueRoleAssingments { get; set; }
        protected internal bool HasUniqueRoleDefinitions { get; set; }

        /// <summary>
        /// Filled only when the web inherits its permissions, with the values of
        /// FirstUniqueAncestorWeb. Otherwise these stay the empty strings left by
        /// ResetAllAuditObjects.
        /// </summary>
        protected internal string InheritSecuritySiteIconUrl { get; set; }
        protected internal string InheritSecuritySiteTitle { get; set; }
        protected internal string InheritSecuritySiteUrl { get; set; }
        protected internal int ItemID { get; set; }
        protected internal string ItemImageUrl { get; set; }
        protected internal bool ItemInheritSecurity { get; set; }
        protected internal string ItemInheritSecurityTitle { get; set; }
        protected internal string ItemInheritSecurityUrl { get; set; }
        protected internal string ItemTitle { get; set; }
        protected internal string ItemUrl { get; set; }
        /// <summary>
        /// Holds the text of the item's file level, such as Published or Draft, rather than a
        /// numeric version. It stays empty when that level cannot be read.
        /// </summary>
        protected internal string ItemVersion { get; set; }
        /// <summary>
        /// Set to true at the end of every audit method, after the sections have been gathered.
        /// </summary>
        protected internal bool IsAuditComplete { get; set; }

        protected internal string ListDefaultViewUrl { get; set; }
        protected internal string ListDisplayFormUrl { get; set; }
        protected internal Guid ListGuid { get; set; }
        protected internal string ListImageUrl { get; set; }
        protected internal bool ListInheritSecurity { get; set; }
        protected internal string ListInheritSecurityTitle { get; set; }
        protected internal string ListInheritSecurityUrl { get; set; }
        protected internal bool ListIsLibrary { get; set; }
        protected internal string ListTitle { get; set; }
        protected internal string ListTitleColumnName { get; set; }
        protected internal string ListUrl { get; set; }
        /// <summary>
        /// Copied from SPList.Version by the list and item audits and exported as the Version
        /// attribute of ListSettings.
        /// </summary>
        protected internal int ListVersion { get; set; }

        /// <summary>
        /// The Login and Email owner fields hold display fragments already decorated by
        /// GetSiteOwnerLoginString and GetSiteOwnerEmailString. Examples are " - DOMAIN\owner" and
        /// " (name@host)", meant to follow the owner's title.
        /// </summary>
        protected internal string PrimaryOwnerEmail { get; set; }
        protected internal string PrimaryOwnerLogin { get; set; }
        protected internal string PrimaryOwnerTitle { get; set; }
        protected internal string SecondaryOwnerEmail { get; set; }
        protected internal string SecondaryOwnerLogin { get; set; }
        protected internal string SecondaryOwnerTitle { get; set; }

        /// <summary>
        /// These three lists accumulate entries through Add calls. They must be replaced by
        /// ResetAllAuditObjects before each audit, or a second run would list every group and role
        /// twice.
        /// </summary>
        protected internal List<AuditSecurityGroup> SecurityGroupsMembers { get; set; }
        protected internal List<AuditSharePointGroup> SharePointGroupsMembers { get; set; }
        protected internal List<RoleDefinitionData> RoleDefinitionsData { get; set; }

        /// <summary>
        /// The Show flags select the audit sections. Each one is checked once in the matching
        /// Process method and again in GetXmlData, so changing a flag between those calls exports a
        /// section that was never gathered, or leaves out one that was.
        /// </summary>
        protected internal bool ShowSecurityGroups { get; set; }
        protected internal bool ShowSharePointGroups { get; set; }
        protected internal bool ShowSiteCollectionAdmins { get; set; }
        protected internal bool ShowSitePermissions { get; set; }
        protected internal bool ShowPermissionLevels { get; set; }
        protected internal bool ShowWebApplicationPolicies { get; set; }

        protected internal Guid SiteGuid { get; set; }
        /// <summary>
        /// These counters are filled only by AuditWebSecuritySettings, which runs only during a web
        /// audit. For each pair, Total equals Inherit plus Unique, because every list or subsite
        /// increments exactly one of the two.
        /// </summary>
        protected internal int TotalListCount { get; set; }
        protected internal int TotalListInheritCount { get; set; }
        protected internal int TotalListUniqueCount { get; set; }
        protected internal int TotalSubSitesCount { get; set; }
        protected internal int TotalSubSitesInheritCount { get; set; }
        protected internal int TotalSubSitesUniqueCount { get; set; }

        protected internal string WebApplicationName { get; set; }
        protected internal Guid WebGuid { get; set; }
        protected internal string WebIconUrl { get; set; }
        protected internal string WebTitle { get; set; }
        protected internal string WebTypeName { get; set; }
        protected internal string WebUrl { get; set; }

        //=============================
        // Protected internal properties
        //=============================

        protected internal string ReportName { get; set; }
        protected internal string ReportTitle { get; set; }
        /// <summary>
        /// Holds the raw DefaultViewUrl set by ProcessSelectedList. ListDefaultViewUrl, by
        /// contrast, is passed through CleanUrl against the site collection URL.
        /// </summary>
        public string ListRelativeUrl { get; set; }
        public bool ListHasUniqueRoleAssignments { get; set; }

        public SecurityAuditReportListItemFilterType ItemsFilterType { get; set; }

        /// <summary>
        /// The actual list of usage report items for the current template
        /// </summary>
        public List<ItemData> Items
        {
            // Replaced with a new list by ProcessSelectedList and then filled with one ItemData
            // per row that the database query returns.
            get { return propItems; }
            set { propItems = value; }
        }
        /// <summary>
        /// Starts as an empty list so Items is usable before any list has been processed.
        /// </summary>
        private List<ItemData> propItems = new List<ItemData>(0);

        //=============================
        // Constructors
        //=============================
        public SecurityAuditData()
        {
            // Creating the lists here lets the lookups and the membership exports enumerate them
            // on a new instance before any audit has run.
            SecurityGroupsMembers = new List<AuditSecurityGroup>(0);
            SharePointGroupsMembers = new List<AuditSharePointGroup>(0);
            RoleDefinitionsData = new List<RoleDefinitionData>();
        }

        /// <summary>
        /// Collects the domain (security) groups that hold a role assignment on a list or item and
        /// appends them to SecurityGroupsMembers with their permission string. Nothing is cleared
        /// here, so the caller relies on ResetAllAuditObjects having run first.
        /// </summary>
        private void AuditListItemSecurityGroups(SPRoleAssignmentCollection oRoleAssignments, SPWeb oWeb, SecurityManager oSecurityManager, ApplicationManager oAppManager)
        {
            foreach (SPRoleAssignment oRaColSource in oRoleAssignments)
            {
                // Permissions are read from the list or item assignment being walked, so the
                // string shows the member's rights on that object.
                SPRoleAssignment roleAssignment = oRaColSource;
                string permissions = roleAssignment.GetPermissionsString();
                // Members that are SharePoint groups fail this test and are handled by
                // AuditListItemSharePointGroups. Plain users pass it but are dropped by the
                // IsDomainGroup check.
                if (oRaColSource.Member is SPUser)
                {
                    SPUser spUser = (SPUser)oRaColSource.Member;
                    // Only domain groups are recorded in the membership section. Individual users
                    // with direct rights appear only in the DataTableSecurityUsers table built by
                    // ProcessSitePermissions.
                    if (spUser.IsDomainGroup)
                    {
                        AuditSecurityGroup securityGroup = new AuditSecurityGroup(true, spUser, oSecurityManager);
                        securityGroup.Permissions = permissions;
                        SecurityGroupsMembers.Add(securityGroup);
                    }
                }
            }
        }

        /// <summary>
        /// Appends every SharePoint group that holds a role assignment in the collection, each with
        /// its permission string. The web parameter is passed along but not read.
        /// </summary>
        private void AuditListItemSharePointGroups(SPRoleAssignmentCollection oRoleAssignments, SPWeb oWeb)
        {
            foreach (SPRoleAssignment oRA in oRoleAssignments)
            {
                // As in the security group pass, permissions come from the list or item
                // assignment itself, so they reflect the rights on that object.
                SPRoleAssignment roleAssignment = oRA;
                string permissions = roleAssignment.GetPermissionsString();
                // Users and domain groups fail this type test and are skipped here.
                if (oRA.Member is SPGroup)
                {
                    SPGroup spGroup = (SPGroup)oRA.Member;
                    AuditSharePointGroup sharePointGroup = new AuditSharePointGroup(spGroup);
                    sharePointGroup.Permissions = permissions;
                    SharePointGroupsMembers.Add(sharePointGroup);
                }
            }
        }

        /// <summary>
        /// Records the web's URL, title, template and web application name, picks an icon by
        /// permission state and reads the site collection's primary and secondary contacts. Both
        /// contact blocks swallow exceptions, so one contact that cannot be read leaves its fields
        /// as ResetAllAuditObjects set them and the audit goes on.
        /// </summary>
        private void AuditWebGeneralSettings(SPWeb oWeb, ApplicationManager oAppManager)
        { 
            WebUrl = oWeb.Url;
            WebTitle = oWeb.Title;
            WebTypeName = oWeb.WebTemplate;
            WebApplicationName = oWeb.Site.WebApplication.DisplayName;
            // The icon shows whether the web has its own permissions or inherits them.
            // WebTemplateId and Configuration are passed together, with Configuration converted to
            // int for the GetIcon methods.
            if (oWeb.HasUniqueRoleAssignments)
            {
                WebIconUrl = oAppManager.GetIconUniqueUrl(oWeb.WebTemplateId,
                    Convert.ToInt32(oWeb.Configuration));
            }
            else
            {
                WebIconUrl = oAppManager.GetIconInheritedUrl(oWeb.WebTemplateId,
                    Convert.ToInt32(oWeb.Configuration));
            }
            // If reading throws partway, fields set before the failure keep their new values. For
            // example, a Title that was read followed by a failing LoginName leaves Title filled
            // and Login empty.
            try
            {
                if (oWeb.Site.Owner != null)
                {
                    PrimaryOwnerTitle = oWeb.Site.Owner.Name;
                    PrimaryOwnerLogin = GetSiteOwnerLoginString(oWeb.Site.Owner.LoginName);
                    PrimaryOwnerEmail = GetSiteOwnerEmailString(oWeb.Site.Owner.Email);
                }
            }
            catch
            {
            }
            // The secondary contact is handled separately, so a failure on the primary contact
            // does not prevent it from being recorded.
            try
            {
                if (oWeb.Site.SecondaryContact != null)
                {
                    SecondaryOwnerTitle = oWeb.Site.SecondaryContact.Name;
                    SecondaryOwnerLogin = GetSiteOwnerLoginString(oWeb.Site.SecondaryContact.LoginName);
                    SecondaryOwnerEmail = GetSiteOwnerEmailString(oWeb.Site.SecondaryContact.Email);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Prefixes a non-empty login with " - ", so "DOMAIN\owner" becomes " - DOMAIN\owner". An
        /// empty or null login gives an empty string, so nothing dangles after the owner's title.
        /// </summary>
        private string GetSiteOwnerLoginString(string login)
        {
            if (!login.IsNullOrEmpty())
            {
                return String.Concat(" - ", login);
            }
            return String.Empty;
        }

        /// <summary>
        /// Wraps a non-empty email in " (" and ")" so it reads as a trailing note after the login
        /// fragment. An empty or null email gives an empty string.
        /// </summary>
        private string GetSiteOwnerEmailString(string email)
        {
            if (!email.IsNullOrEmpty())
            {
                return String.Concat(" (", email, ")");
            }
            return String.Empty;
        }

        /// <summary>
        /// Records the web's permission flags, the site it inherits from, anonymous access, and
        /// counts of lists and direct subsites split by unique or inherited permissions. The
        /// counters are incremented rather than assigned, so they depend on ResetAllAuditObjects
        /// having zeroed them.
        /// </summary>
        private void AuditWebSecuritySettings(SPWeb oWeb, ApplicationManager oAppManager)
        {
            HasUniqueRoleAssingments = oWeb.HasUniqueRoleAssignments;
            HasUniqueRoleDefinitions = oWeb.HasUniqueRoleDefinitions;

            // FirstUniqueAncestorWeb is read only for an inheriting web. A web with unique
            // assignments is its own source, so the inherit fields stay empty.
            if (!oWeb.HasUniqueRoleAssignments)
            {
                InheritSecuritySiteTitle = oWeb.FirstUniqueAncestorWeb.Title;
                InheritSecuritySiteIconUrl = oAppManager.GetIconUniqueUrl(oWeb.FirstUniqueAncestorWeb.WebTemplateId, 
                    Convert.ToInt32(oWeb.FirstUniqueAncestorWeb.Configuration));
                InheritSecuritySiteUrl = oWeb.FirstUniqueAncestorWeb.Url;
            }
            AnonymousAccessEnabled = oWeb.AllowAnonymousAccess;
            // For example, a web with five lists, two of them with unique permissions, ends with
            // TotalListCount 5, TotalListUniqueCount 2 and TotalListInheritCount 3.
            foreach (SPList oList in oWeb.Lists)
            {
                TotalListCount++;
                if (oList.HasUniqueRoleAssignments)
                {
                    TotalListUniqueCount++;
                }
                else
                {
                    TotalListInheritCount++;
                }
            }
            // Only the direct children in oWeb.Webs are counted. Deeper subsites are not visited.
            foreach (SPWeb oSubWeb in oWeb.Webs)
            {
                // Each SPWeb handed out by the Webs collection is disposed after its flag is read,
                // so the loop does not keep one open web object per subsite.
                using (oSubWeb)
                {
                    TotalSubSitesCount++;
                    if (oSubWeb.HasUniqueRoleAssignments)
                    {
                        TotalSubSitesUniqueCount++;
                    }
                    else
                    {
                        TotalSubSitesInheritCount++;
                    }
                }
            }
        }

        /// <summary>
        /// Linear search by exact, case-sensitive login over the groups gathered by the last audit.
        /// It returns the first match, or null when no group matches or none were gathered.
        /// </summary>
        protected internal AuditSecurityGroup GetSecurityGroupByLogin(string securityGroupLogin)
        {
            foreach (AuditSecurityGroup soGroup in SecurityGroupsMembers)
            {
                if (soGroup.Login.Equals(securityGroupLogin))
                {
                    return soGroup;
                }
            }
            return null;
        }

        /// <summary>
        /// Despite the parameter name, the match is made on the group's Name property, exactly and
        /// case-sensitively. It returns the first match, or null.
        /// </summary>
        protected internal AuditSharePointGroup GetSharePointGroupName(string strSPGroupLogin)
        {
            foreach (AuditSharePointGroup soGroup in SharePointGroupsMembers)
            {
                if (soGroup.Name.Equals(strSPGroupLogin))
                {
                    return soGroup;
                }
            }
            return null;
        }

        /// <summary>
        /// Puts every audit result back to an empty state so values from an earlier audit in the
        /// same session cannot mix with the new one. WebUrl and WebTitle are not touched here,
        /// because AuditWebGeneralSettings overwrites them right after in each audit method.
        /// </summary>
        private void ResetAllAuditObjects()
        {
            // New lists are assigned rather than cleared, so a list reference obtained earlier
            // still holds the previous results.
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
            TotalListCount = 0; TotalListInheritCount = 0; TotalListUniqueCount = 0;
            TotalSubSitesCount = 0; TotalSubSitesInheritCount = 0; TotalSubSitesUniqueCount = 0;
            IsAuditComplete = false;
            // Empty tables are assigned instead of null so the XML export can enumerate Rows even
            // when a section was not gathered.
            DataTableRoles = new DataTable();
            DataTableSecurityGroups = new DataTable();
            DataTableSecurityUsers = new DataTable();
            DataTableSharePointGroups = new DataTable();
            
            
            DataTableSiteCollectionAdmins = new DataTable();
            DataTableWebApplicationPolicies = new DataTable();
            ListImageUrl = "";
            ListTitle = "";
            ListDefaultViewUrl = "";
            ListVersion = 0;;
            ItemTitle = "";
            ItemUrl = "";
            ItemVersion = "";
            ItemImageUrl = "";
            ItemInheritSecurity = false;

        }

        /// <summary>
        /// Audits a web. The order matters: the reset must come first because later steps append
        /// and increment, and the web settings must exist before the scope and general sections are
        /// added.
        /// </summary>
        protected internal void ProcessWebAudit(SecurityManager securityManager, ApplicationManager appManager)
        {

            SPWeb web = appManager.GetCacheWeb(this.SiteGuid, this.WebGuid);
            if (web != null)
            {
                // The web-only security summary from AuditWebSecuritySettings, with its list and
                // subsite counts, is gathered here and not in the list or item audits.
                ResetAllAuditObjects();
                AuditWebGeneralSettings(web, appManager);
                AuditWebSecuritySettings(web, appManager);
                this.ProcessWebSpecificAuditSections(web, securityManager,  appManager);
                this.ProcessGeneralAuditSections(web, securityManager, appManager);
            }
            IsAuditComplete = true;
        }

        /// <summary>
        /// Audits a list. When the list has unique permissions, its own role assignments feed the
        /// scope sections. When it inherits, the web's users and groups feed them, and the
        /// inheritance source is recorded as either the web itself or its first unique ancestor.
        /// </summary>
        protected internal void ProcessListAudit(SecurityManager securityManager, ApplicationManager appManager)
        {
            SPWeb web = appManager.GetCacheWeb(this.SiteGuid, this.WebGuid);
            if (web != null)
            {
                ResetAllAuditObjects();
                AuditWebGeneralSettings(web, appManager);
                // Indexing by ListGuid requires the list to exist in this web.
                SPList list = web.Lists[this.ListGuid];
                ListImageUrl = list.ImageUrl;
                ListTitle = list.Title;
                // The default view URL is combined with the site collection URL through the
                // CleanUrl extension. ListRelativeUrl, set elsewhere, keeps the raw value.
                ListDefaultViewUrl = web.Site.Url.CleanUrl(list.DefaultViewUrl);
                ListVersion = list.Version;
                // Unique list permissions leave nothing to inherit, so the inherit title and URL
                // are cleared explicitly.
                if (list.HasUniqueRoleAssignments)
                {
                    ListInheritSecurity = false;
                    ListInheritSecurityTitle = "";
                    ListInheritSecurityUrl = "";
                    ProcessListSpecificAuditSections(web, list, securityManager, appManager);
                }
                else
                {
                    // An inheriting list takes its effective permissions from the web, so the
                    // web-specific sections stand in for the list's own.
                    ListInheritSecurity = true;
                    this.ProcessWebSpecificAuditSections(web, securityManager, appManager);
                    // If the web also inherits, the source named is the first ancestor with unique
                    // permissions, since that is where the list's effective permissions are
                    // defined.
                    if (web.HasUniqueRoleAssignments)
                    {
                        ListInheritSecurityTitle = web.Title;
                        ListInheritSecurityUrl = web.Url;
                    }
                    else
                    {
                        ListInheritSecurityTitle = web.FirstUniqueAncestorWeb.Title;
                        ListInheritSecurityUrl = web.FirstUniqueAncestorWeb.Url;
                    }

                }
                this.ProcessGeneralAuditSections(web, securityManager, appManager);
            }
            IsAuditComplete = true;

        }

        /// <summary>
        /// Audits a single list item. It walks up from the item to the list to the web until it
        /// finds an object with unique role assignments and reads the scope sections from it. For
        /// example, when the item inherits and the list is unique, ItemInheritSecurityTitle becomes
        /// the list title and the list's role assignments are used.
        /// </summary>
        protected internal void ProcessItemAudit(SecurityManager securityManager, ApplicationManager appManager)
        {

            SPWeb web = appManager.GetCacheWeb(this.SiteGuid, this.WebGuid);
            if (web != null)
            {
                ResetAllAuditObjects();
                AuditWebGeneralSettings(web, appManager);
                SPList list = web.Lists[this.ListGuid];
                // GetItemById requires ItemID to name an existing item in the list.
                SPListItem oItem = list.GetItemById(ItemID);
                ItemTitle = oItem.DisplayName;
                // Document libraries link straight to the file. Other lists link to their display
                // form with the item ID, for example "<web url>/Lists/Tasks/DispForm.aspx?ID=7".
                if (list.BaseType == SPBaseType.DocumentLibrary)
                {
                    ItemUrl = String.Format("{0}/{1}", web.Url, oItem.Url);
                }
                else
                {
                    ItemUrl = String.Format("{0}/{1}?ID={2}", web.Url, list.Forms[PAGETYPE.PAGE_DISPLAYFORM].Url, oItem.ID);
                }
                try
                {
                    // Level describes the file's publishing state. A read failure is ignored and
                    // leaves ItemVersion as the empty string set by the reset.
                    ItemVersion = oItem.Level.ToString();
                }
                catch{}
                try
                {
                    // Only items in a library have a File. For other items, accessing File.IconUrl
                    // throws, and the catch falls back to a generic item icon.
                    ItemImageUrl = "/_layouts/images/" + oItem.File.IconUrl;
                }
                catch
                {
                    ItemImageUrl = "/_layouts/images/itgen.gif";
                }
                // Same three-level choice as in ProcessListAudit, with the item checked first.
                if (oItem.HasUniqueRoleAssignments)
                {
                    ItemInheritSecurity = false;
                    ItemInheritSecurityTitle = "";
                    ItemInheritSecurityUrl = "";
                    ProcessItemSpecificAuditSections(web, oItem, securityManager, appManager);
                }
                else
                {
                    ItemInheritSecurity= true;
                    // An item that inherits from a uniquely secured list takes its sections from
                    // the list's role assignments.
                    if (list.HasUniqueRoleAssignments)
                    {
                        ItemInheritSecurityTitle = list.Title;
                        // Here the list link is built through CleanUrl against the site URL, as
                        // in ProcessListAudit.
                        ItemInheritSecurityUrl = web.Site.Url.CleanUrl(list.DefaultViewUrl);
                        ProcessListSpecificAuditSections(web, list, securityManager, appManager);
                    }
                    else
                    {
                        // Both the item and its list inherit, so the web's users and groups are
                        // used and the source is named as in ProcessListAudit.
                        ProcessWebSpecificAuditSections(web, securityManager, appManager);
                        if (web.HasUniqueRoleAssignments)
                        {
                            ItemInheritSecurityTitle = web.Title;
                            ItemInheritSecurityUrl = web.Url;
                        }
                        else
                        {
                            ItemInheritSecurityTitle = web.FirstUniqueAncestorWeb.Title;
                            ItemInheritSecurityUrl = web.FirstUniqueAncestorWeb.Url;
                        }

                    }
                }
                // The list details are recorded for item audits too, because GetXmlData writes a
                // ListSettings node for both the List and Item audit types.
                ListImageUrl = list.ImageUrl;
                ListTitle = list.Title;
                ListDefaultViewUrl = web.Site.Url.CleanUrl(list.DefaultViewUrl);
                ListVersion = list.Version;
                this.ProcessGeneralAuditSections(web, securityManager, appManager);
            }
            IsAuditComplete = true;
        }

        //=============================
        // Process Web-Specific Sections
        //=============================
        private void ProcessWebSpecificAuditSections(SPWeb web, SecurityManager securityManager, ApplicationManager appManager)
        {
            // The web, list and item versions run the same three steps in the same order: the
            // direct permission tables, then security group memberships, then SharePoint group
            // memberships. Each step checks its own Show flag.
            this.ProcessSitePermissions(web);
            this.ProcessSecurityGroups(web, securityManager, appManager);
            this.ProcessSharePointGroups(web);
        }

        //=============================
        // Process List-Specific Sections
        //=============================
        private void ProcessListSpecificAuditSections(SPWeb web, SPList list, SecurityManager securityManager, ApplicationManager appManager)
        {
            // The overloads taking an SPList read the list's RoleAssignments instead of the web's
            // Users and Groups collections.
            this.ProcessSitePermissions(list);
            this.ProcessSecurityGroups(web, list, securityManager, appManager);
            this.ProcessSharePointGroups(web, list);
        }

        //=============================
        /// <summary>
        /// Process Item-Specific Sections
        /// </summary>
        private void ProcessItemSpecificAuditSections(SPWeb web, SPListItem item, SecurityManager securityManager, ApplicationManager appManager)
        {
            // The overloads taking an SPListItem read the item's RoleAssignments, the same way the
            // list overloads read the list's.
            this.ProcessSitePermissions(item);
            this.ProcessSecurityGroups(web, item, securityManager, appManager);
            this.ProcessSharePointGroups(web, item);
        }

        //=============================
        // Process General Sections
        //=============================
        private void ProcessGeneralAuditSections(SPWeb web, FENSAREX.SharePoint.Core.SPEM.Security.SecurityManager securityManager, ApplicationManager appManager)
        {
            // These sections always come from the web, whatever the audit scope. For example, an
            // item audit lists the web's permission levels, not anything defined on the item.
            this.ProcessPermissionLevels(web);
            this.ProcessSiteCollectionAdmins(web);
            this.ProcessWebApplicationPolicies(web);
        }

        //=============================
        // Individual Audit methods
        //=============================
        private void ProcessSitePermissions(SPWeb web)
        {
            // When the flag is off, the three tables remain the empty ones from
            // ResetAllAuditObjects.
            if (ShowSitePermissions)
            {
                // For a web, users and domain groups come from web.Users and SharePoint groups
                // from web.Groups, each shaped into a table by an extension method.
                DataTableSecurityUsers = web.Users.GetDataTableSiteSecurityUsers();
                DataTableSecurityGroups = web.Users.GetDataTableSiteSecurityGroups();
                DataTableSharePointGroups = web.Groups.GetDataTableSiteSharePointGroups();
            }
        }

        private void ProcessSitePermissions(SPList list)
        {
            if (ShowSitePermissions)
            {
                // For a list or item, the three tables are built from its role assignments
                // instead, so they show only the members assigned directly on that object.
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
        /// Builds both the DataTableRoles grid table and one RoleDefinitionData per role definition
        /// of the web. RoleDefinitionsData is appended to, so it depends on the reset.
        /// </summary>
        private void ProcessPermissionLevels(SPWeb web)
        {
            if (ShowPermissionLevels)
            {
                DataTableRoles = web.GetDataTableSiteRoles();
                // RoleDefinitionsData feeds GetRolePermissionsDataTable and the Roles export, so
                // it holds the same roles as the web's RoleDefinitions collection.
                foreach (SPRoleDefinition oItem in web.RoleDefinitions)
                {
                    RoleDefinitionData soRoleDefinition = new RoleDefinitionData(oItem);
                    this.RoleDefinitionsData.Add(soRoleDefinition);
                }
            }
        }

        /// <summary>
        /// Builds one row per base permission of a role. Every row repeats the role's edit URL,
        /// image and name so the rows can be shown or grouped per role. A role whose list holds
        /// only FullMask is expanded into the complete catalogue, and one holding only EmptyMask
        /// yields no rows.
        /// </summary>
        public DataTable GetRolePermissionsDataTable(RoleDefinitionData roleDefinitionData)
        {
            DataTable dataTable = new DataTable();
            // The columns are added without a type, so they default to string. PermissionType
            // therefore holds the text form of soBasePerm.Type.
            dataTable.Columns.Add("EditSettingUrl");
            dataTable.Columns.Add("ImageUrl");
            dataTable.Columns.Add("DisplayName");
            dataTable.Columns.Add("PermissionName");
            dataTable.Columns.Add("PermissionDescription");
            dataTable.Columns.Add("PermissionType");
            // By default the role's own permission list is used as it stands.
            List<BasePermission> soPermsOfInterest = roleDefinitionData.BasePermissionsList;
            // The special cases apply only when the list has exactly one entry. A list containing
            // FullMask alongside other permissions is used unchanged.
            if (roleDefinitionData.BasePermissionsList.Count == 1)
            {
                if (roleDefinitionData.BasePermissionsList.First().SPBasePermission == SPBasePermissions.FullMask)
                {
                    // For example, a full-control role stored as the single entry FullMask
                    // produces one row for each catalogue permission, leaving out the FullMask and
                    // EmptyMask pseudo-entries. FindAll returns a new list, so the shared
                    // catalogue is not changed.
                    soPermsOfInterest = BasePermissions.CompleteBasePermissionsList.FindAll(s => s.SPBasePermission != SPBasePermissions.FullMask && s.SPBasePermission != SPBasePermissions.EmptyMask);
                }
                else if (roleDefinitionData.BasePermissionsList.First().SPBasePermission == SPBasePermissions.EmptyMask)
                {
                    soPermsOfInterest = new List<BasePermission>();
                }
            }
            // With an empty list, whether from EmptyMask or a role with no permissions, the loop
            // adds nothing and the table has columns but no rows.
            foreach (BasePermission soBasePerm in soPermsOfInterest)
            {
                DataRow dataRow = dataTable.NewRow();
                dataRow["PermissionName"] = soBasePerm.Name;
                dataRow["PermissionDescription"] = soBasePerm.Description;
                dataRow["PermissionType"] = soBasePerm.Type;
                dataRow["EditSettingUrl"] = roleDefinitionData.RoleEditSettingsUrl;
                dataRow["ImageUrl"] = roleDefinitionData.ImageUrl;
                dataRow["DisplayName"] = roleDefinitionData.Name;
                dataTable.Rows.Add(dataRow);
            }
            return dataTable;
        }

        /// <summary>
        /// Web scope: every domain group among the web's Users is recorded with the permission
        /// string of its role assignment. Plain users are skipped.
        /// </summary>
        private void ProcessSecurityGroups(SPWeb web, FENSAREX.SharePoint.Core.SPEM.Security.SecurityManager securityManager, ApplicationManager appManager)
        {
            if (ShowSecurityGroups)
            {
                foreach (SPUser oUser in web.Users)
                {
                    if (oUser.IsDomainGroup)
                    {
                        // The assignment is looked up on the user's ParentWeb, so the permissions
                        // string describes that web's rights for the group.
                        SPRoleAssignment roleAssignment = oUser.ParentWeb.GetRoleAssignmentForMember(oUser);
                        string permissions = roleAssignment.GetPermissionsString();
                        AuditSecurityGroup auditSecurityGroup = new AuditSecurityGroup(true, oUser, securityManager);
                        auditSecurityGroup.Permissions = permissions;
                        SecurityGroupsMembers.Add(auditSecurityGroup);
                    }
                }
            }
        }

        /// <summary>
        /// The list and item overloads pass the object's RoleAssignments to the shared
        /// AuditListItemSecurityGroups walker when the flag is on.
        /// </summary>
        private void ProcessSecurityGroups(SPWeb web, SPList list, SecurityManager securityManager, ApplicationManager appManager)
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
        /// Web scope for SharePoint groups: each group in web.Groups is recorded with the
        /// permission string of its role assignment on this web.
        /// </summary>
        private void ProcessSharePointGroups(SPWeb web)
        {
            if (ShowSharePointGroups)
            {
                // Every SharePoint group in the web's Groups collection is listed, each with its
                // permissions on this web.
                foreach (SPGroup oGroup in web.Groups)
                {
                    SPRoleAssignment roleAssignment = web.GetRoleAssignmentForMember(oGroup);
                    string permissions = roleAssignment.GetPermissionsString();
                    AuditSharePointGroup auditSPGroup = new AuditSharePointGroup(oGroup);
                    auditSPGroup.Permissions = permissions;
                    SharePointGroupsMembers.Add(auditSPGroup);
                }
            }
        }

        /// <summary>
        /// The list and item overloads share AuditListItemSharePointGroups, passing the object's
        /// own role assignments.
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
        /// Site collection administrators are read from the web through an extension method and
        /// replace the table from the reset only when the flag is on.
        /// </summary>
        private void ProcessSiteCollectionAdmins(SPWeb web)
        {
            if (ShowSiteCollectionAdmins)
            {
                DataTableSiteCollectionAdmins = web.GetDataTableSiteAdministrators();
            }
        }

        /// <summary>
        /// Web application policies are read the same way, and the table is replaced only when the
        /// flag is on.
        /// </summary>
        private void ProcessWebApplicationPolicies(SPWeb web)
        {
            if (ShowWebApplicationPolicies)
            {
                DataTableWebApplicationPolicies = web.GetDataTableSiteWebAppPolicies();
            }
        }

        /// <summary>
        /// Loads one list's metadata and all of its items for browsing. The list's title column
        /// name is looked up first because the database query needs it. Each returned row is
        /// wrapped in an ItemData that carries the shared links and flags, and the process times
        /// bracket the whole run.
        /// </summary>
        protected internal void ProcessSelectedList(UserFeature userFeature, ApplicationManager appManager, XmlElement xmlRoot)
        {
            ProcessTimeStart = DateTime.Now;
            // A new list is assigned so items from a previously selected list do not remain.
            Items = new List<ItemData>(0);
            SPWeb web = appManager.GetCacheWeb(SiteGuid, WebGuid);
            var list = web.Lists[this.ListGuid];
            this.ListImageUrl = list.ImageUrl;
            // The title column name is passed to GetSiteListItemsAll below, so it must be set
            // before the query.
            this.ListTitleColumnName = list.GetTitleColName();
            this.ListTitle = list.Title;
            this.ListRelativeUrl = list.DefaultViewUrl;
            this.ListDisplayFormUrl = list.Forms[PAGETYPE.PAGE_DISPLAYFORM].Url;
            this.ListHasUniqueRoleAssignments = list.HasUniqueRoleAssignments;
            // Only the DocumentLibrary base type counts as a library. Every other base type sets
            // the flag to false.
            if (list.BaseType == SPBaseType.DocumentLibrary)
            {
                this.ListIsLibrary = true;
            }
            else
            {
                this.ListIsLibrary = false;
            }
            // All items come back as one DataTable from the database manager, keyed by list, web
            // and site.
            DataTable dataTable = appManager.DatabaseManager.GetSiteListItemsAll(this.ListTitleColumnName, list, this.WebGuid, this.SiteGuid);
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each ItemData gets copies of the values shared by all rows, so it can build its
                // own links without reaching back to this object.
                ItemData item = new ItemData(dataRow);
                item.FeatureReportUrl = userFeature.ReportUrl;
                item.ImagesServerPath = ImagesServerPath;
                item.ListDisplayFormUrl = ListDisplayFormUrl;
                item.ListIsLibrary = ListIsLibrary;
                // WebUrl is not set in this method, so the value copied here is whatever an
                // earlier ProcessSelectedSite or audit stored.
                item.WebUrl = WebUrl;
                this.Items.Add(item);
            }
            // These flags mark the list-items stage as done: lists and items are both available,
            // and no audit has been run yet.
            AuditCompleted = false;
            Completed = true;
            HasSiteLists = true;
            HasListItems = true;
            ProcessTimeEnd = DateTime.Now;
        }

        /// <summary>
        /// Loads the selected web's title, URL and table of lists, then marks the session as having
        /// lists but no items. The feature URL is passed into the list table so each row can link
        /// back to it.
        /// </summary>
        protected internal void ProcessSelectedSite(string strCurrentFeatureUrl, ApplicationManager oAppManager, XmlElement xmlRoot)
        {
            ProcessTimeStart = DateTime.Now;
            // When no web is returned, the web fields and the lists table keep their previous
            // values, but the stage flags below are still set.
            SPWeb oWeb = oAppManager.GetCacheWeb(this.SiteGuid, this.WebGuid);
            if (oWeb != null)
            {
                this.WebTitle = oWeb.Title;
                this.WebUrl = oWeb.Url;
                // The database manager is handed to the extension along with the feature URL for
                // building the lists table.
                this.CurrentSiteListsDataTable = oWeb.GetDataTableSiteLists(strCurrentFeatureUrl, oAppManager.DatabaseManager);
            }
            // Completed is false at this stage because no list has been loaded yet.
            Completed = false;
            HasSiteLists = true;
            HasListItems = false;
            ProcessTimeEnd = DateTime.Now;
        }

        public XmlDocument GetXmlData(User user)
        {
            XmlDocument xmlDocument = new XmlDocument();
            // Every child element is created through the root's OwnerDocument, since an XmlNode
            // can only be appended to the document that created it.
            XmlElement xmlElement = xmlDocument.CreateElement("SecurityAudit");
            xmlDocument.AppendChild(xmlElement);
            // AppendAttribute is an extension method. It is also called with bool, int and
            // DateTime values throughout this class.
            xmlElement.AppendAttribute("Type", this.AuditType);
            xmlElement.AppendAttribute("OwnerLogin", user.Login);
            xmlElement.AppendAttribute("OwnerName", user.DisplayName);
            xmlElement.AppendAttribute("Copyright", Common.EXPORT_COPYRIGHT_STATEMENT);
            xmlElement.AppendAttribute("DateTime", DateTime.Now);
            // Each Show attribute is set next to its node so a reader of the XML can tell which
            // sections are present without looking for the elements.
            this.AddXmlWebSettingsNode(xmlElement);
            xmlElement.AppendAttribute("ShowWebSettings", true);
            // Web audits add only the site security summary. List and Item audits add their list,
            // item and inheritance nodes instead, matching which fields the corresponding Process
            // method filled.
            if (this.AuditType.Equals("Web"))
            {
                this.AddXmlSiteSecuritySettingsNode(xmlElement);
                xmlElement.AppendAttribute("ShowSiteSecuritySettings", true);
            }
            else if (this.AuditType.Equals("List"))
            {
                this.AddXmlListSettingsNode(xmlElement);
                xmlElement.AppendAttribute("ShowListSettings", true);
                this.AddXmlListSecuritySettingsNode(xmlElement);
                xmlElement.AppendAttribute("ShowListSecuritySettings", true);
            }
            else if (this.AuditType.Equals("Item"))
            {
                this.AddXmlListSettingsNode(xmlElement);
                xmlElement.AppendAttribute("ShowListSettings", true);
                this.AddXmlItemSettingsNode(xmlElement);
                xmlElement.AppendAttribute("ShowItemSettings", true);
                this.AddXmlItemSecuritySettingsNode(xmlElement);
                xmlElement.AppendAttribute("ShowItemSecuritySettings", true);
            }
            // The single ShowSitePermissions flag covers three nodes, because
            // ProcessSitePermissions fills all three tables together.
            if (this.ShowSitePermissions)
            {
                xmlElement.AppendAttribute("ShowSecurityUsers", true);
                this.AddXmlSecurityUsersNode(xmlElement);
                xmlElement.AppendAttribute("ShowSecurityGroups", true);
                this.AddXmlSecurityGroupsNode(xmlElement);
                xmlElement.AppendAttribute("ShowSharePointGroups", true);
                this.AddXmlSharePointGroupsNode(xmlElement);
            }
            // The remaining sections follow the same flags used while gathering, so a flag
            // switched on after processing exports the empty reset data.
            if (this.ShowPermissionLevels)
            {
                xmlElement.AppendAttribute("ShowPermissionLevels", true);
                this.AddXmlPermissionLevelsNode(xmlElement);
            }
            if (this.ShowSecurityGroups)
            {
                xmlElement.AppendAttribute("ShowSecurityGroupMemberships", true);
                this.AddXmlSecurityGroupMembershipsNode(xmlElement);
            }
            if (this.ShowSharePointGroups)
            {
                xmlElement.AppendAttribute("ShowSharePointGroupMemberships", true);
                this.AddXmlSharePointGroupMembershipsNode(xmlElement);
            }
            if (this.ShowSiteCollectionAdmins)
            {
                xmlElement.AppendAttribute("ShowSiteCollectionAdministrators", true);
                this.AddXmlSiteAdminsNode(xmlElement);
            }
            if (this.ShowWebApplicationPolicies)
            {
                xmlElement.AppendAttribute("ShowWebApplicationPolicies", true);
                this.AddXmlWebAppPoliciesNode(xmlElement);
            }
            return xmlDocument;
        }

        /// <summary>
        /// Writes the web's identity and owner details. The owner login and email attributes hold
        /// the decorated fragments built by GetSiteOwnerLoginString and GetSiteOwnerEmailString.
        /// </summary>
        private void AddXmlWebSettingsNode(XmlElement xmlParent)
        {
            XmlElement oXmlElement = xmlParent.OwnerDocument.CreateElement("WebSettings");
            xmlParent.AppendChild(oXmlElement);
            // WebIconUrl is server-relative, so a fixed host is placed in front of it to make an
            // absolute image link. The row exports below do the same for their ImageUrl columns.
            oXmlElement.AppendAttribute("ImageUrl", String.Format("http://intranet.example{0}", this.WebIconUrl));
            oXmlElement.AppendAttribute("Title", this.WebTitle);
            oXmlElement.AppendAttribute("Url", this.WebUrl);
            oXmlElement.AppendAttribute("Template", this.WebTypeName);
            oXmlElement.AppendAttribute("PrimaryOwnerLogin", this.PrimaryOwnerLogin);
            oXmlElement.AppendAttribute("PrimaryOwnerName", this.PrimaryOwnerTitle);
            oXmlElement.AppendAttribute("PrimaryOwnerEmail", this.PrimaryOwnerEmail);
            oXmlElement.AppendAttribute("SecondaryOwnerLogin", this.SecondaryOwnerLogin);
            oXmlElement.AppendAttribute("SecondaryOwnerName", this.SecondaryOwnerTitle);
            oXmlElement.AppendAttribute("SecondaryOwnerEmail", this.SecondaryOwnerEmail);
        }

        /// <summary>
        /// Writes the list name, its cleaned default view URL and the list's Version number.
        /// </summary>
        private void AddXmlListSettingsNode(XmlElement xmlParent)
        {
            XmlElement oXmlElement = xmlParent.OwnerDocument.CreateElement("ListSettings");
            xmlParent.AppendChild(oXmlElement);
            oXmlElement.AppendAttribute("Name", this.ListTitle);
            oXmlElement.AppendAttribute("Url", this.ListDefaultViewUrl);
            oXmlElement.AppendAttribute("Version", this.ListVersion);
        }

        /// <summary>
        /// Writes the item's display name, its link and its file level text, which is held in
        /// ItemVersion.
        /// </summary>
        private void AddXmlItemSettingsNode(XmlElement xmlParent)
        {
            XmlElement oXmlElement = xmlParent.OwnerDocument.CreateElement("ItemSettings");
            xmlParent.AppendChild(oXmlElement);
            oXmlElement.AppendAttribute("Name", this.ItemTitle);
            oXmlElement.AppendAttribute("Url", this.ItemUrl);
            oXmlElement.AppendAttribute("Version", this.ItemVersion);
        }

        /// <summary>
        /// Writes the web security summary gathered by AuditWebSecuritySettings, with
        /// SiteInheritsSecurity as the negation of the unique-assignments flag.
        /// </summary>
        private void AddXmlSiteSecuritySettingsNode(XmlElement xmlParent)
        {
            XmlElement oXmlElement = xmlParent.OwnerDocument.CreateElement("SiteSecuritySettings");
            xmlParent.AppendChild(oXmlElement);
            oXmlElement.AppendAttribute("SiteInheritsSecurity", !this.HasUniqueRoleAssingments);
            oXmlElement.AppendAttribute("SiteInheritsSecurityTitle", this.InheritSecuritySiteTitle);
            oXmlElement.AppendAttribute("UniquePermissionLevels", this.HasUniqueRoleDefinitions);
            oXmlElement.AppendAttribute("AnonymousAccessEnabled", this.AnonymousAccessEnabled);
            // The counts are filled only by a web audit, and this node is written only for the Web
            // audit type.
            oXmlElement.AppendAttribute("ListsTotalCount", this.TotalListCount);
            oXmlElement.AppendAttribute("ListsInheritCount", this.TotalListInheritCount);
            oXmlElement.AppendAttribute("ListsUniqueCount", this.TotalListUniqueCount);
            oXmlElement.AppendAttribute("SubSitesTotalCount", this.TotalSubSitesCount);
            oXmlElement.AppendAttribute("SubSitesInheritCount", this.TotalSubSitesInheritCount);
            oXmlElement.AppendAttribute("SubSitesUniqueCount", this.TotalSubSitesUniqueCount);
        }

        /// <summary>
        /// Only the title of the inheritance source is exported. The source URL stays in the
        /// session for the page.
        /// </summary>
        private void AddXmlListSecuritySettingsNode(XmlElement xmlParent)
        {
            XmlElement oXmlElement = xmlParent.OwnerDocument.CreateElement("ListSecuritySettings");
            xmlParent.AppendChild(oXmlElement);
            oXmlElement.AppendAttribute("ListInheritsSecurity", this.ListInheritSecurity);
            oXmlElement.AppendAttribute("ListInheritsSecurityFrom", this.ListInheritSecurityTitle);
        }

        /// <summary>
        /// Like the list node, this exports the inheritance flag and the source title, which is
        /// empty when the item has unique permissions.
        /// </summary>
        private void AddXmlItemSecuritySettingsNode(XmlElement xmlParent)
        {
            XmlElement oXmlElement = xmlParent.OwnerDocument.CreateElement("ItemSecuritySettings");
            xmlParent.AppendChild(oXmlElement);
            oXmlElement.AppendAttribute("ItemInheritsSecurity", this.ItemInheritSecurity);
            oXmlElement.AppendAttribute("ItemInheritsSecurityFrom", this.ItemInheritSecurityTitle);
        }

        /// <summary>
        /// Exports one SecurityUser element per row of DataTableSecurityUsers. Columns are read by
        /// name through row extensions, so the table builders must supply UserID, AccountName,
        /// DisplayName, Permissions, ImageUrl, WebTitle, WebUrl and the three URL columns.
        /// </summary>
        private void AddXmlSecurityUsersNode(XmlElement xmlParent)
        {
            XmlElement oNodeUsers = xmlParent.OwnerDocument.CreateElement("SecurityUsers");
            xmlParent.AppendChild(oNodeUsers);
            // With zero rows, an empty SecurityUsers container is still written.
            foreach (DataRow row in this.DataTableSecurityUsers.Rows)
            {
                XmlElement oNodeUser = xmlParent.OwnerDocument.CreateElement("SecurityUser");
                oNodeUsers.AppendChild(oNodeUser);
                oNodeUser.AppendAttribute("UserID", row.GetIntValue("UserID"));
                oNodeUser.AppendAttribute("AccountName", row.GetStringValue("AccountName"));
                oNodeUser.AppendAttribute("DisplayName", row.GetStringValue("DisplayName"));
                oNodeUser.AppendAttribute("Permissions", row.GetStringValue("Permissions"));
                oNodeUser.AppendAttribute("ImageUrl", String.Format("http://intranet.example{0}", row.GetStringValue("ImageUrl")));
                oNodeUser.AppendAttribute("WebTitle", row.GetStringValue("WebTitle"));
                oNodeUser.AppendAttribute("WebUrl", row.GetStringValue("WebUrl"));
                oNodeUser.AppendAttribute("EditPermissionsUrl", row.GetStringValue("EditPermissionsUrl"));
                oNodeUser.AppendAttribute("ViewUserUrl", row.GetStringValue("ViewUserUrl"));
                oNodeUser.AppendAttribute("EditUserUrl", row.GetStringValue("EditUserUrl"));
            }
        }

        /// <summary>
        /// Exports the security group rows of DataTableSecurityGroups with the same attribute set
        /// as the users node.
        /// </summary>
        private void AddXmlSecurityGroupsNode(XmlElement xmlParent)
        {
            XmlElement oNodeGroups = xmlParent.OwnerDocument.CreateElement("SecurityGroups");
            xmlParent.AppendChild(oNodeGroups);
            foreach (DataRow row in this.DataTableSecurityGroups.Rows)
            {
                string login = row.GetStringValue("AccountName");
                GetSecurityGroupByLogin(login);
                XmlElement oNodeGroup = xmlParent.OwnerDocument.CreateElement("SecurityGroup");
                oNodeGroups.AppendChild(oNodeGroup);
                oNodeGroup.AppendAttribute("UserID", row.GetIntValue("UserID"));
                oNodeGroup.AppendAttribute("AccountName", row.GetStringValue("AccountName"));
                oNodeGroup.AppendAttribute("DisplayName", row.GetStringValue("DisplayName"));
                oNodeGroup.AppendAttribute("Permissions", row.GetStringValue("Permissions"));
                oNodeGroup.AppendAttribute("ImageUrl", String.Format("http://intranet.example{0}", row.GetStringValue("ImageUrl")));
                oNodeGroup.AppendAttribute("WebTitle", row.GetStringValue("WebTitle"));
                oNodeGroup.AppendAttribute("WebUrl", row.GetStringValue("WebUrl"));
                oNodeGroup.AppendAttribute("EditPermissionsUrl", row.GetStringValue("EditPermissionsUrl"));
                oNodeGroup.AppendAttribute("ViewUserUrl", row.GetStringValue("ViewUserUrl"));
                oNodeGroup.AppendAttribute("EditUserUrl", row.GetStringValue("EditUserUrl"));
            }
        }

        /// <summary>
        /// SharePoint group rows are keyed by GroupID and carry Description, ViewMembersUrl and
        /// EditSettingUrl in place of the user-specific links.
        /// </summary>
        private void AddXmlSharePointGroupsNode(XmlElement xmlParent)
        {
            XmlElement oNodeGroups = xmlParent.OwnerDocument.CreateElement("SharePointGroups");
            xmlParent.AppendChild(oNodeGroups);
            foreach (DataRow row in this.DataTableSharePointGroups.Rows)
            {
                XmlElement oNodeGroup = xmlParent.OwnerDocument.CreateElement("SharePointGroup");
                oNodeGroups.AppendChild(oNodeGroup);
                oNodeGroup.AppendAttribute("GroupID", row.GetIntValue("GroupID"));
                oNodeGroup.AppendAttribute("DisplayName", row.GetStringValue("DisplayName"));
                oNodeGroup.AppendAttribute("Permissions", row.GetStringValue("Permissions"));
                oNodeGroup.AppendAttribute("ImageUrl", String.Format("http://intranet.example{0}", row.GetStringValue("ImageUrl")));
                oNodeGroup.AppendAttribute("WebTitle", row.GetStringValue("WebTitle"));
                oNodeGroup.AppendAttribute("WebUrl", row.GetStringValue("WebUrl"));
                oNodeGroup.AppendAttribute("Description", row.GetStringValue("Description"));
                oNodeGroup.AppendAttribute("EditPermissionsUrl", row.GetStringValue("EditPermissionsUrl"));
                oNodeGroup.AppendAttribute("ViewMembersUrl", row.GetStringValue("ViewMembersUrl"));
                oNodeGroup.AppendAttribute("EditSettingUrl", row.GetStringValue("EditSettingUrl"));
            }
        }

        /// <summary>
        /// Exports one RolePermissions element per gathered role definition, with children from
        /// GetRolePermissionsDataTable. The FullMask expansion and the EmptyMask case therefore
        /// apply here too, and an EmptyMask-only role gives an element with no children.
        /// </summary>
        private void AddXmlPermissionLevelsNode(XmlElement xmlParent)
        {
            XmlElement oNodes = xmlParent.OwnerDocument.CreateElement("Roles");
            xmlParent.AppendChild(oNodes);
            foreach (RoleDefinitionData oRoleDefinitionData in this.RoleDefinitionsData)
            {
                XmlElement oNode = xmlParent.OwnerDocument.CreateElement("RolePermissions");
                oNodes.AppendChild(oNode);
                oNode.AppendAttribute("RoleName", oRoleDefinitionData.Name);
                // The table is rebuilt for each role on each export. Only its three permission
                // columns are written, because the role name is already on the parent element.
                DataTable rolePermissionDataTable = this.GetRolePermissionsDataTable(oRoleDefinitionData);
                foreach (DataRow dataRol in rolePermissionDataTable.Rows)
                {
                    XmlElement oSubNode = xmlParent.OwnerDocument.CreateElement("RolePermission");
                    oNode.AppendChild(oSubNode);
                    oSubNode.AppendAttribute("PermissionName", dataRol["PermissionName"].ToString());
                    oSubNode.AppendAttribute("PermissionDescription", dataRol["PermissionDescription"].ToString());
                    oSubNode.AppendAttribute("PermissionType", dataRol["PermissionType"].ToString());
                }
            }
        }

        /// <summary>
        /// Exports each gathered domain group with its member count, permissions and one child per
        /// row of its members table.
        /// </summary>
        private void AddXmlSecurityGroupMembershipsNode(XmlElement xmlParent)
        {
            XmlElement oNodes = xmlParent.OwnerDocument.CreateElement("SecurityGroupMemberships");
            xmlParent.AppendChild(oNodes);
            foreach (AuditSecurityGroup adGroup in this.SecurityGroupsMembers)
            {
                XmlElement oNode = xmlParent.OwnerDocument.CreateElement("SecurityGroupMembers");
                oNodes.AppendChild(oNode);
                // Every group node gets the same fixed icon, so the group's own image is not used.
                oNode.AppendAttribute("ImageUrl", "http://intranet.example/_layouts/spem/assets/images/adgroup.png");
                oNode.AppendAttribute("AccountName", adGroup.Login);
                oNode.AppendAttribute("DisplayName", adGroup.Name);
                oNode.AppendAttribute("MemberCount", adGroup.MembersCount);
                oNode.AppendAttribute("Permissions", adGroup.Permissions);
                // Member rows supply Login, Name and a server-relative ImageUrl, which is made
                // absolute like the others.
                foreach (DataRow dataMem in adGroup.DataTableMembers.Rows)
                {
                    XmlElement oSubNode = xmlParent.OwnerDocument.CreateElement("SecurityGroupMember");
                    oNode.AppendChild(oSubNode);
                    oSubNode.AppendAttribute("ImageUrl", String.Format("http://intranet.example{0}", dataMem.GetStringValue("ImageUrl")));
                    oSubNode.AppendAttribute("Login", dataMem.GetStringValue("Login"));
                    oSubNode.AppendAttribute("Name", dataMem.GetStringValue("Name"));
               }
            }
        }

        /// <summary>
        /// Exports each gathered SharePoint group with its member count and permissions, and one
        /// child per member row that carries the full user attribute set.
        /// </summary>
        private void AddXmlSharePointGroupMembershipsNode(XmlElement xmlParent)
        {
            XmlElement oNodes = xmlParent.OwnerDocument.CreateElement("SharePointGroupMemberships");
            xmlParent.AppendChild(oNodes);
            foreach (AuditSharePointGroup oSPGroup in this.SharePointGroupsMembers)
            {
                XmlElement oNode = xmlParent.OwnerDocument.CreateElement("SharePointGroupMembers");
                oNodes.AppendChild(oNode);
                // As with the domain groups, a single fixed icon marks every SharePoint group
                // node.
                oNode.AppendAttribute("ImageUrl", "http://intranet.example/_layouts/spem/assets/images/spgroup.png");
                oNode.AppendAttribute("DisplayName", oSPGroup.Name);
                oNode.AppendAttribute("MemberCount", oSPGroup.MembersCount);
                oNode.AppendAttribute("Permissions", oSPGroup.Permissions);
                // The member rows use the same column names as the security user table, so the
                // same attributes are read.
                foreach (DataRow row in oSPGroup.DataTableMembers.Rows)
                {
                    XmlElement oSubNode = xmlParent.OwnerDocument.CreateElement("SharePointGroupMember");
                    oNode.AppendChild(oSubNode);
                    oSubNode.AppendAttribute("UserID", row.GetIntValue("UserID"));
                    oSubNode.AppendAttribute("AccountName", row.GetStringValue("AccountName"));
                    oSubNode.AppendAttribute("DisplayName", row.GetStringValue("DisplayName"));
                    oSubNode.AppendAttribute("ImageUrl", String.Format("http://intranet.example{0}", row.GetStringValue("ImageUrl")));
                    oSubNode.AppendAttribute("WebTitle", row.GetStringValue("WebTitle"));
                    oSubNode.AppendAttribute("WebUrl", row.GetStringValue("WebUrl"));
                    oSubNode.AppendAttribute("EditPermissionsUrl", row.GetStringValue("EditPermissionsUrl"));
                    oSubNode.AppendAttribute("ViewUserUrl", row.GetStringValue("ViewUserUrl"));
                    oSubNode.AppendAttribute("EditUserUrl", row.GetStringValue("EditUserUrl"));
                }
            }
        }

        /// <summary>
        /// Exports the site collection administrator rows. IsDomainGroup marks which entries are
        /// groups and which are single accounts.
        /// </summary>
        private void AddXmlSiteAdminsNode(XmlElement xmlParent)
        {
            XmlElement oNodeGroups = xmlParent.OwnerDocument.CreateElement("SiteCollectionAdministrators");
            xmlParent.AppendChild(oNodeGroups);
            foreach (DataRow row in this.DataTableSiteCollectionAdmins.Rows)
            {
                XmlElement oNodeUser = xmlParent.OwnerDocument.CreateElement("SiteCollectionAdministrator");
                oNodeGroups.AppendChild(oNodeUser);
                oNodeUser.AppendAttribute("UserID", row.GetIntValue("UserID"));
                oNodeUser.AppendAttribute("AccountName", row.GetStringValue("AccountName"));
                oNodeUser.AppendAttribute("DisplayName", row.GetStringValue("DisplayName"));
                // Read with the row's bool extension, so the attribute holds a boolean, not the
                // column's raw text.
                oNodeUser.AppendAttribute("IsDomainGroup", row.GetBoolValue("IsDomainGroup"));
                oNodeUser.AppendAttribute("ImageUrl", String.Format("http://intranet.example{0}", row.GetStringValue("ImageUrl")));
                oNodeUser.AppendAttribute("WebTitle", row.GetStringValue("WebTitle"));
                oNodeUser.AppendAttribute("WebUrl", row.GetStringValue("WebUrl"));
            }
        }

        /// <summary>
        /// Exports the web application policy rows, which carry an account, permissions and web
        /// details but no UserID.
        /// </summary>
        private void AddXmlWebAppPoliciesNode(XmlElement xmlParent)
        {
            XmlElement oNodeCollection = xmlParent.OwnerDocument.CreateElement("WebApplicationPolicies");
            xmlParent.AppendChild(oNodeCollection);
            foreach (DataRow row in this.DataTableWebApplicationPolicies.Rows)
            {
                XmlElement oNodePolicy = xmlParent.OwnerDocument.CreateElement("WebApplicationPolicy");
                oNodeCollection.AppendChild(oNodePolicy);
                // The attributes come straight from the policy table's named columns, which
                // GetDataTableSiteWebAppPolicies must supply.
                oNodePolicy.AppendAttribute("AccountName", row.GetStringValue("AccountName"));
                oNodePolicy.AppendAttribute("DisplayName", row.GetStringValue("DisplayName"));
                oNodePolicy.AppendAttribute("Permissions", row.GetStringValue("Permissions"));
                oNodePolicy.AppendAttribute("ImageUrl",String.Format("http://intranet.example{0}", row.GetStringValue("ImageUrl")));
                oNodePolicy.AppendAttribute("WebTitle", row.GetStringValue("WebTitle"));
                oNodePolicy.AppendAttribute("WebUrl", row.GetStringValue("WebUrl"));
            }
        }
    }
}
