/*
 * Declares the automated address verification container, two optional cardholder fields whose
 * format is limited only through DataAnnotations.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
    [Ep2XmlItem(Name = "AutoAddrVer")]
    public class AutomatedAddressVerification : Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CrdHolAddr")]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [StringLength(48)]
        public string CardholderAddress { get; set; }
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CrdHolPC")]
        [RegularExpression("^[A-Z0-9]*$")]
        [StringLength(12)]
        public string CardholderPostalCode { get; set; }
    }
}
