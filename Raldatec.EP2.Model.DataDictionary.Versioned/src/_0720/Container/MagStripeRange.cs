/*
 * Describes a card prefix range using two Mandatory prefix strings and two TagMandatory values,
 * each tagged with an Ep2XmlItem name and limited by DataAnnotations attributes. Both prefixes
 * allow up to 19 ASCII letters or digits, and an empty string matches their pattern.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    [Ep2XmlItem(Name = "MagStrpRng")]
    public class MagStripeRange : Ep2Container
    {
        [Ep2XmlItem(Name = "CrdProfEndPrfx")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [StringLength(19)]
        public string CardProfileEndPrefix { get; set; }

        [Ep2XmlItem(Name = "CrdProfStrtPrfx")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [StringLength(19)]
        public string CardProfileStartPrefix { get; set; }

        /// <summary>
        /// PanLength is a plain int, so an unset value reads as 0, which still passes Range(0, 99).
        /// </summary>
        [Ep2XmlItem(Name = "PANLen")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Model.Common.Deviations.None)]
        [Range(0, 99)]
        public int PanLength { get; set; }

        /// <summary>
        /// The value must be exactly three characters, each a digit or a lowercase x: "2x1"
        /// matches, while "X01" and "21" do not. Because the type is a string it may be null, and
        /// the pattern check lets null through.
        /// </summary>
        [Ep2XmlItem(Name = "SC")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Model.Common.Deviations.None)]
        [RegularExpression("^[x0-9]{3}$")]
        public string ServiceCode { get; set; }

    }
}
