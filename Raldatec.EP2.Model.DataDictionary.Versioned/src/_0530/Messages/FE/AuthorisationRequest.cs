/*
 * Models an authorisation request message as a container whose public properties map to XML items
 * under the authreq element and carry validation rules. Each property has three kinds of
 * attribute: a DataAnnotations rule for its range, length or pattern; an Ep2XmlItem naming its XML
 * node; and an Ep2ConditionCode marking it Optional or Mandatory. The card-number, PIN and track
 * properties are Ep2EncryptedDataElement wrappers located by XPath, and all but Track3Data request
 * reencryption under a named key type. The nested When classes implement IWhen, and their
 * DoesApply reads other properties of the same instance, such as PosEntryMode,
 * TransactionTypeExtension and the track fields, so those properties must be set before validation
 * for conditional Mandatory rules to resolve.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.FE
{
    /// <summary>
    /// The authreq name here is also the root step in every encrypted property's XPath
    /// (//ep2:authreq/...), so renaming it means changing those XPaths too.
    /// </summary>
    [Ep2XmlItem(Name = "authreq")]
    public class AuthorisationRequest : Ep2Container
    {
        #region MessageNumber

        /// <summary>
        /// This is the only property written as an XML attribute in the ep2 namespace rather than
        /// as a child element. Because it is a non-nullable short, an unset value reads as 0, which
        /// the 0–9999 range accepts.
        /// </summary>
        [Range(0, 9999)]
        [Ep2XmlItem
            (Name = "msgnum",
             NamespacePrefix = Constants.Ep2XmlNamespacePrefix,
             NamespaceString = Constants.Ep2XmlNamespaceName,
             NodeType = XmlNodeType.Attribute)]
        [Ep2ConditionCode
            (Ep2ConditionCode.Optional,
             Direction.Any,
             Deviations.None)]
        public short MessageNumber { get; set; }

        #endregion

        #region AcquirerId

        /// <summary>
        /// The bounds allow up to eleven decimal digits and are compared as doubles against the
        /// long. An unset value is 0, which lies inside the range.
        /// </summary>
        [Range(0d, 99999999999d)]
        [Ep2XmlItem
            (Name = "AcqID")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Mandatory,
             Direction.Any,
             Deviations.None)]
        public long AcquirerId { get; set; }

        #endregion

        #region AmountAuthorized

        /// <summary>
        /// The property is nullable, and DataAnnotations' Range treats null as valid, so an absent
        /// amount is caught only by the Mandatory condition code and not by this range.
        /// </summary>
        [Range(0d, 1e16)]
        [Ep2XmlItem
            (Name = "AmtAuth")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Mandatory,
             Direction.Any,
             Deviations.None)]
        public long? AmountAuthorised { get; set; }

        #endregion

        #region AmountOther

        /// <summary>
        /// This is mandatory only while WhenPurchaseWithCashback.DoesApply returns true, which
        /// happens when TransactionTypeExtension equals PurchaseWithCashback.
        /// </summary>
        [Range(0d, 1e16)]
        [Ep2XmlItem
            (Name = "AmtOther")]
        [Ep2ConditionCode
            (typeof (WhenPurchaseWithCashback),
             Ep2ConditionCode.Mandatory,
             Direction.Any)]
        public long? AmountOther { get; set; }

        #endregion

        #region ApplicationCryptogram

        /// <summary>
        /// MaxLength on a byte array limits the element count, so any array of up to 8 bytes
        /// passes.
        /// </summary>
        [MaxLength(8)]
        [Ep2XmlItem
            (Name = "AC")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Optional,
             Direction.Any,
             Deviations.None)]
        public byte[] ApplicationCryptogram { get; set; }

        #endregion

        #region ApplicationEffectiveDate

        /// <summary>
        /// The pattern accepts six digits read as a two-digit year, a month 01–12 and a day 01–31,
        /// or an empty string. For example, "251231" passes and "251301" fails on month 13. The day
        /// is not checked against the month, so "250231" passes.
        /// </summary>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2XmlItem
            (Name = "AppEffDate")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Optional,
             Direction.Any,
             Deviations.None)]
        public string ApplicationEffectiveDate { get; set; }

        #endregion

        #region ApplicationExpirationDate

        /// <summary>
        /// This uses the same six-digit pattern as the effective date. It is mandatory when
        /// Track2Data, Track2EquivalentData, Track3Data and ECommerceCardNumber are all null.
        /// </summary>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2XmlItem
            (Name = "AppExpDate")]
        [Ep2ConditionCode
            (typeof (WhenNoTrackDataAndNotCAP),
             Ep2ConditionCode.Mandatory,
             Direction.Any)]
        public string ApplicationExpirationDate { get; set; }

        #endregion

        #region AID

        /// <summary>
        /// Up to 16 bytes, and mandatory under every condition.
        /// </summary>
        [MaxLength(16)]
        [Ep2XmlItem
            (Name = "AID")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Mandatory,
             Direction.Any,
             Deviations.None)]
        public byte[] Aid { get; set; }

        #endregion

        #region ApplicationInterchangeProfile

        /// <summary>
        /// Up to 2 bytes, mandatory for EMV entry modes except when the message is an online
        /// advice.
        /// </summary>
        [MaxLength(2)]
        [Ep2XmlItem
            (Name = "AppIntProf")]
        [Ep2ConditionCode
            (typeof (WhenIsEmvAndNotOnlineAdvice),
             Ep2ConditionCode.Mandatory,
             Direction.Any)]
        public byte[] ApplicationInterchangeProfile { get; set; }

        #endregion

        #region ApplicationPANSequence

        /// <summary>
        /// This shares its condition with ApplicationInterchangeProfile, so the two become
        /// mandatory together.
        /// </summary>
        [Range(0, 99)]
        [Ep2XmlItem
            (Name = "AppPANSeq")]
        [Ep2ConditionCode
            (typeof (WhenIsEmvAndNotOnlineAdvice),
             Ep2ConditionCode.Mandatory,
             Direction.Any)]
        public short? ApplicationPanSequenceNumber { get; set; }

        #endregion

        #region ApplicationPAN

        /// <summary>
        /// The plaintext must be digits only and at most 19 characters. Reencrypt requests
        /// reencryption under the PAN encryption key. Setting this property also makes
        /// WhenNoTrackDataAndNoPan false, which removes the requirement on ECommerceCardNumber.
        /// </summary>
        [Ep2XmlItem
            (Name = "AppPAN")]
        [Ep2EncryptedDataElement
            (XPath = "//ep2:authreq/ep2:AppPAN",
             Reencrypt = true,
             ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9]*$")]
        [Ep2EncryptedDataElementLength
            (PlaintextMaxLength = 19)]
        [Ep2ConditionCode
            (typeof (WhenNoTrackDataAndNotCAP),
             Ep2ConditionCode.Mandatory,
             Direction.Any)]
        public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }

        #endregion

        #region ApplicationTransactionCounter

        /// <summary>
        /// Up to 2 bytes, optional.
        /// </summary>
        [MaxLength(2)]
        [Ep2XmlItem
            (Name = "ATC")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Optional,
             Direction.Any,
             Deviations.None)]
        public byte[] ApplicationTransactionCounter { get; set; }

        #endregion

        #region AuthorisationCode

        /// <summary>
        /// At most 6 letters or digits. This is mandatory only for the PurchasePhoneAuthorised
        /// transaction type extension.
        /// </summary>
        [StringLength(6)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2XmlItem
            (Name = "AuthC")]
        [Ep2ConditionCode
            (typeof (WhenPurchasePhoneAuthorised),
             Ep2ConditionCode.Mandatory,
             Direction.Any)]
        public string AuthorisationCode { get; set; }

        #endregion

        #region CryptogramInformationData

        /// <summary>
        /// Unlike the neighbouring byte-array fields, this declaration sets no MaxLength, so no
        /// length rule comes from here.
        /// </summary>
        [Ep2XmlItem
            (Name = "CryptInfo")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Optional,
             Direction.Any,
             Deviations.None)]
        public byte[] CryptogramInformationData { get; set; }

        #endregion

        #region CardVerificationCode2

        /// <summary>
        /// Digits only, at most 10 characters.
        /// </summary>
        [RegularExpression("^[0-9]*$")]
        [StringLength(10)]
        [Ep2XmlItem
            (Name = "CVC2")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Optional,
             Direction.Any,
             Deviations.None)]
        public string CardVerificationCode2 { get; set; }

        #endregion

        #region CardholderVerificationMethodResults

        /// <summary>
        /// Up to 3 bytes, and mandatory under every condition.
        /// </summary>
        [MaxLength(3)]
        [Ep2XmlItem
            (Name = "CVMRes")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Mandatory,
             Direction.Any,
             Deviations.None)]
        public byte[] CardholderVerificationMethodResults { get; set; }

        #endregion

        #region OriginalDataElements

        /// <summary>
        /// ValidateEp2Container also marks AutomatedAddressVerification, the other nested container
        /// property. This one is mandatory when WhenOnlineAdvice applies.
        /// </summary>
        [ValidateEp2Container]
        [Ep2XmlItem
            (Name = "OrignDE")]
        [Ep2ConditionCode
            (typeof (WhenOnlineAdvice),
             Ep2ConditionCode.Mandatory,
             Direction.Any)]
        public OriginalDataElements OriginalDataElements { get; set; }

        #endregion

        #region EncipheredPin

        /// <summary>
        /// The byte-array payload is reencrypted under the PIN encryption key, and no other
        /// property uses that key type. No regex or length attribute applies to it.
        /// </summary>
        [Ep2XmlItem
            (Name = "EncPIN")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Optional,
             Direction.Any,
             Deviations.None)]
        [Ep2EncryptedDataElement
            (XPath = "//ep2:authreq/ep2:EncPIN",
             Reencrypt = true,
             ReencryptionKeyType = KeyType.PinEncryptionKey)]
        public Ep2EncryptedDataElement<byte[]> EncipheredPin { get; set; }

        #endregion

        #region IssuerApplicationData

        /// <summary>
        /// Up to 32 bytes.
        /// </summary>
        [MaxLength(32)]
        [Ep2XmlItem
            (Name = "IAD")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Optional,
             Direction.Any,
             Deviations.None)]
        public byte[] IssuerApplicationData { get; set; }

        #endregion

        #region POSEntryMode

        /// <summary>
        /// The When conditions cast this short to the PosEntryMode enum to classify the entry as
        /// EMV, magnetic stripe or e-commerce. If it is left at 0, those classifications are made
        /// on the value 0.
        /// </summary>
        [Range(0, 99)]
        [Ep2XmlItem
            (Name = "POSEntry")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Mandatory,
             Direction.Any,
             Deviations.None)]
        public short PosEntryMode { get; set; }

        #endregion

        #region ServiceCode

        /// <summary>
        /// Nullable and optional, 0–999; null passes the range.
        /// </summary>
        [Range(0, 999)]
        [Ep2XmlItem
            (Name = "SC")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Optional,
             Direction.Any,
             Deviations.None)]
        public short? ServiceCode { get; set; }

        #endregion

        #region TerminalId

        /// <summary>
        /// The value must be eight characters: four uppercase letters or digits, then four digits.
        /// For example, "AB120034" passes, while "ab120034" and "AB12003X" fail. DataAnnotations'
        /// RegularExpression treats null or empty as valid.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2XmlItem
            (Name = "TrmID")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Mandatory,
             Direction.Any,
             Deviations.None)]
        public string TerminalId { get; set; }

        #endregion

        #region TerminalVerificationResults

        /// <summary>
        /// Up to 5 bytes, mandatory unless the entry mode classifies as e-commerce.
        /// </summary>
        [MaxLength(5)]
        [Ep2XmlItem
            (Name = "TVR")]
        [Ep2ConditionCode
            (typeof (WhenNotEcommerce),
             Ep2ConditionCode.Mandatory,
             Direction.Any)]
        public byte[] TerminalVerificationResults { get; set; }

        #endregion

        #region Track2Data

        /// <summary>
        /// The plaintext pattern is 9–19 digits, a 'D', two digits, a month 01–12, up to 26 further
        /// digits and an optional trailing 'F'. For example, "1234567890123456D2512" (21
        /// characters) fits and stays under the 38-character limit. This is mandatory for magnetic
        /// stripe entry.
        /// </summary>
        [Ep2XmlItem
            (Name = "Track2Dat")]
        [Ep2EncryptedDataElement
            (XPath = "//ep2:authreq/ep2:Track2Dat",
             Reencrypt = true,
             ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$")]
        [Ep2EncryptedDataElementLength
            (PlaintextMaxLength = 38)]
        [Ep2ConditionCode
            (typeof (WhenMagStripe),
             Ep2ConditionCode.Mandatory,
             Direction.Any)]
        public Ep2EncryptedDataElement<string> Track2Data { get; set; }

        #endregion

        #region Track2EquivalentData

        /// <summary>
        /// This has the same pattern, limit and key as Track2Data. It is mandatory for any EMV
        /// entry mode, including online advice, unlike ApplicationInterchangeProfile.
        /// </summary>
        [Ep2XmlItem
            (Name = "Track2EqDat")]
        [Ep2EncryptedDataElement
            (XPath = "//ep2:authreq/ep2:Track2EqDat",
             Reencrypt = true,
             ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$")]
        [Ep2EncryptedDataElementLength
            (PlaintextMaxLength = 38)]
        [Ep2ConditionCode
            (typeof (WhenIsEmv),
             Ep2ConditionCode.Mandatory,
             Direction.Any)]
        public Ep2EncryptedDataElement<string> Track2EquivalentData { get; set; }

        #endregion

        #region Track3Data

        /// <summary>
        /// Hex characters only, up to 214 characters. Its encryption attribute sets only the XPath,
        /// with no Reencrypt or key type as the other encrypted properties have.
        /// </summary>
        [Ep2XmlItem
            (Name = "Track3Dat")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track3Dat")]
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9A-Fa-f]*$")]
        [Ep2EncryptedDataElementLength
            (PlaintextMaxLength = 214)]
        [Ep2ConditionCode
            (Ep2ConditionCode.Optional,
             Direction.Any,
             Deviations.None)]
        public Ep2EncryptedDataElement<string> Track3Data { get; set; }

        #endregion

        #region TransactionDate

        /// <summary>
        /// ValidateDateTimeOffset checks the string against the yyyyMMdd layout: a four-digit year
        /// followed by a two-digit month and day.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2XmlItem
            (Name = "TrxDate")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Mandatory,
             Direction.Any,
             Deviations.None)]
        public string TransactionDate { get; set; }

        #endregion

        #region TransactionCurrencyCode

        /// <summary>
        /// Nullable, range 0–999, and mandatory.
        /// </summary>
        [Range(0, 999)]
        [Ep2XmlItem
            (Name = "TrxCurrC")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Mandatory,
             Direction.Any,
             Deviations.None)]
        public short? TransactionCurrencyCode { get; set; }

        #endregion

        #region TransactionSequenceCounter

        /// <summary>
        /// Up to eight decimal digits. An unset value reads as 0 and passes.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2XmlItem
            (Name = "TrxSeqCnt")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Mandatory,
             Direction.Any,
             Deviations.None)]
        public int TransactionSequenceCounter { get; set; }

        #endregion

        #region TransactionTime

        /// <summary>
        /// The value is six digits read as hours, minutes and seconds, with hours 00–23. For
        /// example, "235959" passes and "240000" fails. The optional group lets an empty string
        /// match.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2XmlItem
            (Name = "TrxTime")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Mandatory,
             Direction.Any,
             Deviations.None)]
        public string TransactionTime { get; set; }

        #endregion

        #region TransactionTypeExtension

        /// <summary>
        /// The IsOnlineAdvice check and the purchase and reference-number conditions compare this
        /// short with TransactionTypeExtension enum values cast to short.
        /// </summary>
        [Range(0, 99)]
        [Ep2XmlItem
            (Name = "TrxTypeExt")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Mandatory,
             Direction.Any,
             Deviations.None)]
        public short TransactionTypeExtension { get; set; }

        #endregion

        #region TransactionReferenceNumber

        /// <summary>
        /// Mandatory when the transaction type extension is any of the three values listed in
        /// WhenRequiresTrxRefNum. It has the same eleven-digit bound as AcquirerId.
        /// </summary>
        [Range(0d, 99999999999d)]
        [Ep2XmlItem
            (Name = "TrxRefNum")]
        [Ep2ConditionCode
            (typeof (WhenRequiresTrxRefNum),
             Ep2ConditionCode.Mandatory,
             Direction.Any)]
        public long? TransactionReferenceNumber { get; set; }

        #endregion

        #region UnPredictableNumber

        /// <summary>
        /// Up to 4 bytes, optional.
        /// </summary>
        [MaxLength(4)]
        [Ep2XmlItem
            (Name = "Unpred")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Optional,
             Direction.Any,
             Deviations.None)]
        public byte[] UnpredictableNumber { get; set; }

        #endregion

        #region AmericanExpressVerificationValue

        /// <summary>
        /// Up to 28 characters in the range 0x00–0x7E or 0xA0–0xFF. The '|' inside the brackets is
        /// a literal character and already falls in the first range.
        /// </summary>
        [StringLength(28)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2XmlItem
            (Name = "AEVV")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Optional,
             Direction.Any,
             Deviations.None)]
        public string AmericanExpressVerificationValue { get; set; }

        #endregion

        #region AutomatedAddressVerification

        /// <summary>
        /// Optional nested container, also marked with ValidateEp2Container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2XmlItem
            (Name = "AutoAddrVer")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Optional,
             Direction.Any,
             Deviations.None)]
        public AutomatedAddressVerification AutomatedAddressVerification { get; set; }

        #endregion

        #region CardAuthenticationAttempts

        /// <summary>
        /// At most one ASCII letter.
        /// </summary>
        [StringLength(1)]
        [RegularExpression("^[A-Za-z]*$")]
        [Ep2XmlItem
            (Name = "CardAuthAttempt")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Optional,
             Direction.Any,
             Deviations.None)]
        public string CardholderAuthenticationAttempt { get; set; }

        #endregion

        #region CardholderAuthenticationVerificationValue

        /// <summary>
        /// Uses the same character set and 28-character limit as AmericanExpressVerificationValue.
        /// </summary>
        [StringLength(28)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2XmlItem
            (Name = "CAVV")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Optional,
             Direction.Any,
             Deviations.None)]
        public string CardholderAuthenticationVerificationValue { get; set; }

        #endregion

        #region ECommerceCardNumber

        /// <summary>
        /// Mandatory only when every track field and ApplicationPan are null. With no tracks and
        /// neither card number set, both this and ApplicationPan are required, and setting either
        /// one clears the requirement on the other.
        /// </summary>
        [Ep2XmlItem
            (Name = "EComCardNumber")]
        [Ep2EncryptedDataElement
            (XPath = "//ep2:authreq/ep2:EComCardNumber",
             Reencrypt = true,
             ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2EncryptedDataElementRegex(Regex = "^[0-9]*$")]
        [Ep2EncryptedDataElementLength
            (PlaintextMaxLength = 19)]
        [Ep2ConditionCode
            (typeof (WhenNoTrackDataAndNoPan),
             Ep2ConditionCode.Mandatory,
             Direction.Any)]
        public Ep2EncryptedDataElement<string> ECommerceCardNumber { get; set; }

        #endregion

        #region ECommerceChallenge

        /// <summary>
        /// Nullable int, 0–99999999.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2XmlItem
            (Name = "EComChallenge")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Optional,
             Direction.Any,
             Deviations.None)]
        public int? ECommerceChallenge { get; set; }

        #endregion

        #region ECommerceOneTimePassword

        /// <summary>
        /// Up to 16 letters or digits.
        /// </summary>
        [StringLength(16)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2XmlItem
            (Name = "EComOTP")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Optional,
             Direction.Any,
             Deviations.None)]
        public string ECommerceOneTimePassword { get; set; }

        #endregion

        #region ElectronicCommerceIndicator

        /// <summary>
        /// A single letter or digit.
        /// </summary>
        [StringLength(1)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2XmlItem
            (Name = "ECI")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Optional,
             Direction.Any,
             Deviations.None)]
        public string ElectronicCommerceIndicator { get; set; }

        #endregion

        #region UniversalCardholderAuthenticationField

        /// <summary>
        /// Uses the same character set as CAVV but allows up to 32 characters.
        /// </summary>
        [StringLength(32)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2XmlItem
            (Name = "UCAF")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Optional,
             Direction.Any,
             Deviations.None)]
        public string UniversalCardholderAuthenticationField { get; set; }

        #endregion

        #region XID

        /// <summary>
        /// Up to 28 letters or digits.
        /// </summary>
        [StringLength(28)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2XmlItem
            (Name = "XID")]
        [Ep2ConditionCode
            (Ep2ConditionCode.Optional,
             Direction.Any,
             Deviations.None)]
        public string XID { get; set; }

        #endregion

        /// <summary>
        /// WhenIsEmvAndNotOnlineAdvice and WhenOnlineAdvice both use this check. It dereferences
        /// authReq, so callers pass a non-null request.
        /// </summary>
        private static bool IsOnlineAdvice(AuthorisationRequest authReq)
        {
            return authReq.TransactionTypeExtension ==
                   (short) Unversioned.DataElements.TransactionTypeExtension.OnlineAdvice;
        }

        #region When conditions for optional/mandatory data elements

        /// <summary>
        /// This applies when the instance is an AuthorisationRequest whose PosEntryMode, read
        /// through the IsEmv extension, classifies as EMV. DoesApply is virtual so that subclasses
        /// can narrow the condition.
        /// </summary>
        public class WhenIsEmv : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                // The 'as' cast yields null for any other container type, so the condition returns
                // false instead of throwing.
                var authReq = instance as AuthorisationRequest;

                return authReq != null &&
                       ((PosEntryMode) authReq.PosEntryMode).IsEmv();
            }
        }

        public class WhenIsEmvAndNotOnlineAdvice : WhenIsEmv
        {
            public override bool DoesApply(Ep2Container instance)
            {
                // The base check returns false for anything that is not an AuthorisationRequest,
                // and && short-circuits. The direct cast is therefore reached only for
                // AuthorisationRequest instances.
                return base.DoesApply(instance) &&
                       !IsOnlineAdvice((AuthorisationRequest) instance);
            }
        }

        /// <summary>
        /// This is true when PosEntryMode classifies as magnetic stripe, and it makes Track2Data
        /// mandatory.
        /// </summary>
        public class WhenMagStripe : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;

                return authReq != null &&
                       ((PosEntryMode) authReq.PosEntryMode).IsMagStripe();
            }
        }

        /// <summary>
        /// A non-AuthorisationRequest instance yields false here, because the negation applies only
        /// to the e-commerce check.
        /// </summary>
        public class WhenNotEcommerce : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                return authReq != null &&
                       !((PosEntryMode) authReq.PosEntryMode).IsECommerce();
            }
        }

        /// <summary>
        /// This returns true only when all four fields are null. Setting any one of them removes
        /// the requirement on ApplicationExpirationDate and ApplicationPan.
        /// </summary>
        public class WhenNoTrackDataAndNotCAP : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;

                return authReq != null &&
                       authReq.Track2Data == null &&
                       authReq.Track2EquivalentData == null &&
                       authReq.Track3Data == null &&
                       authReq.ECommerceCardNumber == null;
            }
        }

        /// <summary>
        /// This mirrors WhenNoTrackDataAndNotCAP, with ApplicationPan in place of
        /// ECommerceCardNumber, and governs ECommerceCardNumber.
        /// </summary>
        public class WhenNoTrackDataAndNoPan : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                return authReq != null &&
                       authReq.Track2Data == null &&
                       authReq.Track2EquivalentData == null &&
                       authReq.Track3Data == null &&
                       authReq.ApplicationPan == null;
            }
        }

        /// <summary>
        /// This is true for the OnlineAdvice extension and makes OriginalDataElements mandatory.
        /// </summary>
        public class WhenOnlineAdvice : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                return authReq != null && IsOnlineAdvice(authReq);
            }
        }

        /// <summary>
        /// This matches only the PurchasePhoneAuthorised extension, which makes AuthorisationCode
        /// mandatory.
        /// </summary>
        public class WhenPurchasePhoneAuthorised : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;

                return authReq != null &&
                       authReq.TransactionTypeExtension ==
                       (short) Unversioned.DataElements.TransactionTypeExtension.PurchasePhoneAuthorised;
            }
        }

        /// <summary>
        /// This matches only the PurchaseWithCashback extension, which makes AmountOther mandatory.
        /// </summary>
        public class WhenPurchaseWithCashback : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;
                return authReq != null &&
                       authReq.TransactionTypeExtension ==
                       (short) Unversioned.DataElements.TransactionTypeExtension.PurchaseWithCashback;
            }
        }

        /// <summary>
        /// This is true if TransactionTypeExtension equals any one of three enum values, and it
        /// makes TransactionReferenceNumber mandatory.
        /// </summary>
        public class WhenRequiresTrxRefNum : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;

                return authReq != null &&
                       (authReq.TransactionTypeExtension ==
                        (short) Unversioned.DataElements.TransactionTypeExtension.ConfirmPhoneAuthorisedReservation ||
                        authReq.TransactionTypeExtension ==
                        (short) Unversioned.DataElements.TransactionTypeExtension.FORMER_ReservationAdjustment ||
                        authReq.TransactionTypeExtension ==
                        (short) Unversioned.DataElements.TransactionTypeExtension.FORMER_PurchaseReservation
                       );
            }
        }

        #endregion
    }
}
