/*
 * Describes one financial transaction record of a batch as a container whose properties carry
 * validation rules, condition codes and element names. DataAnnotations attributes bound values and
 * formats. Condition codes mark each element mandatory, optional or tag-mandatory, and some become
 * mandatory only when a nested IWhen class says so for the current instance. Those classes read
 * sibling properties of the same object. As a result, the card PAN and the e-commerce card number
 * each become mandatory when the other is null, and terminal verification results are required
 * unless the POS entry mode is e-commerce.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Security;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container
{
    /// <summary>
    /// The element name bdfin also appears at the start of the XPath expressions on ApplicationPan
    /// and ECommerceCardNumber, so renaming it means updating those paths too.
    /// </summary>
    [Ep2XmlItem(Name = "bdfin")]
    [Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
    public class BatchDataFinancial : Ep2Container
    {
        /// <summary>
        /// Non-nullable, so it can never be absent and defaults to 0; the upper bound
        /// 9.9999999999e+10 equals 99,999,999,999, allowing up to eleven digits.
        /// </summary>
        [Range(0.0, 9.9999999999e+10)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AcqPubKeyInd")]
        public byte[] AcquirerPublicKeyIndex { get; set; }

        /// <summary>
        /// MinLength and MaxLength of 8 together mean that, when set, the certificate must be
        /// exactly eight bytes.
        /// </summary>
        [MinLength(8)]
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AcqTC")]
        public byte[] AcquirerTransactionCertificate { get; set; }

        [Range(0.0, 1e+16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }

        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AC")]
        public byte[] ApplicationCryptogram { get; set; }

        /// <summary>
        /// Year, month and day as two digits each (YYMMDD); for example "250131" matches, while
        /// "251301" fails because month 13 is outside 01–12. The trailing ? also lets an empty
        /// string match.
        /// </summary>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AppEffDate")]
        public string ApplicationEffectiveDate { get; set; }

        /// <summary>
        /// Same YYMMDD pattern, but mandatory only while WhenNotCAP applies, that is, while
        /// ECommerceCardNumber is null.
        /// </summary>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(ep2ConditionCode: Ep2ConditionCode.Mandatory, direction: Direction.Any, when: typeof(WhenNotCAP))]
        [Ep2XmlItem(Name = "AppExpDate")]
        public string ApplicationExpirationDate { get; set; }

        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AppIntProf")]
        public byte[] ApplicationInterchangeProfile { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AppPANSeq")]
        public short? ApplicationPanSequenceNumber { get; set; }

        /// <summary>
        /// Held as an encrypted element located by the XPath inside bdfin and flagged not to be
        /// decrypted but re-encrypted with the PAN encryption key type. It is mandatory whenever
        /// ECommerceCardNumber is null, so a record carrying neither card number fails both
        /// conditional rules.
        /// </summary>
        [Ep2EncryptedDataElement(DoNotDecrypt = true, XPath = "//ep2:bdfin/ep2:AppPAN", Reencrypt = true,
            ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "AppPAN")]
        [Ep2ConditionCode(ep2ConditionCode: Ep2ConditionCode.Mandatory, direction: Direction.Any, when: typeof(WhenNotCAP))]
        public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ATC")]
        public byte[] ApplicationTransactionCounter { get; set; }

        /// <summary>
        /// Up to six characters: letters and digits followed only by trailing spaces, so "AB12  "
        /// matches but "A B" does not.
        /// </summary>
        [StringLength(6)]
        [RegularExpression(@"^[A-Za-z0-9]*[ ]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }

        /// <summary>
        /// At most two letters or digits; the * in the pattern also lets an empty string match.
        /// </summary>
        [StringLength(2)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }

        /// <summary>
        /// Nullable, so the Mandatory condition code is what reports a missing value; the range
        /// only limits a value that is present to three digits.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthReslt")]
        public short? AuthorisationResult { get; set; }

        [Range(0, 999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AuthTimeMeas")]
        public long? AuthorisationTimeMeasurement { get; set; }

        /// <summary>
        /// The character class covers U+0000–U+007E, a literal '|' (already inside that range) and
        /// U+00A0–U+00FF, so DEL and U+0080–U+009F are rejected.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }


        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CryptInfo")]
        public byte[] CryptogramInformationData { get; set; }

        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CVMRes")]
        public byte[] CardholderVerificationMethodResults { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "DAC")]
        public byte[] DataAuthenticationCode { get; set; }

        /// <summary>
        /// Encrypted and re-encrypted like ApplicationPan, and mandatory only when
        /// WhenPanIsNotPresent finds ApplicationPan null.
        /// </summary>
        [Ep2EncryptedDataElement(DoNotDecrypt = true, XPath = "//ep2:bdfin/ep2:EComCardNumber", Reencrypt = true,
            ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "EComCardNumber")]
        [Ep2ConditionCode(ep2ConditionCode: Ep2ConditionCode.Mandatory, direction: Direction.Any, when: typeof(WhenPanIsNotPresent))]
        public Ep2EncryptedDataElement<string> ECommerceCardNumber { get; set; }

        /// <summary>
        /// At most one letter or digit.
        /// </summary>
        [StringLength(1)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ECI")]
        public string ElectronicCommerceIndicator { get; set; }

        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ICCDynNum")]
        public byte[] ICCDynamicNumber { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "IAD")]
        public byte[] IssuerApplicationData { get; set; }

        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "IssScrptRes")]
        public byte[] IssuerScriptResults { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MsgType")]
        public short? MessageType { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "POSEntry")]
        public short? PosEntryMode { get; set; }

        /// <summary>
        /// Nested container with no element name of its own, validated as a container in its own
        /// right through ValidateEp2Container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public ProductRecords ProductRecords { get; set; }

        [MaxLength(248)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SessKeyCryp")]
        public byte[] SessionKeyCryptogram { get; set; }

        /// <summary>
        /// Exactly eight characters: four uppercase letters or digits, then four digits, e.g.
        /// "AB1C0042".
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Required unless WhenNotECommerce finds that PosEntryMode denotes an e-commerce entry.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(ep2ConditionCode: Ep2ConditionCode.Mandatory, direction: Direction.Any, when: typeof(WhenNotECommerce))]
        [Ep2XmlItem(Name = "TVR")]
        public byte[] TerminalVerificationResults { get; set; }

        [Range(0.0, 1e+16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxAmt")]
        public long? TransactionAmount { get; set; }

        /// <summary>
        /// Non-nullable like AcquirerId, so it is always present and defaults to 0.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short TransactionCurrencyCode { get; set; }

        /// <summary>
        /// Checked against the format yyyyMMdd: four-digit year, then two-digit month and day.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        [Range(0.0, 9.9999999999e+10)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Hours, minutes and seconds as HHmmss with hours 00–23; "235959" matches and "240000"
        /// does not. The pattern alone also accepts an empty string.
        /// </summary>
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short? TransactionTypeExtension { get; set; }

        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Unpred")]
        public byte[] UnpredictableNumber { get; set; }

        /// <summary>
        /// Applies when no e-commerce card number is set; for any other container type it returns
        /// false, so the conditional rule does not take effect there.
        /// </summary>
        public class WhenNotCAP : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                if (instance is BatchDataFinancial)
                    return ((BatchDataFinancial)instance).ECommerceCardNumber == null;

                return false;
            }
        }

        public class WhenNotECommerce : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Casts the numeric PosEntryMode to the unversioned PosEntryMode enum and negates
            /// IsECommerce on it.
            /// </summary>
            public virtual bool DoesApply(Ep2Container instance)
            {
                if (instance is BatchDataFinancial)
                    return !((Unversioned.DataElements.PosEntryMode?)((BatchDataFinancial)instance).PosEntryMode).IsECommerce();

                // Unlike the other two conditions, which return false here, an instance of another
                // container type makes this one apply.
                return true;
            }
        }

        /// <summary>
        /// Applies when ApplicationPan is null; for any other container type it returns false.
        /// </summary>
        public class WhenPanIsNotPresent : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                if (instance is BatchDataFinancial)
                    return ((BatchDataFinancial)instance).ApplicationPan == null;

                return false;
            }
        }
    }
}
