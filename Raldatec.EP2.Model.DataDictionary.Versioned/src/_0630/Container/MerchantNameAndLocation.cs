/*
 * Describes a merchant's name and location as annotated properties with no logic of their own.
 * Unlike the contact address, it adds AdditionalInfo and Country, drops the person, phone and
 * email fields, and marks every field TagMandatory except Country.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
    [Ep2XmlItem(Name = "MctNameLoc")]
    public class MerchantNameAndLocation : Ep2Container
    {
        /// <summary>
        /// At 128 characters this is the longest field in the container; the same Latin-1 character
        /// pattern applies, and null or empty passes it.
        /// </summary>
        [Ep2XmlItem(Name = "MctAddInfo")]
        [StringLength(128)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string AdditionalInfo { get; set; }

        [Ep2XmlItem(Name = "MctCity")]
        [StringLength(48)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string City { get; set; }

        [Ep2XmlItem(Name = "MctCompName")]
        [StringLength(48)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string CompanyName { get; set; }

        /// <summary>
        /// Only the character set is constrained here; no StringLength applies, so the annotations
        /// set no upper length for this value.
        /// </summary>
        [Ep2XmlItem(Name = "MctCntry")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Country { get; set; }

        /// <summary>
        /// Not nullable, so an unset value is 0 and still passes Range(0, 999).
        /// </summary>
        [Ep2XmlItem(Name = "MctCntryCode")]
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        public short CountryCode { get; set; }

        [Ep2XmlItem(Name = "MctPBox")]
        [StringLength(30)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string PostalBox { get; set; }

        [Ep2XmlItem(Name = "MctPC")]
        [StringLength(12)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string PostalCode { get; set; }

        [Ep2XmlItem(Name = "MctStreetName")]
        [StringLength(48)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string StreetName { get; set; }

        /// <summary>
        /// Street name and street number are TagMandatory here, although both are Optional in the
        /// contact address.
        /// </summary>
        [Ep2XmlItem(Name = "MctStreetNum")]
        [StringLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string StreetNumber { get; set; }
    }
}
