/*
 * An EP2 container written as TrxRng that gives a currency code and the minimum and maximum
 * transaction amounts for it. All three are Mandatory in any direction, and each has its own Range
 * bound.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.Security;
using System.ComponentModel.DataAnnotations;
using Ep2Attributes = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container
{
    [Ep2Attributes::Ep2XmlItem(Name = "TrxRng")]
    public class TransactionRange : Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2Container
    {
        [Range(0, 999)]
        [Ep2Attributes::Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2Attributes::Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// The upper bound is sixteen nines, so any amount of up to sixteen digits passes and any
        /// negative amount fails.
        /// </summary>
        [Range(0, 9999999999999999.0)]
        [Ep2Attributes::Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2Attributes::Ep2XmlItem(Name = "MaxTrxAmt")]
        public long MaxTrxAmount { get; set; }

        /// <summary>
        /// Has the same bounds as MaxTrxAmount; the attributes check each amount on its own, not
        /// the minimum against the maximum.
        /// </summary>
        [Range(0, 9999999999999999.0)]
        [Ep2Attributes::Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2Attributes::Ep2XmlItem(Name = "MinTrxAmt")]
        public long MinTrxAmount { get; set; }
    }
}
