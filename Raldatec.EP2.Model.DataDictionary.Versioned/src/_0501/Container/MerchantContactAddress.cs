/*
 * Holds a merchant contact address: twelve string fields and a numeric country code, with City,
 * CompanyName, CountryCode and PostalCode marked TagMandatory and the rest Optional. Every string
 * property carries a StringLength cap and the same character-set pattern, so a change to the
 * allowed characters has to be repeated on each one.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container
{
    [Ep2XmlItem(Name = "MctCctAddr")]
    public class MerchantContactAddress : Ep2Container
    {
        /// <summary>
        /// The pattern accepts only code points U+0000 to U+007E and U+00A0 to U+00FF, leaving out
        /// U+007F and the U+0080 to U+009F block; "Zürich" passes because ü is U+00FC, while a euro
        /// sign (U+20AC) fails. As with StringLength, a null or empty value passes the
        /// DataAnnotations check.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [Ep2XmlItem(Name = "MctCity")]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string City { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [Ep2XmlItem(Name = "MctCompName")]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string CompanyName { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "MctCctFamN")]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string ContactFamilyName { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "MctCctFrstN")]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string ContactFirstName { get; set; }

        /// <summary>
        /// A short limited by Range(0, 999) to at most three digits; an unset value is 0 and passes
        /// the range check.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [Ep2XmlItem(Name = "MctCntryCode")]
        [Range(0, 999)]
        public short CountryCode { get; set; }

        /// <summary>
        /// Email has the widest cap in this class, 80 characters, and no address-format check
        /// beyond the shared character set.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "MctEMail")]
        [StringLength(80)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Email { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "MctFax")]
        [StringLength(20)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Fax { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "MctMobile")]
        [StringLength(20)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Mobile { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "MctPhone")]
        [StringLength(20)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Phone { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "MctPBox")]
        [StringLength(30)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string PostalBox { get; set; }

        /// <summary>
        /// Up to 12 characters and not restricted to digits, since only the shared character set is
        /// checked.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [Ep2XmlItem(Name = "MctPC")]
        [StringLength(12)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string PostalCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "MctStreetName")]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string StreetName { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "MctStreetNum")]
        [StringLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string StreetNumber { get; set; }
    }
}
