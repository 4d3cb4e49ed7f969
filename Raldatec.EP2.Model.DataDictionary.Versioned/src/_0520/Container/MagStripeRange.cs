/*
 * Defines a magnetic-stripe card range by start and end card-profile prefixes, a PAN length and a
 * service code, mapped to the MagStrpRng element.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    [Ep2XmlItem(Name = "MagStrpRng")]
    public class MagStripeRange : Ep2Container
    {
        [Ep2XmlItem(Name = "CrdProfEndPrfx")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [StringLength(19)]
        public string CardProfileEndPrefix { get; set; }

        [Ep2XmlItem(Name = "CrdProfStrtPrfx")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [StringLength(19)]
        public string CardProfileStartPrefix { get; set; }

        [Ep2XmlItem(Name = "PANLen")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [Range(0, 99)]
        public int PanLength { get; set; }

        [Ep2XmlItem(Name = "SC")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [RegularExpression(@"^[x0-9]{3}$")]
        public string ServiceCode { get; set; }
    }
}
