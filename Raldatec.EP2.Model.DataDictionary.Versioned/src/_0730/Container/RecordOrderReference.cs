using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// EP2 RecOrderRef container.
    /// </summary>
    [Ep2XmlItem(Name = "RecOrderRef")]
    public class RecordOrderReference : Ep2Container
    {
        /// <summary>
        /// Unique order identification in external systems.
        /// </summary>
        [MaxLength(18), Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "OrderID"), RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string OrderID { get; set; }

        /// <summary>
        /// The total amount of this order.
        /// </summary>
        [Range(-999999999999, 999999999999), Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "Price")]
        public long? Price { get; set; }

        /// <summary>
        /// Order description.
        /// </summary>
        [MaxLength(80), Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "ProdDescript"), RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        public string ProductDescription { get; set; }
    }
}
