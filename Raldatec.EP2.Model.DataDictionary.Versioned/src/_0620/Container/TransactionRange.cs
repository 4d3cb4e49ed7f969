/*
 * Maps the TrxRng element: a minimum and a maximum transaction amount for one currency code, with
 * all three children mandatory.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    [Ep2XmlItem(Name = "TrxRng")]
    public class TransactionRange : Common.Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)][Range(0, 999)][Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// Both amounts are longs whose Range upper bound is written as sixteen nines, wider than
        /// the twelve-nine bound used for the contactless limits.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)][Range(0, 9999999999999999D)][Ep2XmlItem(Name = "MaxTrxAmt")]
        public long MaxTrxAmount { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)][Range(0, 9999999999999999D)][Ep2XmlItem(Name = "MinTrxAmt")]
        public long MinTrxAmount { get; set; }
    }
}
