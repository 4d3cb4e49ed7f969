namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    using System.ComponentModel.DataAnnotations;

    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    /// <summary>
    /// Container for merchant shop data to be used during authorisation, clearing, and account status messages.
    /// </summary>
    [Ep2XmlItem(Name = "RecShop")]
    public class RecordShop : Common.Ep2Container
    {
        /// <summary>
        /// Product price after discount and tax, beginning with “-” for refund transactions.
        /// </summary>
        [Range(minimum: -1e16, maximum: 1e16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Price")]
        public long? Price { get; set; }

        /// <summary>
        /// Product category, for example, coffee, clothing, textbooks.
        /// </summary>
        [MaxLength(80)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ProdDescript")]
        public string ProductDescription { get; set; }
    }
}
