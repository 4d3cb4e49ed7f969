/*
 * Holds two optional cardholder address-verification values, each limited by length and
 * character-set validation annotations.
 */
using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Ep2XmlItem(Name = "AutoAddrVer")]
    public class AutomatedAddressVerification : Common.Ep2Container
    {
        #region Constructors

        public AutomatedAddressVerification() : base()
        {
        }

        #endregion

        #region Ep2 Properties

        /// <summary>
        /// The pattern accepts only characters U+0000 to U+007E and U+00A0 to U+00FF, so DEL and C1
        /// controls fail; an empty string matches.
        /// </summary>
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CrdHolAddr")]
        public String CardholderAddress { get; set; }

        /// <summary>
        /// Only uppercase ASCII letters and digits pass, so "8005" is valid but "80 05" or
        /// lowercase input fails.
        /// </summary>
        [StringLength(12)]
        [RegularExpression("^[A-Z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CrdHolPC")]
        public String CardholderPostalCode { get; set; }
        #endregion
    }
}
