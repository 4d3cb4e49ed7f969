/*
 * Carries one entry from a user search result as a serializable object. The DataRow constructor
 * reads eighteen columns by literal name through the SPEM.Extensions helpers and assigns each to
 * the matching property. The parameterless constructor keeps the field initializer values.
 * Properties are plain getters and setters, so no check ties IsDomainGroup, ObjectType and the
 * status flags together.
 */
namespace FENSAREX.SharePoint.Core.SPEM.Serialize
{
    using SPEM.Extensions;
    using System;
    using System.Data;

    /// <summary>
    /// The runtime's formatters copy the private fields, including the two bool fields declared
    /// first.
    /// </summary>
    [Serializable]
    public class DOUserSearch
    {
        /// <summary>
        /// No initializers, so both start false, the default for bool, unlike the other fields.
        /// </summary>
        private bool propIsDomainGroup;
        private bool propIsActive;

        public Guid SiteGuid
        {
            get
            {
                return this.propSiteGuid;
            }
            set
            {
                this.propSiteGuid = value;
            }
        }

        public Guid WebGuid
        {
            get
            {
                return this.propWebGuid;
            }
            set
            {
                this.propWebGuid = value;
            }
        }

        public string WebTitle
        {
            get
            {
                return this.propWebTitle;
            }
            set
            {
                this.propWebTitle = value;
            }
        }

        /// <summary>
        /// Login, DisplayName and Email are read as separate strings; none is derived from another.
        /// </summary>
        public string Login
        {
            get
            {
                return this.propLogin;
            }
            set
            {
                this.propLogin = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return this.propDisplayName;
            }
            set
            {
                this.propDisplayName = value;
            }
        }

        public string Email
        {
            get
            {
                return this.propEmail;
            }
            set
            {
                this.propEmail = value;
            }
        }

        public bool IsDomainGroup
        {
            get
            {
                return this.propIsDomainGroup;
            }
            set
            {
                this.propIsDomainGroup = value;
            }
        }

        public bool IsActive
        {
            get
            {
                return this.propIsActive;
            }
            set
            {
                this.propIsActive = value;
            }
        }

        /// <summary>
        /// An int rather than a bool, read with GetIntValue, so it can hold any integer; it starts
        /// at -1, which is neither 0 nor 1.
        /// </summary>
        public int IsDeleted
        {
            get
            {
                return this.propIsDeleted;
            }
            set
            {
                this.propIsDeleted = value;
            }
        }

        public string WebAppUrl
        {
            get
            {
                return this.propWebAppUrl;
            }
            set
            {
                this.propWebAppUrl = value;
            }
        }

        public string FullUrl
        {
            get
            {
                return this.propFullUrl;
            }
            set
            {
                this.propFullUrl = value;
            }
        }

        /// <summary>
        /// SecurityGuid, DefinitionID and ConfigID match in name and type the same properties on
        /// the other search result classes of this namespace.
        /// </summary>
        public Guid SecurityGuid
        {
            get
            {
                return this.propSecurityGuid;
            }
            set
            {
                this.propSecurityGuid = value;
            }
        }

        public int DefinitionID
        {
            get
            {
                return this.propDefinitionID;
            }
            set
            {
                this.propDefinitionID = value;
            }
        }

        public int ConfigID
        {
            get
            {
                return this.propConfigID;
            }
            set
            {
                this.propConfigID = value;
            }
        }

        public string WebUrl
        {
            get
            {
                return this.propWebUrl;
            }
            set
            {
                this.propWebUrl = value;
            }
        }

        /// <summary>
        /// Free-form text from the ObjectType column; nothing here limits it to a fixed set of
        /// values.
        /// </summary>
        public string ObjectType
        {
            get
            {
                return this.propObjectType;
            }
            set
            {
                this.propObjectType = value;
            }
        }

        public string IconUrl
        {
            get
            {
                return this.propIconUrl;
            }
            set
            {
                this.propIconUrl = value;
            }
        }

        public string SiteIconUrl
        {
            get
            {
                return this.propSiteIconUrl;
            }
            set
            {
                this.propSiteIconUrl = value;
            }
        }

        /// <summary>
        /// Initial values: Guid.Empty for identifiers, empty strings for text and -1 for the ints.
        /// They run before the constructor body, so the DataRow constructor overwrites them all.
        /// </summary>
        private Guid propSiteGuid = Guid.Empty;
        private Guid propWebGuid = Guid.Empty;
        private string propWebTitle = "";
        private string propLogin = "";
        private string propDisplayName = "";
        private string propEmail = "";
        private int propIsDeleted = -1;
        private string propWebAppUrl = "";
        private string propFullUrl = "";
        private Guid propSecurityGuid = Guid.Empty;
        private int propDefinitionID = -1;
        private int propConfigID = -1;
        private string propWebUrl = "";
        private string propObjectType = "";
        private string propIconUrl = "";
        private string propSiteIconUrl = "";

        /// <summary>
        /// Builds an unset result, for example Login empty, IsActive false and IsDeleted -1.
        /// </summary>
        public DOUserSearch()
        {
        }

        /// <summary>
        /// Maps the row column by column: GetGuidValue for the three Guids, GetStringValue for the
        /// ten strings, GetIntValue for the three ints and GetBoolValue for the two flags. No step
        /// catches exceptions, so a helper that throws ends construction.
        /// </summary>
        public DOUserSearch(DataRow dataRow)
        {
            this.SiteGuid = dataRow.GetGuidValue("SiteGuid");
            this.WebGuid = dataRow.GetGuidValue("WebGuid");
            this.WebTitle = dataRow.GetStringValue("WebTitle");
            this.Login = dataRow.GetStringValue("Login");
            this.DisplayName = dataRow.GetStringValue("DisplayName");
            this.Email = dataRow.GetStringValue("Email");
            // IsDomainGroup and IsActive pass false to GetBoolValue, the same value their fields
            // start with.
            this.IsDomainGroup = dataRow.GetBoolValue("IsDomainGroup", false);
            this.IsActive = dataRow.GetBoolValue("IsActive", false);
            this.IsDeleted = dataRow.GetIntValue("IsDeleted");
            this.WebAppUrl = dataRow.GetStringValue("WebAppUrl");
            this.FullUrl = dataRow.GetStringValue("FullUrl");
            this.SecurityGuid = dataRow.GetGuidValue("SecurityGuid");
            this.DefinitionID = dataRow.GetIntValue("DefinitionID");
            this.ConfigID = dataRow.GetIntValue("ConfigID");
            this.WebUrl = dataRow.GetStringValue("WebUrl");
            this.ObjectType = dataRow.GetStringValue("ObjectType");
            this.IconUrl = dataRow.GetStringValue("IconUrl");
            this.SiteIconUrl = dataRow.GetStringValue("SiteIconUrl");
        }
    }
}
