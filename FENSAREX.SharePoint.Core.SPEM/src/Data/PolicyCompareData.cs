using System;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// Class definition for Policy Comparision Information 
    /// </summary>
    [Serializable]
    public class PolicyCompareData
    {
        #region Public Property(s)
        /// <summary>
        /// Gets or sets the unique GUID.
        /// </summary>
        /// <value>The unique GUID.</value>
        public Guid UniqueGuid { get; set; }

        // Private Property(s)
        private bool propHasSource;
        /// <summary>
        /// Gets or sets the has source flag indicating the presence of a source item.
        /// </summary>
        /// <value><c>true</c> if has source item; otherwise, <c>false</c>.</value>
        public bool HasSource
        {
            get { return propHasSource; }
            set { propHasSource = value; }
        }

        // Private Property(s)
        private bool propHasTarget;
        /// <summary>
        /// Gets or sets the has target flag indicating the presence of a target item.
        /// </summary>
        /// <value><c>true</c> if has target item; otherwise, <c>false</c>.</value>
        public bool HasTarget
        {
            get { return propHasTarget; }
            set { propHasTarget = value; }
        }

        /// <summary>
        /// Gets the image URL that represents the items compared.
        /// </summary>
        /// <value>The image URL.</value>
        public string ImageUrl
        {
            get
            {
                // Validate if source and target exist
                if (this.HasSource && this.HasTarget)
                {
                    // Determine other flags and return modified images
                    if (this.IsPermissionsDifferent)
                    {
                        // The permissions check comes first, so when both permissions and
                        // properties differ, only the permissions image is shown.
                        return "/_layouts/spem/assets/images/comparematchpermissions.png";
                    }
                    else if (this.IsPropertiesDifferent)
                    {
                        return "/_layouts/spem/assets/images/comparematchproperties.png";
                    }
                    else
                    {
                        // This image is returned only when both sides exist and display name,
                        // system user flag, user name and permissions all match.
                        return "/_layouts/spem/assets/images/comparematchok.png";
                    }
                }
                else
                {
                    // Any entry that lacks a source or a target falls here, whatever the other
                    // flags say.
                    return "/_layouts/spem/assets/images/comparematchnone.png";
                }
            }
        }

        /// <summary>
        /// Gets the image tool tip that represents the items compared.
        /// </summary>
        /// <value>The image tool tip.</value>
        public string ImageToolTip
        {
            get
            {
                // Validate if source and target exist
                if (this.HasSource && this.HasTarget)
                {
                    // Determine other flags and return tooltip
                    if (this.IsPermissionsDifferent)
                    {
                        // These tooltips follow the same priority order as ImageUrl, so the image
                        // and its text always agree.
                        return Resources.SecurityCompareData.PermissionsAreDifferentMessage;
                    }
                    else if (this.IsPropertiesDifferent)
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

        /// <summary>
        /// Gets the image URL that represents the items compared for DisplayName property.
        /// </summary>
        /// <value>The image URL.</value>
        public string ImageUrlDisplayName
        {
            get
            {
                // Validate if source and target exist
                if (this.HasSource && this.HasTarget)
                {
                    // Determine other flags and return modified images
                    if (this.IsValidDisplayName)
                    {
                        // Each per-field image uses the same existence check as ImageUrl, so a
                        // one-sided entry shows the "none" image rather than a mismatch.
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

        /// <summary>
        /// Gets the image URL that represents the items compared for IsSystemUser property.
        /// </summary>
        /// <value>The image URL.</value>
        public string ImageUrlIsSystemUser
        {
            get
            {
                // Validate if source and target exist
                if (this.HasSource && this.HasTarget)
                {
                    // Determine other flags and return modified images
                    if (this.IsValidIsSystemUser)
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

        /// <summary>
        /// Gets the image URL that represents the items compared for Permissions property.
        /// </summary>
        /// <value>The image URL.</value>
        public string ImageUrlPermissions
        {
            get
            {
                // Validate if source and target exist
                if (this.HasSource && this.HasTarget)
                {
                    // Determine other flags and return modified images
                    if (this.IsValidPermissions)
                    {
                        return "/_layouts/spem/assets/images/comparematchok.png";
                    }
                    else
                    {
                        // A permissions mismatch uses the permissions image; the other fields use
                        // the properties image.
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
        /// Gets the image URL that represents the items compared for UserName property.
        /// </summary>
        /// <value>The image URL.</value>
        public string ImageUrlUserName
        {
            get
            {
                // Validate if source and target exist
                if (this.HasSource && this.HasTarget)
                {
                    // Determine other flags and return modified images
                    if (this.IsValidUserName)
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

        /// <summary>
        /// Gets a value indicating whether this instance is different.
        /// </summary>
        /// <value><c>true</c> if this instance is different; otherwise, <c>false</c>.</value>
        public bool IsDifferent
        {
            get
            {
                // Determine if the comparison of properties is valid
                if (this.IsValidDisplayName && this.IsValidIsSystemUser && this.IsValidPermissions && this.IsValidUserName)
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
        /// Gets a value indicating whether this instance when evaluating the properties of a policy are different.
        /// </summary>
        /// <value><c>true</c> if this instance's properties are different; otherwise, <c>false</c>.</value>
        public bool IsPropertiesDifferent
        {
            get
            {
                // Determine if the comparison of properties is valid
                if (this.IsValidDisplayName && this.IsValidIsSystemUser && this.IsValidUserName)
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
        /// Gets a value indicating whether this instance when evaluating the permissions of a policy are different.
        /// </summary>
        /// <value><c>true</c> if this instance's permissions are different; otherwise, <c>false</c>.</value>
        public bool IsPermissionsDifferent
        {
            get
            {
                // Determine if the comparison of permissions is valid
                if (this.IsValidPermissions)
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
        /// Gets a value indicating whether this instance is valid DisplayName.
        /// </summary>
        /// <value><c>true</c> if this instance is valid DisplayName; otherwise, <c>false</c>.</value>
        public bool IsValidDisplayName
        {
            get
            {
                // Validate if source and target exist
                if (this.HasSource && this.HasTarget)
                {
                    // Determine is display name is equivalent
                    if (this.SourcePolicy.DisplayName.Equals(this.TargetPolicy.DisplayName, StringComparison.CurrentCultureIgnoreCase))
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
        /// Gets a value indicating whether this instance is valid IsSystemUser.
        /// </summary>
        /// <value><c>true</c> if this instance is valid IsSystemUser; otherwise, <c>false</c>.</value>
        public bool IsValidIsSystemUser
        {
            get
            {
                // Validate if source and target exist
                if (this.HasSource && this.HasTarget)
                {
                    // Determine is system user flag is equivalent
                    if (this.SourcePolicy.IsSystemUser == this.TargetPolicy.IsSystemUser)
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
        /// Gets a value indicating whether this instance is valid UserName.
        /// </summary>
        /// <value><c>true</c> if this instance is valid UserName; otherwise, <c>false</c>.</value>
        public bool IsValidUserName
        {
            get
            {
                // Validate if source and target exist
                if (this.HasSource && this.HasTarget)
                {
                    // Determine is user name is equivalent
                    if (this.SourcePolicy.UserName.Equals(this.TargetPolicy.UserName,StringComparison.CurrentCultureIgnoreCase))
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
        /// Gets a value indicating whether this instance is valid Permissions.
        /// </summary>
        /// <value><c>true</c> if this instance is valid Permissions; otherwise, <c>false</c>.</value>
        public bool IsValidPermissions
        {
            get
            {
                // Validate if source and target exist
                if (this.HasSource && this.HasTarget)
                {
                    // Determine is permissions are equivalent
                    if (this.SourcePolicy.Permissions.Equals(this.TargetPolicy.Permissions,StringComparison.CurrentCultureIgnoreCase))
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

        // Private Property(s)
        private PolicyData propSourcePolicy;
        /// <summary>
        /// Gets or sets the source PolicyData item.
        /// </summary>
        /// <value>The source item.</value>
        public PolicyData SourcePolicy
        {
            get { return propSourcePolicy; }
            set
            {
                // Assign value
                propSourcePolicy = value;
                // Determine if null, set HasSource flag
                if (propSourcePolicy != null)
                {
                    this.HasSource = true;
                }
                else
                {
                    this.HasSource = false;
                }
            }
        }

        // Private Property(s)
        private PolicyData propTargetPolicy;
        /// <summary>
        /// Gets or sets the target policy item.
        /// </summary>
        /// <value>The target item.</value>
        public PolicyData TargetPolicy
        {
            get { return propTargetPolicy; }
            set
            {
                // Assign value
                propTargetPolicy = value;
                // Determine if null, set HasTarget flag
                if (propTargetPolicy != null)
                {
                    this.HasTarget = true;
                }
                else
                {
                    this.HasTarget = false;
                }
            }
        }
        #endregion

        #region Constructor(s)
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        public PolicyCompareData()
        {
            // Each comparison gets a new identity on creation, so two comparisons of the same
            // policies never share a UniqueGuid.
            this.UniqueGuid = Guid.NewGuid();
        }
        #endregion

        #region Protected Constructor(s)
        /// <summary>
        /// Initialize a new instance of Policy Comparition class.
        /// </summary>
        /// <param name="source">The source policy.</param>
        /// <param name="target">The target policy.</param>
        protected internal PolicyCompareData(PolicyData source, PolicyData target)
        {
            this.UniqueGuid = Guid.NewGuid();
            // The policies are assigned through their properties so that the HasSource and
            // HasTarget flags are set as well.
            this.SourcePolicy = source;
            this.TargetPolicy = target;
        }
        #endregion

        #region Public Method(s)
        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents the current <see cref="System.Object"/>.</returns>
        public override string ToString()
        {
            // The output names which side exists, so one-sided entries can be told apart when
            // debugging.
            if (this.HasSource && this.HasTarget)
            {
                return string.Format("Source: {0} -> Target: {1}", this.SourcePolicy.DisplayName, this.TargetPolicy.DisplayName);
            }
            else if (this.HasSource)
            {
                return string.Format("Source Only: {0}", this.SourcePolicy.DisplayName);
            }
            else if (this.HasTarget)
            {
                return string.Format("Target Only: {0}", this.TargetPolicy.DisplayName);
            }
            else
            {
                return "No Source Or Target Specified.";
            }
        }
        #endregion
    }
}
