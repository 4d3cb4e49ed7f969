using Microsoft.SharePoint;
using FENSAREX.SharePoint.Core.SPEM.Permissions;

namespace FENSAREX.SharePoint.Core.SPEM.Extensions
{
    /// <summary>
    /// Extension wrappers that forward to BasePermissions so permission metadata can be read
    /// straight off an SPBasePermissions value.
    /// </summary>
    public static class SPBasePermissionsExtension
    {
        /// <summary>
        /// Gets the name of a SPBasePermission.
        /// </summary>
        /// <param name="basePermission">Takes a SPBasePermission</param>
        /// <returns>Returns a string name associated with a SPBasePermission.</returns>
        public static string GetName(this SPBasePermissions basePermission)
        {
            // The result depends entirely on BasePermissions.GetName.
            return BasePermissions.GetName(basePermission);
        }

        /// <summary>
        /// Gets the description of a SPBasePermission.
        /// </summary>
        /// <param name="basePermission">Takes a SPBasePermission</param>
        /// <returns>Returns a string description associated with a SPBasePermission.</returns>
        public static string GetDescription(this SPBasePermissions basePermission)
        {
            return BasePermissions.GetDescription(basePermission);
        }

        /// <summary>
        /// Gets the PermissionType of a SPBasePermission.
        /// </summary>
        /// <param name="basePermission">Takes a SPBasePermission</param>
        /// <returns>Returns a PermissionType associated with a SPBasePermission.</returns>
        public static BasePermissionType GetBasePermissionType(this SPBasePermissions basePermission)
        {
            // Forwards to BasePermissions.GetType, a static method that takes the permission and
            // is not the object's GetType.
            return BasePermissions.GetType(basePermission);
        }
    }
}
