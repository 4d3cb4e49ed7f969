namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    using System.ComponentModel.DataAnnotations;

    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    /// <summary>
    /// Recurring record container.
    /// </summary>
    [Ep2XmlItem(Name = "RecRecurr")]
    public class RecordRecurring : Ep2Container
    {
        /// <summary>
        /// Merchant Internet Address.
        /// </summary>
        [Ep2XmlItem(Name = "MctURL")]
        [MaxLength(80)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string MerchantInternetAddress { get; set; }

        /// <summary>
        /// Merchant Phone Number.
        /// </summary>
        [Ep2XmlItem(Name = "MctPhone")]
        [MaxLength(20)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string MerchantPhoneNumber { get; set; }
    }
}
