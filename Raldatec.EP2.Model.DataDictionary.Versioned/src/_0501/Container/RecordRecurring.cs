using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container
{
    /// <summary>
    /// Record Recurring
    /// </summary>
    [Ep2XmlItem(Name = "RecRecurr")]
    public class RecordRecurring : Ep2Container
    {
        /// <summary>
        /// Merchant Internet Address
        /// </summary>
        [MaxLength(80)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "MctURL")]
        public string MerchantInternetAddress { get; set; }

        /// <summary>
        /// Merchant Phone Number
        /// </summary>
        [MaxLength(20)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "MctPhone")]
        public string MerchantPhoneNumber { get; set; }
    }
}
