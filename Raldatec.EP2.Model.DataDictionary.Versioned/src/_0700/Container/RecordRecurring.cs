namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    using System.ComponentModel.DataAnnotations;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    /// <summary>
    /// EP2 container RecRecurr.
    /// </summary>
    [Ep2XmlItem(Name = "RecRecurr")]
    public class RecordRecurring : Ep2Container
    {
        /// <summary>
        /// Gets or sets MctURL.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        [MaxLength(80)]
        [Ep2XmlItem(Name = "MctURL")]
        public string MerchantInternetAddress { get; set; }

        /// <summary>
        /// Gets or sets MctPhone.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [MaxLength(20)]
        [Ep2XmlItem(Name = "MctPhone")]
        public string MerchantPhoneNumber { get; set; }
    }
}
