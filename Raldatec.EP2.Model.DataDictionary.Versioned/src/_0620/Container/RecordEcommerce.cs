namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    using System.ComponentModel.DataAnnotations;

    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    /// <summary>
    /// Container for e-commerce data to be used during authorisation, clearing, and account status messages.
    /// </summary>
    [Ep2XmlItem(Name = "RecECom")]
    public class RecordECommerce : Common.Ep2Container
    {
        /// <summary>
        /// Serves as unique identifier for the order to which the clearing belongs
        /// </summary>
        [MaxLength(18)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "OrderID")]
        public string OrderID { get; set; }

        /// <summary>
        /// Price of the product
        /// </summary>
        [Range(minimum: -1e16, maximum: 1e16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Price")]
        public long? Price { get; set; }

        /// <summary>
        /// Ecommerce product classification, common values:
        /// Travel, Lodging, Entertainment, Retail, Fashion
        /// </summary>
        [MaxLength(80)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ProdDescript")]
        public string ProductDescription { get; set; }
    }
}
