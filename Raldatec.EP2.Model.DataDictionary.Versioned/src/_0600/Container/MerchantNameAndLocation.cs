/*
 * Holds a merchant's name and location under the MctNameLoc tag, reusing tag names from the
 * contact address container, such as MctCity, MctPC and MctStreetName, with the same length and
 * character limits. Here every item except Country is TagMandatory, so PostalBox, StreetName and
 * StreetNumber, which are Optional in the contact address, are required tags in this one.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
    [Ep2XmlItem(Name = "MctNameLoc")]
    public class MerchantNameAndLocation : Ep2Container
    {
        /// <summary>
        /// AdditionalInfo allows up to 128 characters, the largest text limit in either merchant
        /// container. It uses the same character class as every text item, which excludes U+007F to
        /// U+009F and everything above U+00FF.
        /// </summary>
        [Ep2XmlItem(Name = "MctAddInfo")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [StringLength(128)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string AdditionalInfo { get; set; }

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

        [Ep2XmlItem(Name = "MctCntry")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Country { get; set; }

        /// <summary>
        /// As in the contact address, an unset short CountryCode reads as 0 and passes Range(0,
        /// 999).
        /// </summary>
        [Ep2XmlItem(Name = "MctCntryCode")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [Range(0, 999)]
        public short CountryCode { get; set; }

        [Ep2XmlItem(Name = "MctPBox")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [StringLength(30)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string PostalBox { get; set; }

        [Ep2XmlItem(Name = "MctPC")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [StringLength(12)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string PostalCode { get; set; }

        [Ep2XmlItem(Name = "MctStreetName")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string StreetName { get; set; }

        [Ep2XmlItem(Name = "MctStreetNum")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [StringLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string StreetNumber { get; set; }
    }
}
