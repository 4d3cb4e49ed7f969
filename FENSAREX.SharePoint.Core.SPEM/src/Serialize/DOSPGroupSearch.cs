/*
 * Carries one row of a group search result, a group together with its web's title and URLs, as a
 * serializable object. The DataRow constructor reads seventeen columns by literal name through the
 * SPEM.Extensions helpers and assigns each to the property of the same name. The parameterless
 * constructor keeps the field initializer values instead. Properties are plain getters and
 * setters, so nothing is checked after construction.
 */
namespace FENSAREX.SharePoint.Core.SPEM.Serialize
{
    using SPEM.Extensions;
    using System;
    using System.Data;

    /// <summary>
    /// Marked for the runtime's formatters, which copy the private prop fields rather than the
    /// properties.
    /// </summary>
    [Serializable]
    public class DOSPGroupSearch
    {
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

        /// <summary>
        /// Integer group identifier from the GroupID column; -1 until a row or a caller sets it.
        /// </summary>
        public int GroupID
        {
            get
            {
                return this.propGroupID;
            }
            set
            {
                this.propGroupID = value;
            }
        }

        public string GroupTitle
        {
            get
            {
                return this.propGroupTitle;
            }
            set
            {
                this.propGroupTitle = value;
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
        /// Server-relative path of the web, kept beside WebAppUrl, FullUrl and WebUrl as separate
        /// strings; nothing here derives one from another.
        /// </summary>
        public string WebServerRelativeUrl
        {
            get
            {
                return this.propWebServerRelativeUrl;
            }
            set
            {
                this.propWebServerRelativeUrl = value;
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

        /// <summary>
        /// Member count from GroupMemberCount; the -1 initial value tells an unset object apart
        /// from a group with 0 members.
        /// </summary>
        public int GroupMemberCount
        {
            get
            {
                return this.propGroupMemberCount;
            }
            set
            {
                this.propGroupMemberCount = value;
            }
        }

        public string GroupSettingsUrl
        {
            get
            {
                return this.propGroupSettingsUrl;
            }
            set
            {
                this.propGroupSettingsUrl = value;
            }
        }

        /// <summary>
        /// Its column name in the constructor is the same literal as the property name, but the two
        /// are separate strings, so renaming one does not change the other.
        /// </summary>
        public string GroupMemershipUrl
        {
            get
            {
                return this.propGroupMemershipUrl;
            }
            set
            {
                this.propGroupMemershipUrl = value;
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
        /// Initial values: Guid.Empty for the three identifiers, empty strings for the ten text
        /// fields and -1 for the four ints. Initializers run before the constructor body, so the
        /// DataRow constructor replaces all of them and only the parameterless constructor keeps
        /// them.
        /// </summary>
        private Guid propSiteGuid = Guid.Empty;
        private Guid propWebGuid = Guid.Empty;
        private int propGroupID = -1;
        private string propGroupTitle = "";
        private string propWebTitle = "";
        private string propWebServerRelativeUrl = "";
        private string propWebAppUrl = "";
        private string propFullUrl = "";
        private Guid propSecurityGuid = Guid.Empty;
        private int propDefinitionID = -1;
        private int propConfigID = -1;
        private int propGroupMemberCount = -1;
        private string propGroupSettingsUrl = "";
        private string propGroupMemershipUrl = "";
        private string propWebUrl = "";
        private string propIconUrl = "";
        private string propSiteIconUrl = "";

        /// <summary>
        /// Builds an unset result, for example GroupID -1 and GroupTitle empty, to be filled
        /// through the setters.
        /// </summary>
        public DOSPGroupSearch()
        {
        }

        /// <summary>
        /// Maps the row column by column: GetGuidValue for the three Guids, GetIntValue for the
        /// four ints and GetStringValue for the ten strings. No step is wrapped in try/catch, so an
        /// exception from any helper leaves the constructor; how null or missing columns are
        /// treated is up to the helpers.
        /// </summary>
        public DOSPGroupSearch(DataRow dataRow)
        {
            this.SiteGuid = dataRow.GetGuidValue("SiteGuid");
            this.WebGuid = dataRow.GetGuidValue("WebGuid");
            this.GroupID = dataRow.GetIntValue("GroupID");
            this.GroupTitle = dataRow.GetStringValue("GroupTitle");
            this.WebTitle = dataRow.GetStringValue("WebTitle");
            this.WebServerRelativeUrl = dataRow.GetStringValue("WebServerRelativeUrl");
            this.WebAppUrl = dataRow.GetStringValue("WebAppUrl");
            this.FullUrl = dataRow.GetStringValue("FullUrl");
            this.SecurityGuid = dataRow.GetGuidValue("SecurityGuid");
            this.DefinitionID = dataRow.GetIntValue("DefinitionID");
            this.ConfigID = dataRow.GetIntValue("ConfigID");
            this.GroupMemberCount = dataRow.GetIntValue("GroupMemberCount");
            this.GroupSettingsUrl = dataRow.GetStringValue("GroupSettingsUrl");
            this.GroupMemershipUrl = dataRow.GetStringValue("GroupMemershipUrl");
            this.WebUrl = dataRow.GetStringValue("WebUrl");
            this.IconUrl = dataRow.GetStringValue("IconUrl");
            this.SiteIconUrl = dataRow.GetStringValue("SiteIconUrl");
        }
    }
}
