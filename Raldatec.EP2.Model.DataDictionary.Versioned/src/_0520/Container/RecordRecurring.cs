using System.ComponentModel.DataAnnotations;
using System.Linq;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    /// <summary>
    /// #C_CONTAINER_RecRecurr
    /// </summary>
    [Ep2XmlItem(Name = "RecRecurr")]
    public class RecordRecurring : Ep2Container
    {
        /// <summary>
        /// #F_DE_5000
        /// </summary>
        [MaxLength(80)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctURL")]
        public string MerchantInternetAddress { get; set; }

        /// <summary>
        /// #F_DE_5001
        /// </summary>
        [MaxLength(20)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctPhone")]
        public string MerchantPhoneNumber { get; set; }
    }
}
