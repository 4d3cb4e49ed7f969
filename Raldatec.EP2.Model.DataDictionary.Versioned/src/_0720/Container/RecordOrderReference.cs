using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    /// <summary>
    /// Container related to the product record order reference
    /// </summary>
    [Ep2XmlItem(Name = "RecOrderRef")]
    public class RecordOrderReference : Ep2Container
    {
        /// <summary>
        /// Order identification number
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "OrderID")]
        [MaxLength(18)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string OrderID { get; set; }

        /// <summary>
        /// Order total amount (including decimals according to currency exponent)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Price")]
        [Range(-999999999999, 999999999999)]
        public long? Price { get; set; }

        /// <summary>
        /// Order descriptions
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ProdDescript")]
        [MaxLength(80)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        public string ProductDescription { get; set; }
    }
}
