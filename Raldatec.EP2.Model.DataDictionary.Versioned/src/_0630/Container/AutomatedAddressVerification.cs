/*
 * Holds the optional cardholder address and postal code sent for address verification, each
 * limited in length and character set.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
	[Ep2XmlItem(Name = "AutoAddrVer")]
	public class AutomatedAddressVerification : Ep2Container
	{
		[RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
		[StringLength(48)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "CrdHolAddr")]
		public string CardholderAddress { get; set; }

		/// <summary>
		/// Only uppercase letters and digits, up to 12 characters; "8001" passes, while "80 01"
		/// fails.
		/// </summary>
		[RegularExpression("^[A-Z0-9]*$")]
		[StringLength(12)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "CrdHolPC")]
		public string CardholderPostalCode { get; set; }
	}
}
