/*
 * Holds a magnetic stripe language indicator: where it sits, its source, and the language code.
 * Each of the three properties is optional, with its limits set by DataAnnotations ranges,
 * patterns and lengths, and its tag name set by Ep2XmlItem.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
	/// <summary>
	/// Standard DataAnnotations checks pass null values, so an instance with no properties set
	/// passes these limits. A LanguageValue like "EN01" passes, but "en-GB" fails the alphanumeric
	/// pattern.
	/// </summary>
	[Ep2XmlItem(Name = "MagStrpLng")]
	public class MagneticStripeLanguage : Ep2Container
	{
		/// <summary>
		/// The position of the language indicator.
		/// </summary>
		[Ep2XmlItem(Name = "LngPos")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Range(0, 999)]
		public int? LanguagePosition { get; set; }

		/// <summary>
		/// The source of the language indicator.
		/// </summary>
		[Ep2XmlItem(Name = "LngSource")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[RegularExpression("^[A-Za-z0-9]*$")]
		[StringLength(2)]
		public string LanguageSource { get; set; }

		/// <summary>
		/// The language code.
		/// </summary>
		[Ep2XmlItem(Name = "LngValue")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[RegularExpression("^[A-Za-z0-9]*$")]
		[StringLength(20)]
		public string LanguageValue { get; set; }
	}
}
