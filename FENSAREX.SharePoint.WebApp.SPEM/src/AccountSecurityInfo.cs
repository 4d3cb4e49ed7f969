/*
 * Turns account security details (user, group, site, list, item and access data) into XML under a
 * parent element the caller supplies. Each class holds its values as strings or lists. Its Add…Xml
 * method creates a named child element, copies the values onto it as attributes, and sets a Show…
 * flag attribute on the parent so the output records which sections were written. Calls made on
 * the same parent add sibling sections in the order they are made. AccountSecurityAccessInfo nests
 * deepest: a title element, then one AccessLevel per UserAccess, each holding a header, optional
 * user accounts and per-role permission groups.
 */
using System.Collections.Generic;
using System.Xml;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public class AccountSecurityUserInfo
    {
        #region Properties

        public string AccountLogin { get; set; }
        public string AccountName { get; set; }
        public string AccountEmail { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Stores the three values unchanged; the constructor performs no checks, so null or empty
        /// values reach the XML as given.
        /// </summary>
        public AccountSecurityUserInfo(string accountLogin, string accountName, string accountEmail)
        {
            AccountLogin = accountLogin;
            AccountName = accountName;
            AccountEmail = accountEmail;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates a UserInfo element, appends it to xmlParent and copies the three properties onto
        /// it as attributes. Calling this twice on the same parent adds a second UserInfo element.
        /// </summary>
        public void AddUserInfoXml(XmlElement xmlParent)
        {
            // The element must be created by the document that owns the parent; appending a node
            // created by a different XmlDocument makes AppendChild throw.
            var xmlChild = xmlParent.OwnerDocument.CreateElement("UserInfo");
            xmlParent.AppendChild(xmlChild);

            xmlChild.AppendAttribute("AccountLogin", AccountLogin);
            xmlChild.AppendAttribute("AccountName", AccountName);
            xmlChild.AppendAttribute("AccountEmail", AccountEmail);

            // The flag goes on the parent, not on the UserInfo child, so it records that this
            // section exists alongside any other sections under the same parent.
            xmlParent.AppendAttribute("ShowUserInfo", true);
        }

        #endregion
    }

    public class AccountSecurityGroupInfo
    {
        #region Properties

        public string GroupName { get; set; }

        #endregion

        #region Constructors

        public AccountSecurityGroupInfo(string groupName)
        {
            GroupName = groupName;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Same pattern as the user section, with a single GroupName attribute and the
        /// ShowGroupInfo flag.
        /// </summary>
        public void AddGroupInfoXml(XmlElement xmlParent)
        {
            var xmlChild = xmlParent.OwnerDocument.CreateElement("GroupInfo");
            xmlParent.AppendChild(xmlChild);

            xmlChild.AppendAttribute("GroupName", GroupName);

            xmlParent.AppendAttribute("ShowGroupInfo", true);
        }

        #endregion
    }

    public class AccountSecuritySiteInfo
    {
        #region Properties

        public string SiteTitle { get; set; }
        public string SiteUrl { get; set; }
        /// <summary>
        /// The permission fields are strings rather than booleans, so whatever text the caller
        /// passes is written into the XML unchanged.
        /// </summary>
        public string SiteHasUniquePermissions { get; set; }
        public string SiteHasUniquePermissionLevels { get; set; }

        #endregion

        #region Constructors

        public AccountSecuritySiteInfo(string siteTitle, string siteUrl, string siteHasUniquePermissions, string siteHasUniquePermissionLevels)
        {
            SiteTitle = siteTitle;
            SiteUrl = siteUrl;
            SiteHasUniquePermissions = siteHasUniquePermissions;
            SiteHasUniquePermissionLevels = siteHasUniquePermissionLevels;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Writes one SiteInfo element with four attributes in fixed order and sets ShowSiteInfo on
        /// the parent.
        /// </summary>
        public void AddSiteInfoXml(XmlElement xmlParent)
        {
            var xmlChild = xmlParent.OwnerDocument.CreateElement("SiteInfo");
            xmlParent.AppendChild(xmlChild);

            xmlChild.AppendAttribute("SiteTitle", SiteTitle);
            xmlChild.AppendAttribute("SiteUrl", SiteUrl);
            xmlChild.AppendAttribute("SiteHasUniquePermissions", SiteHasUniquePermissions);
            xmlChild.AppendAttribute("SiteHasUniquePermissionLevels", SiteHasUniquePermissionLevels);

            xmlParent.AppendAttribute("ShowSiteInfo", true);
        }

        #endregion
    }

    public class AccountSecurityListInfo
    {
        #region Properties

        public string ListTitle { get; set; }
        public string ListHasUniquePermissions { get; set; }
        public string ListContentApproval { get; set; }
        public string ListVersioning { get; set; }
        public string ListDraftItemSecurity { get; set; }
        public string ListRequireCheckout { get; set; }
        public string ListAccessRequest { get; set; }

        #endregion

        #region Constructors

        public AccountSecurityListInfo(string listTitle, string listHasUniquePermissions, string listContentApproval, string listVersioning, 
                                       string listDraftItemSecurity, string listRequireCheckout, string listAccessRequest)
        {
            ListTitle = listTitle;
            ListHasUniquePermissions = listHasUniquePermissions;
            ListContentApproval = listContentApproval;
            ListVersioning = listVersioning;
            ListDraftItemSecurity = listDraftItemSecurity;
            ListRequireCheckout = listRequireCheckout;
            ListAccessRequest = listAccessRequest;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Writes the seven list settings as attributes of one ListInfo element; the values are
        /// copied as text with no conversion.
        /// </summary>
        public void AddListInfoXml(XmlElement xmlParent)
        {
            var xmlChild = xmlParent.OwnerDocument.CreateElement("ListInfo");
            xmlParent.AppendChild(xmlChild);

            xmlChild.AppendAttribute("ListTitle", ListTitle);
            xmlChild.AppendAttribute("ListHasUniquePermissions", ListHasUniquePermissions);
            xmlChild.AppendAttribute("ListContentApproval", ListContentApproval);
            xmlChild.AppendAttribute("ListVersioning", ListVersioning);
            xmlChild.AppendAttribute("ListDraftItemSecurity", ListDraftItemSecurity);
            xmlChild.AppendAttribute("ListRequireCheckout", ListRequireCheckout);
            xmlChild.AppendAttribute("ListAccessRequest", ListAccessRequest);

            xmlParent.AppendAttribute("ShowListInfo", true);
        }

        #endregion
    }

    public class AccountSecurityItemInfo
    {
        #region Properties

        public string ItemTitle { get; set; }
        public string ItemHasUniquePermissions { get; set; }
        public string ItemDateModified { get; set; }
        public string ItemModifiedBy { get; set; }
        public string ItemDateCreated { get; set; }
        public string ItemCreatedBy { get; set; }

        #endregion

        #region Constructors

        public AccountSecurityItemInfo(string itemTitle, string itemHasUniquePermissions, string itemDateModified, string itemModifiedBy,
                                       string itemDateCreated, string itemCreatedBy)
        {
            ItemTitle = itemTitle;
            ItemHasUniquePermissions = itemHasUniquePermissions;
            ItemDateModified = itemDateModified;
            ItemModifiedBy = itemModifiedBy;
            ItemDateCreated = itemDateCreated;
            ItemCreatedBy = itemCreatedBy;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Dates arrive already formatted as strings, so their format in the XML is whatever the
        /// caller produced.
        /// </summary>
        public void AddItemInfoXml(XmlElement xmlParent)
        {
            var xmlChild = xmlParent.OwnerDocument.CreateElement("ItemInfo");
            xmlParent.AppendChild(xmlChild);

            xmlChild.AppendAttribute("ItemTitle", ItemTitle);
            xmlChild.AppendAttribute("ItemHasUniquePermissions", ItemHasUniquePermissions);
            xmlChild.AppendAttribute("ItemDateModified", ItemDateModified);
            xmlChild.AppendAttribute("ItemModifiedBy", ItemModifiedBy);
            xmlChild.AppendAttribute("ItemDateCreated", ItemDateCreated);
            xmlChild.AppendAttribute("ItemCreatedBy", ItemCreatedBy);

            xmlParent.AppendAttribute("ShowItemInfo", true);
        }

        #endregion
    }

    public class AccountSecurityAccessInfo
    {
        #region Properties

        public string AccessTitle { get; set; }
        /// <summary>
        /// Must not be null when AddAccessInfoXml runs, because the foreach in AddAccessLevelsXml
        /// would throw a NullReferenceException.
        /// </summary>
        public List<UserAccess> UserAccessList { get; set; }

        #endregion

        #region Constructors

        public AccountSecurityAccessInfo(string accessTitle, List<UserAccess> userAccessList)
        {
            AccessTitle = accessTitle;
            UserAccessList = userAccessList;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Title first, then levels, so the AccessTitle element precedes all AccessLevel elements
        /// in document order.
        /// </summary>
        public void AddAccessInfoXml(XmlElement xmlParent)
        {
            AddAccessTitleXml(xmlParent);
            AddAccessLevelsXml(xmlParent);
        }

        private void AddAccessTitleXml(XmlElement xmlParent)
        {
            var xmlChild = xmlParent.OwnerDocument.CreateElement("AccessTitle");
            xmlParent.AppendChild(xmlChild);

            xmlChild.AppendAttribute("AccessTitle", AccessTitle);

            xmlParent.AppendAttribute("ShowAccessTitle", true);
        }

        private void AddAccessLevelsXml(XmlElement xmlParent)
        {
            // Each UserAccess gets its own AccessLevel element, for example two entries yield two
            // sibling AccessLevel elements.
            foreach (var userAccess in UserAccessList)
            {
                var xmlChild = xmlParent.OwnerDocument.CreateElement("AccessLevel");
                xmlParent.AppendChild(xmlChild);

                // The header is written before the permission content, so it is always the first
                // child of each AccessLevel.
                AddAccessHeaderXml(xmlChild, userAccess);
                AddPermissionLevelXml(xmlChild, userAccess);
            }

            // Set even when UserAccessList is empty, in which case no AccessLevel elements exist
            // but the flag is still true.
            xmlParent.AppendAttribute("ShowAccessLevel", true);
        }

        private void AddAccessHeaderXml(XmlElement xmlParent, UserAccess userAccess)
        {
            // The header carries the group name and the role names as text; the detailed role
            // breakdown follows in PermissionLevel elements.
            var xmlChild = xmlParent.AddNewElement("AccessLevelHeader");

            xmlChild.AppendAttribute("TitleGroupName", userAccess.GroupName);
            xmlChild.AppendAttribute("TitlePermissions", userAccess.UserRoleNames);
        }

        private void AddPermissionLevelXml(XmlElement xmlParent, UserAccess userAccess)
        {
            // Members are listed only for a SharePoint group with at least one account; a group
            // with zero accounts, or an entry that is not a group, goes straight to its
            // permissions.
            if (userAccess.IsSharePointGroup && userAccess.UserAccounts.Count > 0)
            {
                AddUserAccountsXml(xmlParent, userAccess);
            }

            AddPermissionsXml(xmlParent, userAccess);
        }

        private void AddUserAccountsXml(XmlElement xmlParent, UserAccess userAccess)
        {
            var xmlChild = xmlParent.AddNewElement("UserAccounts");
            // The count is written on the container before its children, for example three
            // accounts give NumberOfUserAccounts 3 and three User elements.
            xmlChild.AppendAttribute("NumberOfUserAccounts", userAccess.UserAccounts.Count);

            foreach (var userAccount in userAccess.UserAccounts)
            {
                var xmlChildChild = xmlChild.AddNewElement("User");
                xmlChildChild.AppendAttribute("FullUserAccountName", userAccount.FullName);
            }
        }

        private void AddPermissionsXml(XmlElement xmlParent, UserAccess userAccess)
        {
            // A site collection admin gets one fixed Administrator level whose three permission
            // groups each hold the single entry Admin Rights. The return skips the role loop, so
            // that entry's own UserRoles are not written at all.
            if (userAccess.IsSiteCollectionAdmin)
            {
                var xmlChild = xmlParent.AddNewElement("PermissionLevel");
                xmlChild.AppendAttribute("PermissionLevel", "Administrator");

                AddPermissionListItemsXml(xmlChild, "List Permissions", new List<string> { "Admin Rights" });
                AddPermissionListItemsXml(xmlChild, "Site Permissions", new List<string> { "Admin Rights" });
                AddPermissionListItemsXml(xmlChild, "Personal Permissions", new List<string> { "Admin Rights" });

                return;
            }

            // Otherwise there is one PermissionLevel per role. Each holds three Permissions groups
            // in the fixed order list, site, personal. An entry with no roles produces no
            // PermissionLevel elements.
            foreach (var userRole in userAccess.UserRoles)
            {
                var xmlChild = xmlParent.AddNewElement("PermissionLevel");
                xmlChild.AppendAttribute("PermissionLevel", userRole.Name);

                AddPermissionListItemsXml(xmlChild, "List Permissions", userRole.ListPermissions);
                AddPermissionListItemsXml(xmlChild, "Site Permissions", userRole.SitePermissions);
                AddPermissionListItemsXml(xmlChild, "Personal Permissions", userRole.PersonalPermissions);
            }
        }

        /// <summary>
        /// Each string in permissions becomes one PermissionListItem child. An empty list still
        /// produces a Permissions element with its type attribute and no items, and a null list
        /// throws in the foreach.
        /// </summary>
        private void AddPermissionListItemsXml(XmlElement xmlParent, string permissionsType, List<string> permissions)
        {
            var xmlChild = xmlParent.AddNewElement("Permissions");

            xmlChild.AppendAttribute("PermissionsType", permissionsType);

            foreach (var permission in permissions)
            {
                var xmlChildChild = xmlChild.AddNewElement("PermissionListItem");

                xmlChildChild.AppendAttribute("PermissionListItem", permission);
            }
        }

        #endregion
    }
}
