/*
 * Carries one list from a search result as a serializable object. The DataRow constructor reads
 * twenty columns by literal name through the SPEM.Extensions helpers and assigns each to the
 * property of the same name, choosing the helper by the property's type. The parameterless
 * constructor leaves the field initializer values in place instead. Every property is a plain
 * getter and setter over a private field, so nothing is validated or converted after construction.
 * WebAppUrl, FullUrl, SecurityGuid, DefinitionID, ConfigID and WebUrl have the same names and
 * types on the other search result classes in this namespace.
 */
namespace FENSAREX.SharePoint.Core.SPEM.Serialize
{
    using SPEM.Extensions;
    using System;
    using System.Data;

    /// <summary>
    /// Lets the runtime's formatters copy the instance field by field, so the private prop fields,
    /// not the properties, define the serialized form.
    /// </summary>
    [Serializable]
    public class DOListSearch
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

        public Guid ListGuid
        {
            get
            {
                return this.propListGuid;
            }
            set
            {
                this.propListGuid = value;
            }
        }

        public string ListTitle
        {
            get
            {
                return this.propListTitle;
            }
            set
            {
                this.propListTitle = value;
            }
        }

        /// <summary>
        /// Integer list type code as stored in the ListType column; -1 until a row or a caller sets
        /// it.
        /// </summary>
        public int ListType
        {
            get
            {
                return this.propListType;
            }
            set
            {
                this.propListType = value;
            }
        }

        /// <summary>
        /// The three date properties are DateTime values, which cannot be null, so for an object
        /// built without a row they read DateTime.MinValue.
        /// </summary>
        public DateTime ListDateCreated
        {
            get
            {
                return this.propListDateCreated;
            }
            set
            {
                this.propListDateCreated = value;
            }
        }

        public DateTime ListDateModified
        {
            get
            {
                return this.propListDateModified;
            }
            set
            {
                this.propListDateModified = value;
            }
        }

        public DateTime ListDateLastSecurityChange
        {
            get
            {
                return this.propListDateLastSecurityChange;
            }
            set
            {
                this.propListDateLastSecurityChange = value;
            }
        }

        public string ListImageUrl
        {
            get
            {
                return this.propListImageUrl;
            }
            set
            {
                this.propListImageUrl = value;
            }
        }

        /// <summary>
        /// Item count read from ListItemCount; the -1 initial value tells an unset object apart
        /// from a list with 0 items.
        /// </summary>
        public int ListItemCount
        {
            get
            {
                return this.propListItemCount;
            }
            set
            {
                this.propListItemCount = value;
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
        /// SecurityGuid, DefinitionID and ConfigID are filled from columns of the same name here
        /// and in the other search result classes of this namespace.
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

        public string ListUrl
        {
            get
            {
                return this.propListUrl;
            }
            set
            {
                this.propListUrl = value;
            }
        }

        /// <summary>
        /// Initial values for every property: Guid.Empty for identifiers, empty strings for text,
        /// -1 for integers and DateTime.MinValue for dates. These initializers run before either
        /// constructor body, so the DataRow constructor overwrites all twenty with what the helpers
        /// return, and only the parameterless constructor keeps them.
        /// </summary>
        private Guid propSiteGuid = Guid.Empty;
        private Guid propWebGuid = Guid.Empty;
        private string propWebTitle = "";
        private string propWebFullUrl = "";
        private Guid propListGuid = Guid.Empty;
        private string propListTitle = "";
        private int propListType = -1;
        private DateTime propListDateCreated = DateTime.MinValue;
        private DateTime propListDateModified = DateTime.MinValue;
        private DateTime propListDateLastSecurityChange = DateTime.MinValue;
        private string propListImageUrl = "";
        private int propListItemCount = -1;
        private string propWebAppUrl = "";
        private string propFullUrl = "";
        private Guid propSecurityGuid = Guid.Empty;
        private int propDefinitionID = -1;
        private int propConfigID = -1;
        private string propWebUrl = "";
        private string propWebIconUrl = "";
        private string propListUrl = "";

        /// <summary>
        /// Builds an unset result, for example ListType -1, ListTitle empty and ListDateCreated
        /// DateTime.MinValue; callers fill it through the setters.
        /// </summary>
        public DOListSearch()
        {
        }

        /// <summary>
        /// Maps the row column by column: GetGuidValue for the four Guids, GetStringValue for the
        /// nine strings, GetIntValue for the four ints and GetDateTimeValue for the three dates.
        /// Any handling of null or missing columns belongs to those helpers; this constructor adds
        /// none, and the string literals have to match the column names of the table the row
        /// belongs to.
        /// </summary>
        public DOListSearch(DataRow dataRow)
        {
            this.SiteGuid = dataRow.GetGuidValue("SiteGuid");
            this.WebGuid = dataRow.GetGuidValue("WebGuid");
            this.WebTitle = dataRow.GetStringValue("WebTitle");
            this.WebFullUrl = dataRow.GetStringValue("WebFullUrl");
            this.ListGuid = dataRow.GetGuidValue("ListGuid");
            this.ListTitle = dataRow.GetStringValue("ListTitle");
            this.ListType = dataRow.GetIntValue("ListType");
            this.ListDateCreated = dataRow.GetDateTimeValue("ListDateCreated");
            this.ListDateModified = dataRow.GetDateTimeValue("ListDateModified");
            this.ListDateLastSecurityChange = dataRow.GetDateTimeValue("ListDateLastSecurityChange");
            this.ListImageUrl = dataRow.GetStringValue("ListImageUrl");
            this.ListItemCount = dataRow.GetIntValue("ListItemCount");
            this.WebAppUrl = dataRow.GetStringValue("WebAppUrl");
            this.FullUrl = dataRow.GetStringValue("FullUrl");
            this.SecurityGuid = dataRow.GetGuidValue("SecurityGuid");
            this.DefinitionID = dataRow.GetIntValue("DefinitionID");
            this.ConfigID = dataRow.GetIntValue("ConfigID");
            this.WebUrl = dataRow.GetStringValue("WebUrl");
            this.WebIconUrl = dataRow.GetStringValue("WebIconUrl");
            this.ListUrl = dataRow.GetStringValue("ListUrl");
        }
    }
}
