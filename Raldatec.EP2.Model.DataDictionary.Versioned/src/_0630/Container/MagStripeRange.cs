using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
	/// <summary>
	/// Maps the "MagStrpRng" element, one card range described by start and end PAN prefixes of up
	/// to 19 alphanumeric characters, both mandatory. Nothing here checks that the start prefix
	/// sorts before the end prefix. PanLength and ServiceCode are TagMandatory. PanLength is a
	/// non-nullable int in 0–99, so if no value is set it reads as 0. The service code must be
	/// exactly 3 characters, each a digit or a lowercase "x".
	/// </summary>
	[Ep2XmlItem(Name = "MagStrpRng")]
	public class MagStripeRange : Ep2Container
	{
		/// <summary>
		/// This is the PAN (before masking) Card Profile End Prefix.
		/// </summary>
		[Ep2XmlItem(Name = "CrdProfEndPrfx")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[RegularExpression("^[A-Za-z0-9]*$")]
		[StringLength(19)]
		public string CardProfileEndPrefix { get; set; }

		/// <summary>
		/// This is the PAN (before masking) Card Profile Start Prefix.
		/// </summary>
		[Ep2XmlItem(Name = "CrdProfStrtPrfx")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[RegularExpression("^[A-Za-z0-9]*$")]
		[StringLength(19)]
		public string CardProfileStartPrefix { get; set; }

		/// <summary>
		/// This is the PAN Length of the card.
		/// </summary>
		[Ep2XmlItem(Name = "PANLen")]
		[Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
		[Range(0, 99)]
		public int PanLength { get; set; }

		/// <summary>
		/// This is the service code.
		/// </summary>
		[Ep2XmlItem(Name = "SC")]
		[Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
		[RegularExpression("^[x0-9]{3}$")]
		public string ServiceCode { get; set; }
	}
}
