/*
 * Pairs a currency code with a default authorisation amount under one container tagged
 * DefAuthAmtCurr, both marked Mandatory and bounded by DataAnnotations ranges.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using System.ComponentModel.DataAnnotations;

    [Ep2XmlItem(Name = "DefAuthAmtCurr")]
    public class DefaultAuthorisationAmount : Ep2Container
    {
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// The upper bound is a long literal, so the double overload of RangeAttribute is chosen;
        /// twelve-digit values such as 999999999999 are exact in a double, so the bound compares
        /// without rounding.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "DefAuthAmt")]
        public long AuthorisationAmount { get; set; }
    }
}
