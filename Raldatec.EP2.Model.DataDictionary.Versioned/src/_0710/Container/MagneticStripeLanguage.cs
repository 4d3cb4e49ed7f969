/*
 * Describes a language entry for the magnetic stripe as an Ep2Container with three Optional,
 * attribute-validated properties and no behaviour of its own.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    [Ep2XmlItem(Name = "MagStrpLng")]
    public class MagneticStripeLanguage : Ep2Container
    {
        /// <summary>
        /// Nullable so that an absent position stays null; RangeAttribute accepts null, so only a
        /// present value is held to 0–999.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "LngPos")]
        public int? LanguagePosition { get; set; }

        /// <summary>
        /// At most two letters or digits, so "ab" passes and "a-" fails.
        /// </summary>
        [StringLength(2)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "LngSource")]
        public string LanguageSource { get; set; }

        [StringLength(20)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "LngValue")]
        public string LanguageValue { get; set; }
    }
}
