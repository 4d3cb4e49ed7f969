/*
 * Carries one web from a site search result as a serializable object. The DataRow constructor
 * reads fourteen columns by literal name through the SPEM.Extensions helpers and assigns each to
 * the matching property. The parameterless constructor keeps the field initializer values.
 * Properties are plain getters and setters with no checks.
 */
namespace FENSAREX.SharePoint.Core.SPEM.Serialize
{
    using SPEM.Extensions;
    using System;
    using System.Data;

    /// <summary>
    /// Lets the runtime's formatters copy the private prop fields, which define the serialized
    /// form.
    /// </summary>
    [Serializable]
    public class DOSiteSearch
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

        public string WebFullUrl
        {
            get
            {
                return this.propWebFullUrl;
            }
            set
            {
                this.propWebFullUrl = value;
            }
        }

        /// <summary>
        /// A DateTime value, so an object built without a row reports DateTime.MinValue here rather
        /// than null.
        /// </summary>
        public DateTime WebDateCreated
        {
            get
            {
                return this.propWebDateCreated;
            }
            set
            {
                this.propWebDateCreated = value;
            }
        }

        /// <summary>
        /// Template identifier as an int from the WebTemplateID column; -1 until set.
        /// </summary>
        public int WebTemplateID
        {
            get
            {
                return this.propWebTemplateID;
            }
            set
            {
                this.propWebTemplateID = value;
            }
        }

        /// <summary>
        /// Distinct from ConfigID below: each has its own column and field, and WebConfigID is read
        /// with a different helper.
        /// </summary>
        public int WebConfigID
        {
            get
            {
                return this.propWebConfigID;
            }
            set
            {
                this.propWebConfigID = value;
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
        /// SecurityGuid, DefinitionID and ConfigID carry the same names and types as on the other
        /// search result classes in this namespace.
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

        public string WebIconUrl
        {
            get
            {
                return this.propWebIconUrl;
            }
            set
            {
                this.propWebIconUrl = value;
            }
        }

        /// <summary>
        /// Initial values: Guid.Empty for identifiers, empty strings for text, -1 for ints and
        /// DateTime.MinValue for the date. They run before the constructor body, so the DataRow
        /// constructor overwrites every one.
        /// </summary>
        private Guid propSiteGuid = Guid.Empty;
        private Guid propWebGuid = Guid.Empty;
        private string propWebTitle = "";
        private string propWebFullUrl = "";
        private DateTime propWebDateCreated = DateTime.MinValue;
        private int propWebTemplateID = -1;
        private int propWebConfigID = -1;
        private string propWebAppUrl = "";
        private string propFullUrl = "";
        private Guid propSecurityGuid = Guid.Empty;
        private int propDefinitionID = -1;
        private int propConfigID = -1;
        private string propWebUrl = "";
        private string propWebIconUrl = "";

        /// <summary>
        /// Builds an unset result, for example WebTemplateID -1 and WebDateCreated
        /// DateTime.MinValue.
        /// </summary>
        public DOSiteSearch()
        {
        }

        /// <summary>
        /// Maps the row column by column with the helper matching each property's type; no step
        /// catches exceptions, so a helper that throws ends construction.
        /// </summary>
        public DOSiteSearch(DataRow dataRow)
        {
            this.SiteGuid = dataRow.GetGuidValue("SiteGuid");
            this.WebGuid = dataRow.GetGuidValue("WebGuid");
            this.WebTitle = dataRow.GetStringValue("WebTitle");
            this.WebFullUrl = dataRow.GetStringValue("WebFullUrl");
            this.WebDateCreated = dataRow.GetDateTimeValue("WebDateCreated");
            this.WebTemplateID = dataRow.GetIntValue("WebTemplateID");
            // Read with GetShortValue rather than GetIntValue; its result is assigned to the int
            // property, so whatever it returns must convert implicitly to int.
            this.WebConfigID = dataRow.GetShortValue("WebConfigID");
            this.WebAppUrl = dataRow.GetStringValue("WebAppUrl");
            this.FullUrl = dataRow.GetStringValue("FullUrl");
            this.SecurityGuid = dataRow.GetGuidValue("SecurityGuid");
            this.DefinitionID = dataRow.GetIntValue("DefinitionID");
            this.ConfigID = dataRow.GetIntValue("ConfigID");
            this.WebUrl = dataRow.GetStringValue("WebUrl");
            this.WebIconUrl = dataRow.GetStringValue("WebIconUrl");
        }
    }
}
