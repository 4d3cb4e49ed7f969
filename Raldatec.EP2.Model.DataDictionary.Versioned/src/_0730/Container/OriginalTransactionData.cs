using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// original transaction related data needed for VISA Direct
    /// </summary>
    [Ep2XmlItem(Name = "OrignTrxData")]
    public class OriginalTransactionData : Ep2Container
    {
        /// <summary>
        /// Application Identifier/cod.
        /// </summary>
        [MaxLength(16), Ep2ConditionCode(Ep2ConditionCode.Mandatory), Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Application Primary Account Number (PAN) (Visa/MasterCard definition).
        /// </summary>
        [StringLength(24), Ep2ConditionCode(Ep2ConditionCode.Mandatory), Ep2XmlItem(Name = "AppPANTrunc"), RegularExpression("^[A-Za-z0-9]*$")]
        public string ApplicationPanTruncated { get; set; }

        /// <summary>
        /// Reference to the domestic brand for domestic transactions (TP Global).
        /// </summary>
        [StringLength(16), Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "BrandDom"), RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string BrandDomestic { get; set; }

        /// <summary>
        /// Reference to a list of brands (originally VISA DIrect Cash).
        /// </summary>
        [StringLength(16), Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "Brand"), RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Brand { get; set; }

        /// <summary>
        /// Country code of the issuer of the original transaction.
        /// </summary>
        [Range(0, 999), Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "IssCntryCode")]
        public short? IssuerCountryCode { get; set; }

        /// <summary>
        /// Transaction reference number of the original transaction .
        /// </summary>
        [Range(0, 99999999999), Ep2ConditionCode(Ep2ConditionCode.Mandatory), Ep2XmlItem(Name = "OrignTrxRefNum")]
        public long OriginalTransactionReferenceNumber { get; set; }

        /// <summary>
        /// Descriptive name of the tender provided in IndfTenderName of AcceptPairing.
        /// </summary>
        [StringLength(16), Ep2ConditionCode(Ep2ConditionCode.Mandatory), Ep2XmlItem(Name = "TenderName"), RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        public string TenderName { get; set; }
    }
}
