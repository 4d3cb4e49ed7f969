namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    using System.ComponentModel.DataAnnotations;

    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    /// <summary>
    /// Container for recurring payment data to be used during authorisation, clearing, and account status messages.
    /// </summary>
    [Ep2XmlItem(Name = "RecRecurr")]
    public class RecordRecurring : Common.Ep2Container
    {
        /// <summary>
        /// Merchant’s IP or FQDN, used by the merchant for customer service purposes.
        /// </summary>
        [MaxLength(80)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctURL")]
        public string MerchantInternetAddress { get; set; }

        /// <summary>
        /// Merchant’s phone number, used by the merchant for customer service purposes.
        /// </summary>
        [MaxLength(20)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctPhone")]
        public string MerchantPhoneNumber { get; set; }
    }
}
