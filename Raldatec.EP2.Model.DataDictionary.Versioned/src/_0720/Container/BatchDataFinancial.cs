/*
 * Models one financial record in a batch as properties whose attributes give the XML element name,
 * a DataAnnotations length or format limit, and an Ep2ConditionCode marking the element mandatory,
 * optional or mandatory only under a condition. Conditional entries name a nested IWhen class
 * whose DoesApply reads other properties of the same instance, mostly PosEntryMode (20 selects the
 * reference-based rules) and TransactionTypeExtension. So whether one element is required depends
 * on those fields being set first. The condition classes form inheritance chains in which an
 * override calls base.DoesApply before adding its own test. Three card data elements are held as
 * Ep2EncryptedDataElement<string> rather than plain strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    /// <summary>
    /// The XML name bdfin is also the parent element in the XPath of every encrypted property
    /// below, so the two must stay in step.
    /// </summary>
    [Ep2XmlItem(Name = "bdfin")]
    [Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
    public class BatchDataFinancial : Ep2Container
    {
        /// <summary>
        /// The upper bound is a double literal because 99999999999 does not fit an int; it allows
        /// at most eleven decimal digits, and the long value is converted to double for the check.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// MaxLength on a byte array checks its Length, so this is zero or one byte; MaxLength
        /// accepts null, which leaves presence to the Mandatory condition code.
        /// </summary>
        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqPubKeyInd")]
        public byte[] AcquirerPublicKeyIndex { get; set; }

        /// <summary>
        /// MinLength and MaxLength together demand exactly eight bytes when the array is set; both
        /// accept null.
        /// </summary>
        [MinLength(8)]
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqTC")]
        public byte[] AcquirerTransactionCertificate { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AddInfo")]
        public AdditionalInfo AdditionalInfo { get; set; }

        /// <summary>
        /// Amounts are nullable longs of at most twelve decimal digits; Range accepts null, so an
        /// absent optional amount is not rejected.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }

        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtOther")]
        public long? AmountOther { get; set; }

        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtRemaining")]
        public long? AmountRemaining { get; set; }

        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtTip")]
        public long? AmountTip { get; set; }

        /// <summary>
        /// Three-digit code, 0 to 999, held in a short; the exponent below is limited to two
        /// digits.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtTipCurrC")]
        public short? AmountTipCurrencyCode { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtTipCurrE")]
        public byte? AmountTipCurrencyExponent { get; set; }

        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        public long? ApplicationConfigurationVersion { get; set; }

        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AC")]
        public byte[] ApplicationCryptogram { get; set; }

        /// <summary>
        /// Six digits as two-digit year, month 01 to 12 and day 01 to 31; the whole group is
        /// optional, so an empty string matches, and RegularExpression also accepts null.
        /// </summary>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppEffDate")]
        public string ApplicationEffectiveDate { get; set; }

        /// <summary>
        /// Uses the same six-digit pattern as ApplicationEffectiveDate, attached through
        /// Ep2EncryptedDataElementRegex because the property is a wrapper; unlike the two card
        /// numbers it sets no Reencrypt. Mandatory only when PosEntryMode is not 20 and
        /// ECommerceCardNumber is null.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = @"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2EncryptedDataElement(DoNotDecrypt = true, XPath = "//ep2:bdfin/ep2:AppExpDate")]
        [Ep2ConditionCode(typeof(WhenNotCAPNotReferenceBased), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppExpDate")]
        public Ep2EncryptedDataElement<string> ApplicationExpirationDate { get; set; }
        
        /// <summary>
        /// WhenNotReferenceBased negates WhenReferenceBased, so the AID is required whenever
        /// PosEntryMode is not 20, and also for any container that is not a BatchDataFinancial.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(typeof(WhenNotReferenceBased), Ep2ConditionCode.Mandatory, Direction.Any)]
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
        /// Re-encrypted with the PAN encryption key. Paired with ECommerceCardNumber: with
        /// PosEntryMode not 20, an e-commerce entry mode and both null, each is flagged as
        /// mandatory; setting ECommerceCardNumber lifts the requirement on this element and on
        /// ApplicationExpirationDate.
        /// </summary>
        [Ep2EncryptedDataElement(DoNotDecrypt = true, XPath = "//ep2:bdfin/ep2:AppPAN", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "AppPAN")]
        [Ep2ConditionCode(typeof(WhenNotCAPNotReferenceBased), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ATC")]
        public byte[] ApplicationTransactionCounter { get; set; }

        /// <summary>
        /// Serialized as a SetASRPD element with one ASRPDData child per list item.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetASRPD", ListItemXmlName = "ASRPDData")]
        public List<AsrpData> AsrpData { get; set; }

        /// <summary>
        /// Letters and digits followed only by trailing spaces, six characters at most: "AB12  "
        /// matches, "A B" does not.
        /// </summary>
        [StringLength(6)]
        [RegularExpression(@"^[A-Za-z0-9]*[ ]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }

        /// <summary>
        /// The only element here marked TagMandatory; an empty string passes both the length and
        /// the pattern checks.
        /// </summary>
        [StringLength(2)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }

        /// <summary>
        /// Nullable but Mandatory; Range accepts null, so a missing value is not caught by the
        /// range check.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthReslt")]
        public short? AuthorisationResult { get; set; }

        /// <summary>
        /// Accepts characters in U+0000 to U+007E and U+00A0 to U+00FF; MaxLength on a string
        /// counts characters, here sixteen.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }

        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessCED")]
        public byte[] ContactlessCustomerExclusiveData { get; set; }

        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessFFI")]
        public byte[] ContactlessFormFactorIndicator { get; set; }

        /// <summary>
        /// Mandatory when the entry mode counts as contactless. The same bytes are also read by
        /// WhenIsNotKernel3OrKernel7AndNotReferenceBased, which decides whether
        /// CardholderVerificationMethodResults is required.
        /// </summary>
        [MaxLength(3)]
        [Ep2ConditionCode(typeof(WhenIsContactless), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        public byte[] ContactlessKernelId { get; set; }

        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessTrmCap")]
        public byte[] ContactlessTerminalCapabilities { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Ctless3rdPartyData")]
        public byte[] ContactlessThirdPartyData { get; set; }

        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CryptInfo")]
        public byte[] CryptogramInformationData { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CustomerData")]
        public CustomerData CustomerData { get; set; }

        /// <summary>
        /// Required only when ContactlessKernelId is non-empty and is neither kernel 3 nor kernel
        /// 7, and PosEntryMode is not 20; with no kernel id set it stays optional.
        /// </summary>
        [MaxLength(3)]
        [Ep2ConditionCode(typeof(WhenIsNotKernel3OrKernel7AndNotReferenceBased), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CVMRes")]
        public byte[] CardholderVerificationMethodResults { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DAC")]
        public byte[] DataAuthenticationCode { get; set; }

        /// <summary>
        /// Up to 36 characters from the same character ranges as Brand.
        /// </summary>
        [StringLength(36)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DSXID")]
        public string DSTransactionId { get; set; }

        /// <summary>
        /// Mandatory only for an e-commerce entry mode with ApplicationPan null, the counterpart of
        /// the rule on ApplicationPan.
        /// </summary>
        [Ep2EncryptedDataElement(DoNotDecrypt = true, XPath = "//ep2:bdfin/ep2:EComCardNumber", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "EComCardNumber")]
        [Ep2ConditionCode(typeof(WhenECommerceAndPanIsNotPresent), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<string> ECommerceCardNumber { get; set; }

        [StringLength(2)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ECI")]
        public string ElectronicCommerceIndicator { get; set; }

        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ICCDynNum")]
        public byte[] ICCDynamicNumber { get; set; }

        /// <summary>
        /// A 0 or 1 flag held in a nullable short; PartialPurchaseFinalFlag and PosTerminalLocation
        /// use the same range.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "InAppFlag")]
        public short? InAppFlag { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Installment")]
        public Installment Installment { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "IAD")]
        public byte[] IssuerApplicationData { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "IssCntryCode")]
        public short? IssuerCountryCode { get; set; }

        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "IssScrptRes")]
        public byte[] IssuerScriptResults { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "WalletProvider")]
        public short? WalletProvider { get; set; }

        /// <summary>
        /// Two-digit message type; Mandatory even though the type is nullable.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MsgType")]
        public short? MessageType { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "OrignResEMVD")]
        public OriginalReservationEmvData OriginalReservationEmvData { get; set; }

        /// <summary>
        /// Required when TransactionTypeExtension is 51, 52, 63, 1 or 14.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenReservationAdaption), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "OrignResData")]
        public OriginalReservationData OriginalReservationData { get; set; }

        [MaxLength(32)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "OrignSchemeTrxID")]
        public string OriginalSchemeTransactionIdentifier { get; set; }

        /// <summary>
        /// Required only for PosEntryMode 20 together with TransactionTypeExtension 0, 4 or 10.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenFollowOn), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "OrignTrxData")]
        public OriginalTransactionData OriginalTransactionData { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "OrignTrxSeqCnt")]
        public int? OriginalTransactionSequenceCounter { get; set; }

        /// <summary>
        /// Both partial purchase fields become mandatory only when TransactionTypeExtension is 15.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenPartialPurchase), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PartialPurchaseCounter")]
        public short? PartialPurchaseCounter { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenPartialPurchase), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PartialPurchaseFinalFlag")]
        public short? PartialPurchaseFinalFlag { get; set; }

        /// <summary>
        /// MaxLength applies to the character count of the string: up to 29 letters or digits.
        /// </summary>
        [MaxLength(29)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PayAccountRef")]
        public string PaymentAccountReference { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PetrolPOSData")]
        public PetrolPosdData PetrolPosdData { get; set; }

        /// <summary>
        /// Non-nullable short, so an unset record reads 0, which passes Range and is not 20. The
        /// condition classes cast it to the PosEntryMode enum, and the value 20 switches on the
        /// reference-based rules.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "POSEntry")]
        public short PosEntryMode { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "POSTrmLoc")]
        public short? PosTerminalLocation { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PrRecords")]
        public ProductRecords ProductRecords { get; set; }

        /// <summary>
        /// Three-digit code held in a nullable int.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SC")]
        public int? ServiceCode { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "RestrictionsAID")]
        public RestrictionsPerAid RestrictionsPerAid { get; set; }

        [MaxLength(32)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SchemeTrxID")]
        public string SchemeTransactionIdentifier { get; set; }

        /// <summary>
        /// Mandatory byte array of at most 256 bytes.
        /// </summary>
        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SessKeyCryp")]
        public byte[] SessionKeyCryptogram { get; set; }

        /// <summary>
        /// Four uppercase letters or digits followed by four digits, for example "AB120001";
        /// RegularExpression accepts null and empty, so only the condition code enforces presence.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Required only when PosEntryMode is not 20, the entry mode is neither e-commerce nor
        /// credential on file, and TransactionTypeExtension is outside the reservation set 51, 52,
        /// 63, 1, 14.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenNotReservationAdaptionNotECommerceNotReferenceBased), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TVR")]
        public byte[] TerminalVerificationResults { get; set; }

        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TC")]
        public byte[] TokenCryptogram { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TokenReqID")]
        public long? TokenRequestorId { get; set; }

        /// <summary>
        /// Nullable amount that is nonetheless Mandatory; twelve digits at most.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxAmt")]
        public long? TransactionAmount { get; set; }

        /// <summary>
        /// Non-nullable, so an unset value is 0, which still passes Range(0, 999).
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short TransactionCurrencyCode { get; set; }

        /// <summary>
        /// Checked as yyyyMMdd, eight digits with a four-digit year, unlike the six-digit pattern
        /// on ApplicationEffectiveDate.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        [MaxLength(2)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxReasonC")]
        public string TransactionReasonCode { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// Non-nullable counter of at most eight digits; the original counter above shares the
        /// range but is nullable.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Hours 00 to 23, then minutes and seconds 00 to 59: "235959" matches, "240000" does not;
        /// the optional group lets an empty string through.
        /// </summary>
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        /// <summary>
        /// Drives several conditions: 51, 52, 63, 1 and 14 mean reservation adaption, 0, 4 and 10
        /// with PosEntryMode 20 mean follow-on, and 15 means partial purchase. A null value equals
        /// none of them.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short? TransactionTypeExtension { get; set; }

        /// <summary>
        /// At most four bytes.
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Unpred")]
        public byte[] UnpredictableNumber { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Vers3DS")]
        public short? Version3DSecure { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Wallet")]
        public Wallet Wallet { get; set; }

        /// <summary>
        /// Mandatory when not reference-based and no ECommerceCardNumber is present; used by
        /// ApplicationPan and ApplicationExpirationDate.
        /// </summary>
        public class WhenNotCAPNotReferenceBased : WhenNotReferenceBased
        {
            public override bool DoesApply(Ep2Container instance)
            {
                if (!base.DoesApply(instance))
                {
                    return false;
                }

                // For another container type the base call returned true, so this check is where
                // such instances end up false.
                if (!(instance is BatchDataFinancial batchDataFinancial))
                {
                    return false;
                }

                // A set ECommerceCardNumber, even one whose wrapped value is empty, stops the
                // condition from applying.
                return batchDataFinancial.ECommerceCardNumber == null;
            }
        }

        public class WhenNotECommerceNotReferenceBased : WhenNotReferenceBased
        {
            /// <summary>
            /// Excludes PosEntryMode 20, e-commerce entry modes and credential on file.
            /// </summary>
            public override bool DoesApply(Ep2Container instance)
            {
                if (!base.DoesApply(instance))
                {
                    return false;
                }

                if (!(instance is BatchDataFinancial batchDataFinancial))
                {
                    // Unlike WhenNotCAPNotReferenceBased, other container types keep the true from
                    // the base call here.
                    return true;
                }

                // The short is cast to the nullable enum so the IsECommerce extension can be
                // called on it.
                PosEntryMode? posEntryMode = (PosEntryMode?)batchDataFinancial.PosEntryMode;

                // The enum member is qualified by namespace because inside this class the simple
                // name PosEntryMode refers to the short property.
                return !posEntryMode.IsECommerce() && posEntryMode != Unversioned.DataElements.PosEntryMode.CredentialOnFile;
            }
        }

        /// <summary>
        /// Adds to its base the negation of WhenReservationAdaption's set of transaction type
        /// extensions; used for TerminalVerificationResults.
        /// </summary>
        public class WhenNotReservationAdaptionNotECommerceNotReferenceBased : WhenNotECommerceNotReferenceBased
        {
            public override bool DoesApply(Ep2Container instance)
            {
                if (!base.DoesApply(instance))
                {
                    return false;
                }

                if (!(instance is BatchDataFinancial batchDataFinancial))
                {
                    return true;
                }

                // A null TransactionTypeExtension fails every comparison, so the condition
                // applies.
                return !(batchDataFinancial.TransactionTypeExtension == 52 ||
                         batchDataFinancial.TransactionTypeExtension == 51 ||
                         batchDataFinancial.TransactionTypeExtension == 63 ||
                         batchDataFinancial.TransactionTypeExtension == 1 ||
                         batchDataFinancial.TransactionTypeExtension == 14);
            }
        }

        public class WhenIsContactless : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                if (!(instance is BatchDataFinancial batchDataFinancial))
                {
                    // Other container types are treated as contactless, so the condition applies
                    // to them.
                    return true;
                }

                return ((PosEntryMode?) batchDataFinancial.PosEntryMode).IsContactless();
            }
        }

        public class WhenIsNotKernel3OrKernel7AndNotReferenceBased : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Not derived from WhenNotReferenceBased; it tests PosEntryMode 20 itself.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                // The && order matters: the null and length checks run before Length, IsKernel3
                // and IsKernel7 touch the array; a container of another type gives false.
                return instance is BatchDataFinancial batchDataFinancial &&
                       batchDataFinancial.ContactlessKernelId != null &&
                       batchDataFinancial.ContactlessKernelId.Length > 0 &&
                       !batchDataFinancial.ContactlessKernelId.IsKernel3() &&
                       !batchDataFinancial.ContactlessKernelId.IsKernel7() &&
                       batchDataFinancial.PosEntryMode != 20;
            }
        }

        /// <summary>
        /// Adds to WhenReferenceBased a check that the transaction type extension is 0, 4 or 10.
        /// </summary>
        public class WhenFollowOn : WhenReferenceBased
        {
            public override bool DoesApply(Ep2Container instance)
            {
                if (!base.DoesApply(instance))
                {
                    return false;
                }

                if (!(instance is BatchDataFinancial batchDataFinancial))
                {
                    return false;
                }

                // Example: PosEntryMode 20 with TransactionTypeExtension 4 gives true; with 15 it
                // gives false.
                return batchDataFinancial.TransactionTypeExtension == 0 ||
                       batchDataFinancial.TransactionTypeExtension == 4 ||
                       batchDataFinancial.TransactionTypeExtension == 10;
            }
        }

        /// <summary>
        /// Root of the reference-based chain; WhenNotReferenceBased and WhenFollowOn override this
        /// virtual test.
        /// </summary>
        public class WhenReferenceBased : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                // True only for a BatchDataFinancial whose PosEntryMode is 20; any other instance
                // gives false.
                return instance is BatchDataFinancial batchDataFinancial && batchDataFinancial.PosEntryMode == 20;
            }
        }

        /// <summary>
        /// Shares its five transaction type extension values with
        /// WhenNotReservationAdaptionNotECommerceNotReferenceBased, which negates them; a change
        /// here needs the same change there.
        /// </summary>
        public class WhenReservationAdaption : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                if (!(instance is BatchDataFinancial batchDataFinancial))
                {
                    return false;
                }

                return batchDataFinancial.TransactionTypeExtension == 52 ||
                       batchDataFinancial.TransactionTypeExtension == 51 ||
                       batchDataFinancial.TransactionTypeExtension == 63 ||
                       batchDataFinancial.TransactionTypeExtension == 1 ||
                       batchDataFinancial.TransactionTypeExtension == 14;
            }
        }

        public class WhenNotReferenceBased : WhenReferenceBased
        {
            public override bool DoesApply(Ep2Container instance)
            {
                // A plain negation, so any container that is not a BatchDataFinancial counts as
                // not reference-based.
                return !base.DoesApply(instance);
            }
        }

        public class WhenPartialPurchase : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                if (!(instance is BatchDataFinancial batchDataFinancial))
                {
                    return false;
                }

                // Lifted comparison: a null TransactionTypeExtension gives false.
                return batchDataFinancial.TransactionTypeExtension == 15;
            }
        }

        public class WhenECommerce : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                if (!(instance is BatchDataFinancial batchDataFinancial))
                {
                    // Other container types count as e-commerce here; the subclass below turns
                    // that case back to false.
                    return true;
                }

                return ((PosEntryMode?) batchDataFinancial.PosEntryMode).IsECommerce();
            }
        }

        public class WhenECommerceAndPanIsNotPresent : WhenECommerce
        {
            public override bool DoesApply(Ep2Container instance)
            {
                // Runs the e-commerce entry mode test before looking at the PAN.
                if (!base.DoesApply(instance))
                {
                    return false;
                }

                if (!(instance is BatchDataFinancial batchDataFinancial))
                {
                    return false;
                }

                // Only a null ApplicationPan counts as absent; a set wrapper, whatever it holds,
                // lifts the requirement on ECommerceCardNumber.
                return batchDataFinancial.ApplicationPan == null;
            }
        }
    }
}
