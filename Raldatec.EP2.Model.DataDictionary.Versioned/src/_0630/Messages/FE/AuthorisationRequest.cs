/*
 * Models the authreq message as an Ep2Container. Each public property is one XML item, tagged with
 * its element name, a presence rule and value checks such as Range, MaxLength, StringLength or a
 * regular expression. Card-sensitive values are wrapped in Ep2EncryptedDataElement with an XPath
 * into the authreq element, and some of them also name a re-encryption key type. Items that are
 * mandatory only in some cases name one of the nested When classes by type. Each When class reads
 * other properties of the same instance, mainly TransactionTypeExtension, PosEntryMode and the
 * track and card-number fields, and several share the private IsOnlineAdvice check.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
using Raldatec.EP2.Model.Security;
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using TrxTypeExtCode = Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.FE
{
    /// <summary>
    /// Every encrypted property's XPath below starts from this authreq element, as in
    /// //ep2:authreq/ep2:AppPAN.
    /// </summary>
    [Ep2XmlItem(Name = "authreq")]
    public class AuthorisationRequest : Ep2Container
    {
        #region Conditional requirement code logic

        /// <summary>
        /// Condition for NewEncPIN: it applies only when TransactionTypeExtension equals the
        /// ChangePin code.
        /// </summary>
        public class WhenChangePin : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            ///     Determines whether the condition applies
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                // The as cast yields null for any other container type, so a foreign or null
                // instance gives false instead of throwing.
                var authReq = instance as AuthorisationRequest;
                if (authReq == null)
                {
                    return false;
                }

                // Convert.ToInt16 turns the enum member into its numeric code, so two short values
                // are compared. TrxTypeExt is not nullable, so a message that never set it holds 0
                // here.
                return authReq.TransactionTypeExtension ==
                    Convert.ToInt16(TrxTypeExtCode.ChangePin);
            }
        }

        /// <summary>
        /// Base of a chain of EMV conditions. DoesApply is virtual, and each subclass calls base
        /// first and then adds its own test, which narrows the set of messages that match.
        /// </summary>
        public class WhenIsEmv : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            ///     Determines whether the condition applies
            /// </summary>
            public virtual bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                // A missing POSEntry value counts as not EMV. EMV-only items are therefore not
                // required when the entry mode is absent, which WhenNotOnlineAdvice allows for an
                // online advice.
                if (authReq == null || !authReq.PosEntryMode.HasValue)
                {
                    return false;
                }

                // The raw short is cast to the PosEntryMode enum, and the IsEmv extension decides
                // the classification.
                return ((PosEntryMode)authReq.PosEntryMode.Value).IsEmv();
            }
        }

        /// <summary>
        /// Condition for AppIntProf: EMV entry, and the message is not an online advice.
        /// </summary>
        public class WhenIsEmvAndNotOnlineAdvice : WhenIsEmv
        {
            /// <summary>
            ///     Determines whether the condition applies
            /// </summary>
            public override bool DoesApply(Ep2Container instance)
            {
                // The && short-circuits, so the direct cast runs only after the base check has
                // confirmed an AuthorisationRequest with a POSEntry value.
                return base.DoesApply(instance) &&
                    !IsOnlineAdvice((AuthorisationRequest) instance);
            }
        }

        /// <summary>
        /// Condition for Track2EqDat: an EMV, non-advice message must carry the track 2 equivalent
        /// only when no other card source is present.
        /// </summary>
        public class WhenIsEmvAndNotOnlineAdviceAndNoOtherTrackDataAndNoPan :
            WhenIsEmvAndNotOnlineAdvice
        {
            /// <summary>
            ///     Determines whether the condition applies
            /// </summary>
            public override bool DoesApply(Ep2Container instance)
            {
                if (base.DoesApply(instance))
                {
                    var authReq = (AuthorisationRequest) instance;

                    // Example: POSEntry is EMV, TrxTypeExt is not OnlineAdvice, and Track2Dat,
                    // Track3Dat and AppPAN are all null, so the rule gives true and Track2EqDat
                    // becomes mandatory. Supplying AppPAN instead turns the rule off.
                    return authReq.Track2Data == null
                        && authReq.Track3Data == null
                        && authReq.ApplicationPan == null;
                }

                return false;
            }
        }

        /// <summary>
        /// Condition for Track2Dat: magnetic-stripe entry makes raw track 2 mandatory. An absent
        /// POSEntry or another container type gives false.
        /// </summary>
        public class WhenMagStripe : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            ///     Determines whether the condition applies
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                if (authReq == null || !authReq.PosEntryMode.HasValue)
                {
                    return false;
                }

                return ((PosEntryMode)authReq.PosEntryMode.Value).IsMagStripe();
            }
        }

        /// <summary>
        /// Condition for TVR. It uses a direct cast, so it expects an AuthorisationRequest; another
        /// container type raises InvalidCastException instead of returning false.
        /// </summary>
        public class WhenNotEcommerceAndNotOnlineAdvice : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            ///     Determines whether the condition applies
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = (AuthorisationRequest) instance;
                if (authReq.PosEntryMode.HasValue)
                {
                    // Both parts must hold. An e-commerce entry mode or an online advice each
                    // makes TVR not required, and so does an absent POSEntry, through the final
                    // return.
                    return !((PosEntryMode)authReq.PosEntryMode.Value).IsECommerce()
                        && !IsOnlineAdvice(authReq);
                }

                return false;
            }
        }

        /// <summary>
        /// Condition for AppPAN and AppExpDate. It tests EComCardNumber rather than AppPAN, so
        /// AppPAN is required only when neither the track data nor EComCardNumber carries the card.
        /// </summary>
        public class WhenNoTrackDataAndNotCAPAndTrxTypeNotOnlineAdvice : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            ///     Determines whether the condition applies
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = (AuthorisationRequest) instance;
                // Example: all four card fields are null and TrxTypeExt is not OnlineAdvice, so
                // the rule gives true. Setting only Track3Dat gives false and leaves AppPAN and
                // AppExpDate optional.
                return authReq.Track2Data == null
                    && authReq.Track2EquivalentData == null
                    && authReq.Track3Data == null
                    && authReq.ECommerceCardNumber == null
                    && !IsOnlineAdvice(authReq);
            }
        }

        /// <summary>
        /// Condition for EComCardNumber, and the mirror of the rule above with AppPAN in place of
        /// EComCardNumber. When both card numbers and all track data are absent, both rules fire;
        /// supplying either number switches the other rule off.
        /// </summary>
        public class WhenNoTrackDataAndNoPanAndNotOnlineAdvice : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            ///     Determines whether the condition applies
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                // The direct cast and the IsOnlineAdvice call both assume a non-null
                // AuthorisationRequest.
                var authReq = (AuthorisationRequest) instance;
                return authReq.Track2Data == null
                    && authReq.Track2EquivalentData == null
                    && authReq.Track3Data == null
                    && authReq.ApplicationPan == null
                    && !IsOnlineAdvice(authReq);
            }
        }

        /// <summary>
        /// Condition for OrignDE, which is mandatory only for an online advice.
        /// </summary>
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
        
        /// <summary>
        /// Condition for POSEntry, so an online advice may omit the entry mode. If it does,
        /// WhenIsEmv and WhenMagStripe return false for that message.
        /// </summary>
        public class WhenNotOnlineAdvice : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                if (authReq == null)
                {
                    return false;
                }

                return !IsOnlineAdvice(authReq);
            }
        }

        /// <summary>
        /// Condition for AuthC: the authorisation code must be present when TrxTypeExt is
        /// PurchasePhoneAuthorised.
        /// </summary>
        public class WhenPurchasePhoneAuthorised : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            ///     Determines whether the condition applies
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                if (authReq == null)
                {
                    return false;
                }

                return authReq.TransactionTypeExtension ==
                    Convert.ToInt16(TrxTypeExtCode.PurchasePhoneAuthorised);
            }
        }

        /// <summary>
        /// Condition for AmtOther, which is mandatory only when TrxTypeExt is PurchaseWithCashback.
        /// </summary>
        public class WhenPurchaseWithCashback : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            ///     Determines whether the condition applies
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                if (authReq == null)
                {
                    return false;
                }

                return authReq.TransactionTypeExtension ==
                    Convert.ToInt16(TrxTypeExtCode.PurchaseWithCashback);
            }
        }

        /// <summary>
        /// Condition for TrxRefNum: it gives true when TrxTypeExt equals any one of the seven
        /// listed codes. Any code outside the list, such as ChangePin or OnlineAdvice, gives false.
        /// </summary>
        public class WhenRequiresTrxRefNum : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            ///     Determines whether the condition applies
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                if (authReq == null)
                {
                    return false;
                }

                // Each code goes through Convert.ToInt16 separately, and the chain of || stops at
                // the first match.
                return authReq.TransactionTypeExtension ==
                    Convert.ToInt16(TrxTypeExtCode.ConfirmPhoneAuthorisedReservation)
                    || authReq.TransactionTypeExtension == Convert.ToInt16(
                        TrxTypeExtCode.FORMER_ReservationAdjustment)
                    || authReq.TransactionTypeExtension == Convert.ToInt16(
                        TrxTypeExtCode.FORMER_PurchaseReservation)
                    || authReq.TransactionTypeExtension == Convert.ToInt16(
                        TrxTypeExtCode.CancelReservation)
                    || authReq.TransactionTypeExtension == Convert.ToInt16(
                        TrxTypeExtCode.PreAuthorisationPeriodExtension)
                    || authReq.TransactionTypeExtension == Convert.ToInt16(
                        TrxTypeExtCode.PreAuthorisationAdjustment)
                    || authReq.TransactionTypeExtension == Convert.ToInt16(
                        TrxTypeExtCode.PurchasePreAuthorisation);
            }
        }
        #endregion Conditional requirement code logic

        #region Required and conditional containers
        /// <summary>
        /// Optional child containers. Each is marked ValidateEp2Container and is mapped to its own
        /// element name.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AddInfo")]
        [ValidateEp2Container]
        public AdditionalInfo AdditionalInfo { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AutoAddrVer")]
        [ValidateEp2Container]
        public AutomatedAddressVerification AutomatedAddressVerification { get; set; }

        /// <summary>
        /// The only conditional container: it is mandatory for an online advice and not required
        /// for any other message.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "OrignDE")]
        [ValidateEp2Container]
        public OriginalDataElements OriginalDataElements { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PetrolPOSData")]
        [ValidateEp2Container]
        public PetrolPosdData PetrolPosdData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "RestrictionsAID")]
        [ValidateEp2Container]
        public RestrictionsPerAid RestrictionsPerAid { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Wallet")]
        [ValidateEp2Container]
        public Wallet Wallet { get; set; }
        #endregion Required containers

        #region Required and conditional data elements
        /// <summary>
        /// Serialised as an msgnum attribute with an empty namespace, not as a child element. Being
        /// a non-nullable short, it reads 0 when not set; the range is 0 to 9999.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// The range allows up to eleven digits, 0 to 99999999999. The bounds are doubles because
        /// 99999999999 exceeds the int overload of Range.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0d, 99999999999d)]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Mandatory yet nullable, so null marks an absent amount. Values run to twelve digits, 0
        /// to 999999999999.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtAuth")]
        [Range(0d, 999999999999d)]
        public long? AmountAuthorised { get; set; }

        /// <summary>
        /// Same twelve-digit range as AmtAuth, but required only under WhenPurchaseWithCashback.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenPurchaseWithCashback), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AmtOther")]
        [Range(0d, 999999999999d)]
        public long? AmountOther { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AC")]
        [MaxLength(8)]
        public byte[] ApplicationCryptogram { get; set; }

        /// <summary>
        /// The pattern is YYMMDD with month 01–12 and day 01–31. The whole group is optional, so an
        /// empty string also matches, and a month value of 13 fails.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppEffDate")]
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        public string ApplicationEffectiveDate { get; set; }

        /// <summary>
        /// Mandatory under the same condition as AppPAN. The regex attribute carries the same
        /// YYMMDD pattern as AppEffDate, and no Reencrypt setting is given.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNoTrackDataAndNotCAPAndTrxTypeNotOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppExpDate")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:AppExpDate")]
        [Ep2EncryptedDataElementRegex(Regex = @"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        public Ep2EncryptedDataElement<string> ApplicationExpirationDate { get; set; }

        /// <summary>
        /// Mandatory for every message, with at most 16 bytes.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AID")]
        [MaxLength(16)]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Mandatory for EMV entry outside an online advice, with at most 2 bytes.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenIsEmvAndNotOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppIntProf")]
        [MaxLength(2)]
        public byte[] ApplicationInterchangeProfile { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppPANSeq")]
        [Range(0, 99)]
        public short? ApplicationPanSequenceNumber { get; set; }

        /// <summary>
        /// Digits only, at most 19 in plaintext, and flagged for re-encryption under the PAN
        /// encryption key type, as Track2Dat, Track2EqDat and EComCardNumber also are.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNoTrackDataAndNotCAPAndTrxTypeNotOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppPAN")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:AppPAN", Reencrypt = true,
            ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 19)]
        public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ATC")]
        [MaxLength(2)]
        public byte[] ApplicationTransactionCounter { get; set; }

        /// <summary>
        /// At most six letters or digits, and required when TrxTypeExt is PurchasePhoneAuthorised.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenPurchasePhoneAuthorised), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthC")]
        [StringLength(6)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        public string AuthorisationCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthReason")]
        [Range(0, 99)]
        public short? AuthorisationMessageReasonCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessCED")]
        [MaxLength(32)]
        public byte[] ContactlessCustomerExclusiveData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessFFI")]
        [MaxLength(4)]
        public byte[] ContactlessFormFactorIndicator { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessTrmCap")]
        [MaxLength(3)]
        public byte[] ContactlessTerminalCapabilities { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Ctless3rdPartyData")]
        [MaxLength(32)]
        public byte[] ContactlessThirdPartyData { get; set; }

        /// <summary>
        /// Unlike the other byte fields, this one has no MaxLength.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CryptInfo")]
        public byte[] CryptogramInformationData { get; set; }

        /// <summary>
        /// Optional. The plaintext is limited to 10 digits, and, unlike AppPAN, no re-encryption
        /// key type is set.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CVC2")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:CVC2")]
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 10)]
        public Ep2EncryptedDataElement<string> CardVerificationCode2 { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CVMRes")]
        [MaxLength(3)]
        public byte[] CardholderVerificationMethodResults { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DSXID")]
        [StringLength(36)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string DSTransactionId { get; set; }

        /// <summary>
        /// Same eight-digit range as TrxSeqCnt, but nullable and optional.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "OrignTrxSeqCnt")]
        [Range(0, 99999999)]
        public int? OriginalTransactionSequenceCounter { get; set; }

        /// <summary>
        /// Enciphered PIN bytes, flagged for re-encryption under the PIN encryption key type. No
        /// regex or length attribute applies.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "EncPIN")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:EncPIN", Reencrypt = true,
            ReencryptionKeyType = KeyType.PinEncryptionKey)]
        public Ep2EncryptedDataElement<byte[]> EncipheredPin { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "InAppFlag")]
        [Range(0, 1)]
        public short? InAppFlag { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "IAD")]
        [MaxLength(32)]
        public byte[] IssuerApplicationData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "WalletProvider")]
        [Range(0, 99)]
        public short? WalletProvider { get; set; }

        /// <summary>
        /// Handled like EncPIN, but mandatory under WhenChangePin.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenChangePin), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "NewEncPIN")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:NewEncPIN", Reencrypt = true,
            ReencryptionKeyType = KeyType.PinEncryptionKey)]
        public Ep2EncryptedDataElement<byte[]> NewEncipheredPin { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PartialApprovalFlag")]
        [Range(0, 1)]
        public short? PartialApprovalFlag { get; set; }

        /// <summary>
        /// Mandatory unless the message is an online advice. WhenIsEmv, WhenMagStripe and
        /// WhenNotEcommerceAndNotOnlineAdvice read this value and treat null as no match.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "POSEntry")]
        [Range(0, 99)]
        public short? PosEntryMode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "POSTrmLoc")]
        [Range(0, 1)]
        public short? PosTerminalLocation { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SC")]
        [Range(0, 999)]
        public short? ServiceCode { get; set; }

        /// <summary>
        /// Four uppercase letters or digits followed by four digits; for example AB120001 matches
        /// and ab120001 does not.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Mandatory under WhenNotEcommerceAndNotOnlineAdvice, with at most 5 bytes.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotEcommerceAndNotOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TVR")]
        [MaxLength(5)]
        public byte[] TerminalVerificationResults { get; set; }

        /// <summary>
        /// The pattern is 9 to 19 digits, the separator D, a two-digit year, a month 01–12, up to
        /// 26 more digits and an optional trailing F. For example, 123456789D2512 matches, and the
        /// plaintext is capped at 38 characters.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenMagStripe), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "Track2Dat")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track2Dat", Reencrypt = true,
            ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 38)]
        public Ep2EncryptedDataElement<string> Track2Data { get; set; }

        /// <summary>
        /// Same pattern and length cap as Track2Dat, but required under the EMV,
        /// no-other-card-source rule.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenIsEmvAndNotOnlineAdviceAndNoOtherTrackDataAndNoPan), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "Track2EqDat")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track2EqDat", Reencrypt = true,
            ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 38)]
        public Ep2EncryptedDataElement<string> Track2EquivalentData { get; set; }

        /// <summary>
        /// Hex characters only, up to 214 in plaintext, optional, and with no re-encryption
        /// setting. A non-null value still turns off the requirements on AppPAN, AppExpDate,
        /// Track2EqDat and EComCardNumber.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Track3Dat")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track3Dat")]
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9A-Fa-f]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 214)]
        public Ep2EncryptedDataElement<string> Track3Data { get; set; }

        /// <summary>
        /// Mandatory but nullable; the range is 0 to 999.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        [Range(0, 999)]
        public short? TransactionCurrencyCode { get; set; }

        /// <summary>
        /// Held as a string and checked against the yyyyMMdd format, not stored as a date type.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string TransactionDate { get; set; }

        /// <summary>
        /// At most eleven digits, and mandatory for the seven codes listed in
        /// WhenRequiresTrxRefNum.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenRequiresTrxRefNum), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        [Range(0d, 99999999999d)]
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// A non-nullable int in 0 to 99999999, so at most eight digits; it reads 0 when not set.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        [Range(0, 99999999)]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// HHmmss with hours 00–23 and minutes and seconds 00–59. The optional group also admits an
        /// empty string.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTime")]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        public string TransactionTime { get; set; }

        /// <summary>
        /// Non-nullable, so an unset value is 0. Every When class that tests the transaction type
        /// compares against this value, including IsOnlineAdvice.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        [Range(0, 99)]
        public short TransactionTypeExtension { get; set; }

        /// <summary>
        /// Optional, with at most 4 bytes.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Unpred")]
        [MaxLength(4)]
        public byte[] UnpredictableNumber { get; set; }
        #endregion

        #region American Express verification value
        /// <summary>
        /// At most 28 characters from the same character class as DSXID.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AEVV")]
        [StringLength(28)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")] // All printable characters.
        public string AmericanExpressVerificationValue { get; set; }
        #endregion

        #region E-commerce cardholder authentication
        /// <summary>
        /// At most one character, and only a letter.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CardAuthAttempt")]
        [StringLength(1)]
        [RegularExpression("^[A-Za-z]*$")]
        public string CardholderAuthenticationAttempt { get; set; }

        /// <summary>
        /// At most 28 characters from the same character class as DSXID.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CAVV")]
        [StringLength(28)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")] // All printable characters.
        public string CardholderAuthenticationVerificationValue { get; set; }

        /// <summary>
        /// Required only when no track data and no AppPAN are present and the message is not an
        /// online advice. The plaintext is up to 19 digits, re-encrypted under the PAN key type.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNoTrackDataAndNoPanAndNotOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "EComCardNumber")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:EComCardNumber", Reencrypt = true,
            ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 19)]
        public Ep2EncryptedDataElement<string> ECommerceCardNumber { get; set; }

        /// <summary>
        /// Optional int in 0 to 99999999.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "EComChallenge")]
        [Range(0, 99999999)]
        public int? ECommerceChallenge { get; set; }

        /// <summary>
        /// At most 16 letters or digits.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "EComOTP")]
        [StringLength(16)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        public string ECommerceOneTimePassword { get; set; }

        /// <summary>
        /// At most one letter or digit.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ECI")]
        [StringLength(1)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        public string ElectronicCommerceIndicator { get; set; }

        /// <summary>
        /// Optional, in 0 to 99.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCAExemptionInd")]
        [Range(0, 99)]
        public short? ScaExemptionIndicator { get; set; }

        /// <summary>
        /// At most 32 characters from the same character class as DSXID.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "UCAF")]
        [StringLength(32)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")] // All printable characters.
        public string UniversalCardholderAuthenticationField { get; set; }

        /// <summary>
        /// Optional, in 0 to 99.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Vers3DS")]
        [Range(0, 99)]
        public short? Version3DSecure { get; set; }

        /// <summary>
        /// At most 28 letters or digits.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "XID")]
        [StringLength(28)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        public string XID { get; set; }

        /// <summary>
        /// The online-advice test shared by the When classes. It reads TransactionTypeExtension
        /// without a null check, so it expects a non-null instance; the as-based callers return
        /// false on null before they reach it.
        /// </summary>
        private static bool IsOnlineAdvice(AuthorisationRequest authReq)
        {
            return authReq.TransactionTypeExtension ==
                Convert.ToInt16(TrxTypeExtCode.OnlineAdvice);
        }
        #endregion
    }
}
