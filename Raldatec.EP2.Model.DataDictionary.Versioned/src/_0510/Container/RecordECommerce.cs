using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    /// <summary>
    /// Transports information about bought electronic commerce products.
    /// </summary>
    [Ep2XmlItem(Name = "RecECom")]
    public class RecordECommerce : Ep2Container
    {
        /// <summary>
        /// Goods authorization price.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Range(-1e16, 1e16)]
        [Ep2XmlItem(Name = "Price")]
        public long? Price { get; set; }

        /// <summary>
        /// Product or service description.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [MaxLength(80)]
        [Ep2XmlItem(Name = "ProdDescript")]
        public string ProductDescription { get; set; }
    }
}
