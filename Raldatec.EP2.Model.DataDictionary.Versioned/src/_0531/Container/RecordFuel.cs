/*
 * Fuel product record, tagged RecFuel, carrying a quantity in Liter, a total price, a unit price
 * and a description, each Optional.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Ep2XmlItem(Name = "RecFuel")]
    public class RecordFuel : Ep2Container
    {
        /// <summary>
        /// The int range allows seven digits either way, so negative quantities are within the
        /// bounds, and a null Liter passes the check.
        /// </summary>
        [Range(-9999999, 9999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Liter")]
        public int? Liter { get; set; }
        /// <summary>
        /// Price and UnitPrice share bounds of sixteen nines in both directions. These are given as
        /// long literals, which select the double overload of RangeAttribute.
        /// </summary>
        [Range(-9999999999999999, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Price")]
        public long? Price { get; set; }
        [MaxLength(80)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ProdDescript")]
        public string ProductDescription { get; set; }
        [Range(-9999999999999999, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "UnitPrice")]
        public long? UnitPrice { get; set; }
    }
}
