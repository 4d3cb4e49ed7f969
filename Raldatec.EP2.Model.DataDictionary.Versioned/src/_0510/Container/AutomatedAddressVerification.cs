/*
 * Holds the optional cardholder address and postal code sent as "AutoAddrVer", limiting each to a
 * character set and a maximum length.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container {
    [Ep2XmlItem(Name = "AutoAddrVer")]
    public class AutomatedAddressVerification : Ep2Container {
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [StringLength(48)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CrdHolAddr")]
        public string CardholderAddress { get; set; }

        /// <summary>
        /// Only uppercase letters and digits are allowed, up to 12 of them, so spaces, hyphens and
        /// lowercase postal codes are rejected; an empty string matches the pattern.
        /// </summary>
        [RegularExpression("^[A-Z0-9]*$")]
        [StringLength(12)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CrdHolPC")]
        public string CardholderPostalCode { get; set; }
    }
}
