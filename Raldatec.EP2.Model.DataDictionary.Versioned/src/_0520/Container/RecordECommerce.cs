using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    /// <summary>
    /// #C_CONTAINER_RecECom
    /// </summary>
    [Ep2XmlItem(Name = "RecECom")]
    public class RecordECommerce : Ep2Container
    {
        /// <summary>
        /// #F_DE_4512
        /// </summary>
        [Range(-1e16, 1e16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Price")]
        public long? Price { get; set; }

        /// <summary>
        /// #F_DE_4513
        /// </summary>
        [MaxLength(80)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ProdDescript")]
        public string ProductDescription { get; set; }
    }
}
