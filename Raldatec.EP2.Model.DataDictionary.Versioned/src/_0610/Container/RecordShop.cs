/*
 * Holds an optional price and product description as an Ep2Container, with an XML item name,
 * condition code and DataAnnotations limit on each property.
 */
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    [Ep2XmlItem(Name = "RecShop")]
    public class RecordShop : Ep2Container
    {
        /// <summary>
        /// The long value is checked against double bounds of minus and plus 1e16, and a null price
        /// passes Range validation.
        /// </summary>
        [Range(-1e16, 1e16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Price")]
        public long? Price { get; set; }

        [MaxLength(80)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ProdDescript")]
        public string ProductDescription { get; set; }
    }
}
