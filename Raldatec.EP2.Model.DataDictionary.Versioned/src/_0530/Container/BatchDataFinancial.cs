/*
 * Defines the financial record of a batch as a container whose properties carry attributes. These
 * attributes set each element's XML name, its allowed range, length or pattern, and a condition
 * code. Three nested IWhen classes look at the container's other properties and decide when a
 * conditional Mandatory code applies. ApplicationPan and ECommerceCardNumber each name the other's
 * absence as their condition. If both are null, both conditions hold; once one is set, the other's
 * condition no longer holds.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
    using System.ComponentModel.DataAnnotations;
    using Common;
    using Common.Attributes;
    using Common.Enums;
    using Versioned.Validation;


    /// <summary>
    /// The container maps to the XML element bdfin and is streamed as a separate item handled as a
    /// DOM.
    /// </summary>
    [Ep2XmlItem(Name = "bdfin")]
    [Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
    public class BatchDataFinancial : Ep2Container
    {
        /// <summary>
        /// The range allows up to eleven decimal digits, which needs a long rather than an int.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// MaxLength alone lets the array be empty or hold one byte.
        /// </summary>
        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AcqPubKeyInd")]
        public byte[] AcquirerPublicKeyIndex { get; set; }

        /// <summary>
        /// Equal minimum and maximum lengths mean the certificate must be exactly 8 bytes whenever
        /// it is set.
        /// </summary>
        [MinLength(8)]
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AcqTC")]
        public byte[] AcquirerTransactionCertificate { get; set; }

        /// <summary>
        /// The upper bound of sixteen nines allows sixteen-digit amounts. The nullable type keeps
        /// "not sent" apart from an amount of zero.
        /// </summary>
        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }

        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtOther")]
        public long? AmountOther { get; set; }

        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        public long? ApplicationConfigurationVersion { get; set; }

        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AC")]
        public byte[] ApplicationCryptogram { get; set; }

        /// <summary>
        /// The pattern is YYMMDD with a two-digit year. Month is 01–12 and day is 01–31, but the
        /// day is not checked against the month, so "240231" matches. The outer group is optional,
        /// so an empty string also matches.
        /// </summary>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AppEffDate")]
        public string ApplicationEffectiveDate { get; set; }

        /// <summary>
        /// The pattern matches ApplicationEffectiveDate. The Mandatory code is tied to WhenNotCAP,
        /// which holds only when ECommerceCardNumber is null.
        /// </summary>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(typeof(WhenNotCAP), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AppExpDate")]
        public string ApplicationExpirationDate { get; set; }

        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AppIntProf")]
        public byte[] ApplicationInterchangeProfile { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AppPANSeq")]
        public short? ApplicationPanSequenceNumber { get; set; }

        /// <summary>
        /// The PAN stays encrypted here (DoNotDecrypt). The XPath locates it inside bdfin for
        /// re-encryption under the PAN encryption key.
        /// </summary>
        [Ep2EncryptedDataElement(DoNotDecrypt = true, XPath = "//ep2:bdfin/ep2:AppPAN", Reencrypt = true, ReencryptionKeyType = Model.Security.KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "AppPAN")]
        [Ep2ConditionCode(typeof(WhenNotCAP), Ep2ConditionCode.Mandatory)]
        public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ATC")]
        public byte[] ApplicationTransactionCounter { get; set; }

        /// <summary>
        /// The value is at most six characters: letters and digits, then only trailing spaces.
        /// "AB12  " matches, while "A B" fails.
        /// </summary>
        [StringLength(6)]
        [RegularExpression(@"^[A-Za-z0-9]*[ ]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }

        /// <summary>
        /// The star quantifier lets an empty string match; StringLength limits the code to two
        /// characters.
        /// </summary>
        [StringLength(2)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AuthReslt")]
        public short? AuthorisationResult { get; set; }

        /// <summary>
        /// Allowed characters are U+0000–U+007E and U+00A0–U+00FF, which leaves out U+007F–U+009F.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }

        /// <summary>
        /// The character rule is the same as BrandDomestic.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CryptInfo")]
        public byte[] CryptogramInformationData { get; set; }

        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CVMRes")]
        public byte[] CardholderVerificationMethodResults { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "DAC")]
        public byte[] DataAuthenticationCode { get; set; }

        /// <summary>
        /// The card number is kept encrypted and re-encrypted the same way as ApplicationPan. The
        /// WhenPanIsNotPresent condition ties its Mandatory code to ApplicationPan being null.
        /// </summary>
        [Ep2EncryptedDataElement(DoNotDecrypt = true, XPath = "//ep2:bdfin/ep2:EComCardNumber", Reencrypt = true, ReencryptionKeyType = Model.Security.KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "EComCardNumber")]
        [Ep2ConditionCode(typeof(WhenPanIsNotPresent), Ep2ConditionCode.Mandatory)]
        public Ep2EncryptedDataElement<string> ECommerceCardNumber { get; set; }

        [StringLength(1)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ECI")]
        public string ElectronicCommerceIndicator { get; set; }

        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ICCDynNum")]
        public byte[] ICCDynamicNumber { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "IAD")]
        public byte[] IssuerApplicationData { get; set; }

        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "IssScrptRes")]
        public byte[] IssuerScriptResults { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "MsgType")]
        public short? MessageType { get; set; }

        /// <summary>
        /// ValidateEp2Container marks the nested container for validation of its own members too.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "OrignResEMVD")]
        public OriginalReservationEmvData OriginalReservationEmvData { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "OrignTrxSeqCnt")]
        public int? OriginalTransactionSequenceCounter { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "POSEntry")]
        public short? PosEntryMode { get; set; }

        /// <summary>
        /// Unlike its siblings, this property carries no Ep2XmlItem name.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public ProductRecords ProductRecords { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "SC")]
        public int? ServiceCode { get; set; }

        [MaxLength(248)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "SessKeyCryp")]
        public byte[] SessionKeyCryptogram { get; set; }

        /// <summary>
        /// The ID is four uppercase letters or digits followed by four digits. "AB120034" matches;
        /// lowercase letters fail.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// The Mandatory code is tied to WhenNotECommerce, which looks at PosEntryMode.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenNotECommerce), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TVR")]
        public byte[] TerminalVerificationResults { get; set; }

        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxAmt")]
        public long? TransactionAmount { get; set; }

        /// <summary>
        /// As a non-nullable short, the property always holds a value, 0 when never set, and 0 lies
        /// inside the range.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short TransactionCurrencyCode { get; set; }

        /// <summary>
        /// The date is checked against yyyyMMdd with a four-digit year, unlike the YYMMDD
        /// application dates.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// HHmmss from 000000 to 235959, e.g. "235959" matches and "240000" fails. The whole group
        /// is optional, so an empty string also matches.
        /// </summary>
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short? TransactionTypeExtension { get; set; }

        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Unpred")]
        public byte[] UnpredictableNumber { get; set; }

        /// <summary>
        /// The condition holds only for a BatchDataFinancial with no e-commerce card number; any
        /// other container type yields false.
        /// </summary>
        public class WhenNotCAP : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                return instance is BatchDataFinancial &&
                       (instance as BatchDataFinancial).ECommerceCardNumber == null;
            }
        }

        /// <summary>
        /// The condition holds unless PosEntryMode marks the transaction as e-commerce.
        /// </summary>
        public class WhenNotECommerce : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                // A non-BatchDataFinancial instance yields true here, the opposite default of the
                // other two conditions. Otherwise the short? is cast to the nullable PosEntryMode
                // enum, null staying null, and IsECommerce's result is negated.
                return !(instance is BatchDataFinancial batchDataFinancial) || !Unversioned.DataElements.PosEntryModeExtensionMethods.IsECommerce((Unversioned.DataElements.PosEntryMode?) batchDataFinancial.PosEntryMode);
            }
        }

        /// <summary>
        /// This mirrors WhenNotCAP, but tests ApplicationPan instead of ECommerceCardNumber.
        /// </summary>
        public class WhenPanIsNotPresent : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                return instance is BatchDataFinancial &&
                       (instance as BatchDataFinancial).ApplicationPan == null;
            }
        }
    }
}
