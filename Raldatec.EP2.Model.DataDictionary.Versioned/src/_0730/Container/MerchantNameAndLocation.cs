using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// Serialized as "MctNameLoc". Every field but Country is TagMandatory in any direction, and
    /// Country is Optional. Most text fields accept Latin, Latin Extended, Greek/Cyrillic, Hebrew,
    /// Latin Extended Additional, general punctuation and currency-symbol ranges. PostalBox and
    /// StreetNumber accept only U+0000–U+007E and U+00A0–U+00FF, so text that passes for StreetName
    /// can fail for them. StringLength counts UTF-16 chars, not encoded bytes, and Country has no
    /// length limit. CountryCode is a non-nullable short, so an unset value is 0. That still passes
    /// Range(0, 999) and cannot be told apart from an explicit 0.
    /// </summary>
    [Ep2XmlItem(Name = "MctNameLoc")]
    public class MerchantNameAndLocation : Ep2Container
    {
        /// <summary>
        /// Additional address data for the Merchant’s location for BASE, Standard and Limited Information Dialogue. This
        /// data element is not needed in the case of EMV personalisation.
        /// </summary>
        [StringLength(128)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        [Ep2ConditionCodeAttribute(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctAddInfo")]
        public string AdditionalInfo { get; set; }

        /// <summary>
        /// The name of the Merchant city for BASE, Standard and Limited Information Dialogue. This data element is not
        /// needed in the case of EMV personalisation.
        /// </summary>
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        [Ep2ConditionCodeAttribute(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctCity")]
        public string City { get; set; }

        /// <summary>
        /// The name of the Merchant or Merchant company using the POS terminal for BASE, Standard and Limited
        /// Information Dialogue. This data element is not needed in the case of EMV personalisation.
        /// </summary>
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        [Ep2ConditionCodeAttribute(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctCompName")]
        public string CompanyName { get; set; }

        /// <summary>
        /// The location of the Merchant for BASE, Standard and Limited Information Dialogue. DRCountryCode will be used.
        /// Normally all POS terminals are located in Denmark. This field is not needed in the case of EMV personalisation.
        /// </summary>
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        [Ep2ConditionCodeAttribute(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctCntry")]
        public string Country { get; set;}

        /// <summary>
        /// Country code for DRCountry. This field is not needed in the case of EMV personalisation.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCodeAttribute(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctCntryCode")]
        public short CountryCode { get; set; }

        /// <summary>
        /// The name of the Merchant’s postal area for BASE, Standard and Limited Information Dialogue. This data element is
        /// not needed in the case of EMV personalisation.
        /// </summary>
        [StringLength(30)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCodeAttribute(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctPBox")]
        public string PostalBox { get; set; }

        /// <summary>
        /// The Merchant’s postal code for BASE, Standard and Limited Information Dialogue. This data element is not needed
        /// in the case of EMV personalisation.
        /// </summary>
        [StringLength(12)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        [Ep2ConditionCodeAttribute(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctPC")]
        public string PostalCode { get; set; }

        /// <summary>
        /// The name of the street where the Merchant is located for BASE, Standard and Limited Information Dialogue. This
        /// data element is not needed in the case of EMV personalisation.
        /// </summary>
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        [Ep2ConditionCodeAttribute(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctStreetName")]
        public string StreetName { get; set; }

        /// <summary>
        /// The street number, potentially including apartment no and/or floor number for BASE, Standard and Limited
        /// Information Dialogue. This data element is not needed in the case of EMV personalisation.
        /// </summary>
        [StringLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCodeAttribute(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctStreetNum")]
        public string StreetNumber { get; set; }
    }
}
