using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    /// <summary>
    /// Holds information about Merchant's name and location.
    /// </summary>
    [Ep2XmlItem(Name = "MctNameLoc")]
    public class MerchantNameAndLocation : Ep2Container
    {
        /// <summary>
        /// Merchant additional information.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [StringLength(128)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "MctAddInfo")]
        public string AdditionalInfo { get; set; }

        /// <summary>
        /// Merchant location city.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "MctCity")]
        public string City { get; set; }

        /// <summary>
        /// Merchant company name.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "MctCompName")]
        public string CompanyName { get; set; }

        /// <summary>
        /// Merchant location country.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "MctCntry")]
        public string Country { get; set; }

        /// <summary>
        /// Merchant location country code.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Range(0, 999)]
        [Ep2XmlItem(Name = "MctCntryCode")]
        public short CountryCode { get; set; }

        /// <summary>
        /// Postal box.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [StringLength(30)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "MctPBox")]
        public string PostalBox { get; set; }

        /// <summary>
        /// Merchant location: postal code.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [StringLength(12)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "MctPC")]
        public string PostalCode { get; set; }

        /// <summary>
        /// Merchant location: street name.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "MctStreetName")]
        public string StreetName { get; set; }

        /// <summary>
        /// Merchant location: street number.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [StringLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "MctStreetNum")]
        public string StreetNumber { get; set; }
    }
}
