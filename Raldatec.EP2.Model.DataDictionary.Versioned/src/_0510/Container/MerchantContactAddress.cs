/*
 * Holds a merchant's contact address as text fields plus a numeric country code. Every text field
 * is limited by StringLength and the same character pattern, which allows U+0000–U+007E and
 * U+00A0–U+00FF. City, CompanyName, CountryCode and PostalCode are TagMandatory and the rest are
 * Optional, and no field is checked against any other.
 */
using System;


using Ep2Xml = Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    /// <summary>
    /// Name under which the container is identified in XML.
    /// </summary>
    [Ep2Xml.Attributes.Ep2XmlItem(Name = "MctCctAddr")]
    public class MerchantContactAddress : Ep2Xml.Ep2Container
    {
        /// <summary>
        /// The pattern admits control characters such as tab and newline, since U+0000–U+001F lie
        /// in its first range. StringLength caps the value at 48 characters with no minimum.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "MctCity")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.TagMandatory)]
        [System.ComponentModel.DataAnnotations.StringLength(48)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string City { get; set; }

        /// <summary>
        /// Same 48-character limit and character set as City.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "MctCompName")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.TagMandatory)]
        [System.ComponentModel.DataAnnotations.StringLength(48)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string CompanyName { get; set; }

        /// <summary>
        /// Optional: null passes both attributes, and an empty string matches the pattern.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "MctCctFamN")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Optional)]
        [System.ComponentModel.DataAnnotations.StringLength(48)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string ContactFamilyName { get; set; }

        /// <summary>
        /// Same rules as the family name.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "MctCctFrstN")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Optional)]
        [System.ComponentModel.DataAnnotations.StringLength(48)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string ContactFirstName { get; set; }

        /// <summary>
        /// A non-nullable short, so an unset code reads 0, which lies inside 0–999 and passes the
        /// range check.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "MctCntryCode")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.TagMandatory)]
        [System.ComponentModel.DataAnnotations.Range(0,999)]
        public short CountryCode { get; set; }

        /// <summary>
        /// Only the length, up to 80 characters, and the character set are checked; no address
        /// format is enforced.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "MctEMail")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Optional)]
        [System.ComponentModel.DataAnnotations.StringLength(80)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Email { get; set; }

        /// <summary>
        /// The phone-style fields share a 20-character limit and allow letters, because the pattern
        /// is not digits-only.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "MctFax")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Optional)]
        [System.ComponentModel.DataAnnotations.StringLength(20)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Fax { get; set; }

        /// <summary>
        /// Same 20-character rule as Fax.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "MctMobile")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Optional)]
        [System.ComponentModel.DataAnnotations.StringLength(20)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Mobile { get; set; }

        /// <summary>
        /// Same 20-character rule as Fax.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "MctPhone")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Optional)]
        [System.ComponentModel.DataAnnotations.StringLength(20)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Phone { get; set; }

        /// <summary>
        /// Up to 30 characters.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "MctPBox")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Optional)]
        [System.ComponentModel.DataAnnotations.StringLength(30)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string PostalBox { get; set; }

        /// <summary>
        /// Up to 12 characters, and letters are allowed as well as digits.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "MctPC")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.TagMandatory)]
        [System.ComponentModel.DataAnnotations.StringLength(12)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string PostalCode { get; set; }

        /// <summary>
        /// 48 characters, the same as City.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "MctStreetName")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Optional)]
        [System.ComponentModel.DataAnnotations.StringLength(48)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string StreetName { get; set; }

        /// <summary>
        /// The street number is text of up to 16 characters, so values with letters or ranges fit.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "MctStreetNum")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Optional)]
        [System.ComponentModel.DataAnnotations.StringLength(16)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string StreetNumber { get; set; }
    }
}
