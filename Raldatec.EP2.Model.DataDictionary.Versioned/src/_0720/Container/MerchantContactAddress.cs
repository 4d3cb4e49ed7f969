/*
 * Carries a merchant contact address as string fields plus a numeric CountryCode. Each field has
 * an Ep2XmlItem name and an Ep2ConditionCode of TagMandatory or Optional. Text fields use one of
 * two character-range patterns. City, company, contact name, e-mail, postal code and street name
 * take a wide set of code-point ranges. Fax, mobile, phone, postal box and street number accept
 * only U+0000-U+007E and U+00A0-U+00FF. StringLength caps each string by its UTF-16 character
 * count.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    [Ep2XmlItem(Name = "MctCctAddr")]
    public class MerchantContactAddress : Ep2Container
    {
        /// <summary>
        /// Inside the brackets the | signs are literal characters, and | already lies in
        /// U+0000-U+007E, so the class is just the union of the listed ranges. "Zürich" and a name
        /// containing Ω (U+03A9) both pass. U+007F and U+0080-U+009F are excluded.
        /// </summary>
        [Ep2XmlItem(Name = "MctCity")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Model.Common.Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        [StringLength(48)]
        public string City { get; set; }

        [Ep2XmlItem(Name = "MctCompName")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Model.Common.Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        [StringLength(48)]
        public string CompanyName { get; set; }

        [Ep2XmlItem(Name = "MctCctFamN")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        [StringLength(48)]
        public string ContactFamilyName { get; set; }

        [Ep2XmlItem(Name = "MctCctFrstN")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        [StringLength(48)]
        public string ContactFirstName { get; set; }

        /// <summary>
        /// This is a plain short, so an unset value reads as 0 and still passes Range(0, 999).
        /// Values above 999 fit a short but fail the check.
        /// </summary>
        [Ep2XmlItem(Name = "MctCntryCode")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Model.Common.Deviations.None)]
        [Range(0, 999)]
        public short CountryCode { get; set; }

        /// <summary>
        /// The e-mail allows up to 80 characters from the wide set. The pattern checks characters
        /// only, not the shape of an address, so "abc" passes.
        /// </summary>
        [Ep2XmlItem(Name = "MctEMail")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        [StringLength(80)]
        public string Email { get; set; }

        /// <summary>
        /// The narrow pattern rejects every character from U+0100 upward, so "+41 12 345" passes
        /// but a number written with a Greek letter fails.
        /// </summary>
        [Ep2XmlItem(Name = "MctFax")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [StringLength(20)]
        public string Fax { get; set; }

        [Ep2XmlItem(Name = "MctMobile")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [StringLength(20)]
        public string Mobile { get; set; }

        [Ep2XmlItem(Name = "MctPhone")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [StringLength(20)]
        public string Phone { get; set; }

        /// <summary>
        /// The postal box allows thirty characters from the narrow set, so "Case 12" passes and ü
        /// (U+00FC) is accepted.
        /// </summary>
        [Ep2XmlItem(Name = "MctPBox")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [StringLength(30)]
        public string PostalBox { get; set; }

        /// <summary>
        /// The postal code is TagMandatory, uses the wide pattern, and is limited to 12 characters,
        /// so "8001" passes and a 13-character code fails.
        /// </summary>
        [Ep2XmlItem(Name = "MctPC")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Model.Common.Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        [StringLength(12)]
        public string PostalCode { get; set; }

        [Ep2XmlItem(Name = "MctStreetName")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        [StringLength(48)]
        public string StreetName { get; set; }

        /// <summary>
        /// The street number uses the narrow pattern, unlike the street name above it, and is
        /// capped at 16 characters.
        /// </summary>
        [Ep2XmlItem(Name = "MctStreetNum")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [StringLength(16)]
        public string StreetNumber { get; set; }

    }
}
