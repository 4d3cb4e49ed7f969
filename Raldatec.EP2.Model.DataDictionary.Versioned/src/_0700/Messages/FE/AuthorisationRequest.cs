/*
 * Declares the data elements of the authorisation request message and maps each one through
 * Ep2XmlItem to a child name of authreq, with msgnum written as an XML attribute. Each property
 * pairs that name with an Ep2ConditionCode: either fixed Mandatory or Optional, or Mandatory under
 * one of this class's When conditions. Most properties also carry DataAnnotations limits such as
 * Range, MaxLength, StringLength and RegularExpression. Card data and PINs use
 * Ep2EncryptedDataElement wrappers, whose attributes give an XPath to the element, a value
 * pattern, a plaintext length limit and, for some, a reencryption key type. The private
 * IsOnlineAdvice and IsReservationAdaptation helpers classify TransactionTypeExtension for the
 * When conditions.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.FE
{
    [Ep2XmlItem(Name = "authreq")]
    public partial class AuthorisationRequest : Ep2Container
    {
        /// <summary>
        /// Non-nullable with an Optional code, so an unset message number reads as 0, which the
        /// range accepts. It is written as an attribute with no namespace.
        /// </summary>
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// The upper bound 99999999999 does not fit an int, so the double overload of
        /// RangeAttribute is chosen. An 11-digit value is still exactly representable as a double,
        /// so the limit stays precise.
        /// </summary>
        [Ep2XmlItem(Name = "AcqID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 99999999999)]
        public long AcquirerId { get; set; }

        /// <summary>
        /// A nested container marked ValidateEp2Container. The same marking appears on OrignDE,
        /// PetrolPOSData, RestrictionsAID, Wallet and AutoAddrVer.
        /// </summary>
        [Ep2XmlItem(Name = "AddInfo")]
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public AdditionalInfo AdditionalInfo { get; set; }

        /// <summary>
        /// Nullable, so an absent amount can be told apart from 0, which means the type itself does
        /// not force a value. The range allows up to 12 digits and uses the double Range overload.
        /// </summary>
        [Ep2XmlItem(Name = "AmtAuth")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999999999999)]
        public long? AmountAuthorised { get; set; }

        /// <summary>
        /// Mandatory for a cashback purchase, under the same 12-digit bound as AmtAuth.
        /// </summary>
        [Ep2XmlItem(Name = "AmtOther")]
        [Ep2ConditionCode(typeof (WhenPurchaseWithCashback), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 999999999999)]
        public long? AmountOther { get; set; }

        [Ep2XmlItem(Name = "AC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(8)]
        public byte[] ApplicationCryptogram { get; set; }

        /// <summary>
        /// Accepts YYMMDD or an empty string, with month 01-12 and day 01-31 but no per-month day
        /// check. For example, 250231 passes while 251301 fails on the month.
        /// </summary>
        [Ep2XmlItem(Name = "AppEffDate")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [RegularExpression("^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        public string ApplicationEffectiveDate { get; set; }

        /// <summary>
        /// Uses the same YYMMDD pattern as AppEffDate, but through the encrypted-element regex
        /// attribute. It is Mandatory under the no-track-data condition it shares with AppPAN.
        /// </summary>
        [Ep2XmlItem(Name = "AppExpDate")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:AppExpDate")]
        [Ep2EncryptedDataElementRegex(Regex = "^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(typeof(WhenNoTrackDataNotCAPNotOnlineAdviceNotReservationAdaptation), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<string> ApplicationExpirationDate { get; set; }

        [Ep2XmlItem(Name = "AID")]
        [Ep2ConditionCode(typeof(WhenNotReservationAdaptation), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(16)]
        public byte[] Aid { get; set; }

        [Ep2XmlItem(Name = "AppIntProf")]
        [Ep2ConditionCode(typeof(WhenIsEmvAndNotOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(2)]
        public byte[] ApplicationInterchangeProfile { get; set; }

        [Ep2XmlItem(Name = "AppPANSeq")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 99)]
        public short? ApplicationPanSequenceNumber { get; set; }

        /// <summary>
        /// Reencrypted with the PAN key type and limited to 19 digits. It is Mandatory under a
        /// condition that checks EComCardNumber but not AppPAN itself.
        /// </summary>
        [Ep2XmlItem(Name = "AppPAN")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:AppPAN", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 19)]
        [Ep2ConditionCode(typeof(WhenNoTrackDataNotCAPNotOnlineAdviceNotReservationAdaptation), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }

        [Ep2XmlItem(Name = "ATC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(2)]
        public byte[] ApplicationTransactionCounter { get; set; }

        /// <summary>
        /// StringLength(6) only caps the length, and the pattern allows letters and digits with
        /// zero or more repetitions, so an empty string also matches.
        /// </summary>
        [Ep2XmlItem(Name = "AuthC")]
        [Ep2ConditionCode(typeof(WhenPurchasePhoneAuthorised), Ep2ConditionCode.Mandatory, Direction.Any)]
        [StringLength(6)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        public string AuthorisationCode { get; set; }

        [Ep2XmlItem(Name = "AuthReason")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 99)]
        public short? AuthorisationMessageReasonCode { get; set; }

        [Ep2XmlItem(Name = "CtlessCED")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(32)]
        public byte[] ContactlessCustomerExclusiveData { get; set; }

        [Ep2XmlItem(Name = "CtlessFFI")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(4)]
        public byte[] ContactlessFormFactorIndicator { get; set; }

        [Ep2XmlItem(Name = "CtlessTrmCap")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(3)]
        public byte[] ContactlessTerminalCapabilities { get; set; }

        [Ep2XmlItem(Name = "Ctless3rdPartyData")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(32)]
        public byte[] ContactlessThirdPartyData { get; set; }

        /// <summary>
        /// No length limit is declared here, unlike the other byte-array elements of this message.
        /// </summary>
        [Ep2XmlItem(Name = "CryptInfo")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] CryptogramInformationData { get; set; }

        /// <summary>
        /// Encrypted, but unlike AppPAN or EncPIN it declares no reencryption. Its plaintext is
        /// limited to digits, up to 10 of them.
        /// </summary>
        [Ep2XmlItem(Name = "CVC2")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:CVC2")]
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 10)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public Ep2EncryptedDataElement<string> CardVerificationCode2 { get; set; }

        [Ep2XmlItem(Name = "CVMRes")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(3)]
        public byte[] CardholderVerificationMethodResults { get; set; }

        /// <summary>
        /// The pipe inside the brackets is a literal character already within the first range. The
        /// class therefore admits U+0000 to U+007E and U+00A0 to U+00FF and rejects U+007F to
        /// U+009F. AEVV, CAVV and UCAF use the same pattern.
        /// </summary>
        [Ep2XmlItem(Name = "DSXID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [StringLength(36)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string DSTransactionId { get; set; }

        [Ep2XmlItem(Name = "OrignDE")]
        [Ep2ConditionCode(typeof(WhenOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        public OriginalDataElements OriginalDataElements { get; set; }

        [Ep2XmlItem(Name = "OrignTrxSeqCnt")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 99999999)]
        public int? OriginalTransactionSequenceCounter { get; set; }

        /// <summary>
        /// A PIN block held as bytes and reencrypted with the PIN key type. NewEncPIN below uses
        /// the same setup and becomes Mandatory for ChangePin.
        /// </summary>
        [Ep2XmlItem(Name = "EncPIN")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:EncPIN", Reencrypt = true, ReencryptionKeyType = KeyType.PinEncryptionKey)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public Ep2EncryptedDataElement<byte[]> EncipheredPin { get; set; }

        [Ep2XmlItem(Name = "InAppFlag")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 1)]
        public short? InAppFlag { get; set; }

        [Ep2XmlItem(Name = "IAD")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(32)]
        public byte[] IssuerApplicationData { get; set; }

        [Ep2XmlItem(Name = "WalletProvider")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 99)]
        public short? WalletProvider { get; set; }

        [Ep2XmlItem(Name = "NewEncPIN")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:NewEncPIN", Reencrypt = true, ReencryptionKeyType = KeyType.PinEncryptionKey)]
        [Ep2ConditionCode(typeof(WhenChangePin), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<byte[]> NewEncipheredPin { get; set; }

        [Ep2XmlItem(Name = "PartialApprovalFlag")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 1)]
        public short? PartialApprovalFlag { get; set; }

        [Ep2XmlItem(Name = "PetrolPOSData")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public PetrolPosdData PetrolPosdData { get; set; }

        /// <summary>
        /// When this value is null, the entry-mode conditions answer false, so TVR, AppIntProf,
        /// Track2Dat and Track2EqDat are not required.
        /// </summary>
        [Ep2XmlItem(Name = "POSEntry")]
        [Ep2ConditionCode(typeof(WhenNotOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99)]
        public short? PosEntryMode { get; set; }

        [Ep2XmlItem(Name = "POSTrmLoc")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 1)]
        public short? PosTerminalLocation { get; set; }

        [Ep2XmlItem(Name = "SC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        public short? ServiceCode { get; set; }

        [Ep2XmlItem(Name = "RestrictionsAID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public RestrictionsPerAid RestrictionsPerAid { get; set; }

        /// <summary>
        /// Exactly eight characters: four uppercase letters or digits followed by four digits.
        /// AB120001 matches, while ab120001 and AB12000A do not.
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        [Ep2XmlItem(Name = "TVR")]
        [Ep2ConditionCode(typeof(WhenNotEcommerceNotOnlineAdviceNotReservationAdaptation), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(5)]
        public byte[] TerminalVerificationResults { get; set; }

        /// <summary>
        /// Accepts 9 to 19 digits, the letter D, a two-digit year, a month 01-12, up to 26 more
        /// digits and an optional F. For example, a 16-digit PAN plus D, four date digits and 17
        /// further digits reaches exactly the 38-character plaintext limit.
        /// </summary>
        [Ep2XmlItem(Name = "Track2Dat")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track2Dat", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 38)]
        [Ep2ConditionCode(typeof(WhenMagStripe), Ep2ConditionCode.Mandatory, Direction.Any )]
        public Ep2EncryptedDataElement<string> Track2Data { get; set; }

        /// <summary>
        /// Uses the same pattern and limit as Track2Dat. It is Mandatory only for EMV entry when
        /// Track2Dat, Track3Dat and AppPAN are all absent, outside online advice and reservation
        /// adaptation.
        /// </summary>
        [Ep2XmlItem(Name = "Track2EqDat")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track2EqDat", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 38)]
        [Ep2ConditionCode(typeof(WhenIsEmvAndNotOnlineAdviceAndNoOtherTrackDataAndNoPanAndNotReservationAdaptation), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<string> Track2EquivalentData { get; set; }

        /// <summary>
        /// Limited to hex characters, up to 214 of them, and encrypted without a reencryption
        /// setting.
        /// </summary>
        [Ep2XmlItem(Name = "Track3Dat")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track3Dat")]
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9A-Fa-f]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 214)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public Ep2EncryptedDataElement<string> Track3Data { get; set; }

        [Ep2XmlItem(Name = "TrxCurrC")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        public short? TransactionCurrencyCode { get; set; }

        [Ep2XmlItem(Name = "TrxDate")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string TransactionDate { get; set; }

        /// <summary>
        /// Mandatory for the reservation-adaptation and pre-authorisation types listed in
        /// WhenRequiresTrxRefNum. The range allows up to 11 digits and uses the double Range
        /// overload, as AcqID does.
        /// </summary>
        [Ep2XmlItem(Name = "TrxRefNum")]
        [Ep2ConditionCode(typeof(WhenRequiresTrxRefNum), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99999999999)]
        public long? TransactionReferenceNumber { get; set; }

        [Ep2XmlItem(Name = "TrxSeqCnt")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 99999999)]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Accepts HHmmss with hours 00-23, or an empty string. For example, 235959 passes while
        /// 240000 fails.
        /// </summary>
        [Ep2XmlItem(Name = "TrxTime")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        public string TransactionTime { get; set; }

        /// <summary>
        /// Non-nullable, so an unset value reads as 0 rather than null. The transaction-type checks
        /// in the When classes and in the helpers below all compare their enum members against this
        /// short.
        /// </summary>
        [Ep2XmlItem(Name = "TrxTypeExt")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0x0, 99)]
        public short TransactionTypeExtension { get; set; }

        /// <summary>
        /// Private, yet callable from the nested When classes, because nested types can reach their
        /// enclosing class's private members. It matches the single OnlineAdvice code.
        /// </summary>
        private static bool IsOnlineAdvice(AuthorisationRequest authReq)
        {
            return authReq.TransactionTypeExtension ==
                    Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.OnlineAdvice);
        }

        /// <summary>
        /// Matches five codes: the FORMER_ and current reservation members plus
        /// ConfirmPhoneAuthorisedReservation. It supplies the exclusion used in the conditions for
        /// AID, AppPAN, AppExpDate, EComCardNumber, TVR and Track2EqDat.
        /// </summary>
        private static bool IsReservationAdaptation(AuthorisationRequest authReq)
        {
            return authReq.TransactionTypeExtension ==
                    Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.ConfirmPhoneAuthorisedReservation) ||
                    authReq.TransactionTypeExtension ==
                    Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.FORMER_ReservationAdjustment) ||
                    authReq.TransactionTypeExtension ==
                    Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.ReservationAdjustment) ||
                    authReq.TransactionTypeExtension ==
                    Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.FORMER_PurchaseReservation) ||
                    authReq.TransactionTypeExtension ==
                    Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.PurchaseReservation);
        }

        [Ep2XmlItem(Name = "Unpred")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(4)]
        public byte[] UnpredictableNumber { get; set; }

        [Ep2XmlItem(Name = "Wallet")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public Wallet Wallet { get; set; }


        [Ep2XmlItem(Name = "AEVV")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [StringLength(28)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string AmericanExpressVerificationValue { get; set; }


        [Ep2XmlItem(Name = "AutoAddrVer")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public AutomatedAddressVerification AutomatedAddressVerification { get; set; }

        /// <summary>
        /// Either a single letter or empty.
        /// </summary>
        [Ep2XmlItem(Name = "CardAuthAttempt")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [StringLength(1)]
        [RegularExpression("^[A-Za-z]*$")]
        public string CardholderAuthenticationAttempt { get; set; }

        [Ep2XmlItem(Name = "CAVV")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [StringLength(28)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string CardholderAuthenticationVerificationValue { get; set; }

        /// <summary>
        /// The PAN alternative that WhenMasterCardCAP requires when AppPAN and all track data are
        /// absent. It shares AppPAN's digit pattern, 19-digit limit and PAN reencryption.
        /// </summary>
        [Ep2XmlItem(Name = "EComCardNumber")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:EComCardNumber", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 19)]
        [Ep2ConditionCode(typeof(WhenMasterCardCAP), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<string> ECommerceCardNumber { get; set; }

        [Ep2XmlItem(Name = "EComChallenge")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 99999999)]
        public int? ECommerceChallenge { get; set; }

        [Ep2XmlItem(Name = "EComOTP")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [StringLength(16)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        public string ECommerceOneTimePassword { get; set; }

        [Ep2XmlItem(Name = "ECI")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [StringLength(1)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        public string ElectronicCommerceIndicator { get; set; }

        [Ep2XmlItem(Name = "SCAExemptionInd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 99)]
        public short? ScaExemptionIndicator { get; set; }

        [Ep2XmlItem(Name = "UCAF")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [StringLength(32)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string UniversalCardholderAuthenticationField { get; set; }

        [Ep2XmlItem(Name = "Vers3DS")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 99)]
        public short? Version3DSecure { get; set; }

        /// <summary>
        /// Limited to letters and digits, up to 28 characters, whereas CAVV and AEVV of the same
        /// length accept the wider Latin-1 range.
        /// </summary>
        [Ep2XmlItem(Name = "XID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [StringLength(28)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        public string XID { get; set; }
    }
}
