using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
    /// <summary>
    /// <para>RecShop</para>
    /// <para>Recording product item detail in DE 55 or DE 57 of request messages.</para>
    /// <para>When sent in DE 55, the Shopping Data Container must contain all of the required information.</para>
    /// <para>When sent in DE 57, the Shopping Data Container must contain at least one line item, segment, or fuel item.</para>
    /// </summary>
    [Ep2XmlItem(Name = "RecShop")]
    public class RecordShop : Ep2Container
    {
        /// <summary>
        /// <para>Price - Numeric, minimum: -9999999999999999, maximum: 9999999999999999, scale: 0</para>
        /// <para>Source: Amounts &amp; Country Data Container (RecAAD)</para>
        /// <para>Description: Amount of this product in minor units</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(-9999999999999999L, 9999999999999999L)]
        [Ep2XmlItem(Name = "Price")]
        public long? Price { get; set; }

        /// <summary>
        /// <para>ProductDescription - Alphanumeric, maximum: 80</para>
        /// <para>Source: Amounts &amp; Country Data Container (RecAAD)</para>
        /// <para>Description: Subscriber's description of the product</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(80)]
        [Ep2XmlItem(Name = "ProdDescript")]
        public string ProductDescription { get; set; }
    }
}
