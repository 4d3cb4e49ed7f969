/*
 * Describes a merchant's name and postal address as plain settable properties with no logic of its
 * own. Every rule lives in attributes: DataAnnotations caps lengths, restricts characters with a
 * pattern and bounds the numeric country code, while Ep2ConditionCode marks each field
 * TagMandatory or Optional for either direction. Two character sets are used: a wide one for names
 * and most address text, and a narrower one for the postal box and street number.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    [Ep2XmlItem(Name = "MctNameLoc")]
    public class MerchantNameAndLocation : Ep2Container
    {
        public MerchantNameAndLocation()
        {
        }


        /// <summary>
        /// The pattern allows any number of characters, the empty string included, as long as each
        /// one falls within the listed code-point ranges; a null value passes both this check and
        /// the 128-character limit.
        /// </summary>
        [StringLength(128)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctAddInfo")]
        public string AdditionalInfo { get; set; }

        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctCity")]
        public string City { get; set; }

        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctCompName")]
        public string CompanyName { get; set; }

        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctCntry")]
        public string Country { get; set; }

        /// <summary>
        /// As a non-nullable short this defaults to 0, which lies inside the 0 to 999 range, so an
        /// unset value still passes the range check.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctCntryCode")]
        public short CountryCode { get; set; }

        /// <summary>
        /// Uses the narrower pattern, which keeps only the first two ranges, so characters above
        /// U+00FF that the name fields accept, such as Greek letters, fail here.
        /// </summary>
        [StringLength(30)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctPBox")]
        public string PostalBox { get; set; }

        [StringLength(12)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctPC")]
        public string PostalCode { get; set; }

        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctStreetName")]
        public string StreetName { get; set; }

        /// <summary>
        /// Street number shares the narrower character set with the postal box and is limited to 16
        /// characters.
        /// </summary>
        [StringLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctStreetNum")]
        public string StreetNumber { get; set; }
    }
}
