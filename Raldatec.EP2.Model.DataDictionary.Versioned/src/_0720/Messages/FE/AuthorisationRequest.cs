/*
 * Describes the authorisation request message that maps to the XML element "authreq". Each public
 * property is one data element, and its attributes give the XML name, a condition code and, for
 * most elements, a range, length or pattern check. A condition code is either a fixed Optional or
 * Mandatory setting or the type of one of the nested IWhen classes. Each IWhen class answers,
 * through DoesApply, whether its condition holds for a given container by reading other properties
 * of the same request: chiefly TransactionTypeExtension, PosEntryMode and ContactlessKernelId, and
 * whether card-data elements are null. The conditions build on one another through inheritance and
 * base calls, with WhenReferenceBased (PosEntryMode equal to 20) and the static IsOnlineAdvice
 * helper underneath most of them, so setting one field can change whether another field's
 * condition holds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.FE
{
    /// <summary>
    /// Derives from Ep2Container, which is the type every DoesApply below receives; each condition
    /// tests or casts it back to AuthorisationRequest before reading fields.
    /// </summary>
    [Ep2XmlItem(Name = "authreq")]
    public class AuthorisationRequest : Ep2Container
    {
        /// <summary>
        /// msgnum is the only element here written as an XML attribute, with an empty namespace
        /// prefix and string. The range allows up to four digits, and because the property is a
        /// non-nullable short an unassigned value reads as 0.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// The eleven-digit upper bound does not fit an int, so this binds to RangeAttribute's
        /// double overload, as do the other long bounds below. The property is non-nullable, so an
        /// unassigned AcquirerId reads as 0, which lies inside the range.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "AddInfo")]
        public AdditionalInfo AdditionalInfo { get; set; }

        /// <summary>
        /// Nullable, unlike AcquirerId, so an unset mandatory amount stays null rather than 0; the
        /// bounds allow up to twelve digits.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }

        /// <summary>
        /// Mandatory only while WhenPurchaseWithCashback holds, that is, while
        /// TransactionTypeExtension equals the PurchaseWithCashback value.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(typeof(WhenPurchaseWithCashback), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AmtOther")]
        public long? AmountOther { get; set; }

        /// <summary>
        /// MaxLength on a byte array counts bytes, so at most 8 bytes are allowed; the same holds
        /// for the other byte-array elements.
        /// </summary>
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "AC")]
        public byte[] ApplicationCryptogram { get; set; }

        /// <summary>
        /// The pattern is a two-digit year, a month from 01 to 12 and a day from 01 to 31 (YYMMDD).
        /// The whole group is optional, so both "250415" and an empty string match.
        /// </summary>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "AppEffDate")]
        public string ApplicationEffectiveDate { get; set; }

        /// <summary>
        /// Uses the same YYMMDD pattern, given through the encrypted-element attribute because the
        /// value is an Ep2EncryptedDataElement. It shares ApplicationPan's condition, and the XPath
        /// must keep matching the authreq and AppExpDate XML names if either is renamed.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = @"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:AppExpDate")]
        [Ep2ConditionCode(typeof(WhenNoTrackDataNotCAPNotOnlineAdviceNotReferenceBased))]
        [Ep2XmlItem(Name = "AppExpDate")]
        public Ep2EncryptedDataElement<string> ApplicationExpirationDate { get; set; }

        /// <summary>
        /// WhenNotReferenceBased holds whenever PosEntryMode is anything other than 20, including
        /// null.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(typeof(WhenNotReferenceBased))]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// The EMV test returns false for a null PosEntryMode, so this condition never holds
        /// without an entry mode.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(typeof(WhenIsEmvAndNotOnlineAdvice))]
        [Ep2XmlItem(Name = "AppIntProf")]
        public byte[] ApplicationInterchangeProfile { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "AppPANSeq")]
        public short? ApplicationPanSequenceNumber { get; set; }

        /// <summary>
        /// Digits only, up to 19 in plaintext, and re-encrypted under the PAN key. Its condition
        /// needs Track2Data, Track2EquivalentData, Track3Data and ECommerceCardNumber to be null.
        /// Track2EquivalentData and ECommerceCardNumber in turn need ApplicationPan to be null, so
        /// once any one of these is set, the conditions of the others stop holding.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 19)]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:AppPAN", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "AppPAN")]
        [Ep2ConditionCode(typeof(WhenNoTrackDataNotCAPNotOnlineAdviceNotReferenceBased))]
        public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "ATC")]
        public byte[] ApplicationTransactionCounter { get; set; }

        /// <summary>
        /// Serialised under the wrapper element SetASRPD, with one ASRPDData element per list
        /// entry, as the list-item attribute names them.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetASRPD", ListItemXmlName = "ASRPDData")]
        public List<AsrpData> AsrpData { get; set; }

        /// <summary>
        /// StringLength(6) caps the length at six, and the pattern admits only ASCII letters and
        /// digits, so "A1B2C3" passes. The condition holds only for the PurchasePhoneAuthorised
        /// transaction type extension.
        /// </summary>
        [StringLength(6)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(typeof(WhenPurchasePhoneAuthorised))]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "AuthReason")]
        public short? AuthorisationMessageReasonCode { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "CtlessCED")]
        public byte[] ContactlessCustomerExclusiveData { get; set; }

        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "CtlessFFI")]
        public byte[] ContactlessFormFactorIndicator { get; set; }

        /// <summary>
        /// The condition holds only when PosEntryMode is set and reports contactless.
        /// CardholderVerificationMethodResults depends in turn on this array being non-empty.
        /// </summary>
        [MaxLength(3)]
        [Ep2ConditionCode(typeof(WhenIsContactless))]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        public byte[] ContactlessKernelId { get; set; }

        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "CtlessTrmCap")]
        public byte[] ContactlessTerminalCapabilities { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "Ctless3rdPartyData")]
        public byte[] ContactlessThirdPartyData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "CryptInfo")]
        public byte[] CryptogramInformationData { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "CustomerData")]
        public CustomerData CustomerData { get; set; }

        /// <summary>
        /// Digits only, at most 10 plaintext characters; unlike the PAN and PIN elements, no
        /// Reencrypt flag is set.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 10)]
        [Ep2EncryptedDataElement(XPath = @"//ep2:authreq/ep2:CVC2")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "CVC2")]
        public Ep2EncryptedDataElement<string> CardVerificationCode2 { get; set; }

        /// <summary>
        /// Its condition returns false when ContactlessKernelId is null or empty, so a request
        /// without a kernel id never meets it.
        /// </summary>
        [MaxLength(3)]
        [Ep2ConditionCode(typeof(WhenIsNotKernel3OrKernel7AndNotReferenceBasedAndNotOnlineAdvice))]
        [Ep2XmlItem(Name = "CVMRes")]
        public byte[] CardholderVerificationMethodResults { get; set; }

        /// <summary>
        /// Applies exactly when the request is an online advice, which is the reverse of
        /// PosEntryMode's condition.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenOnlineAdvice))]
        [Ep2XmlItem(Name = "OrignDE")]
        public OriginalDataElements OriginalDataElements { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "OrignTrxSeqCnt")]
        public int? OriginalTransactionSequenceCounter { get; set; }

        /// <summary>
        /// Both PIN blocks are byte-valued encrypted elements marked for re-encryption under the
        /// PIN encryption key, while the card-number elements use the PAN key.
        /// </summary>
        [Ep2EncryptedDataElement(XPath = @"//ep2:authreq/ep2:EncPIN", Reencrypt = true, ReencryptionKeyType = KeyType.PinEncryptionKey)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "EncPIN")]
        public Ep2EncryptedDataElement<byte[]> EncipheredPin { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "InAppFlag")]
        public short? InAppFlag { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "IAD")]
        public byte[] IssuerApplicationData { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "InstallmentFlag")]
        public short? InstallmentFlag { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "WalletProvider")]
        public short? WalletProvider { get; set; }

        /// <summary>
        /// Applies only for the ChangePin transaction type extension.
        /// </summary>
        [Ep2EncryptedDataElement(XPath = @"//ep2:authreq/ep2:NewEncPIN", Reencrypt = true, ReencryptionKeyType = KeyType.PinEncryptionKey)]
        [Ep2ConditionCode(typeof(WhenChangePin))]
        [Ep2XmlItem(Name = "NewEncPIN")]
        public Ep2EncryptedDataElement<byte[]> NewEncipheredPin { get; set; }

        /// <summary>
        /// MaxLength on a string counts characters, not bytes.
        /// </summary>
        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "OrignSchemeTrxID")]
        public string OriginalSchemeTransactionIdentifier { get; set; }

        /// <summary>
        /// Applies through WhenFollowOn: PosEntryMode must be 20 and the transaction type one of
        /// the five follow-on types.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(typeof(WhenFollowOn))]
        [Ep2XmlItem(Name = "OrignTrxRefNum")]
        public long? OriginalTransactionReferenceNumber { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "PartialApprovalFlag")]
        public short? PartialApprovalFlag { get; set; }

        [MaxLength(29)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "PayAccountRef")]
        public string PaymentAccountReference { get; set; }

        /// <summary>
        /// Both partial-purchase fields become mandatory while TransactionTypeExtension is 15,
        /// through WhenPartialPurchase.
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
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "PetrolPOSData")]
        public PetrolPosdData PetrolPosdData { get; set; }

        /// <summary>
        /// Most conditions below read this value. When it is null, WhenIsEmv, WhenIsContactless,
        /// WhenMagStripe, WhenReferenceBased and the e-commerce condition on TVR all return false.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenNotOnlineAdvice))]
        [Ep2XmlItem(Name = "POSEntry")]
        public short? PosEntryMode { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "POSTrmLoc")]
        public short? PosTerminalLocation { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "SC")]
        public short? ServiceCode { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "RestrictionsAID")]
        public RestrictionsPerAid RestrictionsPerAid { get; set; }

        /// <summary>
        /// Exactly eight characters: four uppercase letters or digits, then four digits, so
        /// "AB123456" matches and "ab123456" does not.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// The condition requires PosEntryMode to be set, not e-commerce, and neither 10 nor 20,
        /// and the request must not be an online advice.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenNotEcommerceNotOnlineAdviceNotReferenceBasedNotCoF))]
        [Ep2XmlItem(Name = "TVR")]
        public byte[] TerminalVerificationResults { get; set; }

        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "TC")]
        public byte[] TokenCryptogram { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "TokenReqID")]
        public long? TokenRequestorId { get; set; }

        /// <summary>
        /// The plaintext shape is 9 to 19 digits, a literal D, two year digits, a month from 01 to
        /// 12, up to 26 more digits and an optional trailing F. For example, "123456789D2512"
        /// matches; the total is capped at 38 characters.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 38)]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track2Dat", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "Track2Dat")]
        [Ep2ConditionCode(typeof(WhenMagStripe))]
        public Ep2EncryptedDataElement<string> Track2Data { get; set; }

        /// <summary>
        /// Same shape and limit as Track2Data. Its condition needs EMV entry, no online advice,
        /// Track2Data, Track3Data and ApplicationPan all null, and PosEntryMode other than 20.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 38)]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track2EqDat", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "Track2EqDat")]
        [Ep2ConditionCode(typeof(WhenIsEmvAndNotOnlineAdviceAndNoOtherTrackDataAndNoPanAndNotReferenceBased))]
        public Ep2EncryptedDataElement<string> Track2EquivalentData { get; set; }

        /// <summary>
        /// Hexadecimal characters only, up to 214 in plaintext, with no re-encryption flag.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9A-Fa-f]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 214)]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track3Dat")]
        [Ep2XmlItem(Name = "Track3Dat")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        public Ep2EncryptedDataElement<string> Track3Data { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short? TransactionCurrencyCode { get; set; }

        /// <summary>
        /// Checked by ValidateDateTimeOffset against the format string yyyyMMdd, so "20250415" has
        /// the expected shape.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        [MaxLength(2)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "TrxReasonC")]
        public string TransactionReasonCode { get; set; }

        /// <summary>
        /// The named condition only ever holds for reference-based requests; its DoesApply shows
        /// how the transaction types split.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(typeof(WhenNotFollowOnReferenceBasedOrPartialPurchase), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// A non-nullable int, so it reads as 0 when never assigned.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// HHmmss, with hours 00 to 23 and minutes and seconds 00 to 59, so "235959" matches. The
        /// whole group is optional, so an empty string matches too.
        /// </summary>
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        /// <summary>
        /// A non-nullable short read by IsOnlineAdvice and every transaction-type condition. An
        /// unassigned value is 0 and is compared like any other value.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short TransactionTypeExtension { get; set; }

        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "Unpred")]
        public byte[] UnpredictableNumber { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "Wallet")]
        public Wallet Wallet { get; set; }

        /// <summary>
        /// Inside a character class the '|' is a literal, already within U+0000–U+007E, so the
        /// class is those code points plus U+00A0–U+00FF. Up to 28 characters; CAVV, DSXID and UCAF
        /// use the same pattern.
        /// </summary>
        [StringLength(28)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "AEVV")]
        public string AmericanExpressVerificationValue { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "AutoAddrVer")]
        public AutomatedAddressVerification AutomatedAddressVerification { get; set; }

        /// <summary>
        /// At most one ASCII letter; an empty string also passes the pattern.
        /// </summary>
        [StringLength(1)]
        [RegularExpression(@"^[A-Za-z]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "CardAuthAttempt")]
        public string CardholderAuthenticationAttempt { get; set; }

        [StringLength(28)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "CAVV")]
        public string CardholderAuthenticationVerificationValue { get; set; }

        [StringLength(36)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "DSXID")]
        public string DSTransactionId { get; set; }

        /// <summary>
        /// WhenMasterCardCAP needs a non-reference-based entry, no online advice, and Track2Data,
        /// Track2EquivalentData, Track3Data and ApplicationPan all null.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 19)]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:EComCardNumber", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "EComCardNumber")]
        [Ep2ConditionCode(typeof(WhenMasterCardCAP))]
        public Ep2EncryptedDataElement<string> ECommerceCardNumber { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "EComChallenge")]
        public int? ECommerceChallenge { get; set; }

        [StringLength(16)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "EComOTP")]
        public string ECommerceOneTimePassword { get; set; }

        [StringLength(2)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "ECI")]
        public string ElectronicCommerceIndicator { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "SCAExemptionInd")]
        public short? ScaExemptionIndicator { get; set; }

        [StringLength(32)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "UCAF")]
        public string UniversalCardholderAuthenticationField { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "Vers3DS")]
        public short? Version3DSecure { get; set; }

        [StringLength(28)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "XID")]
        public string XID { get; set; }

        /// <summary>
        /// This is the single online-advice test. Convert.ToInt16 turns the enum member into a
        /// short so it can be compared with the property. Callers must pass a non-null request,
        /// since the property is read directly.
        /// </summary>
        private static bool IsOnlineAdvice(AuthorisationRequest authReq)
        {
            return authReq.TransactionTypeExtension == Convert.ToInt16(Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.OnlineAdvice);
        }

        /// <summary>
        /// Holds only for the ChangePin type extension. A container that is not an
        /// AuthorisationRequest yields false, the same pattern the other direct IWhen classes
        /// follow.
        /// </summary>
        public class WhenChangePin : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authreq = instance as AuthorisationRequest;
                if (authreq == null)
                    return false;

                return authreq.TransactionTypeExtension == Convert.ToInt16(Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.ChangePin);
            }
        }

        /// <summary>
        /// Base for the EMV chain, and virtual so subclasses can add clauses after calling base. A
        /// null PosEntryMode returns false before the enum cast; the cast keeps the numeric value,
        /// and IsEmv decides from it.
        /// </summary>
        public class WhenIsEmv : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                var authreq = instance as AuthorisationRequest;
                if (authreq == null || !authreq.PosEntryMode.HasValue)
                    return false;

                return ((PosEntryMode)authreq.PosEntryMode.Value).IsEmv();
            }
        }

        /// <summary>
        /// Same shape as WhenIsEmv, but asks IsContactless of the entry mode instead.
        /// </summary>
        public class WhenIsContactless : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                var authreq = instance as AuthorisationRequest;
                if (authreq == null || !authreq.PosEntryMode.HasValue)
                    return false;

                return ((PosEntryMode)authreq.PosEntryMode.Value).IsContactless();
            }
        }

        public class WhenIsEmvAndNotOnlineAdvice : WhenIsEmv
        {
            public override bool DoesApply(Ep2Container instance)
            {
                // The && short-circuit matters here. Base returns false for anything that is not
                // an AuthorisationRequest, so the direct cast only ever runs on a real request.
                return base.DoesApply(instance) && !IsOnlineAdvice((AuthorisationRequest)instance);
            }
        }

        /// <summary>
        /// Extends the EMV-and-not-online-advice test with the card-data checks. Reference-based
        /// status comes from a fresh WhenReferenceBased because this chain does not inherit from
        /// it. For example, an EMV entry with ApplicationPan set returns false even when both track
        /// fields are null.
        /// </summary>
        public class WhenIsEmvAndNotOnlineAdviceAndNoOtherTrackDataAndNoPanAndNotReferenceBased : WhenIsEmvAndNotOnlineAdvice
        {
            public override bool DoesApply(Ep2Container instance)
            {
                if (base.DoesApply(instance))
                {
                    var isReferenceBased = new WhenReferenceBased().DoesApply(instance);
                    var authReq = (AuthorisationRequest)instance;
                    return authReq.Track2Data == null
                        && authReq.Track3Data == null
                        && authReq.ApplicationPan == null
                        && !isReferenceBased;
                }

                return false;
            }
        }

        /// <summary>
        /// Same shape as WhenIsEmv, asking IsMagStripe; it is the condition for Track2Data.
        /// </summary>
        public class WhenMagStripe : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authreq = instance as AuthorisationRequest;
                if (authreq == null || !authreq.PosEntryMode.HasValue)
                    return false;

                return ((PosEntryMode)authreq.PosEntryMode.Value).IsMagStripe();
            }
        }

        /// <summary>
        /// The reference-based test runs through base first, so PosEntryMode 20 already gives
        /// false. After that, a null PosEntryMode, an e-commerce entry mode, an online advice or
        /// PosEntryMode 10 also give false. The null check precedes the enum cast so the cast never
        /// sees null.
        /// </summary>
        public class WhenNotEcommerceNotOnlineAdviceNotReferenceBasedNotCoF : WhenNotReferenceBased
        {
            public override bool DoesApply(Ep2Container instance)
            {
                if (base.DoesApply(instance))
                {
                    var authReq = (AuthorisationRequest)instance;
                    return authReq.PosEntryMode != null && !((PosEntryMode)authReq.PosEntryMode).IsECommerce() && !IsOnlineAdvice(authReq) && authReq.PosEntryMode != 10;
                }

                return false;
            }
        }

        /// <summary>
        /// The condition for ApplicationPan and ApplicationExpirationDate. Once the
        /// not-reference-based check passes, it needs Track2Data, Track2EquivalentData, Track3Data
        /// and ECommerceCardNumber all null, and no online advice.
        /// </summary>
        public class WhenNoTrackDataNotCAPNotOnlineAdviceNotReferenceBased : WhenNotReferenceBased
        {
            public override bool DoesApply(Ep2Container instance)
            {
                if (base.DoesApply(instance))
                {
                    var authReq = (AuthorisationRequest)instance;
                    return authReq.Track2Data == null
                        && authReq.Track2EquivalentData == null
                        && authReq.Track3Data == null
                        && authReq.ECommerceCardNumber == null
                        && !IsOnlineAdvice(authReq);
                }

                return false;
            }
        }

        /// <summary>
        /// Mirrors the previous class but checks ApplicationPan instead of ECommerceCardNumber, so
        /// ApplicationPan and ECommerceCardNumber each apply only while the other is unset.
        /// </summary>
        public class WhenMasterCardCAP : WhenNotReferenceBased
        {
            public override bool DoesApply(Ep2Container instance)
            {
                if (base.DoesApply(instance))
                {
                    var authReq = (AuthorisationRequest)instance;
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
                var authreq = instance as AuthorisationRequest;
                if (authreq == null)
                    return false;

                // Delegates to the shared helper once the type check has passed.
                return IsOnlineAdvice(authreq);
            }
        }

        public class WhenNotOnlineAdvice : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authreq = instance as AuthorisationRequest;
                if (authreq == null)
                    return false;

                // The exact negation of WhenOnlineAdvice for requests; any other container still
                // yields false.
                return !IsOnlineAdvice(authreq);
            }
        }

        public class WhenNotOnlineAdviceNotReferenceBased : WhenNotReferenceBased
        {
            public override bool DoesApply(Ep2Container instance)
            {
                if (base.DoesApply(instance))
                {
                    // This second type check matters because WhenNotReferenceBased returns true
                    // for a container that is not an AuthorisationRequest; the as-test is what
                    // turns that case into false.
                    var authreq = instance as AuthorisationRequest;
                    if (authreq == null)
                        return false;

                    return !IsOnlineAdvice(authreq);
                }

                return false;
            }
        }

        /// <summary>
        /// Does not reuse WhenReferenceBased. It compares PosEntryMode with 20 directly, and a null
        /// PosEntryMode counts as not 20. For example, a kernel id that is neither kernel 3 nor
        /// kernel 7, a null PosEntryMode and a type other than online advice give true.
        /// </summary>
        public class WhenIsNotKernel3OrKernel7AndNotReferenceBasedAndNotOnlineAdvice : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authreq = instance as AuthorisationRequest;
                // A null or empty kernel id returns false first, so IsKernel3 and IsKernel7 only
                // ever see a non-empty array.
                if (authreq == null || authreq.ContactlessKernelId == null || authreq.ContactlessKernelId.Length == 0)
                    return false;

                if (!authreq.ContactlessKernelId.IsKernel3() && !authreq.ContactlessKernelId.IsKernel7()
                    && authreq.PosEntryMode != 20 && !IsOnlineAdvice(authreq))
                {
                    return true;
                }

                return false;
            }
        }

        public class WhenPurchasePhoneAuthorised : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authreq = instance as AuthorisationRequest;
                if (authreq == null)
                    return false;

                // Compares the enum member's short value, the same way IsOnlineAdvice does.
                return authreq.TransactionTypeExtension == Convert.ToInt16(Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.PurchasePhoneAuthorised);
            }
        }

        public class WhenPurchaseWithCashback : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authreq = instance as AuthorisationRequest;
                if (authreq == null)
                    return false;

                // The condition behind AmountOther becoming mandatory.
                return authreq.TransactionTypeExtension == Convert.ToInt16(Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.PurchaseWithCashback);
            }
        }

        /// <summary>
        /// A pure negation of WhenReferenceBased. Anything that makes the base false makes this
        /// true: a null PosEntryMode, a value other than 20, or a container of another type.
        /// Subclasses call base only for this reference-based part.
        /// </summary>
        public class WhenNotReferenceBased : WhenReferenceBased
        {
            public override bool DoesApply(Ep2Container instance)
            {
                return !base.DoesApply(instance);
            }
        }

        public class WhenReferenceBased : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                var authreq = instance as AuthorisationRequest;
                if (authreq == null)
                    return false;

                // A lifted nullable comparison, so a null PosEntryMode compares unequal to 20 and
                // gives false.
                return authreq.PosEntryMode == 20;
            }
        }

        public class WhenNotFollowOnReferenceBasedOrPartialPurchase : WhenReferenceBased
        {
            public override bool DoesApply(Ep2Container instance)
            {
                // Everything below runs only for reference-based requests; any other request
                // returns false at once.
                if (base.DoesApply(instance))
                {
                    var authreq = instance as AuthorisationRequest;
                    if (authreq == null)
                        return false;

                    // && binds tighter than ||, so this is (not follow-on and not Unload,
                    // Refunding or DebtRecovery) or PartialPurchase. The nested WhenFollowOn
                    // repeats the PosEntryMode 20 check, which has already passed, so the first
                    // group holds when the type is none of Purchase, Credit, DebtRecovery, Unload
                    // and Refunding. For example, a reference-based Credit fails that group and
                    // then depends only on the PartialPurchase comparison.
                    return !new WhenFollowOn().DoesApply(instance) &&
                           authreq.TransactionTypeExtension != Convert.ToInt16(Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.Unload) &&
                           authreq.TransactionTypeExtension != Convert.ToInt16(Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.Refunding) &&
                           authreq.TransactionTypeExtension != Convert.ToInt16(Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.DebtRecovery) ||
                           authreq.TransactionTypeExtension == Convert.ToInt16(Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.PartialPurchase);
                }

                return false;
            }
        }

        /// <summary>
        /// Holds for a reference-based request whose type is one of five listed types. It is the
        /// condition on OriginalTransactionReferenceNumber and is negated inside
        /// WhenNotFollowOnReferenceBasedOrPartialPurchase.
        /// </summary>
        public class WhenFollowOn : WhenReferenceBased
        {
            public override bool DoesApply(Ep2Container instance)
            {
                if (base.DoesApply(instance))
                {
                    var authreq = instance as AuthorisationRequest;
                    if (authreq == null)
                        return false;

                    return authreq.TransactionTypeExtension == Convert.ToInt16(Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.Purchase) ||
                           authreq.TransactionTypeExtension == Convert.ToInt16(Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.Credit) ||
                           authreq.TransactionTypeExtension == Convert.ToInt16(Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.DebtRecovery) ||
                           authreq.TransactionTypeExtension == Convert.ToInt16(Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.Unload) ||
                           authreq.TransactionTypeExtension == Convert.ToInt16(Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.Refunding);
                }

                return false;
            }
        }

        public class WhenPartialPurchase : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                var authreq = instance as AuthorisationRequest;
                if (authreq == null)
                    return false;

                // Compares with the literal 15 rather than an enum member, so an unassigned
                // TransactionTypeExtension (0) gives false.
                return authreq.TransactionTypeExtension == 15;
            }
        }
    }
}
