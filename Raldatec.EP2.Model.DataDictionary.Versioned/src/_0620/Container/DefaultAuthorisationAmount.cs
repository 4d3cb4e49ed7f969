/*
 * Holds a default authorisation amount together with its currency code, which is limited to three
 * digits. Both values are Mandatory and non-nullable, so an unset value is 0, which passes both
 * ranges.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    [Ep2XmlItem(Name = "DefAuthAmtCurr")]
    public class DefaultAuthorisationAmount : Ep2Container
    {
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// The upper bound of sixteen nines does not fit an int, so this uses RangeAttribute's
        /// double constructor. The long property holds any sixteen-digit amount.
        /// </summary>
        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DefAuthAmt")]
        public long AuthorisationAmount { get; set; }
    }
}
