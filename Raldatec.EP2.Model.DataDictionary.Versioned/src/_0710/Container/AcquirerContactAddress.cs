using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    /// <summary>
    /// The address information of the acquirer.
    /// </summary>
    /// <seealso cref="Ep2Container" />
    [Ep2XmlItem(Name = "AcqCctAddr")]
    public class AcquirerContactAddress : Ep2Container
    {
        /// <summary>
        /// The city name.
        /// </summary>
        /// <value>
        /// The city.
        /// </value>
        [StringLength(48)]
        [RegularExpression(Constants.REGEXP_EPP_LATINAN_EXTENDED_WITH_CONTROLCHARS)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "City")]
        public string City { get; set; }

        /// <summary>
        /// The company name
        /// </summary>
        /// <value>
        /// The name of the company.
        /// </value>
        [StringLength(48)]
        [RegularExpression(Constants.REGEXP_EPP_LATINAN_EXTENDED_WITH_CONTROLCHARS)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CompName")]
        public string CompanyName { get; set; }

        /// <summary>
        /// The family name of the contact.
        /// </summary>
        /// <value>
        /// The name of the contact family.
        /// </value>
        [StringLength(48)]
        [RegularExpression(Constants.REGEXP_EPP_LATINAN_EXTENDED_WITH_CONTROLCHARS)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CctFamN")]
        public string ContactFamilyName { get; set; }

        /// <summary>
        /// The first name of the contact.
        /// </summary>
        /// <value>
        /// The first name of the contact.
        /// </value>
        [StringLength(48)]
        [RegularExpression(Constants.REGEXP_EPP_LATINAN_EXTENDED_WITH_CONTROLCHARS)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CctFrstN")]
        public string ContactFirstName { get; set; }

        /// <summary>
        /// The country Code (ISO 3166-1_alpha_3)
        /// </summary>
        /// <value>
        /// The country.
        /// </value>
        [StringLength(48)]
        [RegularExpression(Constants.REGEXP_EPP_LATINAN_EXTENDED_WITH_CONTROLCHARS)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "Cntry")]
        public string Country { get; set; }

        /// <summary>
        /// The email
        /// </summary>
        /// <value>
        /// The email address.
        /// </value>
        [StringLength(80)]
        [RegularExpression(Constants.REGEXP_EPP_LATINAN_EXTENDED_WITH_CONTROLCHARS)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "EMail")]
        public string Email { get; set; }

        /// <summary>
        /// Fax number
        /// </summary>
        /// <value>
        /// The fax number.
        /// </value>
        [StringLength(20)]
        [RegularExpression(Constants.REGEXP_EPP_LATINAN)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "FaxNo")]
        public string Fax { get; set; }

        /// <summary>
        /// Phone number.
        /// </summary>
        /// <value>
        /// The phone number.
        /// </value>
        [StringLength(20)]
        [RegularExpression(Constants.REGEXP_EPP_LATINAN)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PhoneNo")]
        public string Phone { get; set; }

        /// <summary>
        /// Postal box.
        /// </summary>
        /// <value>
        /// The postal box.
        /// </value>
        [StringLength(30)]
        [RegularExpression(Constants.REGEXP_EPP_LATINAN)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PBox")]
        public string PostalBox { get; set; }

        /// <summary>
        /// The postal code
        /// </summary>
        /// <value>
        /// The postal code.
        /// </value>
        [StringLength(12)]
        [RegularExpression(Constants.REGEXP_EPP_LATINAN_EXTENDED_WITH_CONTROLCHARS)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PC")]
        public string PostalCode { get; set; }

        /// <summary>
        /// Street name.
        /// </summary>
        /// <value>
        /// The name of the street.
        /// </value>
        [StringLength(48)]
        [RegularExpression(Constants.REGEXP_EPP_LATINAN_EXTENDED_WITH_CONTROLCHARS)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "StreetName")]
        public string StreetName { get; set; }

        /// <summary>
        /// Street number.
        /// </summary>
        /// <value>
        /// The number of the street.
        /// </value>
        [StringLength(16)]
        [RegularExpression(Constants.REGEXP_EPP_LATINAN)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "StreetNum")]
        public string StreetNumber { get; set; }
    }
}
