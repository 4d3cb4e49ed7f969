/*
 * Holds the "AcqCctAddr" postal and contact address of an acquirer, made entirely of strings. Each
 * string has a maximum length and must match the same character-class pattern. Country, city,
 * company name, phone number and postal code are mandatory, and the other fields are optional.
 * AcquirerInitServerData embeds this container, and its ValidateEp2Container attribute means these
 * rules are checked there.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    [Ep2XmlItem(Name = "AcqCctAddr")]
    public class AcquirerContactAddress : Ep2Container
    {
        /// <summary>
        /// StringLength sets only a maximum here, and the pattern ends in "*", so an empty string
        /// passes both checks even on a mandatory field. That leaves any presence check to the
        /// condition code.
        /// </summary>
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "Cntry")]
        public string Country { get; set; }

        /// <summary>
        /// The two contact-name fields are both optional and limited to 48 characters each.
        /// </summary>
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CctFamN")]
        public string ContactFamilyName { get; set; }

        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CctFrstN")]
        public string ContactFirstName { get; set; }

        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "City")]
        public string City { get; set; }

        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CompName")]
        public string CompanyName { get; set; }

        /// <summary>
        /// Fax and phone share a 20-character limit, which leaves room for separators and a country
        /// prefix written as text.
        /// </summary>
        [StringLength(20)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "FaxNo")]
        public string Fax { get; set; }

        /// <summary>
        /// Email is checked only for length (80) and character set, not for address syntax.
        /// </summary>
        [StringLength(80)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "EMail")]
        public string Email { get; set; }

        [StringLength(20)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "PhoneNo")]
        public string Phone { get; set; }

        [StringLength(30)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "PBox")]
        public string PostalBox { get; set; }

        /// <summary>
        /// Postal codes are free text of up to 12 characters, so letters and spaces are accepted as
        /// well as digits.
        /// </summary>
        [StringLength(12)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "PC")]
        public string PostalCode { get; set; }

        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "StreetName")]
        public string StreetName { get; set; }

        /// <summary>
        /// The street number is kept apart from the street name as text of up to 16 characters, so
        /// values such as "12a" fit.
        /// </summary>
        [StringLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "StreetNum")]
        public string StreetNumber { get; set; }
    }
}
