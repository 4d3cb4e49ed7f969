/*
 * Lists the six audit sections as named values, without any logic of its own.
 */
using System.Web;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    #region Exports

    public enum AuditSection
    {
        /// <summary>
        /// As the first member, it is the enum's default value, zero.
        /// </summary>
        SecuritySettings,
        PermissionLevels,
        SecurityGroupMembership,
        SharePointGroupMembership,
        SiteCollectionAdministrators,
        WebApplicationPolicies
    };

    #endregion
}
