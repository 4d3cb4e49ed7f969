/*
 * Describes a magnetic-stripe card range by its start and end prefix, PAN length and service code,
 * with every check expressed as an attribute.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System;


using Ep2Xml = Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    [Ep2Xml.Attributes.Ep2XmlItem(Name = "MagStrpRng")]
    public class MagStripeRange : Ep2Xml.Ep2Container
    {
        /// <summary>
        /// StringLength(19) sets only a maximum. The pattern allows ASCII letters and digits, so
        /// "ABC123" passes but a space or a dash fails.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "CrdProfEndPrfx")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Mandatory)]
        [System.ComponentModel.DataAnnotations.StringLength(19)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Za-z0-9]*$")]
        public string CardProfileEndPrefix { get; set; }

        /// <summary>
        /// Validated the same way as the end prefix, and independently of it, so no ordering
        /// between the two is checked.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "CrdProfStrtPrfx")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Mandatory)]
        [System.ComponentModel.DataAnnotations.StringLength(19)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Za-z0-9]*$")]
        public string CardProfileStartPrefix { get; set; }

        /// <summary>
        /// An int narrowed to 0–99, and it reads 0 when unset.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "PANLen")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.TagMandatory)]
        [System.ComponentModel.DataAnnotations.Range(0,99)]
        public int PanLength { get; set; }

        /// <summary>
        /// Exactly three characters, each a digit or a lowercase x: "2x1" passes, while "2X1" and
        /// "21" fail.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "SC")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.TagMandatory)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[x0-9]{3}$")]
        public string ServiceCode { get; set; }
    }
}
