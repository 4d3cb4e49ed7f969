/*
 * Models one authorisation request as typed properties that map to the XML elements of an
 * "authreq" message. Each property carries its value limits and a mandatory or optional condition
 * code, and each card-data field also carries the XPath and key type for its encrypted form. Some
 * fields are mandatory only when a predicate holds. Those predicates are the nested IWhen classes,
 * named by type in the attributes, and each reads other properties of the same instance:
 * PosEntryMode, TransactionTypeExtension, or which card-data fields are null. An instance that is
 * not an AuthorisationRequest makes every predicate false.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Security;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.FE
{
    /// <summary>
    /// The only logic in the class is the private IsOnlineAdvice helper and the nested predicates;
    /// the rest is declaration, so a changed field must keep its range, length, regex and condition
    /// attributes in step with the XML name it is written under.
    /// </summary>
    [Ep2XmlItem(Name = "authreq")]
    public class AuthorisationRequest : Ep2Container
    {
        /// <summary>
        /// Non-nullable and optional, so an unset message number reads as 0, which the Range
        /// accepts; it is the one field written as an XML attribute ("msgnum"), with an empty
        /// namespace and prefix, rather than as a child element.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(
            Name = "msgnum",
            NodeType = XmlNodeType.Attribute,
            NamespaceString = "",
            NamespacePrefix = ""
        )]
        public Int16 MessageNumber { get; set; }

        /// <summary>
        /// Mandatory but a plain Int64, so the property can never be null; an unset acquirer id
        /// reads as 0 and still lies inside the range.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public Int64 AcquirerId { get; set; }

        /// <summary>
        /// Nullable, so unlike AcquirerId a missing authorised amount shows up as null; standard
        /// Range validation skips null values, which leaves presence to the condition code.
        /// </summary>
        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public Int64? AmountAuthorised { get; set; }

        /// <summary>
        /// Required only when WhenPurchaseWithCashback holds, that is when TransactionTypeExtension
        /// equals the purchase-with-cashback value.
        /// </summary>
        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(typeof(WhenPurchaseWithCashback), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AmtOther")]
        public Int64? AmountOther { get; set; }

        /// <summary>
        /// MaxLength counts array elements, so the cryptogram may hold at most 8 bytes; a null
        /// array passes.
        /// </summary>
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AC")]
        public Byte[] ApplicationCryptogram { get; set; }

        /// <summary>
        /// Six digits read as year, month and day: "251231" splits into 25, 12 and 31 and matches,
        /// while "251301" fails on month 13; the trailing ? also lets an empty string match.
        /// </summary>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AppEffDate")]
        public String ApplicationEffectiveDate { get; set; }

        /// <summary>
        /// Same date pattern as the effective date, but required when no track field and no
        /// e-commerce card number is set, the same predicate that governs ApplicationPan.
        /// </summary>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(typeof(WhenNoTrackDataAndNotCAP), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppExpDate")]
        public String ApplicationExpirationDate { get; set; }

        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public Byte[] Aid { get; set; }

        /// <summary>
        /// Both this field and ApplicationPanSequenceNumber are required only for EMV entry modes
        /// that are not online advice.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(typeof(WhenIsEmvAndNotOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppIntProf")]
        public Byte[] ApplicationInterchangeProfile { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenIsEmvAndNotOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppPANSeq")]
        public Int16? ApplicationPanSequenceNumber { get; set; }

        /// <summary>
        /// The digits-only regex and the 19-character limit are declared on the encrypted-element
        /// attributes rather than as a plain RegularExpression; the XPath names the element under
        /// authreq that carries the ciphertext, which is marked for re-encryption under a PAN key.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 19)]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:AppPAN",
            Reencrypt = true,
            ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "AppPAN")]
        [Ep2ConditionCode(typeof(WhenNoTrackDataAndNotCAP), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ATC")]
        public Byte[] ApplicationTransactionCounter { get; set; }

        /// <summary>
        /// StringLength sets a maximum, so this takes up to six letters or digits; it is required
        /// only for the phone-authorised purchase type extension.
        /// </summary>
        [StringLength(6)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(typeof(WhenPurchasePhoneAuthorised), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthC")]
        public String AuthorisationCode { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessCED")]
        public Byte[] ContactlessCustomerExclusiveData { get; set; }

        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessFFI")]
        public Byte[] ContactlessFormFactorIndicator { get; set; }

        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessTrmCap")]
        public Byte[] ContactlessTerminalCapabilities { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Ctless3rdPartyData")]
        public Byte[] ContactlessThirdPartyData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CryptInfo")]
        public Byte[] CryptogramInformationData { get; set; }

        /// <summary>
        /// Up to ten digits; an empty string also matches the * pattern.
        /// </summary>
        [StringLength(10)]
        [RegularExpression(@"^[0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CVC2")]
        public String CardVerificationCode2 { get; set; }

        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CVMRes")]
        public Byte[] CardholderVerificationMethodResults { get; set; }

        /// <summary>
        /// Nested container marked with ValidateEp2Container; it is required only for online
        /// advice, as decided by IsOnlineAdvice.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "OrignDE")]
        public OriginalDataElements OriginalDataElements { get; set; }

        /// <summary>
        /// A byte-array encrypted element re-encrypted under the PIN key type rather than the PAN
        /// key used for card numbers; no plaintext regex or length is declared for it.
        /// </summary>
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:EncPIN",
            Reencrypt = true,
            ReencryptionKeyType = KeyType.PinEncryptionKey)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "EncPIN")]
        public Ep2EncryptedDataElement<Byte[]> EncipheredPin { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "IAD")]
        public Byte[] IssuerApplicationData { get; set; }

        /// <summary>
        /// Mandatory and non-nullable. Its value drives WhenIsEmv, WhenMagStripe and
        /// WhenNotEcommerce, so a change in how entry modes are encoded changes which of
        /// AppIntProf, AppPANSeq, Track2Dat, Track2EqDat and TVR are required.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "POSEntry")]
        public Int16 PosEntryMode { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "SC")]
        public Int16? ServiceCode { get; set; }

        /// <summary>
        /// Four uppercase letters or digits followed by four digits, for example "AB123456".
        /// Lowercase letters or a seven-character id fail, and unlike the date patterns an empty
        /// string does not match.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public String TerminalId { get; set; }

        /// <summary>
        /// Required for every entry mode except e-commerce.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenNotEcommerce), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TVR")]
        public Byte[] TerminalVerificationResults { get; set; }

        /// <summary>
        /// The plaintext takes 9 to 19 digits, a literal D separator, two year digits, a month from
        /// 01 to 12, up to 26 further digits and an optional trailing F. For example
        /// "123456789D2512" matches with nine digits, year 25 and month 12, while "123456789D2513"
        /// fails on the month.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 38)]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track2Dat",
            Reencrypt = true,
            ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "Track2Dat")]
        [Ep2ConditionCode(typeof(WhenMagStripe), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<String> Track2Data { get; set; }

        /// <summary>
        /// Same plaintext pattern and key type as Track2Data, but required for EMV entry modes
        /// instead of magnetic stripe.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 38)]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track2EqDat",
            Reencrypt = true,
            ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "Track2EqDat")]
        [Ep2ConditionCode(typeof(WhenIsEmv), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<String> Track2EquivalentData { get; set; }

        /// <summary>
        /// Hex digits, at most 214 characters; unlike the other card-data elements it sets no
        /// Reencrypt flag or key type, and no predicate makes it required.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9A-Fa-f]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 214)]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track3Dat")]
        [Ep2XmlItem(Name = "Track3Dat")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public Ep2EncryptedDataElement<String> Track3Data { get; set; }

        /// <summary>
        /// Nullable yet mandatory, so a missing currency shows up as null; any code from 0 to 999
        /// passes the range.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public Int16? TransactionCurrencyCode { get; set; }

        /// <summary>
        /// Kept as text and checked against the eight-digit year-month-day format given to
        /// ValidateDateTimeOffset rather than stored as a date type.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxDate")]
        public String TransactionDate { get; set; }

        /// <summary>
        /// Required only for the three transaction type extensions listed in WhenRequiresTrxRefNum.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(typeof(WhenRequiresTrxRefNum), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public Int64? TransactionReferenceNumber { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public Int32 TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Hour 00 to 23, then minutes and seconds 00 to 59: "235959" matches, "240000" fails on
        /// the hour and "236000" on the minutes; the outer ? also admits an empty string.
        /// </summary>
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTime")]
        public String TransactionTime { get; set; }

        /// <summary>
        /// Non-nullable, so it defaults to 0; IsOnlineAdvice and the purchase, cashback and
        /// reference-number predicates all compare against this value.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public Int16 TransactionTypeExtension { get; set; }

        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Unpred")]
        public Byte[] UnpredictableNumber { get; set; }

        //////////////
        // CAP only //
        //////////////

        [StringLength(28)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AEVV")]
        public String AmericanExpressVerificationValue { get; set; }

        /// <summary>
        /// Optional nested container, marked for container validation like OriginalDataElements.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AutoAddrVer")]
        public AutomatedAddressVerification AutomatedAddressVerification { get; set; }

        [StringLength(1)]
        [RegularExpression(@"^[A-Za-z]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CardAuthAttempt")]
        public String CardholderAuthenticationAttempt { get; set; }

        [StringLength(28)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CAVV")]
        public String CardholderAuthenticationVerificationValue { get; set; }

        /// <summary>
        /// Required when there is no track data and no ApplicationPan. It pairs with
        /// WhenNoTrackDataAndNotCAP on ApplicationPan: when all five card-data fields are null,
        /// both predicates are true and both fields are marked mandatory. Setting either field
        /// makes the other's predicate false, and any track field clears both.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 19)]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:EComCardNumber",
            Reencrypt = true,
            ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "EComCardNumber")]
        [Ep2ConditionCode(typeof(WhenNoTrackDataAndNoPan), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<String> ECommerceCardNumber { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "EComChallenge")]
        public Int32? ECommerceChallenge { get; set; }

        [StringLength(16)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "EComOTP")]
        public String ECommerceOneTimePassword { get; set; }

        [StringLength(1)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ECI")]
        public String ElectronicCommerceIndicator { get; set; }

        [StringLength(32)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "UCAF")]
        public String UniversalCardholderAuthenticationField { get; set; }

        [StringLength(28)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "XID")]
        public String XID { get; set; }

        /// <summary>
        /// Converts the enum member to its numeric Int16 value so it can be compared with the raw
        /// TransactionTypeExtension; the request must be non-null because its property is read
        /// directly.
        /// </summary>
        private static bool IsOnlineAdvice(AuthorisationRequest authReq)
        {
            return authReq.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.OnlineAdvice);
        }

        /// <summary>
        /// DoesApply is virtual so WhenIsEmvAndNotOnlineAdvice can reuse the type check and the
        /// entry-mode test.
        /// </summary>
        public class WhenIsEmv : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                var request = instance as AuthorisationRequest;
                // "as" yields null both for a null instance and for another container type, so
                // either case gives false and this predicate requires nothing.
                if (request == null)
                {
                    return false;
                }
                // Casts the numeric entry mode to the PosEntryMode type so its IsEmv check can
                // classify it.
                return ((PosEntryMode)request.PosEntryMode).IsEmv();
            }
        }

        public class WhenIsEmvAndNotOnlineAdvice : WhenIsEmv
        {
            public override bool DoesApply(Ep2Container instance)
            {
                // The && short-circuits, so the cast to AuthorisationRequest runs only after the
                // base check has confirmed the type; a different container returns false instead
                // of throwing.
                return base.DoesApply(instance) && !IsOnlineAdvice((AuthorisationRequest)instance);
            }
        }

        public class WhenMagStripe : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var request = instance as AuthorisationRequest;
                if (request == null)
                {
                    return false;
                }
                return ((PosEntryMode)request.PosEntryMode).IsMagStripe();
            }
        }

        public class WhenNotEcommerce : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var request = instance as AuthorisationRequest;
                if (request == null)
                {
                    return false;
                }
                // Negated, so the result is true for every entry mode that IsECommerce rejects.
                return !((PosEntryMode)request.PosEntryMode).IsECommerce();
            }
        }

        public class WhenNoTrackDataAndNotCAP : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var request = instance as AuthorisationRequest;
                if (request == null)
                {
                    return false;
                }
                // Checks only the three track fields and the e-commerce card number;
                // ApplicationPan itself is not checked, so setting it does not turn this predicate
                // off.
                return
                    request.Track2Data == null
                    && request.Track2EquivalentData == null
                    && request.Track3Data == null
                    && request.ECommerceCardNumber == null;
            }
        }

        public class WhenNoTrackDataAndNoPan : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var request = instance as AuthorisationRequest;
                if (request == null)
                {
                    return false;
                }
                // Mirrors WhenNoTrackDataAndNotCAP, with ApplicationPan in place of
                // ECommerceCardNumber.
                return
                    request.Track2Data == null
                    && request.Track2EquivalentData == null
                    && request.Track3Data == null
                    && request.ApplicationPan == null;
            }
        }

        public class WhenOnlineAdvice : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var request = instance as AuthorisationRequest;
                if (request == null)
                {
                    return false;
                }
                return IsOnlineAdvice(request);
            }
        }

        public class WhenPurchasePhoneAuthorised : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var request = instance as AuthorisationRequest;
                if (request == null)
                {
                    return false;
                }
                // Exact match on the phone-authorised purchase value; no other type extension
                // makes AuthorisationCode required.
                return request.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.PurchasePhoneAuthorised);
            }
        }

        public class WhenPurchaseWithCashback : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var request = instance as AuthorisationRequest;
                if (request == null)
                {
                    return false;
                }
                return request.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.PurchaseWithCashback);
            }
        }

        public class WhenRequiresTrxRefNum : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var request = instance as AuthorisationRequest;
                if (request == null)
                {
                    return false;
                }
                // True if the type extension equals any of the three listed values, including the
                // two FORMER_ entries; any other value returns false.
                return request.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.ConfirmPhoneAuthorisedReservation)
                    || request.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.FORMER_ReservationAdjustment)
                    || request.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.FORMER_PurchaseReservation);
            }
        }
    }
}
