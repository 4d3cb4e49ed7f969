namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    using System.ComponentModel.DataAnnotations;

    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    /// <summary>
    /// Container for fuel info data to be used during authorisation, clearing, and account status messages.
    /// </summary>
    [Ep2XmlItem(Name = "RecFuel")]
    public class RecordFuel : Common.Ep2Container
    {
        /// <summary>
        /// The liters of fuel of the corresponding transaction.
        /// </summary>
        [Range(minimum: -9999999, maximum: 9999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Liter")]
        public int? Liter { get; set; }

        /// <summary>
        /// Product price after discount and tax, beginning with “-” for refund transactions.
        /// </summary>
        [Range(minimum: -1e16, maximum: 1e16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Price")]
        public long? Price { get; set; }

        /// <summary>
        /// Use fuel type, if a predefined value list is used. For example, Octane99, DieselFuel
        /// </summary>
        [MaxLength(80)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ProdDescript")]
        public string ProductDescription { get; set; }

        /// <summary>
        /// Price per unit, for example, price per liter.
        /// </summary>
        [Range(minimum: -1e16, maximum: 1e16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "UnitPrice")]
        public long? UnitPrice { get; set; }
    }
}
