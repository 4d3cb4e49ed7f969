/*
 * Describes a range of card prefixes bounded by start and end values, plus a PAN length and a
 * service code; the two prefixes are Mandatory and the other two fields TagMandatory.
 */
using System;
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container
{
    [Ep2XmlItem(Name = "MagStrpRng")]
    public class MagStripeRange : Ep2Container
    {
        /// <summary>
        /// StringLength(19) caps the prefix at 19 characters and the pattern admits only ASCII
        /// letters and digits, so "4000" passes and "40-00" fails.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CrdProfEndPrfx")]
        [StringLength(19)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        public string CardProfileEndPrefix { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CrdProfStrtPrfx")]
        [StringLength(19)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        public string CardProfileStartPrefix { get; set; }

        /// <summary>
        /// Being an int, an unset value is 0, which lies inside Range(0, 99) and passes.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [Ep2XmlItem(Name = "PANLen")]
        [Range(0, 99)]
        public int PanLength { get; set; }

        /// <summary>
        /// Exactly three characters, each a digit or lowercase x: "201" and "x0x" pass, "X01" and
        /// "20" fail.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [Ep2XmlItem(Name = "SC")]
        [RegularExpression("^[x0-9]{3}$")]
        public string ServiceCode { get; set; }
    }
}
