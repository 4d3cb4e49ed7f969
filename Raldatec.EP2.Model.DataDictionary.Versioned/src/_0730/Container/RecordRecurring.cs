using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// Wire element "RecRecurr" holds optional merchant contact data. Both properties may stay
    /// null, so an empty container is valid. The URL regex admits several Unicode blocks, while the
    /// phone regex allows only codes up to U+00FF. The "|" inside each character class is a literal
    /// character, so a pipe passes both patterns.
    /// </summary>
    [Ep2XmlItem(Name = "RecRecurr")]
    public class RecordRecurring : Ep2Container
    {
        /// <summary>
        /// This shall contain the URL that is stored in the MCT. If there is relation between this URL
        /// and any transaction we recommended this URL to be constant. Wallet Provider may cross-check
        /// the URL with the Issuer Data
        /// </summary>
        [MaxLength(80)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Model.DataDictionary.Versioned.Common.Enums.Direction.Any)]
        [Ep2XmlItem(Name = "MctURL")]
        public string MerchantInternetAddress { get; set; }

        /// <summary>
        /// This shall contain the Phone Number that is stored in the MCT. If there is relation between
        /// this Phone Number and any transaction we recommended this Phone Number to be constant. Wallet
        /// Provider may cross-check the URL with the Issuer Data
        /// </summary>
        [MaxLength(20)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Model.DataDictionary.Versioned.Common.Enums.Direction.Any)]
        [Ep2XmlItem(Name = "MctPhone")]
        public string MerchantPhoneNumber { get; set; }
    }
}
