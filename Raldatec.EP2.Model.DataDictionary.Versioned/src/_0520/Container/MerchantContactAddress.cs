/*
 * Describes a merchant contact address as annotated properties on an Ep2Container subclass with no
 * logic of its own, so its attributes supply the element names and validation rules. Each text
 * field uses the same character-range pattern with its own StringLength limit. Each field carries
 * a condition code given for any direction with no deviations.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    /// <summary>
    /// Ep2XmlItem names the container MctCctAddr, and each property below carries its own
    /// Ep2XmlItem child name.
    /// </summary>
    [Ep2XmlItem(Name = "MctCctAddr")]
    public class MerchantContactAddress : Ep2Container
    {
        /// <summary>
        /// The pattern accepts only characters from U+0000 to U+007E and from U+00A0 to U+00FF.
        /// "Zürich" passes because ü is U+00FC, while a euro sign (U+20AC) or any character from
        /// U+007F to U+009F fails. Every text field below repeats this pattern.
        /// </summary>
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctCity")]
        public string City { get; set; }

        /// <summary>
        /// City, CompanyName, CountryCode and PostalCode are the fields in this container marked
        /// TagMandatory; all the others are Optional.
        /// </summary>
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctCompName")]
        public string CompanyName { get; set; }


        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctCctFamN")]
        public string ContactFamilyName { get; set; }

        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctCctFrstN")]
        public string ContactFirstName { get; set; }


        /// <summary>
        /// CountryCode is a numeric short bounded to 0 through 999, so 756 fits and 1000 fails
        /// Range. As a value type it holds 0 when never set, never null.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctCntryCode")]
        public short CountryCode { get; set; }

        /// <summary>
        /// Email has the widest limit at 80 characters, and its pattern restricts only the
        /// character range, not the address form.
        /// </summary>
        [StringLength(80)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctEMail")]
        public string Email { get; set; }

        /// <summary>
        /// Fax, Mobile and Phone share a 20-character limit and the same character range, so
        /// digits, spaces, "+" and "-" all pass with no further format check.
        /// </summary>
        [StringLength(20)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctFax")]
        public string Fax { get; set; }

        [StringLength(20)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctMobile")]
        public string Mobile { get; set; }

        [StringLength(20)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctPhone")]
        public string Phone { get; set; }

        [StringLength(30)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctPBox")]
        public string PostalBox { get; set; }

        /// <summary>
        /// PostalCode allows up to 12 characters. The DataAnnotations StringLength and
        /// RegularExpression checks treat null as valid, so neither of them rejects an absent value
        /// despite the TagMandatory marker.
        /// </summary>
        [StringLength(12)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctPC")]
        public string PostalCode { get; set; }


        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctStreetName")]
        public string StreetName { get; set; }

        /// <summary>
        /// StreetNumber is text rather than a number, limited to 16 characters, so a value like
        /// "12a" fits.
        /// </summary>
        [StringLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctStreetNum")]
        public string StreetNumber { get; set; }
    }
}
