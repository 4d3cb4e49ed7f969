/*
 * Describes one magnetic-stripe range entry as an Ep2Container with four properties. The class
 * holds no logic of its own: each property carries data-annotation limits plus Ep2ConditionCode
 * and Ep2XmlItem markings, and whatever reads those attributes applies the rules.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    [Ep2XmlItem(Name = "MagStrpRng")]
    public class MagStripeRange : Ep2Container
    {
        /// <summary>
        /// Letters and digits only, at most 19 characters; the start prefix below repeats exactly
        /// the same length and character rule.
        /// </summary>
        [StringLength(19)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "CrdProfEndPrfx")]
        public string CardProfileEndPrefix { get; set; }

        [StringLength(19)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "CrdProfStrtPrfx")]
        public string CardProfileStartPrefix { get; set; }

        /// <summary>
        /// As a non-nullable int, an unset value reads 0, which still lies inside the 0–99 range.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "PANLen")]
        public int PanLength { get; set; }

        /// <summary>
        /// Exactly three characters, each a digit or a lowercase x, so "1x1" passes while "X01" and
        /// "12" fail; like the other regex attributes, this check does not reject a null or empty
        /// string.
        /// </summary>
        [RegularExpression("^[x0-9]{3}$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "SC")]
        public string ServiceCode { get; set; }
    }
}
