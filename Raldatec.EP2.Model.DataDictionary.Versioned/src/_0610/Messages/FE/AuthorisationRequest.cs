/*
 * Describes the front-end authorisation request message as a container of data elements.
 * Attributes on each property give its XML name, value range, pattern, length limit and encryption
 * settings. Each Ep2ConditionCode attribute marks the property Optional or Mandatory. A
 * conditional Mandatory names one of the nested When classes, whose DoesApply inspects the same
 * request instance and returns whether the condition holds. The When classes mostly read
 * TransactionTypeExtension, PosEntryMode and whether the track, PAN or e-commerce card elements
 * are null, so those fields must be set before conditions are evaluated.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;
using Raldatec.EP2.Model.Security;
using System;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Common;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.FE
{
    /// <summary>
    /// Maps the class to the authreq element; the encrypted elements below use XPaths rooted at
    /// //ep2:authreq, so this name and those paths must change together.
    /// </summary>
    [Ep2XmlItem(Name = "authreq")]
    public class AuthorisationRequest : Ep2Container
    {
        /// <summary>
        /// Written as the msgnum XML attribute with empty namespace and prefix rather than as a
        /// child element; the range limits it to four digits, 0 to 9999.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Mandatory regardless of transaction type; the range allows up to eleven decimal digits.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Nullable so it can be absent when TransactionTypeExtension holds the cancel-reservation
        /// value, the only value for which WhenNotCancelReservation returns false on this request.
        /// </summary>
        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(typeof(WhenNotCancelReservation), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }

        /// <summary>
        /// Required only for purchase with cashback; sixteen decimal digits still fit in a long.
        /// </summary>
        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(typeof(WhenPurchaseWithCashback), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AmtOther")]
        public long? AmountOther { get; set; }

        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AC")]
        public byte[] ApplicationCryptogram { get; set; }

        /// <summary>
        /// The pattern takes two digits, a month 01 to 12 and a day 01 to 31, so 250131 matches and
        /// 251301 fails on the month; the whole group is optional, so an empty string also matches.
        /// </summary>
        [RegularExpression("^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppEffDate")]
        public string ApplicationEffectiveDate { get; set; }

        /// <summary>
        /// Shares AppPAN's condition: mandatory unless the request cancels a reservation or any of
        /// Track2Dat, Track2EqDat, Track3Dat or EComCardNumber is set.
        /// </summary>
        [RegularExpression("^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(typeof(WhenNotCancelReservationAndNoTrackDataAndNotCAP), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppExpDate")]
        public string ApplicationExpirationDate { get; set; }

        /// <summary>
        /// Mandatory except for cancel reservation, at most 16 bytes.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(typeof(WhenNotCancelReservation), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Required only when the POS entry mode counts as EMV and the request is not an online
        /// advice.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(typeof(WhenIsEmvAndNotOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppIntProf")]
        public byte[] ApplicationInterchangeProfile { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppPANSeq")]
        public short? ApplicationPanSequenceNumber { get; set; }

        /// <summary>
        /// Digits only, at most 19 plaintext characters, and re-encrypted under the PAN encryption
        /// key type. Its condition requires EComCardNumber to be null, while EComCardNumber's
        /// condition requires this to be null. So when neither is set (and no track data, no cancel
        /// reservation), both are marked mandatory, and setting either one makes the other's
        /// condition false.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 19)]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:AppPAN", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "AppPAN")]
        [Ep2ConditionCode(typeof(WhenNotCancelReservationAndNoTrackDataAndNotCAP), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ATC")]
        public byte[] ApplicationTransactionCounter { get; set; }

        /// <summary>
        /// At most six letters or digits, required only for phone-authorised purchases.
        /// </summary>
        [StringLength(6)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(typeof(WhenPurchasePhoneAuthorised), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessCED")]
        public byte[] ContactlessCustomerExclusiveData { get; set; }

        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessFFI")]
        public byte[] ContactlessFormFactorIndicator { get; set; }

        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessTrmCap")]
        public byte[] ContactlessTerminalCapabilities { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Ctless3rdPartyData")]
        public byte[] ContactlessThirdPartyData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CryptInfo")]
        public byte[] CryptogramInformationData { get; set; }

        /// <summary>
        /// Up to ten digits; an empty string also passes the pattern.
        /// </summary>
        [StringLength(10)]
        [RegularExpression("^[0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CVC2")]
        public string CardVerificationCode2 { get; set; }

        [MaxLength(3)]
        [Ep2ConditionCode(typeof(WhenNotCancelReservation), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CVMRes")]
        public byte[] CardholderVerificationMethodResults { get; set; }

        /// <summary>
        /// Mandatory exactly when IsOnlineAdvice is true, the same test that
        /// WhenIsEmvAndNotOnlineAdvice negates for AppIntProf.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "OrignDE")]
        public OriginalDataElements OriginalDataElements { get; set; }

        /// <summary>
        /// Re-encrypted under the PIN encryption key type rather than the PAN key used by the
        /// card-number elements.
        /// </summary>
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:EncPIN", Reencrypt = true, ReencryptionKeyType = KeyType.PinEncryptionKey)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "EncPIN")]
        public Ep2EncryptedDataElement<byte[]> EncipheredPin { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "IAD")]
        public byte[] IssuerApplicationData { get; set; }

        /// <summary>
        /// Required only for a change-PIN request and re-encrypted with the same key type as
        /// EncPIN.
        /// </summary>
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:NewEncPIN", Reencrypt = true, ReencryptionKeyType = KeyType.PinEncryptionKey)]
        [Ep2ConditionCode(typeof(WhenChangePin), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "NewEncPIN")]
        public Ep2EncryptedDataElement<byte[]> NewEncipheredPin { get; set; }

        /// <summary>
        /// Non-nullable and mandatory; the EMV, magnetic stripe and e-commerce conditions cast this
        /// short to the PosEntryMode enum, so its value decides which card-data elements are
        /// required.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "POSEntry")]
        public short PosEntryMode { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SC")]
        public short? ServiceCode { get; set; }

        /// <summary>
        /// Carries no Ep2XmlItem attribute, unlike the other properties here.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public RestrictionsPerAid RestrictionsPerAid { get; set; }

        /// <summary>
        /// Four uppercase letters or digits followed by four digits, for example AB121234;
        /// lowercase letters fail.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Waived both for cancel reservation and for entry modes that count as e-commerce.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenNotCancelReservationAndNotEcommerce), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TVR")]
        public byte[] TerminalVerificationResults { get; set; }

        /// <summary>
        /// The pattern requires 9 to 19 digits, a D separator, two digits, a month 01 to 12, up to
        /// 26 more digits and an optional trailing F; 123456789D2512 matches, while 123456789D2513
        /// fails on the month. Plaintext is limited to 38 characters.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 38)]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track2Dat", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "Track2Dat")]
        [Ep2ConditionCode(typeof(WhenMagStripe), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<string> Track2Data { get; set; }

        /// <summary>
        /// Same format as Track2Dat; mandatory only for EMV entry when Track2Dat, Track3Dat and
        /// AppPAN are all null, and since AppPAN's condition requires this element to be null,
        /// setting either one removes the other's requirement.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 38)]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track2EqDat", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "Track2EqDat")]
        [Ep2ConditionCode(typeof(WhenIsEmvAndNoOtherTrackDataAndNoPan), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<string> Track2EquivalentData { get; set; }

        /// <summary>
        /// Hex characters only, up to 214 in plaintext; unlike the other encrypted elements it sets
        /// no Reencrypt flag or key type.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9A-Fa-f]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 214)]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track3Dat")]
        [Ep2XmlItem(Name = "Track3Dat")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public Ep2EncryptedDataElement<string> Track3Data { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(typeof(WhenNotCancelReservation), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short? TransactionCurrencyCode { get; set; }

        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        /// <summary>
        /// Required for the seven reservation and pre-authorisation types listed in
        /// WhenRequiresTrxRefNum, including cancel reservation, which several other conditions
        /// exclude.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(typeof(WhenRequiresTrxRefNum), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// HHmmss with hours 00 to 23, so 235959 matches and 240000 fails; the whole group is
        /// optional, so an empty string also matches the pattern.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        /// <summary>
        /// Most conditions below compare this value with TransactionTypeExtension enum members
        /// converted to short.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short TransactionTypeExtension { get; set; }

        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Unpred")]
        public byte[] UnpredictableNumber { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Wallet")]
        public Wallet Wallet { get; set; }

        /// <summary>
        /// At most 28 characters, each within U+0000 to U+007E or U+00A0 to U+00FF; CAVV and UCAF
        /// use the same character set.
        /// </summary>
        [StringLength(28)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AEVV")]
        public string AmericanExpressVerificationValue { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AutoAddrVer")]
        public AutomatedAddressVerification AutomatedAddressVerification { get; set; }

        /// <summary>
        /// At most one letter; an empty string passes as well.
        /// </summary>
        [StringLength(1)]
        [RegularExpression("^[A-Za-z]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CardAuthAttempt")]
        public string CardholderAuthenticationAttempt { get; set; }

        [StringLength(28)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CAVV")]
        public string CardholderAuthenticationVerificationValue { get; set; }

        /// <summary>
        /// Same digit pattern, 19-character plaintext limit and PAN key type as AppPAN; mandatory
        /// only when AppPAN and every track element are null and the request is not a cancel
        /// reservation.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 19)]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:EComCardNumber", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "EComCardNumber")]
        [Ep2ConditionCode(typeof(WhenNotCancelReservationAndNoTrackDataAndNoPan), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<string> ECommerceCardNumber { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "EComChallenge")]
        public int? ECommerceChallenge { get; set; }

        [StringLength(16)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "EComOTP")]
        public string ECommerceOneTimePassword { get; set; }

        [StringLength(1)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ECI")]
        public string ElectronicCommerceIndicator { get; set; }

        [StringLength(32)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "UCAF")]
        public string UniversalCardholderAuthenticationField { get; set; }

        /// <summary>
        /// Up to 28 letters or digits.
        /// </summary>
        [StringLength(28)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "XID")]
        public string XID { get; set; }

        /// <summary>
        /// Shared by WhenOnlineAdvice and WhenIsEmvAndNotOnlineAdvice so both use the same test;
        /// the caller must pass a non-null request.
        /// </summary>
        private static bool IsOnlineAdvice(AuthorisationRequest authReq)
        {
            // Convert.ToInt16 turns the enum member into its numeric value so it can be compared
            // with the short property.
            return authReq.TransactionTypeExtension == Convert.ToInt16(global::Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.OnlineAdvice);
        }

        #region Conditions

        /// <summary>
        /// Governs NewEncPIN, making it mandatory for change-PIN requests.
        /// </summary>
        public class WhenChangePin : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                // Any other container type makes the condition false, so the dependent element is
                // not made mandatory.
                if (authReq == null)
                {
                    return false;
                }
                return authReq.TransactionTypeExtension == Convert.ToInt16(global::Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.ChangePin);
            }
        }

        /// <summary>
        /// Base for EMV-related conditions; DoesApply is virtual so subclasses can add checks after
        /// this type and entry-mode test.
        /// </summary>
        public class WhenIsEmv : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                if (authReq == null)
                {
                    return false;
                }
                // The stored short is cast to PosEntryMode so the IsEmv extension method can
                // classify it.
                return ((PosEntryMode)authReq.PosEntryMode).IsEmv();
            }
        }

        public class WhenIsEmvAndNotOnlineAdvice : WhenIsEmv
        {
            public override bool DoesApply(Ep2Container instance)
            {
                // The cast is reached only after base returns true, which already proves the
                // instance is an AuthorisationRequest; the && short-circuit keeps it from
                // throwing.
                return base.DoesApply(instance) && !IsOnlineAdvice((AuthorisationRequest)instance);
            }
        }

        public class WhenIsEmvAndNoOtherTrackDataAndNoPan : WhenIsEmv
        {
            public override bool DoesApply(Ep2Container instance)
            {
                // A false base result covers both a non-EMV entry mode and a different container
                // type, so the cast below cannot fail.
                if (!base.DoesApply(instance))
                {
                    return false;
                }
                var authReq = (AuthorisationRequest)instance;
                // An EMV request carrying only AppPAN yields false, leaving Track2EqDat optional;
                // with none of the three set it yields true.
                return authReq.Track2Data == null && authReq.Track3Data == null && authReq.ApplicationPan == null;
            }
        }

        public class WhenMagStripe : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                if (authReq == null)
                {
                    return false;
                }
                // Governs Track2Dat, which becomes mandatory whenever the entry mode counts as
                // magnetic stripe, whatever the transaction type.
                return ((PosEntryMode)authReq.PosEntryMode).IsMagStripe();
            }
        }

        public class WhenNotCancelReservation : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                if (authReq == null)
                {
                    return false;
                }
                // Only the cancel-reservation value makes this false; every other value, including
                // unlisted ones, makes it true.
                return authReq.TransactionTypeExtension != Convert.ToInt16(global::Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.CancelReservationBefore0620Tnl256);
            }
        }

        public class WhenNotCancelReservationAndNotEcommerce : WhenNotCancelReservation
        {
            public override bool DoesApply(Ep2Container instance)
            {
                // Short-circuit evaluation runs the cast only after base has confirmed the
                // instance type.
                return base.DoesApply(instance) && !((PosEntryMode)((AuthorisationRequest)instance).PosEntryMode).IsECommerce();
            }
        }

        public class WhenNotCancelReservationAndNoTrackDataAndNotCAP : WhenNotCancelReservation
        {
            public override bool DoesApply(Ep2Container instance)
            {
                if (!base.DoesApply(instance))
                {
                    return false;
                }

                // Safe to cast because base returned true, which requires an AuthorisationRequest.
                var authReq = (AuthorisationRequest)instance;
                // Checks EComCardNumber where the NoPan variant checks AppPAN, because this
                // condition governs AppPAN and AppExpDate themselves.
                return authReq.Track2Data == null && authReq.Track2EquivalentData == null && authReq.Track3Data == null && authReq.ECommerceCardNumber == null;
            }
        }

        public class WhenNotCancelReservationAndNoTrackDataAndNoPan : WhenNotCancelReservation
        {
            public override bool DoesApply(Ep2Container instance)
            {
                if (!base.DoesApply(instance))
                {
                    return false;
                }

                var authReq = (AuthorisationRequest)instance;
                // Checks AppPAN where the previous class checks EComCardNumber; together they make
                // each of the two mandatory only while the other is null.
                return authReq.Track2Data == null && authReq.Track2EquivalentData == null && authReq.Track3Data == null && authReq.ApplicationPan == null;
            }
        }

        public class WhenOnlineAdvice : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                if (authReq == null)
                {
                    return false;
                }
                return IsOnlineAdvice(authReq);
            }
        }

        public class WhenPurchasePhoneAuthorised : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                if (authReq == null)
                {
                    return false;
                }
                // Governs AuthC, so only phone-authorised purchases require the authorisation
                // code.
                return authReq.TransactionTypeExtension == Convert.ToInt16(global::Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.PurchasePhoneAuthorised);
            }
        }

        public class WhenPurchaseWithCashback : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                if (authReq == null)
                {
                    return false;
                }
                // Governs AmtOther, required only for purchase with cashback.
                return authReq.TransactionTypeExtension == Convert.ToInt16(global::Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.PurchaseWithCashback);
            }
        }

        public class WhenRequiresTrxRefNum : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                if (authReq == null)
                {
                    return false;
                }
                // Seven transaction type values make TrxRefNum mandatory; any other value returns
                // false.
                return authReq.TransactionTypeExtension == Convert.ToInt16(global::Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.ConfirmPhoneAuthorisedReservation)
                    || authReq.TransactionTypeExtension == Convert.ToInt16(global::Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.FORMER_ReservationAdjustment)
                    || authReq.TransactionTypeExtension == Convert.ToInt16(global::Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.FORMER_PurchaseReservation)
                    || authReq.TransactionTypeExtension == Convert.ToInt16(global::Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.CancelReservationBefore0620Tnl256)
                    || authReq.TransactionTypeExtension == Convert.ToInt16(global::Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.PreAuthorisationPeriodExtension)
                    || authReq.TransactionTypeExtension == Convert.ToInt16(global::Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.PreAuthorisationAdjustment)
                    || authReq.TransactionTypeExtension == Convert.ToInt16(global::Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.PurchasePreAuthorisation);
            }
        }

        #endregion
    }
}
