/*
 * Describes the fields of an authorisation request message as properties of an Ep2Container, each
 * with attributes giving its XML name, its value limits and its condition code. Plain values carry
 * DataAnnotations limits such as Range, MaxLength and RegularExpression. Card data such as the PAN
 * and track data is held in Ep2EncryptedDataElement wrappers, whose regex and length limits apply
 * to the plaintext. Some properties are mandatory only under a condition named by one of the
 * nested IWhen classes. Each of these returns false for anything that is not an
 * AuthorisationRequest, and otherwise decides from the request's own POS entry mode, transaction
 * type extension or card data, so the rule for one field depends on the values of others.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml;
using Raldatec.Common.AmountLibrary;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.FE
{
    // Explicitly define XML element name with Name property to be tolerant towards
    // typos (in EP2xx.xsd: authreq instead of autheq)
    [Ep2XmlItem(Name = "authreq")]
    public class AuthorisationRequest : Ep2Container
    {
        /// <summary>
        /// Written as an XML attribute with an empty namespace rather than as a child element.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }


        /// <summary>
        /// The bounds are given as doubles because eleven nines do not fit in an int; the long
        /// value is compared against them.
        /// </summary>
        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }


        /// <summary>
        /// Nullable, so a missing amount stays distinct from zero; RangeAttribute treats null as
        /// valid, so the 10^16 bound only limits a value that is present.
        /// </summary>
        [Range(0d, 10000000000000000d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }


        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "AC")]
        public byte[] ApplicationCryptogram { get; set; }


        /// <summary>
        /// Six digits read as YYMMDD, or an empty string, because the whole pattern sits in an
        /// optional group; for example 251231 passes and 251301 fails on month 13.
        /// </summary>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "AppEffDate")]
        public string ApplicationEffectiveDate { get; set; }


        /// <summary>
        /// Same YYMMDD pattern as the effective date, but mandatory when WhenNoTrackDataAndNotCAP
        /// holds, that is when no track data and no e-commerce card number are set.
        /// </summary>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(typeof(WhenNoTrackDataAndNotCAP), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppExpDate")]
        public string ApplicationExpirationDate { get; set; }


        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }


        /// <summary>
        /// Mandatory for EMV entry modes except online advices, the same condition as the PAN
        /// sequence number below.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(typeof(WhenIsEmvAndNotOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppIntProf")]
        public byte[] ApplicationInterchangeProfile { get; set; }


        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenIsEmvAndNotOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppPANSeq")]
        public short? ApplicationPanSequenceNumber { get; set; }


        /// <summary>
        /// The XPath repeats the XML names authreq and AppPAN, so renaming either XmlItem means
        /// checking this path too. The plaintext must be digits only, at most 19 of them, and
        /// re-encryption uses the PAN key type.
        /// </summary>
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:AppPAN", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "AppPAN")]
        [Ep2ConditionCode(typeof(WhenNoTrackDataAndNotCAP), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 19)]
        public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }


        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "ATC")]
        public byte[] ApplicationTransactionCounter { get; set; }


        /// <summary>
        /// Mandatory only when the transaction type extension is PurchasePhoneAuthorised; up to six
        /// letters or digits.
        /// </summary>
        [StringLength(6)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(typeof(WhenPurchasePhoneAuthorised), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }


        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "CryptInfo")]
        public byte[] CryptogramInformationData { get; set; }


        [StringLength(10)]
        [RegularExpression("^[0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "CVC2")]
        public string CardVerificationCode2 { get; set; }


        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "CVMRes")]
        public byte[] CardholderVerificationMethodResults { get; set; }


        /// <summary>
        /// The nested container is itself validated through ValidateEp2Container, and it is
        /// mandatory only for online advices.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "OrignDE")]
        public OriginalDataElements OriginalDataElements { get; set; }


        /// <summary>
        /// Holds an encrypted byte array, re-encrypted with the PIN key type rather than the PAN
        /// key type used by the card number fields.
        /// </summary>
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:EncPIN", Reencrypt = true, ReencryptionKeyType = KeyType.PinEncryptionKey)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "EncPIN")]
        public Ep2EncryptedDataElement<byte[]> EncipheredPin { get; set; }


        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "IAD")]
        public byte[] IssuerApplicationData { get; set; }


        /// <summary>
        /// Several conditions below cast this raw number to the PosEntryMode enum to ask whether
        /// entry was EMV, magnetic stripe or e-commerce.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "POSEntry")]
        public short PosEntryMode { get; set; }


        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "SC")]
        public short? ServiceCode { get; set; }


        /// <summary>
        /// Four upper-case letters or digits followed by four digits, for example AB1C0001;
        /// lower-case letters fail.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }


        /// <summary>
        /// Mandatory unless the POS entry mode is e-commerce.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenNotEcommerce), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TVR")]
        public byte[] TerminalVerificationResults { get; set; }



        /// <summary>
        /// The plaintext must have 9 to 19 digits, the separator D, a two-digit year, a month from
        /// 01 to 12, up to 26 further digits and an optional trailing F. For example,
        /// 123456789D2512 matches with no trailing digits. Mandatory for magnetic-stripe entry.
        /// </summary>
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track2Dat", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "Track2Dat")]
        [Ep2ConditionCode(typeof(WhenMagStripe), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 38)]
        public Ep2EncryptedDataElement<string> Track2Data { get; set; }


        /// <summary>
        /// Same format, length and key type as Track2Data, but mandatory for EMV entry modes
        /// instead of magnetic stripe.
        /// </summary>
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track2EqDat", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "Track2EqDat")]
        [Ep2ConditionCode(typeof(WhenIsEmv), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 38)]
        public Ep2EncryptedDataElement<string> Track2EquivalentData { get; set; }


        /// <summary>
        /// Unlike the other card data elements, no re-encryption is requested. The plaintext may be
        /// any run of hexadecimal characters up to 214 long.
        /// </summary>
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track3Dat")]
        [Ep2XmlItem(Name = "Track3Dat")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, DeviationFlags.None)]
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9A-Fa-f]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 214)]
        public Ep2EncryptedDataElement<string> Track3Data { get; set; }


        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short? TransactionCurrencyCode { get; set; }


        /// <summary>
        /// Checked against the yyyyMMdd format by ValidateDateTimeOffset rather than by a regular
        /// expression.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }


        /// <summary>
        /// Mandatory only for the three transaction type extensions tested in
        /// WhenRequiresTrxRefNum.
        /// </summary>
        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(typeof(WhenRequiresTrxRefNum), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }


        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }
        
        
        /// <summary>
        /// HHmmss on a 24-hour clock, or empty: 235959 matches, while 240000 fails because the hour
        /// group stops at 23.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }


        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short TransactionTypeExtension { get; set; }

        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "Unpred")]
        public byte[] UnpredictableNumber { get; set; }


        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "AutoAddrVer")]
        public AutomatedAddressVerification AutomatedAddressVerification { get; set; }


        [StringLength(1)]
        [RegularExpression("^[A-Za-z]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "CardAuthAttempt")]
        public string CardholderAuthenticationAttempt { get; set; }


        /// <summary>
        /// The character class admits code points up to U+007E and from U+00A0 to U+00FF, so U+007F
        /// to U+009F are rejected; the vertical bar inside the class is a literal character.
        /// </summary>
        [StringLength(28)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "CAVV")]
        public string CardholderAuthenticationVerificationValue { get; set; }


        /// <summary>
        /// Pairs with AppPAN. When no track data is present, this field is mandatory only while
        /// ApplicationPan is null, so supplying either card number satisfies the rule for this one.
        /// </summary>
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:EComCardNumber", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "EComCardNumber")]
        [Ep2ConditionCode(typeof(WhenNoTrackDataAndNoPan), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 19)]
        public Ep2EncryptedDataElement<string> ECommerceCardNumber { get; set; }


        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "EComChallenge")]
        public int? ECommerceChallenge { get; set; }


        [StringLength(10)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "EComOTP")]
        public string ECommerceOneTimePassword { get; set; }


        [StringLength(1)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "ECI")]
        public string ElectronicCommerceIndicator { get; set; }


        [StringLength(32)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "UCAF")]
        public string UniversalCardholderAuthenticationField { get; set; }


        [StringLength(28)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, DeviationFlags.None)]
        [Ep2XmlItem(Name = "XID")]
        public string XID { get; set; }

        /// <summary>
        /// Shared by WhenIsEmvAndNotOnlineAdvice and WhenOnlineAdvice. Convert.ToInt16 turns the
        /// enum member into its number so it can be compared with the short property.
        /// </summary>
        static bool IsOnlineAdvice(AuthorisationRequest authReq)
        {
            return authReq.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.OnlineAdvice);
        }


        public class WhenIsEmv : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Virtual so that WhenIsEmvAndNotOnlineAdvice can add its own test on top of this one.
            /// </summary>
            public virtual bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;

                if (authReq == null)
                    return false;

                // Inside the cast, PosEntryMode names the enum type while authReq.PosEntryMode is
                // the short property; the cast lets IsEmv classify the raw number.
                return ((PosEntryMode)authReq.PosEntryMode).IsEmv();
            }
        }

        public class WhenIsEmvAndNotOnlineAdvice : WhenIsEmv
        {
            public override bool DoesApply(Ep2Container instance)
            {
                // The direct cast is reached only after base.DoesApply has returned true, which
                // already confirmed an AuthorisationRequest. The && order therefore keeps the cast
                // from throwing InvalidCastException.
                return base.DoesApply(instance) && !IsOnlineAdvice((AuthorisationRequest)instance);
            }
        }

        public class WhenMagStripe : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;

                if (authReq == null)
                    return false;

                return ((PosEntryMode)authReq.PosEntryMode).IsMagStripe();
            }
        }

        public class WhenNotEcommerce : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;

                if (authReq == null)
                    return false;

                // The negation comes after the type check, so a non-request still yields false
                // rather than true.
                return !((PosEntryMode)authReq.PosEntryMode).IsECommerce();
            }
        }

        public class WhenNoTrackDataAndNotCAP : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;

                if (authReq == null)
                    return false;

                // Tests the wrapper references for null, so a wrapper that is set counts as
                // present whatever it holds. Worked case: with no track data and neither AppPAN
                // nor EComCardNumber, this predicate and WhenNoTrackDataAndNoPan both return true,
                // and both card numbers become mandatory. Once AppPAN is set, only this predicate
                // stays true, and the field it governs is already present.
                return authReq.Track2Data == null
                    && authReq.Track2EquivalentData == null
                    && authReq.Track3Data == null
                    && authReq.ECommerceCardNumber == null;
            }
        }

        public class WhenNoTrackDataAndNoPan : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;

                if (authReq == null)
                    return false;

                // Mirrors WhenNoTrackDataAndNotCAP, with ApplicationPan in place of
                // ECommerceCardNumber in the last test.
                return authReq.Track2Data == null
                    && authReq.Track2EquivalentData == null
                    && authReq.Track3Data == null
                    && authReq.ApplicationPan == null;
            }
        }

        public class WhenOnlineAdvice : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;

                if (authReq == null)
                    return false;

                return IsOnlineAdvice(authReq);
            }
        }

        public class WhenPurchasePhoneAuthorised : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;

                if (authReq == null)
                    return false;

                // True only for the single PurchasePhoneAuthorised extension; this gates
                // AuthorisationCode.
                return authReq.TransactionTypeExtension
                  == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.PurchasePhoneAuthorised);
            }
        }

        public class WhenRequiresTrxRefNum : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;

                if (authReq == null)
                    return false;

                // True when the extension equals any one of three enum members, each converted to
                // short before the comparison.
                return authReq.TransactionTypeExtension
                    == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.ConfirmPhoneAuthorisedReservation)
                    || authReq.TransactionTypeExtension
                    == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.FORMER_ReservationAdjustment)
                    || authReq.TransactionTypeExtension
                    == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.FORMER_PurchaseReservation);
            }
        }
    }
}
