/*
 * Declares the magnetic stripe range container, with two mandatory alphanumeric card profile
 * prefixes, a PAN length and a three-character service code. The last two are marked TagMandatory.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Ep2XmlItem(Name = "MagStrpRng")]
    public class MagStripeRange : Ep2Container
    {
        /// <summary>
        /// StringLength(19) allows up to 19 characters, and the pattern permits only ASCII letters
        /// and digits, so "4000AB" passes but "4000-AB" fails.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [StringLength(19)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2XmlItem(Name = "CrdProfEndPrfx")]
        public string CardProfileEndPrefix { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [StringLength(19)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2XmlItem(Name = "CrdProfStrtPrfx")]
        public string CardProfileStartPrefix { get; set; }

        /// <summary>
        /// PanLength is a plain int, so it is 0 when not set, which still falls inside Range(0,
        /// 99).
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "PANLen")]
        public int PanLength { get; set; }

        /// <summary>
        /// Requires exactly three characters, each a digit or a lowercase x: "2x1" matches, while
        /// "2X1" and "21" do not.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [RegularExpression("^[x0-9]{3}$")]
        [Ep2XmlItem(Name = "SC")]
        public string ServiceCode { get; set; }
    }
}
