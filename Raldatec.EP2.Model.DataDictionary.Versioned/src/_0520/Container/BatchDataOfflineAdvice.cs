/*
 * Holds one offline advice record as a container of settable properties with no behaviour of its
 * own; every rule lives in attributes. Each value property carries an Ep2XmlItem element name,
 * DataAnnotations limits on length, range or pattern, and an Ep2ConditionCode marking it
 * Mandatory, Optional or TagMandatory. The class-level element name "bdoffad" also appears in the
 * XPath on the PAN property, so the two must be renamed together. The DataAnnotations checks pass
 * null values, so they do not by themselves enforce the Mandatory codes.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    [Ep2XmlItem(Name = "bdoffad")]
    [Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem=true)]
    public class BatchDataOfflineAdvice:Ep2Container
    {
        /// <summary>
        /// Eleven decimal digits at most. Being a non-nullable long, an unset value reads as 0,
        /// which is inside the range and so passes.
        /// </summary>
        [Range(0L, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqPubKeyInd")]
        public byte[] AcquirerPublicKeyIndex { get; set; }

        /// <summary>
        /// MinLength and MaxLength together require exactly 8 bytes, so a 7- or 9-byte array fails
        /// validation.
        /// </summary>
        [MinLength(8)]
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqTC")]
        public byte[] AcquirerTransactionCertificate { get; set; }

        /// <summary>
        /// Up to sixteen decimal digits. The nullable type lets this optional amount be absent, and
        /// Range treats null as valid.
        /// </summary>
        [Range(0L, 9999999999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }

        [Range(0L, 999999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        public long? ApplicationConfigurationVersion { get; set; }

        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AC")]
        public byte[] ApplicationCryptogram { get; set; }

        /// <summary>
        /// Matches a six-digit year, month and day, each range checked on its own part: "250131"
        /// passes as 25, 01, 31, while "251301" fails on month 13. The trailing "?" also lets an
        /// empty string match.
        /// </summary>
        [RegularExpression("^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppEffDate")]
        public string ApplicationEffectiveDate { get; set; }

        /// <summary>
        /// Uses the same pattern as the effective date. Because the group is optional and the
        /// attribute passes null, the pattern alone does not force a value, even though this field
        /// is Mandatory.
        /// </summary>
        [RegularExpression("^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppExpDate")]
        public string ApplicationExpirationDate { get; set; }

        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppIntProf")]
        public byte[] ApplicationInterchangeProfile { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppPANSeq")]
        public short? ApplicationPanSequenceNumber { get; set; }

        /// <summary>
        /// The XPath must match the class element name and this property's element name. The flags
        /// set here are DoNotDecrypt and Reencrypt, with the PAN encryption key type as the key for
        /// re-encryption.
        /// </summary>
        [Ep2EncryptedDataElement(XPath = "//ep2:bdoffad/ep2:AppPAN", DoNotDecrypt = true, Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "AppPAN")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ATC")]
        public byte[] ApplicationTransactionCounter { get; set; }

        /// <summary>
        /// Letters and digits followed only by trailing spaces, six characters at most. For
        /// example, "12AB  " passes, while "1 2" fails because a space sits between alphanumerics.
        /// </summary>
        [StringLength(6)]
        [RegularExpression("^[A-Za-z0-9]*[ ]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }

        /// <summary>
        /// TagMandatory is used here instead of the Mandatory code that most other fields carry.
        /// The value is up to two alphanumeric characters.
        /// </summary>
        [StringLength(2)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }

        /// <summary>
        /// Nullable, so the Range check passes when it is unset, despite the Mandatory code.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthReslt")]
        public short? AuthorisationResult { get; set; }

        /// <summary>
        /// Allows characters 0x00 to 0x7E and 0xA0 to 0xFF, so 0x7F to 0x9F and anything above 0xFF
        /// are rejected. MaxLength counts characters here.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }

        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CryptInfo")]
        public byte[] CryptogramInformationData { get; set; }

        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CVMRes")]
        public byte[] CardholderVerificationMethodResults { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DAC")]
        public byte[] DataAuthenticationCode { get; set; }

        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ICCDynNum")]
        public byte[] ICCDynamicNumber { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "IAD")]
        public byte[] IssuerApplicationData { get; set; }

        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "IssScrptRes")]
        public byte[] IssuerScriptResults { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MsgType")]
        public short? MessageType { get; set; }

        /// <summary>
        /// No element name is given, unlike every other property. ValidateEp2Container is applied
        /// to this nested container instead.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public ProductRecords ProductRecords { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SC")]
        public int? ServiceCode { get; set; }

        /// <summary>
        /// The largest byte field in the record, capped at 248 bytes.
        /// </summary>
        [MaxLength(248)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SessKeyCryp")]
        public byte[] SessionKeyCryptogram { get; set; }

        /// <summary>
        /// Four uppercase letters or digits followed by four digits: "AB120001" passes, while
        /// "ab120001" and "AB12000" fail.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TVR")]
        public byte[] TerminalVerificationResults { get; set; }

        /// <summary>
        /// Same sixteen-digit limit as the authorised amount, but marked Mandatory.
        /// </summary>
        [Range(0L, 9999999999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxAmt")]
        public long? TransactionAmount { get; set; }

        /// <summary>
        /// Three digits at most. As a non-nullable short it defaults to 0, which passes the range.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short TransactionCurrencyCode { get; set; }

        /// <summary>
        /// Expects an eight-digit year-first date such as "20250131".
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        [Range(0L, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// Up to eight digits. A non-nullable int, so an unset counter reads 0 and is accepted.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Hours 00 to 23, minutes and seconds 00 to 59: "235959" passes and "240000" fails. Like
        /// the dates, an empty string matches.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short? TransactionTypeExtension { get; set; }

        /// <summary>
        /// Four bytes at most. A shorter array also passes, because only a maximum is given.
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Unpred")]
        public byte[] UnpredictableNumber { get; set; }
    }
}
