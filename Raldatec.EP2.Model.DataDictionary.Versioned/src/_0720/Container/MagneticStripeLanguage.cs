/*
 * Groups three optional values for a language entry, a nullable position and two short
 * alphanumeric strings. Each value is tagged with an Ep2XmlItem name and bounded by
 * DataAnnotations attributes that accept null.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    [Ep2XmlItem(Name = "MagStrpLng")]
    public class MagneticStripeLanguage : Ep2Container
    {
        /// <summary>
        /// The type is int? but validation keeps values from 0 through 999, so 1000 fails and null
        /// passes.
        /// </summary>
        [Ep2XmlItem(Name = "LngPos")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [Range(0, 999)]
        public int? LanguagePosition { get; set; }

        /// <summary>
        /// The limit is at most two ASCII letters or digits, and an empty string also matches.
        /// </summary>
        [Ep2XmlItem(Name = "LngSource")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [StringLength(2)]
        public string LanguageSource { get; set; }

        /// <summary>
        /// The limit is twenty ASCII letters or digits, so a value containing a space or a hyphen
        /// fails the pattern.
        /// </summary>
        [Ep2XmlItem(Name = "LngValue")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [StringLength(20)]
        public string LanguageValue { get; set; }

    }
}
