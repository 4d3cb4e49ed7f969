using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
    /// <summary>
    /// <para>RecFuel</para>
    /// <para>Recording fuel detail in DE 55 or DE 57 of request messages.</para>
    /// <para>When sent in DE 55, the Fuel Container must contain all of the required information.</para>
    /// <para>When sent in DE 57, the Fuel Container must contain at least one line item, segment, or fuel item.</para>
    /// </summary>
    [Ep2XmlItem(Name = "RecFuel")]
    public class RecordFuel : Ep2Container
    {
        /// <summary>
        /// <para>Liter - Numeric, minimum: -9999999, maximum: 9999999, scale: 0</para>
        /// <para>Keyer: Merchant (&amp;Switch)</para>
        /// <para>Description: Quantity of fuel purchased by the customer</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(-9999999, 9999999)]
        [Ep2XmlItem(Name = "Liter")]
        public int? Liter { get; set; }

        /// <summary>
        /// <para>Price - Numeric, minimum: -9999999999999999, maximum: 9999999999999999, scale: 0</para>
        /// <para>Source: Amounts &amp; Country Data Container (RecAAD)</para>
        /// <para>Description: Amount of this fuel transaction in minor units</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(-9999999999999999L, 9999999999999999L)]
        [Ep2XmlItem(Name = "Price")]
        public long? Price { get; set; }

        /// <summary>
        /// <para>ProductDescription - Alphanumeric, maximum: 80</para>
        /// <para>Source: Amounts &amp; Country Data Container (RecAAD)</para>
        /// <para>Description: Manufacturer's description of the product</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(80)]
        [Ep2XmlItem(Name = "ProdDescript")]
        public string ProductDescription { get; set; }

        /// <summary>
        /// <para>UnitPrice - Numeric, minimum: -9999999999999999, maximum: 9999999999999999, scale: 4</para>
        /// <para>Keyer: Merchant (&amp;Switch)</para>
        /// <para>Description: Purchased fuel unit price in scaled ISO minor unit currency</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(-9999999999999999L, 9999999999999999L)]
        [Ep2XmlItem(Name = "UnitPrice")]
        public long? UnitPrice { get; set; }
    }
}
