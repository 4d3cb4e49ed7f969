/*
 * Carries one row of a permission search result, describing a role and the web it is reported
 * under, as a serializable object. The DataRow constructor reads twenty-two columns by literal
 * name and assigns each to the matching property. All but RoleType go through the SPEM.Extensions
 * helpers; RoleType is converted directly and skipped if that conversion throws. The parameterless
 * constructor keeps the field initializer values. Properties are plain getters and setters with no
 * validation.
 */
namespace FENSAREX.SharePoint.Core.SPEM.Serialize
{
    using SPEM.Extensions;
    using System;
    using System.Data;

    /// <summary>
    /// Serialized field by field by the runtime's formatters, which include propRoleHidden declared
    /// apart from the other fields.
    /// </summary>
    [Serializable]
    public class DOPermSearch
    {
        /// <summary>
        /// Has no initializer, so it starts false, the default for bool, unlike the other fields,
        /// which get explicit initial values.
        /// </summary>
        private bool propRoleHidden;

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

        public int RoleID
        {
            get
            {
                return this.propRoleID;
            }
            set
            {
                this.propRoleID = value;
            }
        }

        public string RoleTitle
        {
            get
            {
                return this.propRoleTitle;
            }
            set
            {
                this.propRoleTitle = value;
            }
        }

        public string RoleDescription
        {
            get
            {
                return this.propRoleDescription;
            }
            set
            {
                this.propRoleDescription = value;
            }
        }

        /// <summary>
        /// Permission mask held as a 64-bit long and read with GetLongValue; its initial -1L has
        /// all 64 bits set in two's complement.
        /// </summary>
        public long RolePermMask
        {
            get
            {
                return this.propRolePermMask;
            }
            set
            {
                this.propRolePermMask = value;
            }
        }

        /// <summary>
        /// Deny mask, with the same type, reader and initial value as RolePermMask.
        /// </summary>
        public long RoleMaskDeny
        {
            get
            {
                return this.propRoleMaskDeny;
            }
            set
            {
                this.propRoleMaskDeny = value;
            }
        }

        public bool RoleHidden
        {
            get
            {
                return this.propRoleHidden;
            }
            set
            {
                this.propRoleHidden = value;
            }
        }

        /// <summary>
        /// The only property whose column is read without a helper; see the constructor for why it
        /// can still be -1 after a row was read.
        /// </summary>
        public int RoleType
        {
            get
            {
                return this.propRoleType;
            }
            set
            {
                this.propRoleType = value;
            }
        }

        public int RoleWebGroupID
        {
            get
            {
                return this.propRoleWebGroupID;
            }
            set
            {
                this.propRoleWebGroupID = value;
            }
        }

        public int RoleOrder
        {
            get
            {
                return this.propRoleOrder;
            }
            set
            {
                this.propRoleOrder = value;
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

        public string RoleSettingsUrl
        {
            get
            {
                return this.propRoleSettingsUrl;
            }
            set
            {
                this.propRoleSettingsUrl = value;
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
        /// Initial values: Guid.Empty for identifiers, empty strings for text, -1 for ints and -1L
        /// for the two masks. Field initializers run before the constructor body, so the DataRow
        /// constructor overwrites every one of them except propRoleType when its conversion fails.
        /// </summary>
        private Guid propSiteGuid = Guid.Empty;
        private Guid propWebGuid = Guid.Empty;
        private int propRoleID = -1;
        private string propRoleTitle = "";
        private string propRoleDescription = "";
        private long propRolePermMask = -1L;
        private long propRoleMaskDeny = -1L;
        private int propRoleType = -1;
        private int propRoleWebGroupID = -1;
        private int propRoleOrder = -1;
        private string propWebTitle = "";
        private string propWebServerRelativeUrl = "";
        private string propWebAppUrl = "";
        private string propFullUrl = "";
        private Guid propSecurityGuid = Guid.Empty;
        private int propDefinitionID = -1;
        private int propConfigID = -1;
        private string propRoleSettingsUrl = "";
        private string propWebUrl = "";
        private string propIconUrl = "";
        private string propSiteIconUrl = "";

        /// <summary>
        /// Builds an unset result, for example RoleID -1, RolePermMask -1L and RoleHidden false,
        /// for callers to fill through the setters.
        /// </summary>
        public DOPermSearch()
        {
        }

        /// <summary>
        /// Maps the row column by column, picking the helper by property type: GetGuidValue,
        /// GetStringValue, GetIntValue, GetLongValue for the two masks, and GetBoolValue with false
        /// as its second argument for RoleHidden. How those helpers treat null or missing columns
        /// is up to them; the literal names have to match the source table's columns.
        /// </summary>
        public DOPermSearch(DataRow dataRow)
        {
            this.SiteGuid = dataRow.GetGuidValue("SiteGuid");
            this.WebGuid = dataRow.GetGuidValue("WebGuid");
            this.RoleID = dataRow.GetIntValue("RoleID");
            this.RoleTitle = dataRow.GetStringValue("RoleTitle");
            this.RoleDescription = dataRow.GetStringValue("RoleDescription");
            this.RolePermMask = dataRow.GetLongValue("RolePermMask");
            this.RoleMaskDeny = dataRow.GetLongValue("RoleMaskDeny");
            this.RoleHidden = dataRow.GetBoolValue("RoleHidden", false);
            // Convert.ToInt32 works on the raw cell, so a numeric cell or numeric string converts,
            // for example the string "3" gives 3. A missing column throws ArgumentException,
            // DBNull throws InvalidCastException and text such as "abc" throws FormatException;
            // the empty catch swallows all of them, RoleType keeps its initial -1 and construction
            // goes on with the remaining columns.
            try
            {
                this.RoleType = Convert.ToInt32(dataRow["RoleType"]);
            }
            catch
            {
            }

            // Helper-based reads resume here; unlike the RoleType step these are not wrapped, so
            // any exception from a helper leaves the constructor.
            this.RoleWebGroupID = dataRow.GetIntValue("RoleWebGroupID");
            this.RoleOrder = dataRow.GetIntValue("RoleOrder");
            this.WebTitle = dataRow.GetStringValue("WebTitle");
            this.WebServerRelativeUrl = dataRow.GetStringValue("WebServerRelativeUrl");
            this.WebAppUrl = dataRow.GetStringValue("WebAppUrl");
            this.FullUrl = dataRow.GetStringValue("FullUrl");
            this.SecurityGuid = dataRow.GetGuidValue("SecurityGuid");
            this.DefinitionID = dataRow.GetIntValue("DefinitionID");
            this.ConfigID = dataRow.GetIntValue("ConfigID");
            this.RoleSettingsUrl = dataRow.GetStringValue("RoleSettingsUrl");
            this.WebUrl = dataRow.GetStringValue("WebUrl");
            this.IconUrl = dataRow.GetStringValue("IconUrl");
            this.SiteIconUrl = dataRow.GetStringValue("SiteIconUrl");
        }
    }
}
