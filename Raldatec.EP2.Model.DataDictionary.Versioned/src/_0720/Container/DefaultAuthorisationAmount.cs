/*
 * Pairs a default authorisation amount with the currency it is expressed in; both are mandatory
 * and are written to XML under "DefAuthAmtCurr" as "CurrCode" and "DefAuthAmt".
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    /// <summary>
    /// The amount is held as a long because its Range upper bound of 999999999999 (twelve digits)
    /// exceeds the int maximum of 2147483647, while the currency code is capped at three digits.
    /// </summary>
    [Ep2XmlItem(Name = "DefAuthAmtCurr")]
    public class DefaultAuthorisationAmount : Ep2Container
    {
        /// <summary>
        /// Currency for the Default Authorisation amount (FFI 5974, DE-51)
        /// </summary>
        [Ep2XmlItem(Name = "CurrCode")]
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// Default Authorisation Amount  (FFI 5972, TLV 0x9F95)
        /// </summary>
        [Ep2XmlItem(Name = "DefAuthAmt")]
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public long AuthorisationAmount { get; set; }
    }
}
