/*
 * Holds two optional cardholder fields serialized under "AutoAddrVer", each limited by length and
 * character set.
 */
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    [Ep2XmlItem(Name = "AutoAddrVer")]
    public class AutomatedAddressVerification : Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2XmlItem(Name = "CrdHolAddr")]
        public string CardholderAddress { get; set; }

        /// <summary>
        /// Up to 12 uppercase ASCII letters or digits. "ab12" fails on the lowercase letters, "8001
        /// ZH" fails on the space, and an empty string passes.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [StringLength(12)]
        [RegularExpression(@"^[A-Z0-9]*$")]
        [Ep2XmlItem(Name = "CrdHolPC")]
        public string CardholderPostalCode { get; set; }
    }
}
