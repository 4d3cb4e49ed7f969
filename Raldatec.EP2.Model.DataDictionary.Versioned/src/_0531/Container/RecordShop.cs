/*
 * Shop product record, tagged RecShop, with an optional price and description. ProductRecords
 * holds at most one of these.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Ep2XmlItem(Name = "RecShop")]
    public class RecordShop : Ep2Container
    {
        /// <summary>
        /// Uses the same sixteen-nines bounds as the e-commerce and fuel prices. A null Price skips
        /// the range check, since RangeAttribute accepts null.
        /// </summary>
        [Range(-9999999999999999, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Price")]
        public long? Price { get; set; }
        [MaxLength(80)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ProdDescript")]
        public string ProductDescription { get; set; }
    }
}
