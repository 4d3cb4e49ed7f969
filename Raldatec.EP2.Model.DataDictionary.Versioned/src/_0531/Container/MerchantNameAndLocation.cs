/*
 * Holds a merchant's name and location as an Ep2Container with no logic, using the same attribute
 * scheme as the contact address: an Ep2XmlItem name, an Ep2ConditionCode and DataAnnotations
 * limits on each property. Compared with the contact address, it adds AdditionalInfo and Country
 * and marks postal box, street name and street number as TagMandatory.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Ep2XmlItem(Name = "MctNameLoc")]
    public class MerchantNameAndLocation : Ep2Container
	{
        /// <summary>
        /// At 128 characters this is the longest text field here, and the shared pattern still
        /// limits it to U+0000–U+007E and U+00A0–U+00FF.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
		[Ep2XmlItem(Name = "MctAddInfo")]
		[StringLength(128)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		public string AdditionalInfo { get; set; } = default!;

        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
		[Ep2XmlItem(Name = "MctCity")]
		[StringLength(48)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		public string City { get; set; } = default!;

        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
		[Ep2XmlItem(Name = "MctCompName")]
		[StringLength(48)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		public string CompanyName { get; set; } = default!;

        /// <summary>
        /// Country has the character pattern but no StringLength, so its length is not bounded
        /// here.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "MctCntry")]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		public string? Country { get; set; }

        /// <summary>
        /// Left unset, this short is 0, which passes Range(0, 999).
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
		[Ep2XmlItem(Name = "MctCntryCode")]
		[Range(0, 999)]
		public short CountryCode { get; set; } = default!;

        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
		[Ep2XmlItem(Name = "MctPBox")]
		[StringLength(30)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		public string PostalBox { get; set; } = default!;

        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
		[Ep2XmlItem(Name = "MctPC")]
		[StringLength(12)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		public string PostalCode { get; set; } = default!;

        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
		[Ep2XmlItem(Name = "MctStreetName")]
		[StringLength(48)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		public string StreetName { get; set; } = default!;

        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
		[Ep2XmlItem(Name = "MctStreetNum")]
		[StringLength(16)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		public string StreetNumber { get; set; } = default!;
    }
}
