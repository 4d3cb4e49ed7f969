/*
 * Models an authorisation request message whose properties map to XML items through Ep2XmlItem
 * attributes and are checked with data-annotation rules. Ep2ConditionCode attributes mark each
 * field as optional, always mandatory, or mandatory only when a nested predicate type applies.
 * Each predicate receives the container and decides from field values such as PosEntryMode,
 * TransactionTypeExtension, or whether the track and card-number elements are present. Encrypted
 * card, track and PIN fields also carry an XPath into the authreq element and, where set, a key
 * type for re-encryption. The private IsOnlineAdvice helper is shared by two of the predicates.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;

using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Security;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.FE
{
    [Ep2XmlItem(Name = "authreq")]
    public class AuthorisationRequest : Ep2Container
    {
        /// <summary>
        /// Returns false for any container that is not an AuthorisationRequest; otherwise it
        /// converts the short PosEntryMode to the PosEntryMode enum and asks whether it is an EMV
        /// entry mode. It is virtual so that WhenIsEmvAndNotOnlineAdvice can narrow it.
        /// </summary>
        public class WhenIsEmv : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                // The type test guards the cast below, and an `is` test on null also yields false.
                if (!(instance is AuthorisationRequest))
                {
                    return false;
                }

                AuthorisationRequest authReq = (AuthorisationRequest)instance;

                // Casting a short to the enum succeeds for any value, including codes the enum
                // does not name; IsEmv alone decides the result.
                return ((PosEntryMode)authReq.PosEntryMode).IsEmv();
            }
        }

        /// <summary>
        /// Applies only when the EMV condition holds and the transaction type extension is not
        /// online advice; it makes AppIntProf and AppPANSeq mandatory.
        /// </summary>
        public class WhenIsEmvAndNotOnlineAdvice : WhenIsEmv
        {
            public override bool DoesApply(Ep2Container instance)
            {
                // The && short-circuit matters: the base check returns false for null or foreign
                // container types, so the cast to AuthorisationRequest only runs when it cannot
                // fail.
                return base.DoesApply(instance) && !IsOnlineAdvice((AuthorisationRequest)instance);
            }
        }

        /// <summary>
        /// Makes Track2Dat mandatory when the entry mode counts as magnetic stripe.
        /// </summary>
        public class WhenMagStripe : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is AuthorisationRequest))
                {
                    return false;
                }

                AuthorisationRequest authReq = (AuthorisationRequest)instance;

                return ((PosEntryMode)authReq.PosEntryMode).IsMagStripe();
            }
        }

        /// <summary>
        /// Makes AuthC mandatory for a purchase with phone authorisation.
        /// </summary>
        public class WhenPurchasePhoneAuthorised : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is AuthorisationRequest))
                {
                    return false;
                }

                AuthorisationRequest authReq = (AuthorisationRequest)instance;

                // Convert.ToInt16 turns the enum member into its numeric value, so the comparison
                // is made on the raw short stored in TransactionTypeExtension.
                return authReq.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.PurchasePhoneAuthorised);
            }
        }

        /// <summary>
        /// Makes TrxRefNum mandatory when the extension equals any one of three specific enum
        /// values.
        /// </summary>
        public class WhenRequiresTrxRefNum : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is AuthorisationRequest))
                {
                    return false;
                }

                AuthorisationRequest authReq = (AuthorisationRequest)instance;

                return authReq.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.ConfirmPhoneAuthorisedReservation)
                    || authReq.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.FORMER_ReservationAdjustment)
                    || authReq.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.FORMER_PurchaseReservation);
            }
        }

        /// <summary>
        /// True only when all four card sources (Track2, Track2 equivalent, Track3, AppPAN) are
        /// null, which makes EComCardNumber mandatory.
        /// </summary>
        public class WhenNoTrackDataAndNoPan : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is AuthorisationRequest))
                {
                    return false;
                }

                AuthorisationRequest authReq = (AuthorisationRequest)instance;

                return authReq.Track2Data == null && authReq.Track2EquivalentData == null
                    && authReq.Track3Data == null && authReq.ApplicationPan == null;
            }
        }

        /// <summary>
        /// Pairs with WhenNoTrackDataAndNoPan: with no track data, AppPAN and AppExpDate become
        /// mandatory unless EComCardNumber is set. For example, with only AppPAN present this
        /// predicate is true and AppPAN is satisfied, while the other predicate is false, so
        /// EComCardNumber is not required. With nothing present, both card-number elements are
        /// flagged as required.
        /// </summary>
        public class WhenNoTrackDataAndNotCAP : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is AuthorisationRequest))
                {
                    return false;
                }

                AuthorisationRequest authReq = (AuthorisationRequest)instance;

                return authReq.Track2Data == null && authReq.Track2EquivalentData == null
                    && authReq.Track3Data == null && authReq.ECommerceCardNumber == null;
            }
        }

        /// <summary>
        /// Makes TVR mandatory unless the entry mode counts as e-commerce.
        /// </summary>
        public class WhenNotEcommerce : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is AuthorisationRequest))
                {
                    return false;
                }

                AuthorisationRequest authReq = (AuthorisationRequest)instance;

                return !((PosEntryMode)authReq.PosEntryMode).IsECommerce();
            }
        }

        /// <summary>
        /// Makes OrignDE mandatory when the transaction type extension is online advice.
        /// </summary>
        public class WhenOnlineAdvice : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is AuthorisationRequest))
                {
                    return false;
                }

                AuthorisationRequest authReq = (AuthorisationRequest)instance;

                return IsOnlineAdvice(authReq);
            }
        }

        /// <summary>
        /// Written as an XML attribute with an empty namespace and prefix, unlike the other
        /// members, which use the default element mapping.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Nullable, so a missing amount can be represented, but the condition code still marks it
        /// as mandatory in every direction.
        /// </summary>
        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }

        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AC")]
        public byte[] ApplicationCryptogram { get; set; }

        // YYMMDD
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AppEffDate")]
        public string ApplicationEffectiveDate { get; set; }

        // YYMMDD
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(typeof(WhenNoTrackDataAndNotCAP), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppExpDate")]
        public string ApplicationExpirationDate { get; set; }

        /// <summary>
        /// The AID may take up to 16 bytes.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(typeof(WhenIsEmvAndNotOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppIntProf")]
        public byte[] ApplicationInterchangeProfile { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenIsEmvAndNotOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppPANSeq")]
        public short? ApplicationPanSequenceNumber { get; set; }

        /// <summary>
        /// The plaintext must be digits only, at most 19 characters long. The XPath locates the
        /// element inside authreq, and re-encryption uses the PAN encryption key.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 19)]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:AppPAN",
            Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "AppPAN")]
        [Ep2ConditionCode(typeof(WhenNoTrackDataAndNotCAP), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ATC")]
        public byte[] ApplicationTransactionCounter { get; set; }

        [StringLength(6)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(typeof(WhenPurchasePhoneAuthorised), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }

        /// <summary>
        /// No length limit is declared here, unlike the other binary EMV fields.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CryptInfo")]
        public byte[] CryptogramInformationData { get; set; }

        [StringLength(10)]
        [RegularExpression(@"^[0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CVC2")]
        public string CardVerificationCode2 { get; set; }

        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CVMRes")]
        public byte[] CardholderVerificationMethodResults { get; set; }

        /// <summary>
        /// A nested container validated by its own rules, required only for online advice.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "OrignDE")]
        public OriginalDataElements OriginalDataElements { get; set; }

        /// <summary>
        /// Re-encrypted with the PIN encryption key. It declares no plaintext regex or length.
        /// </summary>
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:EncPIN",
            Reencrypt = true, ReencryptionKeyType = KeyType.PinEncryptionKey)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "EncPIN")]
        public Ep2EncryptedDataElement<byte[]> EncipheredPin { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "IAD")]
        public byte[] IssuerApplicationData { get; set; }

        /// <summary>
        /// Drives the EMV, magnetic stripe and e-commerce predicates, so changing its value changes
        /// which other fields are required.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "POSEntry")]
        public short PosEntryMode { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "SC")]
        public short? ServiceCode { get; set; }

        /// <summary>
        /// Four upper-case letters or digits followed by four digits, for example "AB120001".
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Up to 5 bytes, required for every entry mode except e-commerce.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenNotEcommerce), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TVR")]
        public byte[] TerminalVerificationResults { get; set; }

        /// <summary>
        /// The plaintext is 9 to 19 digits, then "D", a two-digit year, a month 01–12, up to 26
        /// more digits and an optional trailing "F", for example "123456789D2512". The plaintext is
        /// capped at 38 characters and re-encrypted with the PAN key.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 38)]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track2Dat",
            Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "Track2Dat")]
        [Ep2ConditionCode(typeof(WhenMagStripe), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<string> Track2Data { get; set; }

        /// <summary>
        /// Follows the same plaintext rules as Track2Dat but is mandatory for EMV entry rather than
        /// magnetic stripe.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 38)]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track2EqDat",
            Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "Track2EqDat")]
        [Ep2ConditionCode(typeof(WhenIsEmv), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<string> Track2EquivalentData { get; set; }

        /// <summary>
        /// The plaintext is hex digits only, up to 214 characters. It is located by XPath, but no
        /// re-encryption is requested.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9A-Fa-f]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 214)]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track3Dat")]
        [Ep2XmlItem(Name = "Track3Dat")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public Ep2EncryptedDataElement<string> Track3Data { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short? TransactionCurrencyCode { get; set; }

        /// <summary>
        /// A date string checked against the yyyyMMdd pattern, for example "20240131".
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        /// <summary>
        /// Up to 11 digits, required only for the transaction types picked out by
        /// WhenRequiresTrxRefNum.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(typeof(WhenRequiresTrxRefNum), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        // HHMMSS
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        /// <summary>
        /// Compared as a raw short by the predicates and IsOnlineAdvice, so values outside the
        /// named enum members simply match no condition.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short TransactionTypeExtension { get; set; }

        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Unpred")]
        public byte[] UnpredictableNumber { get; set; }


        /// <summary>
        /// An optional nested container that is validated by its own rules when present.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AutoAddrVer")]
        public AutomatedAddressVerification AutomatedAddressVerification { get; set; }

        [StringLength(1)]
        [RegularExpression(@"^[A-Za-z]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CardAuthAttempt")]
        public string CardholderAuthenticationAttempt { get; set; }

        /// <summary>
        /// Up to 28 characters in the ranges 0x00–0x7E and 0xA0–0xFF.
        /// </summary>
        [StringLength(28)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CAVV")]
        public string CardholderAuthenticationVerificationValue { get; set; }

        /// <summary>
        /// Same plaintext rules and PAN-key re-encryption as AppPAN. It is required only when no
        /// track data and no AppPAN are present.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 19)]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:EComCardNumber",
            Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "EComCardNumber")]
        [Ep2ConditionCode(typeof(WhenNoTrackDataAndNoPan), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<string> ECommerceCardNumber { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "EComChallenge")]
        public int? ECommerceChallenge { get; set; }

        [StringLength(10)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "EComOTP")]
        public string ECommerceOneTimePassword { get; set; }

        [StringLength(1)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ECI")]
        public string ElectronicCommerceIndicator { get; set; }

        [StringLength(32)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "UCAF")]
        public string UniversalCardholderAuthenticationField { get; set; }

        [StringLength(28)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "XID")]
        public string XID { get; set; }


        /// <summary>
        /// Expects a non-null request; both callers have already confirmed the type before calling
        /// it.
        /// </summary>
        private static bool IsOnlineAdvice(AuthorisationRequest authReq)
        {
            return authReq.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.OnlineAdvice);
        }
    }
}
