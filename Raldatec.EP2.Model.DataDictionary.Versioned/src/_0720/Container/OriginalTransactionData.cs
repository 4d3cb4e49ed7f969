using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    /// <summary>
    /// A Container for PT/PR Data contains original transaction relevant data in case that response message carriers different values than request
    /// </summary>
    [Ep2XmlItem(Name = "OrignTrxData")]
    public class OriginalTransactionData : Ep2Container
    {
        /// <summary>
        /// Application Identifier – must not be returned by TMS or UPT in case of non-contact transactions. Default value is LL.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        [MaxLength(16)]
        public byte[] Aid { get; set; }

        /// <summary>
        /// POS may truncate PAN according to PCI-DSS requirements
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppPANTrunc")]
        [StringLength(24)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        public string ApplicationPanTruncated { get; set; }

        /// <summary>
        /// Card brand name printed on receipt if present on card (Domestic Array Entry in Issuer’s Certificate also charset allowed).
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "BrandDom")]
        [StringLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string BrandDomestic { get; set; }

        /// <summary>
        /// Optional. Brand of the card determined by e.g. AID or PAN
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Brand")]
        [StringLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string Brand { get; set; }

        /// <summary>
        /// Possibility to filter to obtain special service or pricing: 0-999 (global service)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "IssCntryCode")]
        [Range(0, 999)]
        public short? IssuerCountryCode { get; set; }

        /// <summary>
        /// Retrieval Reference Number
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "OrignTrxRefNum")]
        [Range(0, 99999999999)]
        public long OriginalTransactionReferenceNumber { get; set; }

        /// <summary>
        /// Cardholder authentication name if available, else default name
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TenderName")]
        [StringLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        public string TenderName { get; set; }
    }
}
