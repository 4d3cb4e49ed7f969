/*
 * Carries one flat row of group, role, user, web and web-application data as a serializable
 * object. The parameterless constructor keeps the initializer values: -1 for integers, -1L for the
 * two permission values, Guid.Empty, empty strings, false flags and DateTime.MinValue. The DataRow
 * constructor overwrites every property from the column of the same name through the DataRow
 * extension getters. No property is derived from another, so the assignment order has no effect,
 * and unlike DODocSearch no date or URL is converted or composed.
 */
using System;
using System.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Properties;

namespace FENSAREX.SharePoint.Core.SPEM.Serialize
{
    /// <summary>
    /// [Serializable] lets .NET serialization write the object. All fields are strings or value
    /// types.
    /// </summary>
    [Serializable]
    public class DOGeneric
    {
        /// <summary>
        /// The boolean backing fields sit here, ahead of the properties. Each starts false until
        /// the DataRow constructor or a setter changes it.
        /// </summary>
        private bool propUserHasAccess = false;
        private bool propUserHasLimitedAccess = false;
        private bool propUserHasPathAccess = false;
        private bool propUserIsActive = false;
        private bool propUserIsDeleted = false;
        private bool propUserIsDomainGroup = false;
        private bool propUserIsSiteAdmin = false;

        public int GroupID { get { return propGroupID; } set { propGroupID = value; } }
        public string GroupTitle { get { return propGroupTitle; } set { propGroupTitle = value; } }
        public Guid ParentWebGuid { get { return propParentWebGuid; } set { propParentWebGuid = value; } }
        public int RoleID { get { return propRoleID; } set { propRoleID = value; } }
        /// <summary>
        /// Both permission properties are 64-bit longs, read with GetLongValue, and default to -1L.
        /// </summary>
        public long RolePermissions { get { return propRolePermissions; } set { propRolePermissions = value; } }
        public long RolePermissionsDeny { get { return propRolePermissionsDeny; } set { propRolePermissionsDeny = value; } }
        public string RoleTitle { get { return propRoleTitle; } set { propRoleTitle = value; } }
        public Guid ScopeGuid { get { return propScopeGuid; } set { propScopeGuid = value; } }
        public Guid SecurityGuid { get { return propSecurityGuid; } set { propSecurityGuid = value; } }
        public Guid SiteGuid { get { return propSiteGuid; } set { propSiteGuid = value; } }
        public string UserEmail { get { return propUserEmail; } set { propUserEmail = value; } }
        public bool UserHasAccess { get { return propUserHasAccess; } set { propUserHasAccess = value; } }
        public bool UserHasLimitedAccess { get { return propUserHasLimitedAccess; } set { propUserHasLimitedAccess = value; } }
        public bool UserHasPathAccess { get { return propUserHasPathAccess; } set { propUserHasPathAccess = value; } }
        public int UserID { get { return propUserID; } set { propUserID = value; } }
        public bool UserIsActive { get { return propUserIsActive; } set { propUserIsActive = value; } }
        public bool UserIsDeleted { get { return propUserIsDeleted; } set { propUserIsDeleted = value; } }
        public bool UserIsDomainGroup { get { return propUserIsDomainGroup; } set { propUserIsDomainGroup = value; } }
        public bool UserIsSiteAdmin { get { return propUserIsSiteAdmin; } set { propUserIsSiteAdmin = value; } }
        public string UserLogin { get { return propUserLogin; } set { propUserLogin = value; } }
        public string UserTitle { get { return propUserTitle; } set { propUserTitle = value; } }
        public Guid WebAppGuid { get { return propWebAppGuid; } set { propWebAppGuid = value; } }
        public string WebAppUrl { get { return propWebAppUrl; } set { propWebAppUrl = value; } }
        public int WebAuthorID { get { return propWebAuthorID; } set { propWebAuthorID = value; } }
        public int WebChildCount { get { return propWebChildCount; } set { propWebChildCount = value; } }
        public int WebConfigID { get { return propWebConfigID; } set { propWebConfigID = value; } }
        public DateTime WebDateCreated { get { return propWebDateCreated; } set { propWebDateCreated = value; } }
        public Guid WebGuid { get { return propWebGuid; } set { propWebGuid = value; } }
        public int WebLanguage { get { return propWebLanguage; } set { propWebLanguage = value; } }
        public int WebLocale { get { return propWebLocale; } set { propWebLocale = value; } }
        public int WebTemplateID { get { return propWebTemplateID; } set { propWebTemplateID = value; } }
        public string WebTitle { get { return propWebTitle; } set { propWebTitle = value; } }
        public string WebUrl { get { return propWebUrl; } set { propWebUrl = value; } }

        /// <summary>
        /// Initializers run before any constructor body, so an object built with the parameterless
        /// constructor keeps exactly these values.
        /// </summary>
        private int propGroupID = -1;
        private string propGroupTitle = "";
        private Guid propParentWebGuid = Guid.Empty;
        private int propRoleID = -1;
        private long propRolePermissions = -1L;
        private long propRolePermissionsDeny = -1L;
        private string propRoleTitle = "";
        private Guid propScopeGuid = Guid.Empty;
        private Guid propSecurityGuid = Guid.Empty;
        private Guid propSiteGuid = Guid.Empty;
        private string propUserEmail = "";
        private int propUserID = -1;
        private string propUserLogin = "";
        private string propUserTitle = "";
        private Guid propWebAppGuid = Guid.Empty;
        private string propWebAppUrl = "";
        private int propWebAuthorID = -1;
        private int propWebChildCount = -1;
        private int propWebConfigID = -1;
        private DateTime propWebDateCreated = DateTime.MinValue;
        private Guid propWebGuid = Guid.Empty;
        private int propWebLanguage = -1;
        private int propWebLocale = -1;
        private int propWebTemplateID = -1;
        private string propWebTitle = "";
        private string propWebUrl = "";

        public DOGeneric()
        {
            //Empty...
        }

        /// <summary>
        /// Copies each property from the column named like it, one call per property, so dataRow
        /// must not be null. What a missing or DBNull column gives depends on the Get*Value
        /// extension methods, not on this class.
        /// </summary>
        public DOGeneric(DataRow dataRow)
        {
            this.GroupID = dataRow.GetIntValue("GroupID");
            this.GroupTitle = dataRow.GetStringValue("GroupTitle");
            this.ParentWebGuid = dataRow.GetGuidValue("ParentWebGuid");
            this.RoleID = dataRow.GetIntValue("RoleID");
            // GetLongValue is used here so values beyond the int range survive in the long
            // properties.
            this.RolePermissions = dataRow.GetLongValue("RolePermissions");
            this.RolePermissionsDeny = dataRow.GetLongValue("RolePermissionsDeny");
            this.RoleTitle = dataRow.GetStringValue("RoleTitle");
            this.ScopeGuid = dataRow.GetGuidValue("ScopeGuid");
            this.SecurityGuid = dataRow.GetGuidValue("SecurityGuid");
            this.SiteGuid = dataRow.GetGuidValue("SiteGuid");
            this.UserEmail = dataRow.GetStringValue("UserEmail");
            // The access and status flags are copied as read. This class neither computes them nor
            // checks them against each other.
            this.UserHasAccess = dataRow.GetBoolValue("UserHasAccess");
            this.UserHasLimitedAccess = dataRow.GetBoolValue("UserHasLimitedAccess");
            this.UserHasPathAccess = dataRow.GetBoolValue("UserHasPathAccess");
            this.UserID = dataRow.GetIntValue("UserID");
            this.UserIsActive = dataRow.GetBoolValue("UserIsActive");
            this.UserIsDeleted = dataRow.GetBoolValue("UserIsDeleted");
            this.UserIsDomainGroup = dataRow.GetBoolValue("UserIsDomainGroup");
            this.UserIsSiteAdmin = dataRow.GetBoolValue("UserIsSiteAdmin");
            this.UserLogin = dataRow.GetStringValue("UserLogin");
            this.UserTitle = dataRow.GetStringValue("UserTitle");
            this.WebAppGuid = dataRow.GetGuidValue("WebAppGuid");
            this.WebAppUrl = dataRow.GetStringValue("WebAppUrl");
            this.WebAuthorID = dataRow.GetIntValue("WebAuthorID");
            this.WebChildCount = dataRow.GetIntValue("WebChildCount");
            this.WebConfigID = dataRow.GetIntValue("WebConfigID");
            // Stored as read, with no UTC-to-local conversion of the kind DODocSearch applies to
            // its dates.
            this.WebDateCreated = dataRow.GetDateTimeValue("WebDateCreated");
            this.WebGuid = dataRow.GetGuidValue("WebGuid");
            this.WebLanguage = dataRow.GetIntValue("WebLanguage");
            this.WebLocale = dataRow.GetIntValue("WebLocale");
            this.WebTemplateID = dataRow.GetIntValue("WebTemplateID");
            this.WebTitle = dataRow.GetStringValue("WebTitle");
            // WebUrl is read whole from its own column, not joined from WebAppUrl and another part
            // as in DODocSearch.
            this.WebUrl = dataRow.GetStringValue("WebUrl");
        }
    }
}
