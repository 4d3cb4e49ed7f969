using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// Serialized as "OrignResData". Aid, ApplicationPanTruncated and TenderName are Mandatory in
    /// every message. Brand is Mandatory only under an AuthorisationResponse, and BrandDomestic and
    /// IssuerCountryCode are Optional. ApplicationPanTruncated allows only ASCII letters and
    /// digits, up to 24 chars. IssuerCountryCode is nullable, so null skips Range(0, 999).
    /// </summary>
    [Ep2XmlItem(Name = "OrignResData")]
    public class OriginalReservationData : Ep2Container
    {
        /// <summary>
        /// The condition when the Brand data element is mandatory.
        /// </summary>
        public class WhenAuthorisationResponse : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>Returns whether the rule applies to the instance provided.</summary>
            /// <returns>Whether the rule applies to the instance provided.</returns>
            public bool DoesApply(Ep2Container instance)
            {
                // The type check on the instance keeps this rule false if it is attached to
                // another container type. A null parent also yields false, because the is-test
                // fails on null.
                return instance is OriginalReservationData &&
                       instance.ParentContainer is AuthorisationResponse;
            }
        }

        /// <summary>
        /// Application IDentifier read from the EMV chip at the POS terminal. This field is not needed for BASE,
        /// Standard and Limited information dialogue. Only for EMV personalisation.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCodeAttribute(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Unique application ID only identifying the card application and the cardholder’s application selection - the
        /// number is truncated to 24 characters only. If this field is present it MUST have the same value as in the
        /// AppPAN field. This data element is not required for BASE, Standard and Limited information dialogue. Only for
        /// EMV personalisation.
        /// </summary>
        [StringLength(24)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCodeAttribute(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppPANTrunc")]
        public string ApplicationPanTruncated { get; set; }
        
        /// <summary>
        /// Identifies the brand on the transaction, if the transaction is domestic. The BrandDom and IssCntryCode define
        /// the card type of the request.
        /// </summary>
        [StringLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCodeAttribute(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }
        
        /// <summary>
        /// Indicates the type card received in the transaction. For domestic transaction this data element MAY be
        /// filled in with a capital “D” indicating domestic transactions.
        /// </summary>
        [StringLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCodeAttribute(typeof(WhenAuthorisationResponse), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }
        
        /// <summary>
        /// Numeric ISO country code of the Issuer country of the card. See, Country code structure and Country code
        /// value table.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCodeAttribute(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "IssCntryCode")]
        public short? IssuerCountryCode { get; set; }

        /// <summary>
        ///Can contain problem and debit card type information. The content of these two data elements are not known,
        /// they are used by Viscardcheck. AdviceCode and MagBrand is not used and should not be applied.
        /// </summary>
        [StringLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        [Ep2ConditionCodeAttribute(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TenderName")]
        public string TenderName { get; set; }
    }
}
