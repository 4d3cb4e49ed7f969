/*
 * Recurring-payment record, tagged RecRecurr, holding the merchant's web address and phone number,
 * both optional strings.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Ep2XmlItem(Name = "RecRecurr")]
    public class RecordRecurring : Ep2Container
    {
        /// <summary>
        /// Only the length is checked: up to 80 characters for the address and 20 for the phone. No
        /// URL or digit format is enforced.
        /// </summary>
        [MaxLength(80)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctURL")]
        public string MerchantInternetAddress { get; set; }
        [MaxLength(20)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctPhone")]
        public string MerchantPhoneNumber { get; set; }
    }
}
