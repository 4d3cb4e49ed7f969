using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
    /// <summary>
    /// <para>RecECom</para>
    /// <para>Recording e-commerce transition data detail in DE 55 or DE 57.</para>
    /// <para>When sent in DE 55, the detail must contain at least one item (line item, segment, or fuel) and the customer's email information.</para>
    /// <para>When sent in DE 57, the detail must contain at least one item (line item, segment, or fuel).</para>
    /// </summary>
    [Ep2XmlItem(Name = "RecECom")]
    public class RecordECommerce : Ep2Container
    {
        /// <summary>
        /// <para>OrderID - Alphanumeric &amp; special characters, maximum: 18, special characters allowed: [range(32, 126), range(160, 255)]</para>
        /// <para>Source: Head Container (RecECQ)</para>
        /// <para>Keyer: Merchant</para>
        /// <para>Description: Unique order ID</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(18)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "OrderID")]
        public string OrderID { get; set; }

        /// <summary>
        /// <para>Price - Numeric, minimum: -9999999999999999, maximum: 9999999999999999, scale: 0</para>
        /// <para>Source: Head Container (RecECQ)</para>
        /// <para>Keyer: Merchant</para>
        /// <para>Description: Non-negative transaction total from all items, segments, and fuel</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(-9999999999999999L, 9999999999999999L)]
        [Ep2XmlItem(Name = "Price")]
        public long? Price { get; set; }

        /// <summary>
        /// <para>ProductDescription - Alphanumeric, maximum: 80</para>
        /// <para>Source: Head Container (RecECQ)</para>
        /// <para>Keyer: Merchant</para>
        /// <para>Description: Description of products or services included in this transaction</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(80)]
        [Ep2XmlItem(Name = "ProdDescript")]
        public string ProductDescription { get; set; }
    }
}
