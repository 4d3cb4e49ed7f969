/*
 * Describes a merchant contact address under the MctCctAddr tag: each property maps through
 * Ep2XmlItem to a short tag and carries a condition code plus DataAnnotations limits on length,
 * character set or numeric range. The properties are plain auto-properties, so these limits take
 * effect only when something reads the attributes.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
    [Ep2XmlItem(Name = "MctCctAddr")]
    public class MerchantContactAddress : Ep2Container
    {
        /// <summary>
        /// Every text item here uses the same character class, which admits U+0000 to U+007E and
        /// U+00A0 to U+00FF; a DEL, a C1 control character or anything above U+00FF, such as a euro
        /// sign, makes the pattern fail. StringLength caps City at 48 characters, so 49 fails. Both
        /// attributes accept null, so they do not enforce that this TagMandatory item is present.
        /// </summary>
        [Ep2XmlItem(Name = "MctCity")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string City { get; set; }

        [Ep2XmlItem(Name = "MctCompName")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string CompanyName { get; set; }

        [Ep2XmlItem(Name = "MctCctFamN")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string ContactFamilyName { get; set; }

        [Ep2XmlItem(Name = "MctCctFrstN")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string ContactFirstName { get; set; }

        /// <summary>
        /// A short defaults to 0, which lies inside Range(0, 999), so an unset CountryCode
        /// validates the same as an explicit 0; 1000 or any negative value fails.
        /// </summary>
        [Ep2XmlItem(Name = "MctCntryCode")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [Range(0, 999)]
        public short CountryCode { get; set; }

        [Ep2XmlItem(Name = "MctEMail")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(80)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Email { get; set; }

        [Ep2XmlItem(Name = "MctFax")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(20)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Fax { get; set; }

        [Ep2XmlItem(Name = "MctMobile")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(20)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Mobile { get; set; }

        [Ep2XmlItem(Name = "MctPhone")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(20)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Phone { get; set; }

        [Ep2XmlItem(Name = "MctPBox")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(30)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string PostalBox { get; set; }

        /// <summary>
        /// PostalCode is limited to 12 characters and is one of the four TagMandatory items in this
        /// container, with City, CompanyName and CountryCode.
        /// </summary>
        [Ep2XmlItem(Name = "MctPC")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [StringLength(12)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string PostalCode { get; set; }

        [Ep2XmlItem(Name = "MctStreetName")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string StreetName { get; set; }

        [Ep2XmlItem(Name = "MctStreetNum")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string StreetNumber { get; set; }
    }
}
