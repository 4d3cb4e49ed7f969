namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
    using Raldatec.EP2.Model.Common;
    using Common;
    using Common.Attributes;
    using Common.Enums;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// CashbackAmountRange
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1015:MarkAssembliesWithClsCompliant", Justification = "EP2 inheritance. We really do need to derive from external base classes.")]
    [Ep2XmlItem(Name = "CBRng")]
    public class CashbackAmountRange : Ep2Container
    {
        /// <summary>
        /// CurrCode
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CurrCode")]
        public Int16 CurrencyCode { get; set; }

        /// <summary>
        /// MaxCBAmt
        /// </summary>
        [Range(0d, 1e16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MaxCBAmt")]
        public Int64? MaxCashbackAmount { get; set; }

        /// <summary>
        /// MinCBAmt
        /// </summary>
        [Range(0d, 1e16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MinCBAmt")]
        public Int64? MinCashbackAmount { get; set; }

        /// <summary>
        /// MinPurchaseAmtCB
        /// </summary>
        [Range(0d, 1e16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MinPurchaseAmtCB")]
        public Int64? MinPurchaseAmountForCashback { get; set; }
    }
}
