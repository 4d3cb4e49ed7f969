using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    /// <summary>
    /// Threshold Random Selection
    /// </summary>
    [Ep2XmlItem(Name = "ThCurr")]
    public class ThresholdRandomSelection : Ep2Container
    {
        /// <summary>
        /// CurrCode
        /// ISO4217 three-digit numeric code representing the currency of the limits
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// ThRandom
        /// Threshold value for randomly selecting transactions for online processing.
        /// Set to zero percent if threshold shall not be used. Set so only online processing is used.
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "ThRandom")]
        public byte[] ThresholdRandom { get; set; }
    }
}
