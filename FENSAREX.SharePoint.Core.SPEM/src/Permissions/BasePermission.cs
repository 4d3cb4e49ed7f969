using System;
using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.Core.SPEM.Permissions
{
    /// <summary>
    /// Individual Base Permission.
    /// </summary>
    [Serializable]
    public class BasePermission
    {
        /// <summary>
        /// Expected to hold a single flag. A combined mask makes Type, Name and Description throw,
        /// because their lookups match single values only.
        /// </summary>
        public SPBasePermissions SPBasePermission { get; set; }

        /// <summary>
        /// Computed based on the actual base permission.
        /// </summary>
        public BasePermissionType Type
        {
            // Worked out on every read, not stored, so changing SPBasePermission changes Type
            // straight away. Serializing therefore keeps only the enum value.
            get { return BasePermissions.GetType(SPBasePermission); }
        }

        /// <summary>
        /// Computed based on the actual base permission, then checks Resources files.
        /// </summary>
        public string Name
        {
            // Read from the resources on each access, so the text follows the current UI culture
            // rather than the culture at construction time.
            get { return BasePermissions.GetName(SPBasePermission); }
        }

        /// <summary>
        /// Computed based on the actual base permission, then checks Resources files.
        /// </summary>
        public string Description
        {
            get { return BasePermissions.GetDescription(SPBasePermission); }
        }

        #region Constructors

        public BasePermission(SPBasePermissions basePermission)
        {
            SPBasePermission = basePermission;
        }

        /// <summary>
        /// Parses by member name with case ignored. A name that is not a member of the enum throws,
        /// and no object is created.
        /// </summary>
        public BasePermission(string basePermissionString)
        {
            SPBasePermission = BasePermissions.GetBasePermissionFromString(basePermissionString);
        }

        #endregion
    }
}
