using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using extReg = Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// Every field is optional and nullable. CustomerId allows only ASCII letters and digits, up to
    /// 32 characters. Payload allows 7-bit ASCII (excluding 0x7F) plus the 0xA0–0xFF range, up to
    /// 256 characters. An empty string passes both regexes.
    /// </summary>
    [Ep2XmlItem(Name = "CustomerData")]
    public class CustomerData : Ep2Container
    {
        /// <summary>
        /// Numeric or alphanumeric private label ID that identifies customer (not available from issuer)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, extReg.Deviations.None)]
        [MaxLength(32)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2XmlItem(Name = "CustomerID")]
        public string CustomerId { get; set; }

        /// <summary>
        /// Branch ID of a co-branded card to a maximum of 3 decimal places, as used by the Private Label System and available on Private Label Card
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, extReg.Deviations.None)]
        [Range(0, 999)]
        [Ep2XmlItem(Name = "LoyaltyBrandID")]
        public short? LoyaltyBrandId { get; set; }

        /// <summary>
        /// Free payload text to be printed on receipt by host
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, extReg.Deviations.None)]
        [MaxLength(256)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "Payload")]
        public string Payload { get; set; }
    }
}
