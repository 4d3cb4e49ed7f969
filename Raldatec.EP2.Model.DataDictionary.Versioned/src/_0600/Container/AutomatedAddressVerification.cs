namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
    #region Using Directives

    using System.ComponentModel.DataAnnotations;

    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    #endregion

    /// <summary>
    /// Both fields are optional, and the DataAnnotations length and pattern checks pass a null
    /// value, so either may be left unset. An empty string also matches both patterns. The address
    /// accepts characters up to U+007E and from U+00A0 to U+00FF, so DEL and U+0080 to U+009F fail.
    /// The postal code rejects lowercase letters and spaces rather than normalising them.
    /// </summary>
    [Ep2XmlItem(Name = "AutoAddrVer")]
    public class AutomatedAddressVerification : Ep2Container
    {
        /// <summary>
        ///     <para>
        ///         Cardholder address provided by customer / cardholder
        ///     </para>
        ///     <para>
        ///         Ep2Length 48
        ///     </para>
        /// </summary>
        /// <value>
        ///     A <see cref="string" /> representing the cardholder address
        /// </value>
        [Ep2XmlItem(Name = "CrdHolAddr")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string CardholderAddress { get; set; }

        /// <summary>
        ///     <para>
        ///         Cardholder Postal Code provided by customer / cardholder
        ///     </para>
        ///     <para>
        ///         Ep2Length 12
        ///     </para>
        /// </summary>
        /// <value>
        ///     A <see cref="string" /> representing the cardholder Postal Code
        /// </value>
        [Ep2XmlItem(Name = "CrdHolPC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(12)]
        [RegularExpression(@"^[A-Z0-9]*$")]
        public string CardholderPostalCode { get; set; }
    }
}
