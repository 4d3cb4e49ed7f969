/*
 * Models the optional magnetic-stripe language container for version 0700, giving a position, a
 * source code and a value, all of which may be left unset.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    [Ep2XmlItem(Name = "MagStrpLng")]
    public class MagneticStripeLanguage : Ep2Container
    {
        [Ep2XmlItem(Name = "LngPos")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0, 999)]
        public int? LanguagePosition { get; set; }

        [Ep2XmlItem(Name = "LngSource")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(2)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        public string LanguageSource { get; set; }

        [Ep2XmlItem(Name = "LngValue")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(20)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        public string LanguageValue { get; set; }
    }
}
