using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;
using Raldatec.EP2.Model.Security;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
    /// <summary>
    /// Each property's wire name comes from its Ep2XmlItem Name, not from the C# name. A property
    /// can be renamed freely, but changing a Name string changes the element written to or read
    /// from the batch XML.
    /// </summary>
    [Ep2XmlItem(Name = "bdoffad")]
    [Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
    public class BatchDataOfflineAdvice : Ep2Container
    {
        #region Acquirer ID
        /// <summary>
        /// Acquirer ID
        /// </summary>
        /// <remarks>
        /// length min=1 max=11 type=N
        /// </remarks>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId {  get; set; }
        #endregion

        #region Acquirer public key index
        /// <summary>
        /// Acquirer public key index
        /// </summary>
        /// <remarks>
        /// length min=1 max=1 type=B
        /// </remarks>
        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqPubKeyInd")]
        public Byte[] AcquirerPublicKeyIndex {  get; set; }
        #endregion

        #region Acquirer certificate
        /// <summary>
        /// Acquirer certificate
        /// </summary>
        /// <remarks>
        /// length min=8 max=8 type=B
        /// </remarks>
        [MinLength(8)]
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqTC")]
        public Byte[] AcquirerTransactionCertificate {  get; set; }
        #endregion

        #region Amount authorised
        /// <summary>
        /// Amount authorised
        /// </summary>
        /// <remarks>
        /// length min=1 max=13 type=N
        /// </remarks>
        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }
        #endregion

        #region Amount, other
        /// <summary>
        /// Amount, other
        /// </summary>
        /// <remarks>
        /// length min=1 max=15 type=N
        /// </remarks>
        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtOther")]
        public long? AmountOther { get; set; }
        #endregion

        #region Application configuration version
        /// <summary>
        /// Application configuration version
        /// </summary>
        /// <remarks>
        /// length min=1 max=12 type=N
        /// </remarks>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        public long? ApplicationConfigurationVersion { get; set; }
        #endregion

        #region Application cryptogram
        /// <summary>
        /// Application cryptogram
        /// </summary>
        /// <remarks>
        /// length min=8 max=8 type=B
        /// </remarks>
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AC")]
        public Byte[] ApplicationCryptogram {  get; set; }
        #endregion

        #region Application effective date
        /// <summary>
        /// Application effective date
        /// </summary>
        /// <remarks>
        /// length min=6 max=6 type=ANS (YYMMDD)
        /// </remarks>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AppEffDate")]
        public string ApplicationEffectiveDate { get; set; }
        #endregion

        #region Application expiration date
        /// <summary>
        /// Application expiration date
        /// </summary>
        /// <remarks>
        /// length min=6 max=6 type=ANS (YYMMDD)
        /// </remarks>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AppExpDate")]
        public string ApplicationExpirationDate {  get; set; }
        #endregion

        #region Application ID (AID)
        /// <summary>
        /// Application ID (AID)
        /// </summary>
        /// <remarks>
        /// length min=5 max=16 type=B
        /// </remarks>
        [MaxLength(16)]

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AID")]
        public Byte[] Aid { get; set; }
        #endregion

        #region Application interchange profile
        /// <summary>
        /// Application interchange profile
        /// </summary>
        /// <remarks>
        /// length min=2 max=2 type=B
        /// </remarks>
        [MaxLength(2)]

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AppIntProf")]
        public Byte[] ApplicationInterchangeProfile { get; set; }
        #endregion

        #region Application PAN sequence number
        /// <summary>
        /// Application PAN sequence number
        /// </summary>
        /// <remarks>
        /// length min=2 max=2 type=N
        /// </remarks>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AppPANSeq")]
        public short? ApplicationPanSequenceNumber { get; set; }
        #endregion

        #region Application PAN
        /// <summary>
        /// Application PAN
        /// </summary>
        /// <remarks>
        /// length min=13 max=19 type=N
        /// </remarks>
        [Ep2EncryptedDataElement(DoNotDecrypt = true, XPath = "//ep2:bdoffad/ep2:AppPAN",
            Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "AppPAN")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }
        #endregion

        #region Application transaction counter (ATC)
        /// <summary>
        /// Application transaction counter (ATC)
        /// </summary>
        /// <remarks>
        /// length min=2 max=2 type=B
        /// </remarks>
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ATC")]
        public Byte[] ApplicationTransactionCounter { get; set;}
        #endregion

        #region Authorisation code
        /// <summary>
        /// Authorisation code
        /// </summary>
        /// <remarks>
        /// length min=4 max=6 type=ANS
        /// </remarks>
        [StringLength(6)]
        [RegularExpression("^[A-Za-z0-9]*[ ]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }
        #endregion

        #region Authorisation response code
        /// <summary>
        /// Authorisation response code
        /// </summary>
        /// <remarks>
        /// length min=2 max=2 type=AN
        /// </remarks>
        [StringLength(2)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }
        #endregion

        #region Authorisation result
        /// <summary>
        /// Authorisation result
        /// </summary>
        /// <remarks>
        /// length min=1 max=3 type=N
        /// </remarks>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AuthReslt")]
        public short? AuthorisationResult { get; set; }
        #endregion

        #region Brand, domestic
        /// <summary>
        /// Brand, domestic
        /// </summary>
        /// <remarks>
        /// length min=1 max=16 type=AT
        /// </remarks>
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }
        #endregion

        #region Brand
        /// <summary>
        /// Brand
        /// </summary>
        /// <remarks>
        /// length min=1 max=16 type=AT
        /// </remarks>
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }
        #endregion

        #region Cryptogram information data
        /// <summary>
        /// Cryptogram information data
        /// </summary>
        /// <remarks>
        /// length min=1 max=1 type=B
        /// </remarks>
        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CryptInfo")]
        public Byte[] CryptogramInformationData { get; set; }
        #endregion

        #region Cardholder verification method results
        /// <summary>
        /// Cardholder verification method results
        /// </summary>
        /// <remarks>
        /// length min=3 max=3 type=B
        /// </remarks>
        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CVMRes")]
        public Byte[] CardholderVerificationMethodResults {  get; set; }
        #endregion

        #region Data authentication code
        /// <summary>
        /// Data authentication code
        /// </summary>
        /// <remarks>
        /// length min=2 max=2 type=B
        /// </remarks>
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "DAC")]
        public Byte[] DataAuthenticationCode {  get; set; }
        #endregion

        #region ICC dynamic number
        /// <summary>
        /// ICC dynamic number
        /// </summary>
        /// <remarks>
        /// length min=8 max=8 type=B
        /// </remarks>
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ICCDynNum")]
        public Byte[] ICCDynamicNumber {  get; set; }
        #endregion

        #region Issuer application data
        /// <summary>
        /// Issuer application data
        /// </summary>
        /// <remarks>
        /// length min=16 max=32 type=B
        /// </remarks>
        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "IAD")]
        public Byte[] IssuerApplicationData {  get; set; }
        #endregion

        #region Issuer script results
        /// <summary>
        /// Issuer script results
        /// </summary>
        /// <remarks>
        /// length min=5 max=128 type=B
        /// </remarks>
        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "IssScrptRes")]
        public Byte[] IssuerScriptResults { get; set; }
        #endregion

        #region Message type
        /// <summary>
        /// Message type
        /// </summary>
        /// <remarks>
        /// length min=1 max=2 type=N
        /// </remarks>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "MsgType")]
        public short? MessageType { get; set; }
        #endregion

        #region Original reservation EMV data
        /// <summary>
        /// Original reservation EMV data
        /// </summary>
        [ValidateEp2Container()]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "OrignResEMVD")]
        public OriginalReservationEmvData OriginalReservationEmvData { get; set; }
        #endregion

        #region Product records
        /// <summary>
        /// Product records
        /// </summary>
        [ValidateEp2Container()]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public ProductRecords ProductRecords { get; set; }
        #endregion

        #region ServiceCode
        /// <summary>
        /// Service code
        /// </summary>
        /// <remarks>
        /// length min=3 max=3 type=N
        /// </remarks>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "SC")]
        public int? ServiceCode { get; set; }
        #endregion

        #region Session key cryptogram
        /// <summary>
        /// Session key cryptogram
        /// </summary>
        /// <remarks>
        /// length min=25 max=124 type=B
        /// </remarks>
        [MaxLength(248)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "SessKeyCryp")]
        public Byte[] SessionKeyCryptogram {  get; set; }
        #endregion

        #region Terminal ID
        /// <summary>
        /// Terminal ID
        /// </summary>
        /// <remarks>
        /// length min=8 max=8 type=AN
        /// </remarks>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
        #endregion

        #region Terminal verification results
        /// <summary>
        /// Terminal verification results
        /// </summary>
        /// <remarks>
        /// length min=5 max=5 type=B
        /// </remarks>
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TVR")]
        public Byte[] TerminalVerificationResults {  get; set; }
        #endregion

        #region Transaction Amount
        /// <summary>
        /// Transaction Amount
        /// </summary>
        /// <remarks>
        /// length min=1 max=13 type=N
        /// </remarks>
        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxAmt")]
        public long? TransactionAmount { get; set;  }
        #endregion

        #region Transaction currency code
        /// <summary>
        /// Transaction currency code
        /// </summary>
        /// <remarks>
        /// length min=3 max=3 type=N
        /// </remarks>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short TransactionCurrencyCode { get; set; }
        #endregion

        #region Transaction date
        /// <summary>
        /// Transaction date
        /// </summary>
        /// <remarks>
        /// length min=8 max=8 type=N
        /// </remarks>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }
        #endregion

        #region Transaction reference number
        /// <summary>
        /// Transaction reference number
        /// </summary>
        /// <remarks>
        /// length min=1 max=11 type=N
        /// </remarks>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber {  get; set; }
        #endregion

        #region Transaction sequence counter
        /// <summary>
        /// Transaction sequence counter
        /// </summary>
        /// <remarks>
        /// length min=1 max=8 type=N
        /// </remarks>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter {  get; set; }
        #endregion

        #region Transaction time
        /// <summary>
        /// Transaction time
        /// </summary>
        /// <remarks>
        /// length min=6 max=6 type=N (HHMMSS)
        /// </remarks>
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime {  get; set; }
        #endregion

        #region Transaction type extension
        /// <summary>
        /// Transaction type extension
        /// </summary>
        /// <remarks>
        /// length min=1 max=2 type=N
        /// </remarks>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public Int16? TransactionTypeExtension { get; set; }

        #endregion

        #region Unpredictable number
        /// <summary>
        /// Unpredictable number
        /// </summary>
        /// <remarks>
        /// length min=4 max=4 type=B
        /// </remarks>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Unpred")]
        public Byte[] UnpredictableNumber { get; set; }
        #endregion
    }
}
