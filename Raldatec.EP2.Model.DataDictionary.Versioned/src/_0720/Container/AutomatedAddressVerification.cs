/*
 * Carries an optional cardholder address and postal code for address verification, each bounded by
 * a length limit and an allowed character pattern.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    [Ep2XmlItem(Name = "AutoAddrVer")]
    public class AutomatedAddressVerification : Ep2Container
    {
        /// <summary>
        /// Up to 48 characters drawn from ASCII, the Latin extensions, Greek, Cyrillic, Hebrew,
        /// general punctuation and currency symbol ranges.
        /// </summary>
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        [Ep2XmlItem(Name = "CrdHolAddr")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string CardholderAddress { get; set; }

        /// <summary>
        /// Up to 12 uppercase letters or digits with no spaces, so "8001" passes while a lowercase
        /// letter or a space fails; the pattern also accepts an empty string.
        /// </summary>
        [StringLength(12)]
        [RegularExpression("^[A-Z0-9]*$")]
        [Ep2XmlItem(Name = "CrdHolPC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string CardholderPostalCode { get; set; }
    }
}
