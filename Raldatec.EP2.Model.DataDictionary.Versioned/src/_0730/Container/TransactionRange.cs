/*
 * Gives the minimum and maximum transaction amount for one currency as the TrxRng element. All
 * three values are mandatory and so non-nullable.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    using System.ComponentModel.DataAnnotations;

    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    [Ep2XmlItem(Name = "TrxRng")]
    public class TransactionRange : Ep2Container
    {
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// Both amounts share the twelve-digit bound of 0 to 999999999999, and each is checked on
        /// its own against it.
        /// </summary>
        [Range(0d, 999999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MaxTrxAmt")]
        public long MaxTrxAmount { get; set; }

        [Range(0d, 999999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MinTrxAmt")]
        public long MinTrxAmount { get; set; }
    }
}
