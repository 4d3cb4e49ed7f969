/*
 * Holds the cashback limits for one currency: a currency code from 0 to 999 and three amounts,
 * each bounded from 0 through 10^16 via RangeAttribute's double overload.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
#pragma warning disable 693

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
    [Ep2XmlItem(Name = "CBRng")]
    public class CashbackAmountRange : Ep2Container
    {
        #region properties
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "CurrCode")]
        [Range(0, 999)]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// The amounts are nullable although marked Mandatory. RangeAttribute treats null as valid,
        /// so Range alone does not catch a missing amount.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "MaxCBAmt")]
        [Range(0, 10000000000000000)]
        public long? MaxCashbackAmount { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "MinCBAmt")]
        [Range(0, 10000000000000000)]
        public long? MinCashbackAmount { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "MinPurchaseAmtCB")]
        [Range(0, 10000000000000000)]
        public long? MinPurchaseAmountForCashback { get; set; }

        #endregion
    }
}
