using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    /// <summary>
    /// Transaction Range
    /// </summary>
    [Ep2XmlItem(Name = "TrxRng")]
    public class TransactionRange : Ep2Container
    {
        /// <summary>
        /// CurrCode
        /// ISO4217 three-digit numeric code representing the currency of the limits.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// MaxTrxAmt
        /// Maximum transaction amount for the currency.
        /// </summary>
        [Range(0d, 1e+16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MaxTrxAmt")]
        public long MaxTrxAmount { get; set; }

        /// <summary>
        /// MinTrxAmt
        /// Minimum transaction amount for the currency.
        /// </summary>
        [Range(0d, 1e+16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MinTrxAmt")]
        public long MinTrxAmount { get; set; }
    }
}
