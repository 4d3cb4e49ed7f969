/*
 * E-commerce product record, tagged RecECom, with an order identifier, a price and a product
 * description, all Optional.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Ep2XmlItem(Name = "RecECom")]
    public class RecordECommerce : Ep2Container
    {
        /// <summary>
        /// The character class admits U+0000 to U+007E and U+00A0 to U+00FF. The | inside the
        /// brackets is a literal already covered by the first range. So é passes, but € or U+0080
        /// fails. MaxLength separately caps the value at 18 characters.
        /// </summary>
        [MaxLength(18)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "OrderID")]
        public string OrderID { get; set; }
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
