using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    /// <summary>
    /// Customer and loyalty details, all optional. CustomerId accepts only ASCII letters and
    /// digits, up to 32 characters. Payload allows up to 256 characters from the character ranges
    /// in its pattern. Note that the "|" inside that character class is matched literally rather
    /// than acting as alternation. LoyaltyBrandId is nullable, so absence stays distinct from 0.
    /// </summary>
    [Ep2XmlItem(Name = "CustomerData")]
    public class CustomerData : Ep2Container
    {
        /// <summary>
        /// Payload Type: Customer ID
        /// Alphanumeric customer identification (FFI 1076, TLV 0x9F6E)
        /// </summary>
        [Ep2XmlItem(Name = "CustomerID")]
        [MaxLength(32)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string CustomerId { get; set; }

        /// <summary>
        /// Payload Type: Loyalty Brand ID
        /// Loyalty brand ID (FFI 1080, TLV 0x9F67)
        /// </summary>
        [Ep2XmlItem(Name = "LoyaltyBrandID")]
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public short? LoyaltyBrandId { get; set; }

        /// <summary>
        /// Payload Type: Reset and Terminal Receipt Information
        /// JCOM  : Release 7.18, Payload information supplied by the issuer (FFI 1081, TLV 0x9F64)[Release 07.18] DKO   : Payload information supplied by the issuer[Release 07.18]
        /// </summary>
        [Ep2XmlItem(Name = "Payload")]
        [MaxLength(256)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string Payload { get; set; }
    }
}
