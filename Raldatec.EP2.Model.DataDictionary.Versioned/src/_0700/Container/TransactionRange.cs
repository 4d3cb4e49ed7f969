using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    using Common = Raldatec.EP2.Model.Common;

    /// <summary>
    /// Interface version 2.7: Ep2Container: TransactionRange contains values which are used to specify the allowed transaction amount range.
    /// </summary>
    [Ep2XmlItem(Name = "TrxRng")]
    public class TransactionRange : Ep2Container
    {
        /// <summary>
        /// 3UCurrencyCode: ISO standard currency codes.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Common.Deviations.None)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode
        {
            // Mandatory; 0 is the default and lies within the allowed range.
            get;
            set;
        }

        /// <summary>
        /// Interface version 2.10: WelcomeAmt12uz: The maximum amount allowed for transactions.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Common.Deviations.None)]
        [Ep2XmlItem(Name = "MaxTrxAmt")]
        public long MaxTrxAmount
        {
            // Non-nullable and mandatory, so it is always emitted; nothing in this class checks
            // that it is at least MinTrxAmount.
            get;
            set;
        }

        /// <summary>
        /// Interface version 2.10: WelcomeAmt12uz: The minimum amount allowed for transactions. 0 = no limit
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Common.Deviations.None)]
        [Ep2XmlItem(Name = "MinTrxAmt")]
        public long MinTrxAmount
        {
            // Per its summary, 0 means no minimum limit, which is also the value sent when the
            // property is never assigned.
            get;
            set;
        }
    }
}
