/*
 * Describes one batch offline advice record as a plain property bag with no logic of its own. Each
 * property carries three kinds of attributes: an Ep2XmlItem name for its XML element, an
 * Ep2ConditionCode marking it mandatory or optional, and DataAnnotations limits on value range,
 * length or pattern. Serializers and validators read these attributes to decide how the record is
 * written and checked. Nested containers are marked with ValidateEp2Container. The card number is
 * held only as an encrypted element.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
/// <summary>
/// The element name "bdoffad" must stay in step with the XPath on ApplicationPan, which selects
/// that element by this name.
/// </summary>
[Ep2XmlItem(Name = "bdoffad")]
[Ep2StreamItem(SerializeAsSeperateItem = true, TreatAsDom = true)]
    public class BatchDataOfflineAdvice : Ep2Container
    {
        /// <summary>
        /// As a non-nullable long this defaults to 0, which satisfies the range, so these
        /// attributes cannot tell an unset value from zero. A bound beyond int range makes the
        /// compiler choose RangeAttribute's double constructor.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999)]
        public long AcquirerId { get; set; }

        /// <summary>
        /// MaxLength(1) allows an empty or one-byte array, and MaxLength passes null, so whether
        /// the value is present rests on the condition code.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqPubKeyInd")]
        [MaxLength(1)]
        public byte[] AcquirerPublicKeyIndex { get; set; }

        /// <summary>
        /// With MinLength and MaxLength both 8, a set value must be exactly 8 bytes. Null passes
        /// both attributes, which matches its Optional code.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AcqTC")]
        [MinLength(8)]
        [MaxLength(8)]
        public byte[] AcquirerTransactionCertificate { get; set; }

        /// <summary>
        /// ValidateEp2Container marks this nested container so its own members are validated along
        /// with this record.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AddInfo")]
        [ValidateEp2Container]
        public AdditionalInfo AdditionalInfo { get; set; }

        /// <summary>
        /// Range treats null as valid, so an omitted optional amount passes. A set amount may have
        /// up to 16 digits.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtAuth")]
        [Range(0, 9999999999999999)]
        public long? AmountAuthorised { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtOther")]
        [Range(0, 9999999999999999)]
        public long? AmountOther { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtRemaining")]
        [Range(0, 9999999999999999)]
        public long? AmountRemaining { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        [Range(0, 999999999999)]
        public long? ApplicationConfigurationVersion { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AC")]
        [MaxLength(8)]
        public byte[] ApplicationCryptogram { get; set; }

        /// <summary>
        /// The pattern takes a two-digit year, a month 01–12 and a day 01–31, with the whole group
        /// optional, so an empty string also matches.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AppEffDate")]
        [RegularExpression("^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        public string ApplicationEffectiveDate { get; set; }

        /// <summary>
        /// The same pattern as the effective date accepts an empty string, so the Mandatory rule
        /// has to come from the condition code rather than the regex.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AppExpDate")]
        [RegularExpression("^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        public string ApplicationExpirationDate { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AID")]
        [MaxLength(16)]
        public byte[] Aid { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AppIntProf")]
        [MaxLength(2)]
        public byte[] ApplicationInterchangeProfile { get; set; }

        /// <summary>
        /// Nullable, with a range limiting a set value to two digits, 0–99.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AppPANSeq")]
        [Range(0, 99)]
        public short? ApplicationPanSequenceNumber { get; set; }

        /// <summary>
        /// The card number is flagged for re-encryption under the PAN encryption key while
        /// DoNotDecrypt stays set, so this record carries it only as ciphertext. The XPath names
        /// this container's bdoffad element.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AppPAN")]
        [Ep2EncryptedDataElement(Reencrypt = true,
            ReencryptionKeyType = KeyType.PanEncryptionKey,
            XPath = "//ep2:bdoffad/ep2:AppPAN",
            DoNotDecrypt = true)]
        public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ATC")]
        [MaxLength(2)]
        public byte[] ApplicationTransactionCounter { get; set; }

        /// <summary>
        /// StringLength(6) caps the length at six. The pattern allows letters or digits followed
        /// only by trailing spaces, so "A1B2  " passes while "A 1" fails because a digit follows a
        /// space.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AuthC")]
        [StringLength(6)]
        [RegularExpression("^[A-Za-z0-9]*[ ]*$")]
        public string AuthorisationCode { get; set; }

        /// <summary>
        /// TagMandatory is a distinct condition code from Mandatory. The value is at most two
        /// characters, letters or digits only.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [Ep2XmlItem(Name = "AuthRespC")]
        [StringLength(2)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        public string AuthorisationResponseCode { get; set; }

        /// <summary>
        /// Marked Mandatory yet nullable, and Range accepts null, so a missing result is caught
        /// only by the condition code handling.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AuthReslt")]
        [Range(0, 999)]
        public short? AuthorisationResult { get; set; }

        /// <summary>
        /// The character class accepts code points 0000–007E and 00A0–00FF, rejecting 007F–009F and
        /// anything above 00FF. MaxLength caps the string at 16 characters.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "BrandDom")]
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string BrandDomestic { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Brand")]
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Brand { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessCED")]
        [MaxLength(32)]
        public byte[] ContactlessCustomerExclusiveData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessFFI")]
        [MaxLength(4)]
        public byte[] ContactlessFormFactorIndicator { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessTrmCap")]
        [MaxLength(3)]
        public byte[] ContactlessTerminalCapabilities { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Ctless3rdPartyData")]
        [MaxLength(32)]
        public byte[] ContactlessThirdPartyData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CryptInfo")]
        [MaxLength(1)]
        public byte[] CryptogramInformationData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CVMRes")]
        [MaxLength(3)]
        public byte[] CardholderVerificationMethodResults { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "DAC")]
        [MaxLength(2)]
        public byte[] DataAuthenticationCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ICCDynNum")]
        [MaxLength(8)]
        public byte[] ICCDynamicNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "IAD")]
        [MaxLength(32)]
        public byte[] IssuerApplicationData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "IssScrptRes")]
        [MaxLength(256)]
        public byte[] IssuerScriptResults { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "MsgType")]
        [Range(0, 99)]
        public short? MessageType { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "OrignResEMVD")]
        [ValidateEp2Container]
        public OriginalReservationEmvData OriginalReservationEmvData { get; set; }

        /// <summary>
        /// Unlike the other properties, this one carries no Ep2XmlItem name.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public ProductRecords ProductRecords { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "RestrictionsAID")]
        [ValidateEp2Container]
        public RestrictionsPerAid RestrictionsPerAid { get; set; }

        /// <summary>
        /// Nullable int restricted to three digits, 0–999.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "SC")]
        [Range(0, 999)]
        public int? ServiceCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "SessKeyCryp")]
        [MaxLength(248)]
        public byte[] SessionKeyCryptogram { get; set; }

        /// <summary>
        /// Exactly eight characters: four uppercase letters or digits, then four digits. "AB1C0042"
        /// passes and "ab1c0042" fails. RegularExpressionAttribute lets an empty string pass.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TVR")]
        [MaxLength(5)]
        public byte[] TerminalVerificationResults { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxAmt")]
        [Range(0, 9999999999999999)]
        public long? TransactionAmount { get; set; }

        /// <summary>
        /// Non-nullable, so an unset code is 0, which the range accepts.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        [Range(0, 999)]
        public short TransactionCurrencyCode { get; set; }

        /// <summary>
        /// The value is a string checked against the yyyyMMdd format: four-digit year, two-digit
        /// month, two-digit day.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string TransactionDate { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        [Range(0, 99999999999)]
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// Non-nullable int limited to eight digits, 0–99999999. The default 0 passes.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        [Range(0, 99999999)]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Accepts a 24-hour HHmmss time or an empty string. "235959" passes and "240000" fails on
        /// the hour.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxTime")]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        public string TransactionTime { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        [Range(0, 99)]
        public short? TransactionTypeExtension { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Unpred")]
        [MaxLength(4)]
        public byte[] UnpredictableNumber { get; set; }

        /// <summary>
        /// Nested container, validated through its own members like the other ValidateEp2Container
        /// properties.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Wallet")]
        [ValidateEp2Container]
        public Wallet Wallet { get; set; }
    }
}
