/*
 * Declares the optional RecShop container, which holds a price and a product description. Each is
 * mapped to an EP2 XML item and checked by data-annotation attributes.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    using System.ComponentModel.DataAnnotations;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    [Ep2XmlItem(Name = "RecShop")]
    public class RecordShop : Ep2Container
    {
        /// <summary>
        /// Range is given doubles, so the long value is compared as a double against plus or minus
        /// 999,999,999,999; a null Price passes validation.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(-9.99999999999E+11, 9.99999999999E+11)]
        [Ep2XmlItem(Name = "Price")]
        public long? Price
        {
            get;
            set;
        }

        /// <summary>
        /// The pattern matches a string of any length, including empty, whose characters all fall
        /// in the listed Unicode ranges; MaxLength then caps it at 80 characters.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        [MaxLength(80)]
        [Ep2XmlItem(Name = "ProdDescript")]
        public string ProductDescription
        {
            get;
            set;
        }
    }
}
