/*
 * Describes an authorisation request message as an Ep2Container. Each property binds to an XML
 * element or attribute through Ep2XmlItem, is bounded by data-annotation ranges, lengths and
 * patterns, and carries an Ep2ConditionCode of Optional, Mandatory, or Mandatory under a condition
 * type. The condition types are the nested IWhen classes at the end, and they read other fields of
 * the same request: chiefly TransactionTypeExtension, PosEntryMode, ContactlessKernelId and
 * whether track or PAN elements are null. Setting one field can therefore change which others are
 * required. Several conditions derive from WhenReferenceBased or WhenIsEmv and add clauses after
 * calling the base test. Card and PIN values sit in Ep2EncryptedDataElement wrappers that name
 * their XPath and, for several, a re-encryption key type.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Security;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using static Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.PosEntryModeExtensionMethods;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.FE
{
    /// <summary>
    /// The element name authreq is also the root that every encrypted member's XPath starts from,
    /// so renaming it means updating each //ep2:authreq/... path below.
    /// </summary>
    [Ep2XmlItem(Name = "authreq")]
    public class AuthorisationRequest : Ep2Container
    {
        /// <summary>
        /// The only member written as an XML attribute, with empty namespace and prefix. As a
        /// non-nullable short it reads 0 when never set, and 0 lies inside the range.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// The upper bound exceeds int, so the Range(double, double) overload is chosen; the same
        /// holds for the other 11- and 12-digit ranges below. Being non-nullable, an unset value is
        /// 0.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AddInfo")]
        public AdditionalInfo AdditionalInfo { get; set; }

        /// <summary>
        /// Nullable, unlike AcquirerId, so a missing amount stays null instead of becoming 0.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }

        /// <summary>
        /// Required only when TransactionTypeExtension equals the PurchaseWithCashback value.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(typeof(WhenPurchaseWithCashback), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AmtOther")]
        public long? AmountOther { get; set; }

        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AC")]
        public byte[] ApplicationCryptogram { get; set; }

        /// <summary>
        /// Accepts six digits read as a two-digit year, a month 01–12 and a day 01–31, or an empty
        /// string. The day is not checked against the month, so day 31 passes for every month.
        /// RegularExpressionAttribute also lets null through.
        /// </summary>
        [RegularExpression("^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AppEffDate")]
        public string ApplicationEffectiveDate { get; set; }

        /// <summary>
        /// Same six-digit pattern, applied through the encrypted-element regex attribute, and no
        /// Reencrypt is set. Required when PosEntryMode is not 20, Track2Data,
        /// Track2EquivalentData, Track3Data and ECommerceCardNumber are all null, and the request
        /// is not an online advice.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = "^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:AppExpDate")]
        [Ep2ConditionCode(typeof(WhenNoTrackDataNotCAPNotOnlineAdviceNotReferenceBased), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AppExpDate")]
        public Ep2EncryptedDataElement<string> ApplicationExpirationDate { get; set; }

        /// <summary>
        /// Required whenever PosEntryMode is not 20. That includes a null PosEntryMode, because the
        /// lifted comparison null == 20 is false.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(typeof(WhenNotReferenceBased), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Required when IsEmv reports the PosEntryMode value as EMV and the request is not an
        /// online advice.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(typeof(WhenIsEmvAndNotOnlineAdvice), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AppIntProf")]
        public byte[] ApplicationInterchangeProfile { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AppPANSeq")]
        public short? ApplicationPanSequenceNumber { get; set; }

        /// <summary>
        /// Shares ApplicationExpirationDate's condition, so supplying any track data or
        /// ECommerceCardNumber lifts the requirement. Its own null check in turn feeds
        /// WhenMasterCardCAP and the Track2EquivalentData condition. For a request that is not
        /// reference-based, not an advice and has no track data, ApplicationPan and
        /// ECommerceCardNumber both count as mandatory until one is set; after that the other is no
        /// longer required.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 19)]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:AppPAN", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "AppPAN")]
        [Ep2ConditionCode(typeof(WhenNoTrackDataNotCAPNotOnlineAdviceNotReferenceBased), Ep2ConditionCode.Mandatory)]
        public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ATC")]
        public byte[] ApplicationTransactionCounter { get; set; }

        /// <summary>
        /// Written as a SetASRPD wrapper element holding one ASRPDData element per list entry.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlEp2ContainerListItem(Name = "SetASRPD", ListItemXmlName = "ASRPDData")]
        public List<AsrpData> AsrpData { get; set; }

        /// <summary>
        /// Up to six letters or digits; required when TransactionTypeExtension equals
        /// PurchasePhoneAuthorised.
        /// </summary>
        [RegularExpression("^[A-Za-z0-9]*$")]
        [StringLength(6)]
        [Ep2ConditionCode(typeof(WhenPurchasePhoneAuthorised), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AuthReason")]
        public short? AuthorisationMessageReasonCode { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessCED")]
        public byte[] ContactlessCustomerExclusiveData { get; set; }

        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessFFI")]
        public byte[] ContactlessFormFactorIndicator { get; set; }

        /// <summary>
        /// Required for contactless entry modes. Its bytes also decide, through IsKernel3 and
        /// IsKernel7, whether CardholderVerificationMethodResults is required.
        /// </summary>
        [MaxLength(3)]
        [Ep2ConditionCode(typeof(WhenIsContactless), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        public byte[] ContactlessKernelId { get; set; }

        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessTrmCap")]
        public byte[] ContactlessTerminalCapabilities { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Ctless3rdPartyData")]
        public byte[] ContactlessThirdPartyData { get; set; }

        /// <summary>
        /// The only byte-array member here with no MaxLength bound.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CryptInfo")]
        public byte[] CryptogramInformationData { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CustomerData")]
        public CustomerData CustomerData { get; set; }

        /// <summary>
        /// Digits only, up to 10 plaintext characters. Like Track3Data and
        /// ApplicationExpirationDate, it has no re-encryption key type.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 10)]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:CVC2")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CVC2")]
        public Ep2EncryptedDataElement<string> CardVerificationCode2 { get; set; }

        /// <summary>
        /// Required only when ContactlessKernelId is non-empty and is neither kernel 3 nor kernel
        /// 7, PosEntryMode is not 20, and the request is not an online advice. A request without a
        /// kernel ID never requires it.
        /// </summary>
        [MaxLength(3)]
        [Ep2ConditionCode(typeof(WhenIsNotKernel3OrKernel7AndNotReferenceBasedAndNotOnlineAdvice), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CVMRes")]
        public byte[] CardholderVerificationMethodResults { get; set; }

        /// <summary>
        /// Required exactly when PosEntryMode stops being required, because WhenOnlineAdvice and
        /// WhenNotOnlineAdvice are complements for any AuthorisationRequest.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenOnlineAdvice), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "OrignDE")]
        public OriginalDataElements OriginalDataElements { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "OrignTrxSeqCnt")]
        public int? OriginalTransactionSequenceCounter { get; set; }

        /// <summary>
        /// A byte payload with no regex or length attribute, re-encrypted under the PIN key type
        /// like NewEncipheredPin.
        /// </summary>
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:EncPIN", Reencrypt = true, ReencryptionKeyType = KeyType.PinEncryptionKey)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "EncPIN")]
        public Ep2EncryptedDataElement<byte[]> EncipheredPin { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InAppFlag")]
        public short? InAppFlag { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "IAD")]
        public byte[] IssuerApplicationData { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentFlag")]
        public short? InstallmentFlag { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "WalletProvider")]
        public short? WalletProvider { get; set; }

        /// <summary>
        /// Required only when TransactionTypeExtension equals ChangePin.
        /// </summary>
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:NewEncPIN", Reencrypt = true, ReencryptionKeyType = KeyType.PinEncryptionKey)]
        [Ep2ConditionCode(typeof(WhenChangePin), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "NewEncPIN")]
        public Ep2EncryptedDataElement<byte[]> NewEncipheredPin { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "OrignSchemeTrxID")]
        public string OriginalSchemeTransactionIdentifier { get; set; }

        /// <summary>
        /// Required when PosEntryMode is 20 and TransactionTypeExtension is Purchase, Credit,
        /// DebtRecovery, Unload or Refunding.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(typeof(WhenFollowOn), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "OrignTrxRefNum")]
        public long? OriginalTransactionReferenceNumber { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "PartialApprovalFlag")]
        public short? PartialApprovalFlag { get; set; }

        /// <summary>
        /// MaxLength on a string limits characters, here to 29 letters or digits.
        /// </summary>
        [MaxLength(29)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "PayAccountRef")]
        public string PaymentAccountReference { get; set; }

        /// <summary>
        /// This and PartialPurchaseFinalFlag are required when TransactionTypeExtension equals the
        /// literal 15 tested in WhenPartialPurchase.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenPartialPurchase), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "PartialPurchaseCounter")]
        public short? PartialPurchaseCounter { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenPartialPurchase), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "PartialPurchaseFinalFlag")]
        public short? PartialPurchaseFinalFlag { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "PetrolPOSData")]
        public PetrolPosdData PetrolPosdData { get; set; }

        /// <summary>
        /// Many conditions read this value. When it is null, WhenIsEmv, WhenIsContactless,
        /// WhenMagStripe, WhenReferenceBased and
        /// WhenNotEcommerceNotOnlineAdviceNotReferenceBasedNotCoF all return false.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenNotOnlineAdvice), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "POSEntry")]
        public short? PosEntryMode { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "POSTrmLoc")]
        public short? PosTerminalLocation { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "SC")]
        public short? ServiceCode { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "RestrictionsAID")]
        public RestrictionsPerAid RestrictionsPerAid { get; set; }

        /// <summary>
        /// Four uppercase letters or digits followed by four digits, so "AB120001" matches and
        /// "ab120001" does not.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Required when PosEntryMode is set, is neither 20 nor 10, is not reported as e-commerce,
        /// and the request is not an online advice.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenNotEcommerceNotOnlineAdviceNotReferenceBasedNotCoF), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TVR")]
        public byte[] TerminalVerificationResults { get; set; }

        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TC")]
        public byte[] TokenCryptogram { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TokenReqID")]
        public long? TokenRequestorId { get; set; }

        /// <summary>
        /// Plaintext of 9–19 digits, a D separator, two digits, a month 01–12, up to 26 more digits
        /// and an optional trailing F, at most 38 characters; for example "123456789D0101" matches.
        /// Required for magnetic-stripe entry modes. Once set, it lifts the requirement on
        /// ApplicationPan, ApplicationExpirationDate, Track2EquivalentData and ECommerceCardNumber.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 38)]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track2Dat", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "Track2Dat")]
        [Ep2ConditionCode(typeof(WhenMagStripe), Ep2ConditionCode.Mandatory)]
        public Ep2EncryptedDataElement<string> Track2Data { get; set; }

        /// <summary>
        /// Required for EMV entry when the request is not an online advice, PosEntryMode is not 20,
        /// and Track2Data, Track3Data and ApplicationPan are all null. ECommerceCardNumber is not
        /// consulted.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 38)]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track2EqDat", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "Track2EqDat")]
        [Ep2ConditionCode(typeof(WhenIsEmvAndNotOnlineAdviceAndNoOtherTrackDataAndNoPanAndNotReferenceBased), Ep2ConditionCode.Mandatory)]
        public Ep2EncryptedDataElement<string> Track2EquivalentData { get; set; }

        /// <summary>
        /// Hex characters only, up to 214, with no re-encryption key type.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9A-Fa-f]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 214)]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track3Dat")]
        [Ep2XmlItem(Name = "Track3Dat")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public Ep2EncryptedDataElement<string> Track3Data { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short? TransactionCurrencyCode { get; set; }

        /// <summary>
        /// Validated against the eight-character yyyyMMdd format, unlike the six-digit card dates
        /// above.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        [RegularExpression("^[A-Za-z0-9]*$")]
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrxReasonC")]
        public string TransactionReasonCode { get; set; }

        /// <summary>
        /// Required when PosEntryMode is 20 and TransactionTypeExtension is either PartialPurchase
        /// or none of Purchase, Credit, DebtRecovery, Unload and Refunding.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(typeof(WhenNotFollowOnReferenceBasedOrPartialPurchase), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// Non-nullable, so an unset counter is 0, which is within range.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Six digits read as hours 00–23 and minutes and seconds 00–59, for example "093015", or
        /// an empty string.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        /// <summary>
        /// Non-nullable, so an unset value is 0. Nearly every condition compares this field, so its
        /// value selects which conditional members are required.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short TransactionTypeExtension { get; set; }

        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Unpred")]
        public byte[] UnpredictableNumber { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Wallet")]
        public Wallet Wallet { get; set; }

        /// <summary>
        /// The character class covers U+0000–U+007E and U+00A0–U+00FF. The | inside the brackets is
        /// a literal character that already falls within the first range. CAVV, DSXID and UCAF use
        /// the same class.
        /// </summary>
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [StringLength(28)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AEVV")]
        public string AmericanExpressVerificationValue { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AutoAddrVer")]
        public AutomatedAddressVerification AutomatedAddressVerification { get; set; }

        [RegularExpression("^[A-Za-z]*$")]
        [StringLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CardAuthAttempt")]
        public string CardholderAuthenticationAttempt { get; set; }

        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [StringLength(28)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CAVV")]
        public string CardholderAuthenticationVerificationValue { get; set; }

        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [StringLength(36)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "DSXID")]
        public string DSTransactionId { get; set; }

        /// <summary>
        /// Required under WhenMasterCardCAP: PosEntryMode is not 20, Track2Data,
        /// Track2EquivalentData, Track3Data and ApplicationPan are all null, and the request is not
        /// an online advice.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 19)]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:EComCardNumber", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "EComCardNumber")]
        [Ep2ConditionCode(typeof(WhenMasterCardCAP), Ep2ConditionCode.Mandatory)]
        public Ep2EncryptedDataElement<string> ECommerceCardNumber { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "EComChallenge")]
        public int? ECommerceChallenge { get; set; }

        [RegularExpression("^[A-Za-z0-9]*$")]
        [StringLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "EComOTP")]
        public string ECommerceOneTimePassword  { get; set; }

        [RegularExpression("^[A-Za-z0-9]*$")]
        [StringLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ECI")]
        public string ElectronicCommerceIndicator { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "SCAExemptionInd")]
        public short? ScaExemptionIndicator { get; set; }

        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [StringLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "UCAF")]
        public string UniversalCardholderAuthenticationField { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Vers3DS")]
        public short? Version3DSecure { get; set; }

        [RegularExpression("^[A-Za-z0-9]*$")]
        [StringLength(28)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "XID")]
        public string XID { get; set; }
      
        /// <summary>
        /// Convert.ToInt16 turns the enum member into its underlying numeric value so it can be
        /// compared with the short field. Several conditions share this helper.
        /// </summary>
        private static bool IsOnlineAdvice(AuthorisationRequest authReq)
        {
            return authReq.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.OnlineAdvice);
        }

        public class WhenChangePin : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                // Another container type makes this condition not apply; most condition classes
                // below open with the same as-cast and null check.
                if (authReq == null) return false;

                return authReq.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.ChangePin);
            }
        }

        /// <summary>
        /// DoesApply is virtual so that WhenIsEmvAndNotOnlineAdvice can add clauses after calling
        /// the base.
        /// </summary>
        public class WhenIsEmv : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                if (authReq == null) return false;
                // Casting a null short? to PosEntryMode would throw InvalidOperationException, so
                // a missing entry mode returns false first.
                if (!authReq.PosEntryMode.HasValue) return false;

                // An enum cast accepts any numeric value, defined member or not; the
                // classification is left entirely to IsEmv.
                return ((PosEntryMode)authReq.PosEntryMode).IsEmv();
            }
        }

        public class WhenIsContactless : Ep2ConditionCodeAttribute.IWhen
        {
            
            public virtual bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                if (authReq == null) return false;
                if (!authReq.PosEntryMode.HasValue) return false;

                return ((PosEntryMode)authReq.PosEntryMode).IsContactless();
            }
        }

        public class WhenIsEmvAndNotOnlineAdvice : WhenIsEmv
        {
            public override bool DoesApply(Ep2Container instance)
            {
                // && short-circuits, so the cast runs only after the base has found an
                // AuthorisationRequest with an entry mode.
                return base.DoesApply(instance) && !IsOnlineAdvice((AuthorisationRequest)instance);
            }
        }

        public class WhenIsEmvAndNotOnlineAdviceAndNoOtherTrackDataAndNoPanAndNotReferenceBased : WhenIsEmvAndNotOnlineAdvice
        {

            public override bool DoesApply(Ep2Container instance)
            {
                 // Creates a fresh WhenReferenceBased per call. The track and PAN fields read here
                 // are the ones whose presence makes Track2EquivalentData optional.
                 return base.DoesApply(instance) 
                       && !new WhenReferenceBased().DoesApply(instance)
                       && ((AuthorisationRequest)instance).Track2Data == null 
                       && ((AuthorisationRequest)instance).Track3Data == null 
                       && ((AuthorisationRequest)instance).ApplicationPan == null;
            }
        }

        public class WhenMagStripe : Ep2ConditionCodeAttribute.IWhen
        {
            
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                if (authReq == null) return false;
                if (!authReq.PosEntryMode.HasValue) return false;

                return ((PosEntryMode)authReq.PosEntryMode).IsMagStripe();
            }
        }

        public class WhenNotEcommerceNotOnlineAdviceNotReferenceBasedNotCoF : WhenNotReferenceBased 
        {
            public override bool DoesApply(Ep2Container instance)
            {
                // The base is true when PosEntryMode is not 20, so a null entry mode gets past
                // this line and is rejected below.
                if (!base.DoesApply(instance)) return false;
                var authReq = ((AuthorisationRequest)instance);

                // The (int) conversion follows the null test, so it cannot throw. PosEntryMode 10
                // yields false whatever IsECommerce reports.
                if (authReq.PosEntryMode != null)
                    return !(((PosEntryMode)authReq.PosEntryMode).IsECommerce() || IsOnlineAdvice(authReq) || (int)authReq.PosEntryMode == 10);

                return false;
            }
        }

        public class WhenNoTrackDataNotCAPNotOnlineAdviceNotReferenceBased : WhenNotReferenceBased
        {
            public override bool DoesApply(Ep2Container instance)
            {
                // Once the request is not reference-based, every track field and
                // ECommerceCardNumber must be absent and the request must not be an advice.
                if(base.DoesApply(instance))
                {
                    var authReq = ((AuthorisationRequest)instance);
                    return authReq.Track2Data == null 
                           && authReq.Track2EquivalentData == null 
                           && authReq.Track3Data == null
                           && authReq.ECommerceCardNumber == null 
                           && !IsOnlineAdvice(authReq);
                }

                return false;
            }
        }
        public class WhenMasterCardCAP : WhenNotReferenceBased
        {
            public override bool DoesApply(Ep2Container instance)
            {
                // Mirrors WhenNoTrackDataNotCAPNotOnlineAdviceNotReferenceBased but checks
                // ApplicationPan in place of ECommerceCardNumber. Because of that swap, each of
                // that pair is required while the other is missing.
                if (base.DoesApply(instance))
                {
                    var authReq = ((AuthorisationRequest)instance);
                    return authReq.Track2Data == null
                           && authReq.Track2EquivalentData == null
                           && authReq.Track3Data == null
                           && authReq.ApplicationPan == null
                           && !IsOnlineAdvice(authReq);
                }

                return false;
            }
        }

        public class WhenOnlineAdvice : Ep2ConditionCodeAttribute.IWhen
        {
            
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                if (authReq == null) return false;

                return IsOnlineAdvice(authReq);
            }
        }

        public class WhenNotOnlineAdvice : Ep2ConditionCodeAttribute.IWhen
        {

            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                if (authReq == null) return false;

                // For an AuthorisationRequest this is the complement of WhenOnlineAdvice; for
                // other containers both return false.
                return !IsOnlineAdvice(authReq);
            }
        }
        public class WhenNotOnlineAdviceNotReferenceBased : WhenNotReferenceBased
        {
            public override bool DoesApply(Ep2Container instance)
            {
                if (base.DoesApply(instance))
                {
                    var authReq = instance as AuthorisationRequest;
                    // The as-check is needed again because the inverted base returns true for
                    // containers of other types.
                    if (authReq == null) return false;

                    return !IsOnlineAdvice(authReq);
                }

                return false;
            }
        }
        public class WhenIsNotKernel3OrKernel7AndNotReferenceBasedAndNotOnlineAdvice : Ep2ConditionCodeAttribute.IWhen
        {

            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                // A null or empty kernel ID ends the test before IsKernel3 and IsKernel7 read the
                // bytes.
                if (authReq == null || authReq.ContactlessKernelId == null || authReq.ContactlessKernelId.Length == 0)
                    return false;
                // The lifted == gives false for a null PosEntryMode, so a null mode does not cause
                // exclusion here.
                if (authReq.ContactlessKernelId.IsKernel3() || authReq.ContactlessKernelId.IsKernel7() || authReq.PosEntryMode == 20)
                    return false;
                return !IsOnlineAdvice(authReq);
            }
        }


        public class WhenPurchasePhoneAuthorised : Ep2ConditionCodeAttribute.IWhen
        {
            
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                if (authReq == null) return false;

                return authReq.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.PurchasePhoneAuthorised);
            }
        }

        public class WhenPurchaseWithCashback : Ep2ConditionCodeAttribute.IWhen
        {
            
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                if (authReq == null) return false;

                return authReq.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.PurchaseWithCashback);
            }
        }

        public class WhenNotReferenceBased : WhenReferenceBased
        {
            public override bool DoesApply(Ep2Container instance)
            {
                // Inverts WhenReferenceBased, so a null PosEntryMode or a container of another
                // type yields true.
                return !base.DoesApply(instance);
            }
        }
        public class WhenReferenceBased : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                if (authReq == null) return false;

                // The lifted comparison gives false for null, so only an explicit 20 counts.
                return authReq.PosEntryMode == 20;
            }
        }

        public class WhenNotFollowOnReferenceBasedOrPartialPurchase : WhenReferenceBased
        {
            public override bool DoesApply(Ep2Container instance)
            {
                // Continues only when the base finds PosEntryMode equal to 20; otherwise the
                // result is false.
                if(base.DoesApply(instance))
                {
                    var authReq = instance as AuthorisationRequest;
                    if (authReq == null) return false;

                    // && binds tighter than ||, so PartialPurchase alone makes this true. Any
                    // other value must fail WhenFollowOn, which rules out Purchase, Credit,
                    // DebtRecovery, Unload and Refunding. Example: Credit gives false, and
                    // PartialPurchase gives true.
                    return !new WhenFollowOn().DoesApply(instance)
                            && authReq.TransactionTypeExtension != Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.Unload)
                            && authReq.TransactionTypeExtension != Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.Refunding)
                            && authReq.TransactionTypeExtension != Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.DebtRecovery)
                            || authReq.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.PartialPurchase);
                }

                return false;
            }
        }
        public class WhenFollowOn : WhenReferenceBased
        {
            public override bool DoesApply(Ep2Container instance)
            {
                if (base.DoesApply(instance))
                {
                    var authReq = instance as AuthorisationRequest;
                    if (authReq == null) return false;

                    // These five TransactionTypeExtension values are the ones that make a
                    // reference-based request a follow-on.
                    return  authReq.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.Purchase)
                           || authReq.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.Credit)
                           || authReq.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.DebtRecovery)
                           || authReq.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.Unload)
                           || authReq.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.Refunding);
                }

                return false;
            }
        }

        public class WhenPartialPurchase : Ep2ConditionCodeAttribute.IWhen
        {

            public virtual bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                if (authReq == null) return false;

                // Compares with the literal 15 rather than an enum member.
                return authReq.TransactionTypeExtension == 15;
            }
        }

    }
}
