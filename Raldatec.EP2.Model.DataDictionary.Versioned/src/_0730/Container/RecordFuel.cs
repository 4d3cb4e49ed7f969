using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// EP2 RecFuel container.
    /// </summary>
    [Ep2XmlItem(Name = "RecFuel")]
    public class RecordFuel : Ep2Container
    {
        /// <summary>
        /// The volume in centilitres.
        /// </summary>
        [Range(-9999999, 9999999), Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "Liter")]
        public int? Liter { get; set; }

        /// <summary>
        /// This value is equal to the total amount in EP2.
        /// </summary>
        [Range(-999999999999, 999999999999), Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "Price")]
        public long? Price { get; set; }

        /// <summary>
        /// Description of product.
        /// </summary>
        [MaxLength(80), Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "ProdDescript"), RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        public string ProductDescription { get; set; }

        /// <summary>
        /// Unit Price: PriceCentilitre
        /// </summary>
        [Range(-999999999999, 999999999999), Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "UnitPrice")]
        public long? UnitPrice { get; set; }

    }
}
