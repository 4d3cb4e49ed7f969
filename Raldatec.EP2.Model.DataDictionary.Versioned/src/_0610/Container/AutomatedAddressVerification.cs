/*
 * Holds the optional cardholder address and postal code that map to the AutoAddrVer element.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    #region 'AutomatedAddressVerification' container (AutoAddrVer)

    [Ep2XmlItem(Name = "AutoAddrVer")]
    public class AutomatedAddressVerification : Ep2Container
    {
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CrdHolAddr")]
        public string CardholderAddress { get; set; }

        /// <summary>
        /// Accepts only uppercase letters and digits, up to 12 of them, so "ab 12" fails on both
        /// case and the space, while an empty string matches the pattern.
        /// </summary>
        [StringLength(12)]
        [RegularExpression("^[A-Z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CrdHolPC")]
        public string CardholderPostalCode { get; set; }
    }

    #endregion
}
