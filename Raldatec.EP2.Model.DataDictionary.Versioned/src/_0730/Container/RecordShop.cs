using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// Wire element "RecShop". Price is nullable, so null means absent, while zero is a real
    /// amount. The Range bounds are doubles, and a long up to twelve digits converts to double
    /// exactly, so the check holds at both ends. For example, 999999999999 passes and 1000000000000
    /// fails. ProductDescription uses the same character set and 80-character limit as the merchant
    /// URL.
    /// </summary>
    [Ep2XmlItem(Name = "RecShop")]
    public class RecordShop : Ep2Container
    {
        /// <summary>
        /// This shall contain the price of the product or service being purchased. This price shall
        /// contain all applicable fees and taxes. This amount shall be in same the transaction currency
        /// expressed by the TransCurr data item. The presence of this additional information may help
        /// the customer identify the transaction
        /// </summary>
        [Range(-999999999999d, 999999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Model.DataDictionary.Versioned.Common.Enums.Direction.Any)]
        [Ep2XmlItem(Name = "Price")]
        public long? Price { get; set; }

        /// <summary>
        /// This shall contain the description of the product or service being purchased. The presence of
        /// this additional information may help the customer identify the transaction
        /// </summary>
        [MaxLength(80)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Model.DataDictionary.Versioned.Common.Enums.Direction.Any)]
        [Ep2XmlItem(Name = "ProdDescript")]
        public string ProductDescription { get; set; }
    }
}
