/*
 * Gives a minimum and a maximum transaction amount for one currency code;
 * TerminalContactlessApplicationConfigData lists these under SetTrxAmtRng with item name TrxRng.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    [Ep2XmlItem(Name = "TrxRng")]
    public class TransactionRange : Ep2Container
    {
        [Range(0, 999)]
        [Ep2XmlItem(Name = "CurrCode")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// The bound is a long literal, so RangeAttribute's double overload is used and the amount
        /// is compared as a double; MinTrxAmount below carries the identical Range.
        /// </summary>
        [Range(0, 9999999999999999)]
        [Ep2XmlItem(Name = "MaxTrxAmt")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public long MaxTrxAmount { get; set; }

        [Range(0, 9999999999999999)]
        [Ep2XmlItem(Name = "MinTrxAmt")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public long MinTrxAmount { get; set; }
    }
}
