using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    /// <summary>
    /// Container related to the product record fuel
    /// </summary>
    [Ep2XmlItem(Name = "RecFuel")]
    public class RecordFuel : Ep2Container
    {
        /// <summary>
        /// Volume sold in litres
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Liter")]
        [Range(-9999999, 9999999)]
        public int? Liter { get; set; }

        /// <summary>
        /// Price incl. VAT (including decimals according to currency exponent)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Price")]
        [Range(-999999999999, 999999999999)]
        public long? Price { get; set; }

        /// <summary>
        /// Sold product identification (e.g. petrol, diesel – no unit descriptions)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ProdDescript")]
        [MaxLength(80)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        public string ProductDescription { get; set; }

        /// <summary>
        /// Sold product price incl. VAT per litre (including decimals according to currency exponent)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "UnitPrice")]
        [Range(-999999999999, 999999999999)]
        public long? UnitPrice { get; set; }
    }
}
