/*
 * Holds a merchant contact address as a plain data container derived from Ep2Container, with no
 * behaviour of its own. Each class and property carries an Ep2XmlItem name and an
 * Ep2ConditionCode. Standard DataAnnotations attributes set the limits that DataAnnotations
 * validation checks: maximum lengths, a 0–999 range and a character-set pattern. No property
 * depends on another, so they can be set in any order.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Ep2XmlItem(Name = "MctCctAddr")]
    public class MerchantContactAddress : Ep2Container
	{
        /// <summary>
        /// The pattern admits only U+0000–U+007E and U+00A0–U+00FF, so DEL, U+0080–U+009F and
        /// anything above U+00FF fail, and the same pattern guards every text property here. An
        /// empty string matches, and the attribute lets null through.
        /// </summary>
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

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "MctCctFamN")]
		[StringLength(48)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		public string? ContactFamilyName { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "MctCctFrstN")]
		[StringLength(48)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		public string ContactFirstName { get; set; } = default!;

        /// <summary>
        /// A short left unset stays 0, which lies inside 0–999, so Range cannot tell a missing
        /// value from a real 0; 1000 would fail.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
		[Ep2XmlItem(Name = "MctCntryCode")]
		[Range(0, 999)]
		public short CountryCode { get; set; } = default!;

        /// <summary>
        /// The e-mail gets the widest limit here, 80 characters, while the fax, mobile and phone
        /// numbers below stop at 20.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "MctEMail")]
		[StringLength(80)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		public string? Email { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "MctFax")]
		[StringLength(20)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		public string? Fax { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "MctMobile")]
		[StringLength(20)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		public string? Mobile { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "MctPhone")]
		[StringLength(20)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		public string? Phone { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "MctPBox")]
		[StringLength(30)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		public string? PostalBox { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
		[Ep2XmlItem(Name = "MctPC")]
		[StringLength(12)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		public string PostalCode { get; set; } = default!;

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "MctStreetName")]
		[StringLength(48)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		public string? StreetName { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "MctStreetNum")]
		[StringLength(16)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		public string? StreetNumber { get; set; }
    }
}
