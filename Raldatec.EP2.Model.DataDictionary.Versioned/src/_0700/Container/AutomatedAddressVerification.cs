/*
 * Carries the optional cardholder address and postal code under the AutoAddrVer element, each
 * limited by length and character set.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    using System.ComponentModel.DataAnnotations;

    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.COI;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    [Ep2XmlItem(Name = "AutoAddrVer")]
    public class AutomatedAddressVerification : Ep2Container
    {
        /// <summary>
        /// Up to 48 characters drawn from ASCII without DEL, Latin-1 and Latin Extended, Greek,
        /// Cyrillic, Hebrew, Latin Extended Additional, general punctuation and currency symbols.
        /// An Arabic letter, for example, fails.
        /// </summary>
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CrdHolAddr")]
        public string CardholderAddress { get; set; }

        /// <summary>
        /// Only uppercase letters and digits, at most 12 of them. So ab12, or a code containing a
        /// space or hyphen, fails, while an empty string passes.
        /// </summary>
        [StringLength(12)]
        [RegularExpression("^[A-Z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CrdHolPC")]
        public string CardholderPostalCode { get; set; }
    }
}
