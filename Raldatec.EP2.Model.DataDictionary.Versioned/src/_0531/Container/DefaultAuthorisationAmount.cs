/*
 * Declares a container pairing a mandatory currency code of up to 999 with a mandatory default
 * authorisation amount.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Ep2XmlItem(Name = "DefAuthAmtCurr")]
    public class DefaultAuthorisationAmount : Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 999)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// The largest allowed amount, sixteen nines, fits in a long, whose maximum has nineteen
        /// digits, so it cannot fit in an int.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 9999999999999999)]
        [Ep2XmlItem(Name = "DefAuthAmt")]
        public long AuthorisationAmount { get; set; }
    }
}
