/*
 * Declares the cardholder address and postal code items used for automated address verification.
 * Both are optional, and each is bounded by a maximum length and an allowed-character pattern.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    [Ep2XmlItem(Name = "AutoAddrVer")]
    public class AutomatedAddressVerification : Ep2Container
    {
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CrdHolAddr")]
        public string CardholderAddress { get; set; }
        /// <summary>
        /// At most 12 characters, uppercase letters and digits only, so a code with spaces, hyphens
        /// or lowercase letters fails.
        /// </summary>
        [StringLength(12)]
        [RegularExpression(@"^[A-Z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CrdHolPC")]
        public string CardholderPostalCode { get; set; }
    }
}
