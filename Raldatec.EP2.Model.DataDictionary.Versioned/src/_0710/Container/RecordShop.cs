namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    using System.ComponentModel.DataAnnotations;

    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    /// <summary>
    /// Shopping record container.
    /// </summary>
    [Ep2XmlItem(Name = "RecShop")]
    public class RecordShop : Ep2Container
    {
        /// <summary>
        /// Price.
        /// </summary>
        [Ep2XmlItem(Name = "Price")]
        [Range(-999999999999, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public long? Price { get; set; }

        /// <summary>
        /// Product Description.
        /// </summary>
        [Ep2XmlItem(Name = "ProdDescript")]
        [MaxLength(80)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string ProductDescription { get; set; }
    }
}
