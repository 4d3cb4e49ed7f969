/*
 * Declares the "AutoAddrVer" container with two optional cardholder fields, an address and a
 * postal code, each limited in length and character set.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container
{
    [Ep2XmlItem(Name = "AutoAddrVer")]
    public class AutomatedAddressVerification : Ep2Container
    {
        #region Variables

        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "CrdHolAddr")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string CardholderAddress { get; set; }

        /// <summary>
        /// The postal code allows at most 12 uppercase letters or digits; spaces, hyphens and
        /// lowercase letters fail, while an empty string passes.
        /// </summary>
        [StringLength(12)]
        [RegularExpression("^[A-Z0-9]*$")]
        [Ep2XmlItem(Name = "CrdHolPC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string CardholderPostalCode { get; set; }
        #endregion

    }
}
