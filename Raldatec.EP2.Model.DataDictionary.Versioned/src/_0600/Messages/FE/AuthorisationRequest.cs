/*
 * Models an authorisation request message that maps to the XML element "authreq", one property per
 * data element. Each property declares its own rules through attributes: value range or length, a
 * regex, whether it is Mandatory or Optional, and its XML name. For encrypted elements they also
 * give the XPath and the key type used to re-encrypt. Some elements are mandatory only when a
 * nested condition class returns true from DoesApply. Those classes read other properties of the
 * same instance (PosEntryMode, TransactionTypeExtension, which track or PAN elements are null), so
 * their answer depends on the whole message being filled in first.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.FE
{
    /// <summary>
    /// The element name "authreq" is repeated in every encrypted element's XPath below
    /// (//ep2:authreq/...), so renaming it means updating those XPaths too.
    /// </summary>
    [Ep2XmlItem(Name = "authreq")]
    public class AuthorisationRequest : Ep2Container
    {
        /// <summary>
        /// Unlike the other items, msgnum is written as an XML attribute with an empty namespace
        /// prefix and namespace string; 0–9999 fits a short.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
        public short MessageNumber { get; set; }


        /// <summary>
        /// The upper bound has 11 digits and exceeds int, hence long; being non-nullable it always
        /// holds a value, 0 if never set.
        /// </summary>
        [Range(0, 99_999_999_999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Sixteen nines still fit in a long, whose maximum is about 9.22e18.
        /// </summary>
        [Range(0, 9_999_999_999_999_999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }

        /// <summary>
        /// Mandatory only when TransactionTypeExtension equals PurchaseWithCashback (see
        /// WhenPurchaseWithCashback); otherwise no condition code makes it required.
        /// </summary>
        [Range(0, 9_999_999_999_999_999)]
        [Ep2ConditionCode(typeof(WhenPurchaseWithCashback), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AmtOther")]
        public long? AmountOther { get; set; }

        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AC")]
        public byte[] ApplicationCryptogram { get; set; }

        /// <summary>
        /// Accepts YYMMDD or an empty string, because the whole group is optional; e.g. "251231"
        /// passes and "251331" fails on the month, while the day is checked only against 01–31.
        /// </summary>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AppEffDate")]
        public string ApplicationEffectiveDate { get; set; }

        /// <summary>
        /// Mandatory only when all of Track2Data, Track2EquivalentData, Track3Data and
        /// ECommerceCardNumber are null.
        /// </summary>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(typeof(WhenNoTrackDataAndNotCAP), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AppExpDate")]
        public string ApplicationExpirationDate { get; set; }

        /// <summary>
        /// MaxLength caps the byte array at 16 bytes.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Mandatory for EMV entry modes unless the message is an online advice.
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
        /// Plaintext limited to 19 characters, digits only; re-encrypted under the PAN encryption
        /// key, and the XPath's last step must match the AppPAN element name.
        /// </summary>
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 19)]
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9]*$")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:AppPAN", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "AppPAN")]
        [Ep2ConditionCode(typeof(WhenNoTrackDataAndNotCAP), Ep2ConditionCode.Mandatory)]
        public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ATC")]
        public byte[] ApplicationTransactionCounter { get; set; }

        /// <summary>
        /// StringLength(6) caps it at six alphanumeric characters; mandatory only for
        /// PurchasePhoneAuthorised transactions.
        /// </summary>
        [StringLength(6)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(typeof(WhenPurchasePhoneAuthorised), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }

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

        /// <summary>
        /// Unlike the neighbouring byte arrays, no MaxLength is declared here.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CryptInfo")]
        public byte[] CryptogramInformationData { get; set; }

        /// <summary>
        /// Digits only, up to 10 characters.
        /// </summary>
        [RegularExpression("^[0-9]*$")]
        [StringLength(10)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CVC2")]
        public string CardVerificationCode2 { get; set; }

        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CVMRes")]
        public byte[] CardholderVerificationMethodResults { get; set; }

        /// <summary>
        /// ValidateEp2Container marks the nested container for validation; it is mandatory only
        /// when TransactionTypeExtension is OnlineAdvice.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenOnlineAdvice), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "OrignDE")]
        public OriginalDataElements OriginalDataElements { get; set; }

        /// <summary>
        /// Carried as raw bytes and re-encrypted under the PIN encryption key; no length or regex
        /// attribute applies to it.
        /// </summary>
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:EncPIN", Reencrypt = true, ReencryptionKeyType = KeyType.PinEncryptionKey)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "EncPIN")]
        public Ep2EncryptedDataElement<byte[]> EncipheredPin { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "IAD")]
        public byte[] IssuerApplicationData { get; set; }

        /// <summary>
        /// Non-nullable, so it reads 0 if unset; the EMV, magnetic-stripe and e-commerce conditions
        /// cast this value to PosEntryMode to decide which elements are required.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "POSEntry")]
        public short PosEntryMode { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "SC")]
        public short? ServiceCode { get; set; }

        /// <summary>
        /// Four uppercase letters or digits followed by four digits, e.g. "ABCD1234" passes and
        /// "abcd1234" fails.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Mandatory unless the POS entry mode is e-commerce.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenNotEcommerce), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TVR")]
        public byte[] TerminalVerificationResults { get; set; }

        /// <summary>
        /// Plaintext has 9–19 digits, a 'D' separator, a two-digit year, a month 01–12, up to 26
        /// more digits and an optional trailing 'F'; e.g. "1234567890123456D2512101" passes. It is
        /// required for magnetic-stripe entry.
        /// </summary>
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 38)]
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track2Dat", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "Track2Dat")]
        [Ep2ConditionCode(typeof(WhenMagStripe), Ep2ConditionCode.Mandatory)]
        public Ep2EncryptedDataElement<string> Track2Data { get; set; }

        /// <summary>
        /// Same format as Track2Data; mandatory for EMV entry when Track2Data, Track3Data and
        /// ApplicationPan are all null.
        /// </summary>
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 38)]
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track2EqDat", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "Track2EqDat")]
        [Ep2ConditionCode(typeof(WhenIsEmvAndNoOtherTrackDataAndNoPan), Ep2ConditionCode.Mandatory)]
        public Ep2EncryptedDataElement<string> Track2EquivalentData { get; set; }

        /// <summary>
        /// Hex characters up to 214; unlike the other encrypted elements, it sets no Reencrypt flag
        /// or key type.
        /// </summary>
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 214)]
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9A-Fa-f]*$")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track3Dat")]
        [Ep2XmlItem(Name = "Track3Dat")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public Ep2EncryptedDataElement<string> Track3Data { get; set; }

        /// <summary>
        /// Nullable even though marked Mandatory, so an unset value stays null rather than 0.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short? TransactionCurrencyCode { get; set; }

        /// <summary>
        /// Expected in yyyyMMdd form, e.g. "20250131".
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        /// <summary>
        /// Mandatory only for the three transaction type extensions tested in
        /// WhenRequiresTrxRefNum.
        /// </summary>
        [Range(0, 99_999_999_999)]
        [Ep2ConditionCode(typeof(WhenRequiresTrxRefNum), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// Up to eight digits, which fits an int.
        /// </summary>
        [Range(0, 99_999_999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// HHmmss with hours 00–23, e.g. "235959" passes and "240000" fails.
        /// </summary>
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        /// <summary>
        /// Non-nullable, so 0 if unset; WhenOnlineAdvice, WhenPurchasePhoneAuthorised,
        /// WhenPurchaseWithCashback and WhenRequiresTrxRefNum all compare this value.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short TransactionTypeExtension { get; set; }

        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Unpred")]
        public byte[] UnpredictableNumber { get; set; }

        /// <summary>
        /// The character class admits U+0000–U+007E and U+00A0–U+00FF, so U+007F–U+009F are
        /// rejected; max 28 characters.
        /// </summary>
        [StringLength(28)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AEVV")]
        public string AmericanExpressVerificationValue { get; set; }

        /// <summary>
        /// Optional nested container, validated through ValidateEp2Container when present.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AutoAddrVer")]
        public AutomatedAddressVerification AutomatedAddressVerification { get; set; }

        /// <summary>
        /// At most one letter.
        /// </summary>
        [StringLength(1)]
        [RegularExpression("^[A-Za-z]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CardAuthAttempt")]
        public string CardholderAuthenticationAttempt { get; set; }

        [StringLength(28)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CAVV")]
        public string CardholderAuthenticationVerificationValue { get; set; }

        /// <summary>
        /// Mandatory when no track data and no ApplicationPan is present; ApplicationPan in turn is
        /// mandatory when there is no track data and no ECommerceCardNumber, so without track data
        /// at least one of the two is required.
        /// </summary>
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 19)]
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9]*$")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:EComCardNumber", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "EComCardNumber")]
        [Ep2ConditionCode(typeof(WhenNoTrackDataAndNoPan), Ep2ConditionCode.Mandatory)]
        public Ep2EncryptedDataElement<string> ECommerceCardNumber { get; set; }

        /// <summary>
        /// Up to eight digits; nullable so absence is distinguishable from 0.
        /// </summary>
        [Range(0, 99_999_999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "EComChallenge")]
        public int? ECommerceChallenge { get; set; }

        [StringLength(16)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "EComOTP")]
        public string ECommerceOneTimePassword { get; set; }

        [StringLength(1)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ECI")]
        public string ElectronicCommerceIndicator { get; set; }

        [StringLength(32)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "UCAF")]
        public string UniversalCardholderAuthenticationField { get; set; }

        [StringLength(28)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "XID")]
        public string XID { get; set; }


        /// <summary>
        /// Converts the OnlineAdvice enum value to short so it can be compared with the short
        /// property; shared by WhenOnlineAdvice and WhenIsEmvAndNotOnlineAdvice.
        /// </summary>
        private static bool IsOnlineAdvice(AuthorisationRequest authReq)
        {
            return (authReq.TransactionTypeExtension ==
                    Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.OnlineAdvice));
        }


        /// <summary>
        /// Virtual so subclasses can add conditions on top of it; any instance that is not an
        /// AuthorisationRequest yields false.
        /// </summary>
        public class WhenIsEmv : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                if (!(instance is AuthorisationRequest authReq))
                {
                    return false;
                }

                return ((PosEntryMode)authReq.PosEntryMode).IsEmv();
            }
        }

        /// <summary>
        /// True only when the POS entry mode counts as magnetic stripe; other container types yield
        /// false.
        /// </summary>
        public class WhenMagStripe : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is AuthorisationRequest authReq))
                {
                    return false;
                }

                return ((PosEntryMode)authReq.PosEntryMode).IsMagStripe();
            }
        }

        /// <summary>
        /// The direct cast is reached only after the base check has confirmed the type, because
        /// &amp;&amp; short-circuits when the base returns false.
        /// </summary>
        public class WhenIsEmvAndNotOnlineAdvice : WhenIsEmv
        {
            public override bool DoesApply(Ep2Container instance)
            {
                return base.DoesApply(instance) && !IsOnlineAdvice((AuthorisationRequest)instance);
            }
        }

        /// <summary>
        /// The cast follows the base check for the same reason; all three elements must be null for
        /// the condition to apply.
        /// </summary>
        public class WhenIsEmvAndNoOtherTrackDataAndNoPan : WhenIsEmv
        {
            public override bool DoesApply(Ep2Container instance)
            {
                if (base.DoesApply(instance))
                {
                    var authReq = (AuthorisationRequest)instance;

                    return (authReq.Track2Data == null &&
                            authReq.Track3Data == null &&
                            authReq.ApplicationPan == null);
                }

                return false;
            }
        }

        /// <summary>
        /// An instance of another type returns false, not true, even though the condition is a
        /// negation.
        /// </summary>
        public class WhenNotEcommerce : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is AuthorisationRequest authReq))
                {
                    return false;
                }

                return !((PosEntryMode)authReq.PosEntryMode).IsECommerce();
            }
        }

        /// <summary>
        /// Differs from WhenNoTrackDataAndNoPan only in checking ECommerceCardNumber where that
        /// class checks ApplicationPan.
        /// </summary>
        public class WhenNoTrackDataAndNotCAP : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is AuthorisationRequest authReq))
                {
                    return false;
                }

                return ((authReq.Track2Data == null) &&
                        (authReq.Track2EquivalentData == null) &&
                        (authReq.Track3Data == null) &&
                        (authReq.ECommerceCardNumber == null));
            }
        }

        /// <summary>
        /// Checks ApplicationPan where WhenNoTrackDataAndNotCAP checks ECommerceCardNumber.
        /// </summary>
        public class WhenNoTrackDataAndNoPan : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is AuthorisationRequest authReq))
                {
                    return false;
                }

                return ((authReq.Track2Data == null) &&
                        (authReq.Track2EquivalentData == null) &&
                        (authReq.Track3Data == null) &&
                        (authReq.ApplicationPan == null));
            }
        }

        /// <summary>
        /// Delegates to IsOnlineAdvice once the instance type is confirmed.
        /// </summary>
        public class WhenOnlineAdvice : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is AuthorisationRequest authReq))
                {
                    return false;
                }

                return (IsOnlineAdvice(authReq));
            }
        }

        /// <summary>
        /// Compares TransactionTypeExtension with PurchasePhoneAuthorised converted to short.
        /// </summary>
        public class WhenPurchasePhoneAuthorised : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is AuthorisationRequest authReq))
                {
                    return false;
                }

                return (authReq.TransactionTypeExtension ==
                        Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.PurchasePhoneAuthorised));
            }
        }

        /// <summary>
        /// Compares TransactionTypeExtension with PurchaseWithCashback converted to short.
        /// </summary>
        public class WhenPurchaseWithCashback : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is AuthorisationRequest authReq))
                {
                    return false;
                }

                return (authReq.TransactionTypeExtension ==
                        Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.PurchaseWithCashback));
            }
        }

        /// <summary>
        /// True if TransactionTypeExtension matches any one of three values:
        /// ConfirmPhoneAuthorisedReservation, FORMER_ReservationAdjustment or
        /// FORMER_PurchaseReservation.
        /// </summary>
        public class WhenRequiresTrxRefNum : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is AuthorisationRequest authReq))
                {
                    return false;
                }

                return (authReq.TransactionTypeExtension ==
                            Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.ConfirmPhoneAuthorisedReservation) ||
                        authReq.TransactionTypeExtension ==
                            Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.FORMER_ReservationAdjustment) ||
                        authReq.TransactionTypeExtension ==
                            Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.FORMER_PurchaseReservation));
            }
        }
    }
}
