/*
 * Describes one e-commerce product line with an order ID, a signed price and a description, all
 * Optional and bounded by DataAnnotations attributes.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    /// <summary>
    /// The OrderID character class spans U+0000 to U+007E and U+00A0 to U+00FF; the bar inside it
    /// is a literal that already falls in the first range. So é passes, while DEL or the euro sign
    /// fails, and the star also accepts an empty string. The Price bounds are given as doubles such
    /// as 1E16, so the long is compared as a double.
    /// </summary>
    [Ep2XmlItem(Name = "RecECom")]
    public class RecordECommerce : Ep2Container
    {
        /// <summary>
        /// Alphanumeric
        /// Maximum length is 9-bytes (18 chars)
        /// </summary>
        [Ep2XmlItem(Name = "OrderID")]
        [MaxLength(18)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string OrderID { get; set; }

        /// <summary>
        /// Maximum length is 6 bytes (13 chars)
        /// </summary>
        [Ep2XmlItem(Name = "Price")]
        [Range(-1E16, 1E16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public long? Price { get; set; }

        /// <summary>
        /// Alphanumeric
        /// Maximum length is 40 bytes (80 chars)
        /// </summary>
        [Ep2XmlItem(Name = "ProdDescript")]
        [MaxLength(80)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string ProductDescription { get; set; }
    }
}
