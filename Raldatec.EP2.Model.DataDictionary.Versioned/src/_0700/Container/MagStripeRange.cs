/*
 * Describes a range by start and end prefixes together with a PAN length and service code; the two
 * prefixes are Mandatory alphanumeric strings of up to 19 characters, while PanLength and
 * ServiceCode are TagMandatory.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using System.ComponentModel.DataAnnotations;

    [Ep2XmlItem(Name = "MagStrpRng")]
    public class MagStripeRange : Ep2Container
    {
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [StringLength(19)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "CrdProfEndPrfx")]
        public string CardProfileEndPrefix { get; set; }

        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [StringLength(19)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "CrdProfStrtPrfx")]
        public string CardProfileStartPrefix { get; set; }

        /// <summary>
        /// PanLength is a plain int, so if it is never set it reads 0 and still satisfies Range(0,
        /// 99).
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "PANLen")]
        public int PanLength { get; set; }

        /// <summary>
        /// Exactly three characters, each a digit or lowercase x: '201' and 'x0x' match, 'X01' and
        /// '20' fail; a null or empty value skips the check.
        /// </summary>
        [RegularExpression(@"^[x0-9]{3}$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "SC")]
        public string ServiceCode { get; set; }
    }
}
