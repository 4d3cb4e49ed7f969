/*
 * Holds an optional cardholder address and postal code under AutoAddrVer, each limited by length
 * and an allowed-character pattern.
 */
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container {

	/// <summary>
	/// Automated Address Verification container.
	/// </summary>
	[Ep2XmlItem(Name = "AutoAddrVer")]
	public class AutomatedAddressVerification : Ep2Container {

		/// <summary>
		/// Allows up to 48 characters from ASCII, Latin through U+024F, Greek, Cyrillic, Hebrew,
		/// extended Latin, punctuation and currency blocks. CJK characters fail.
		/// </summary>
		[Ep2XmlItem(Name = "CrdHolAddr"), Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[StringLength(48), RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
		public string CardholderAddress { get; set; }

		/// <summary>
		/// Allows at most 12 uppercase letters or digits, so ab12 3cd fails on case and the space.
		/// </summary>
		[Ep2XmlItem(Name = "CrdHolPC"), Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[StringLength(12), RegularExpression(@"^[A-Z0-9]*$")]
		public string CardholderPostalCode { get; set; }

	}

}
