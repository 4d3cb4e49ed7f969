/*
 * Describes one financial batch record (XML element bdfin) as a container whose properties each
 * map to an XML item and carry validation rules: numeric ranges, byte or string lengths, regular
 * expressions and a condition code marking the item mandatory or optional. Some mandatory rules
 * are conditional: a nested IWhen class is passed to the attribute, and its DoesApply method reads
 * other properties of the same record (TransactionTypeExtension, PosEntryMode and the two
 * card-number fields) to decide whether the rule applies. These condition classes build on each
 * other by inheritance, so a derived check first calls its base and only then adds its own test.
 * Card numbers and the expiry date are held as encrypted data elements located by XPath
 * expressions rooted at the bdfin element.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    /// <summary>
    /// The XML name bdfin is also the root of the XPath expressions on the encrypted fields below;
    /// the stream flags mark the record to be treated as a DOM and serialized as a separate item.
    /// </summary>
    [Ep2XmlItem(Name = "bdfin")]
    [Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
    public class BatchDataFinancial : Ep2Container
    {
        /// <summary>
        /// A non-nullable long, so an unset value reads as 0 rather than null, and 0 lies inside
        /// the range; the upper bound allows at most 11 decimal digits.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AcqPubKeyInd")]
        public byte[] AcquirerPublicKeyIndex { get; set; }

        /// <summary>
        /// MinLength and MaxLength together require exactly 8 bytes.
        /// </summary>
        [MinLength(8)]
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqTC")]
        public byte[] AcquirerTransactionCertificate { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AddInfo")]
        public AdditionalInfo AdditionalInfo { get; set; }

        /// <summary>
        /// The amounts share a bound of 12 decimal digits, so 999999999999 is the largest accepted
        /// value; being nullable, an absent amount stays null instead of becoming 0.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }

        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtOther")]
        public long? AmountOther { get; set; }

        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtRemaining")]
        public long? AmountRemaining { get; set; }

        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtTip")]
        public long? AmountTip { get; set; }

        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        public long? ApplicationConfigurationVersion { get; set; }

        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AC")]
        public byte[] ApplicationCryptogram { get; set; }

        /// <summary>
        /// YYMMDD with month 01–12 and day 01–31; the whole group is optional, so an empty string
        /// also matches. The day is not checked against the month, so "250231" passes while
        /// "251301" fails on month 13.
        /// </summary>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AppEffDate")]
        public string ApplicationEffectiveDate { get; set; }

        /// <summary>
        /// Kept encrypted (DoNotDecrypt) and located by the XPath inside bdfin; the regex attribute
        /// applies the same YYMMDD pattern as the effective date to this element. Mandatory only
        /// when WhenNotCAPNotReservationAdaption applies: no e-commerce card number and a
        /// transaction type extension outside the reservation adaption codes.
        /// </summary>
        [Ep2EncryptedDataElement(DoNotDecrypt = true, XPath = "//ep2:bdfin/ep2:AppExpDate")]
        [Ep2EncryptedDataElementRegex(Regex = @"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(typeof(WhenNotCAPNotReservationAdaption), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AppExpDate")]
        public Ep2EncryptedDataElement<string> ApplicationExpirationDate { get; set; }

        /// <summary>
        /// Mandatory unless TransactionTypeExtension is one of the codes listed in
        /// WhenReservationAdaption.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(typeof(WhenNotReservationAdaption), Ep2ConditionCode.Mandatory)]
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
        /// Kept encrypted and flagged for re-encryption under the PAN encryption key type. It
        /// follows the same rule as the expiry date, so in a record that is not a reservation
        /// adaption, leaving ECommerceCardNumber null makes this field mandatory.
        /// </summary>
        [Ep2EncryptedDataElement(DoNotDecrypt = true,
            XPath = "//ep2:bdfin/ep2:AppPAN",
            Reencrypt = true,
            ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "AppPAN")]
        [Ep2ConditionCode(typeof(WhenNotCAPNotReservationAdaption), Ep2ConditionCode.Mandatory)]
        public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ATC")]
        public byte[] ApplicationTransactionCounter { get; set; }

        /// <summary>
        /// Up to six characters: letters and digits followed only by trailing spaces. "A1B2  "
        /// matches, while "A 1" fails because a space may not come before a letter or digit.
        /// </summary>
        [StringLength(6)]
        [RegularExpression(@"^[A-Za-z0-9]*[ ]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }

        /// <summary>
        /// At most two letters or digits, with a TagMandatory condition rather than Mandatory.
        /// </summary>
        [StringLength(2)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }

        /// <summary>
        /// Nullable yet Mandatory; the range allows up to three digits.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AuthReslt")]
        public short? AuthorisationResult { get; set; }

        /// <summary>
        /// The character class admits U+0000–U+007E and U+00A0–U+00FF, so U+007F–U+009F are
        /// rejected; at most 16 characters.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007e|\u00a0-\u00ff]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }

        /// <summary>
        /// Same character set and length limit as BrandDomestic.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007e|\u00a0-\u00ff]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessCED")]
        public byte[] ContactlessCustomerExclusiveData { get; set; }

        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessFFI")]
        public byte[] ContactlessFormFactorIndicator { get; set; }

        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessTrmCap")]
        public byte[] ContactlessTerminalCapabilities { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Ctless3rdPartyData")]
        public byte[] ContactlessThirdPartyData { get; set; }

        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CryptInfo")]
        public byte[] CryptogramInformationData { get; set; }

        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CVMRes")]
        public byte[] CardholderVerificationMethodResults { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "DAC")]
        public byte[] DataAuthenticationCode { get; set; }

        /// <summary>
        /// Same character set as the brand fields, up to 36 characters.
        /// </summary>
        [StringLength(36)]
        [RegularExpression(@"^[\u0000-\u007e|\u00a0-\u00ff]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "DSXID")]
        public string DSTransactionId { get; set; }

        /// <summary>
        /// Mandatory only for e-commerce records without an ApplicationPan. Combined with the
        /// ApplicationPan rule, a record that is not a reservation adaption needs at least one of
        /// the two card numbers under these conditions.
        /// </summary>
        [Ep2EncryptedDataElement(DoNotDecrypt = true,
            XPath = "//ep2:bdfin/ep2:EComCardNumber",
            Reencrypt = true,
            ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "EComCardNumber")]
        [Ep2ConditionCode(typeof(WhenECommerceAndPanIsNotPresent), Ep2ConditionCode.Mandatory)]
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

        /// <summary>
        /// Only 0 or 1 passes the range.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InAppFlag")]
        public short? InAppFlag { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "IAD")]
        public byte[] IssuerApplicationData { get; set; }

        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "IssScrptRes")]
        public byte[] IssuerScriptResults { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "WalletProvider")]
        public short? WalletProvider { get; set; }


        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "MsgType")]
        public short? MessageType { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "OrignResEMVD")]
        public OriginalReservationEmvData OriginalReservationEmvData { get; set; }

        /// <summary>
        /// Mandatory exactly when WhenReservationAdaption applies, the counterpart of the Aid and
        /// ApplicationPan rules, which drop out in that case.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenReservationAdaption), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "OrignResData")]
        public OriginalReservationData OriginalReservationData { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "OrignTrxSeqCnt")]
        public int? OriginalTransactionSequenceCounter { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "PetrolPOSData")]
        public PetrolPosdData PetrolPosdData { get; set; }

        /// <summary>
        /// The e-commerce conditions below cast this value to the PosEntryMode enum, so it decides
        /// whether TerminalVerificationResults and ECommerceCardNumber are required.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "POSEntry")]
        public short? PosEntryMode { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "POSTrmLoc")]
        public short? PosTerminalLocation { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "PrRecords")]
        public ProductRecords ProductRecords { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "SC")]
        public int? ServiceCode { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "RestrictionsAID")]
        public RestrictionsPerAid RestrictionsPerAid { get; set; }

        /// <summary>
        /// Mandatory, with up to 256 bytes.
        /// </summary>
        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "SessKeyCryp")]
        public byte[] SessionKeyCryptogram { get; set; }

        /// <summary>
        /// Exactly eight characters: four uppercase letters or digits, then four digits. "AB121234"
        /// matches; "ab121234" fails on the lowercase letters.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Mandatory unless the record is e-commerce or a reservation adaption, as decided by
        /// WhenNotECommerceNotReservationAdaption.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenNotECommerceNotReservationAdaption), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TVR")]
        public byte[] TerminalVerificationResults { get; set; }

        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxAmt")]
        public long? TransactionAmount { get; set; }

        /// <summary>
        /// Non-nullable, so an unset code reads as 0; the range allows three digits.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short TransactionCurrencyCode { get; set; }

        /// <summary>
        /// Stored as a string and checked by ValidateDateTimeOffset against the yyyyMMdd pattern: a
        /// four-digit year, then two-digit month and day.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate
        {
            get;
            set;
        }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// A non-nullable counter of up to eight digits, with the same range as
        /// OriginalTransactionSequenceCounter.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// HHMMSS on a 24-hour clock: "235959" matches, while "240000" fails on the hour. The group
        /// is optional, so an empty string also matches the pattern.
        /// </summary>
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        /// <summary>
        /// WhenReservationAdaption compares this value against its list of codes, so it also
        /// controls the Aid, ApplicationPan, TVR and OriginalReservationData rules.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short? TransactionTypeExtension { get; set; }

        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Unpred")]
        public byte[] UnpredictableNumber { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Vers3DS")]
        public short? Version3DSecure { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Wallet")]
        public Wallet Wallet { get; set; }

        /// <summary>
        /// True only for a BatchDataFinancial whose ECommerceCardNumber is null; any other
        /// container type gives false.
        /// </summary>
        public class WhenNotCAP : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                var container = instance as BatchDataFinancial;

                if (container == null)
                {
                    return false;
                }

                return container.ECommerceCardNumber == null;
            }
        }

        /// <summary>
        /// Applies only when the base reports no reservation adaption and the record has no
        /// e-commerce card number. For another container type the base returns true but the cast
        /// fails, so the result is false. A TransactionTypeExtension of 51 gives false; a value of
        /// 2 with no ECommerceCardNumber gives true.
        /// </summary>
        public class WhenNotCAPNotReservationAdaption : WhenNotReservationAdaption
        {
            public override bool DoesApply(Ep2Container instance)
            {
                if (base.DoesApply(instance))
                {
                    var batchDataFinancial = instance as BatchDataFinancial;
                    return batchDataFinancial != null && batchDataFinancial.ECommerceCardNumber == null;
                }

                return false;
            }
        }

        /// <summary>
        /// For a container that is not a BatchDataFinancial this returns true, unlike WhenNotCAP
        /// and WhenReservationAdaption.
        /// </summary>
        public class WhenECommerce : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                var container = instance as BatchDataFinancial;

                if (container == null)
                {
                    return true;
                }

                // The nullable short is converted to a nullable PosEntryMode enum, so the
                // IsECommerce extension decides, including for a null entry mode.
                return ((PosEntryMode?)container.PosEntryMode).IsECommerce();
            }
        }

        /// <summary>
        /// True when the base finds no reservation adaption and the entry mode is not e-commerce.
        /// Another container type passes the base and reaches the null branch, which returns true.
        /// </summary>
        public class WhenNotECommerceNotReservationAdaption : WhenNotReservationAdaption
        {
            public override bool DoesApply(Ep2Container instance)
            {
                if (base.DoesApply(instance))
                {
                    var batchDataFinancial = instance as BatchDataFinancial;

                    if (batchDataFinancial == null)
                    {
                        return true;
                    }

                    return !((PosEntryMode?)batchDataFinancial.PosEntryMode).IsECommerce();
                }

                return false;
            }
        }

        /// <summary>
        /// A TransactionTypeExtension of 63 gives true. A null extension gives false because null
        /// compares unequal to every code, and another container type also gives false.
        /// </summary>
        public class WhenReservationAdaption : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                var container = instance as BatchDataFinancial;

                if (container == null)
                {
                    return false;
                }

                // Widening short? to int? keeps null and lets the value be compared with the int
                // literals.
                int? value = container.TransactionTypeExtension;

                return value == 52 || value == 51 || value == 63 || value == 1 || value == 14;
            }
        }

        /// <summary>
        /// Pure negation of the base, so any container that is not a BatchDataFinancial yields
        /// true; the derived conditions then apply their own cast to decide.
        /// </summary>
        public class WhenNotReservationAdaption : WhenReservationAdaption
        {
            public override bool DoesApply(Ep2Container instance)
            {
                return !base.DoesApply(instance);
            }
        }

        /// <summary>
        /// True only for a BatchDataFinancial that the base check finds to be e-commerce and whose
        /// ApplicationPan is null. Another container type passes the base but fails the cast, so it
        /// returns false.
        /// </summary>
        public class WhenECommerceAndPanIsNotPresent : WhenECommerce
        {
            public override bool DoesApply(Ep2Container instance)
            {
                if (base.DoesApply(instance))
                {
                    var container = instance as BatchDataFinancial;
                    return container != null && container.ApplicationPan == null;
                }

                return false;
            }
        }
    }
}
