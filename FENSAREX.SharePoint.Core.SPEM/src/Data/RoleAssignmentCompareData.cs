/*
 * Pairs a source and a target RoleAssignmentData for a permission comparison and derives, from
 * those two objects, the flags, image paths and tool tips that a comparison row shows. Setting
 * SourceRoleAssignment or TargetRoleAssignment also sets HasSource or HasTarget from whether the
 * value is null. Every per-field comparison first checks both flags, so a row with only one side
 * reports each field as not valid and the whole row as different. The per-field IsValid properties
 * feed IsPropertiesDifferent, IsPermissionsDifferent and IsDifferent, which in turn choose the row
 * image and tool tip, with permission differences taking precedence over property differences.
 */
using System;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    [Serializable]
    public class RoleAssignmentCompareData
    {
        
        /// <summary>
        /// Unique identifier for the RoleAssignmentCompareData
        /// </summary>
        public Guid UniqueGuid { get; set; }

        /// <summary>
        /// Kept in step with SourceRoleAssignment by that property's setter. The HasSource setter
        /// is public as well, so code can also assign the flag directly.
        /// </summary>
        private bool propHasSource;

        /// <summary>
        /// Gets if the SourceRoleAssignment is not null
        /// </summary>
        public bool HasSource
        {
            get
            {
                return propHasSource;
            }
            set
            {
                propHasSource = value;
            }
        }

        /// <summary>
        /// Kept in step with TargetRoleAssignment by that property's setter, and also directly
        /// assignable through HasTarget.
        /// </summary>
        private bool propHasTarget;

        /// <summary>
        /// Gets if the TargetRoleAssignment is not null
        /// </summary>
        public bool HasTarget
        {
            get
            {
                return propHasTarget;
            }
            set
            {
                propHasTarget = value;
            }
        }

        /// <summary>
        /// Gets the image URL for the CompareData row
        /// </summary>
        public string ImageUrl
        {
            get
            {
                // Permission differences are checked first, so a pair that differs in both
                // permissions and email shows the permissions image. A row missing either side
                // shows the no-match image whatever else is true.
                if (HasSource && HasTarget)
                {
                    if (IsPermissionsDifferent)
                    {
                        return "/_layouts/spem/assets/images/comparematchpermissions.png";
                    }
                    else if (IsPropertiesDifferent)
                    {
                        return "/_layouts/spem/assets/images/comparematchproperties.png";
                    }
                    else
                    {
                        return "/_layouts/spem/assets/images/comparematchok.png";
                    }
                }
                else
                {
                    return "/_layouts/spem/assets/images/comparematchnone.png";
                }
            }
        }

        /// <summary>
        /// Gets the image tool tip for the CompareData row
        /// </summary>
        public string ImageToolTip
        {
            get
            {
                // Follows the same branch order as ImageUrl, so the tool tip always describes the
                // same case the row image shows. For example, a pair differing only in login name
                // gets the properties image and the properties message.
                if (HasSource && HasTarget)
                {
                    if (IsPermissionsDifferent)
                    {
                        return Resources.SecurityCompareData.PermissionsAreDifferentMessage;
                    }
                    else if (IsPropertiesDifferent)
                    {
                        return Resources.SecurityCompareData.PropertiesAreDifferentMessage;
                    }
                    else
                    {
                        return Resources.SecurityCompareData.NoDifferencesMessage;
                    }
                }
                else
                {
                    return Resources.SecurityCompareData.NoMatchFoundMessage;
                }
            }
        }

        public string ImageUrlMemberEmail
        {
            get
            {
                // Per-column image for the email cell: no-match when a side is missing, the ok
                // image when the values agree, and the properties image when they differ.
                if (HasSource && HasTarget)
                {
                    if (IsValidMemberEmail)
                    {
                        return "/_layouts/spem/assets/images/comparematchok.png";
                    }
                    else
                    {
                        return "/_layouts/spem/assets/images/comparematchproperties.png";
                    }
                }
                else
                {
                    return "/_layouts/spem/assets/images/comparematchnone.png";
                }
            }
        }

        public string ImageUrlMemberLoginName
        {
            get
            {
                // Same three-way choice as the email cell, driven by IsValidMemberLoginName.
                if (HasSource && HasTarget)
                {
                    if (IsValidMemberLoginName)
                    {
                        return "/_layouts/spem/assets/images/comparematchok.png";
                    }
                    else
                    {
                        return "/_layouts/spem/assets/images/comparematchproperties.png";
                    }
                }
                else
                {
                    return "/_layouts/spem/assets/images/comparematchnone.png";
                }
            }
        }

        public string ImageUrlMemberName
        {
            get
            {
                // Same three-way choice as the email cell, driven by IsValidMemberName.
                if (HasSource && HasTarget)
                {
                    if (IsValidMemberName)
                    {
                        return "/_layouts/spem/assets/images/comparematchok.png";
                    }
                    else
                    {
                        return "/_layouts/spem/assets/images/comparematchproperties.png";
                    }
                }
                else
                {
                    return "/_layouts/spem/assets/images/comparematchnone.png";
                }
            }
        }

        public string ImageUrlMemberType
        {
            get
            {
                // Same three-way choice as the email cell, driven by IsValidMemberType.
                if (HasSource && HasTarget)
                {
                    if (IsValidMemberType)
                    {
                        return "/_layouts/spem/assets/images/comparematchok.png";
                    }
                    else
                    {
                        return "/_layouts/spem/assets/images/comparematchproperties.png";
                    }
                }
                else
                {
                    return "/_layouts/spem/assets/images/comparematchnone.png";
                }
            }
        }

        public string ImageUrlPermissions
        {
            get
            {
                // Unlike the member columns, a mismatch here shows the permissions image rather
                // than the properties image.
                if (HasSource && HasTarget)
                {
                    if (IsValidPermissions)
                    {
                        return "/_layouts/spem/assets/images/comparematchok.png";
                    }
                    else
                    {
                        return "/_layouts/spem/assets/images/comparematchpermissions.png";
                    }
                }
                else
                {
                    return "/_layouts/spem/assets/images/comparematchnone.png";
                }
            }
        }

        /// <summary>
        /// Gets if the object metadata or permissions were different when comparing Source and Target
        /// </summary>
        public bool IsDifferent
        {
            get
            {
                // All five field checks must pass. Each of them returns false when either side is
                // missing, so a source-only or target-only row is always reported as different.
                if (IsValidMemberEmail && IsValidMemberLoginName && IsValidMemberName && IsValidMemberType && IsValidPermissions)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Gets if the object was found in both Source and Target, but metadata was different when 
        /// comparing Source and Target
        /// </summary>
        public bool IsPropertiesDifferent
        {
            get
            {
                // Covers the four member fields but not permissions. It is also true for a
                // one-sided row, because each IsValid check is false then. ImageUrl and
                // ImageToolTip consult it only after confirming that both sides exist.
                if (IsValidMemberEmail && IsValidMemberLoginName && IsValidMemberName && IsValidMemberType)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Gets if the object was found in both Source and Target, but permissions were different 
        /// when comparing Source and Target
        /// </summary>
        public bool IsPermissionsDifferent
        {
            get
            {
                // Like IsPropertiesDifferent, this is true for a one-sided row as well as for a
                // real mismatch.
                if (IsValidPermissions)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Gets if the object metadata were the same when comparing Source and Target
        /// </summary>
        public bool IsValidMemberEmail
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // The comparison ignores case under the current culture, so "Sales@X" and
                    // "sales@x" count as equal. The RoleAssignmentData string getters return an
                    // empty string in place of null, so this Equals call never receives a null
                    // value.
                    if (SourceRoleAssignment.MemberEmail.Equals(TargetRoleAssignment.MemberEmail, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Gets if the object metadata were the same when comparing Source and Target
        /// </summary>
        public bool IsValidMemberLoginName
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Login names are also compared case-insensitively under the current culture.
                    // A group's login name is its group name, so two groups with the same name
                    // match here.
                    if (SourceRoleAssignment.MemberLoginName.Equals(TargetRoleAssignment.MemberLoginName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Gets if the object metadata were the same when comparing Source and Target
        /// </summary>
        public bool IsValidMemberName
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Display names are compared the same way as login names.
                    if (SourceRoleAssignment.MemberName.Equals(TargetRoleAssignment.MemberName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Gets if the object metadata were the same when comparing Source and Target
        /// </summary>
        public bool IsValidMemberType
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Member types are compared by enum value. A user on one side and a domain
                    // group of the same name on the other therefore fail this check.
                    if (SourceRoleAssignment.MemberType == TargetRoleAssignment.MemberType)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Gets if the object permissions were the same when comparing Source and Target
        /// </summary>
        public bool IsValidPermissions
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Compares the whole Permissions string, which RoleAssignmentData builds by
                    // appending role definition names one by one. The result therefore depends on
                    // the order in which the definitions were read, not only on which definitions
                    // there are.
                    if (SourceRoleAssignment.Permissions.Equals(TargetRoleAssignment.Permissions, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        private RoleAssignmentData propSourceRoleAssignment;

        /// <summary>
        /// Gets or sets the Source object
        /// </summary>
        public RoleAssignmentData SourceRoleAssignment
        {
            get
            {
                return propSourceRoleAssignment;
            }
            set
            {
                // Assigning through this setter keeps HasSource in line with the value, so setting
                // null turns the row into a target-only row.
                propSourceRoleAssignment = value;
                if (propSourceRoleAssignment != null)
                {
                    this.HasSource = true;
                }
                else
                {
                    this.HasSource = false;
                }
            }
        }

        private RoleAssignmentData propTargetRoleAssignment;

        /// <summary>
        /// Gets or sets the Target Object
        /// </summary>
        public RoleAssignmentData TargetRoleAssignment
        {
            get
            {
                return propTargetRoleAssignment;
            }
            set
            {
                // Assigning through this setter keeps HasTarget in line with the value, so setting
                // null turns the row into a source-only row.
                propTargetRoleAssignment = value;
                if (propTargetRoleAssignment != null)
                {
                    this.HasTarget = true;
                }
                else
                {
                    this.HasTarget = false;
                }
            }
        }


        public RoleAssignmentCompareData()
        {
            // Leaves both sides null, so HasSource and HasTarget keep their default false until
            // the assignments are set.
            UniqueGuid = Guid.NewGuid();
        }

        protected internal RoleAssignmentCompareData(RoleAssignmentData source, RoleAssignmentData target)
        {
            UniqueGuid = Guid.NewGuid();
            // Assigning through the properties rather than the fields sets the two flags from the
            // arguments. Either argument may be null, which gives a one-sided row.
            SourceRoleAssignment = source;
            TargetRoleAssignment = target;
        }

        public override string ToString()
        {
            // Chooses one of four texts by which sides exist. For example, only a target named
            // Sales gives "Target Only: Sales", and neither side gives the fixed
            // no-source-or-target text.
            if (HasSource && HasTarget)
            {
                return String.Format("Source: {0} -> Target: {1}", SourceRoleAssignment.MemberName, TargetRoleAssignment.MemberName);
            }
            if (HasSource)
            {
                return String.Format("Source Only: {0}", SourceRoleAssignment.MemberName);
            }
            if (HasTarget)
            {
                return String.Format("Target Only: {0}", TargetRoleAssignment.MemberName);
            }
            return "No Source Or Target Specified.";

        }
    }
}
