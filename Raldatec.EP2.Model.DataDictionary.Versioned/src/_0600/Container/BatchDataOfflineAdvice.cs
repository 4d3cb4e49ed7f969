using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
    /// <summary>
    /// Ep2 device container containing batch data offline advice.
    /// <para>DndConditionCode: D</para>
    /// </summary>
    [Ep2XmlItem(Name = "bdoffad")]
    [Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
    public class BatchDataOfflineAdvice : Ep2Container
    {
        /// <summary>
        /// Unique nn-numeric ID information to be assigned by VISA and provided to acquirers accepting Unique Device Identifiers (UDI).
        /// </summary>
        [Range(0, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Index of the Acquirer's Public key used to recover Acquirer Transaction Certificate (ATC).
        /// </summary>
        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqPubKeyInd")]
        public byte[] AcquirerPublicKeyIndex { get; set; }

        /// <summary>
        /// Transaction Certificate provided by the acquirer.
        /// </summary>
        [MinLength(8)]
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqTC")]
        public byte[] AcquirerTransactionCertificate { get; set; }

        /// <summary>
        /// Amount Authorized in Tag 9F02
        /// </summary>
        [Range(0, 9999999999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }

        /// <summary>
        /// Amount Other in Tag 9F03.
        /// </summary>
        [Range(0, 9999999999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AmtOther")]
        public long? AmountOther { get; set; }

        /// <summary>
        /// Card Application Version Number derived from the contents of Tag 9F08 and Card Issuer Action Codes in Tag 50.
        /// It indicates an Acquirer’s payment application configuration version and is used as part of VisaNet's CVVr processing.
        /// <para>Expected format: YYMMDD.</para>
        /// </summary>
        [Range(0, 999999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        public long? ApplicationConfigurationVersion { get; set; }

        /// <summary>
        /// Application Cryptogram in Tag 9F26
        /// </summary>
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AC")]
        public byte[] ApplicationCryptogram { get; set; }

        /// <summary>
        /// The date the Chip Card becomes valid.
        /// <para>Expected format: YYMMDD.</para>
        /// </summary>
        [RegularExpression("^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AppEffDate")]
        public string ApplicationEffectiveDate { get; set; }

        /// <summary>
        /// Chip Card Application Expiration Date.
        /// <para>Expected format: YYMMDD.</para>
        /// </summary>
        [RegularExpression("^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppExpDate")]
        public string ApplicationExpirationDate { get; set; }

        /// <summary>
        /// Chip Card Application ID
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Application Interchange Profile from Tag 82.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AppIntProf")]
        public byte[] ApplicationInterchangeProfile { get; set; }

        /// <summary>
        /// Application PAN Sequence Number, from Tag 5F34.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AppPANSeq")]
        public short? ApplicationPanSequenceNumber { get; set; }

        /// <summary>
        /// Chip Card Application PAN, full un-truncated PAN from Tag 5A.
        /// Must be masked in the database and all but the last four digits masked in working storage.
        /// </summary>
        [Ep2EncryptedDataElement(DoNotDecrypt = true, XPath = "//ep2:bdoffad/ep2:AppPAN", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "AppPAN")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }

        /// <summary>
        /// Application Transaction Counter (ATC) in Tag 9F36
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ATC")]
        public byte[] ApplicationTransactionCounter { get; set; }

        /// <summary>
        /// This field contains the Approval, Decline or Referral Code indicating the result as received from the Authorizing Processing System (i.e. value for DE 38)
        /// </summary>
        [StringLength(6)]
        [RegularExpression("^[A-Za-z0-9]*[ ]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }

        /// <summary>
        /// Authorization Response Code (ARC) in Tag 8A. Also known as Issuer Response.
        /// </summary>
        [StringLength(2)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }

        /// <summary>
        /// Authorization Result for this transaction.
        /// <para>01=Approved</para>
        /// <para>02=Decline</para>
        /// <para>03=Unable</para>
        /// <para>05=Failure</para>
        /// <para>07=Approved with HOST Authentication Advice only (BDO)</para>
        /// <para>12=VSDC Decline</para>
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthReslt")]
        public short? AuthorisationResult { get; set; }

        /// <summary>
        /// Brand name the account. Either spelled-out in full text or the spelled-out text followed by the mnemonic within brackets.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }

        /// <summary>
        /// True brand reported by the customer at the time of receiving a proximity chip or contactless card or device.
        /// Either spelled-out in full text or the spelled-out text followed by the mnemonic within brackets.
        /// UDS field 114.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        /// <summary>
        /// Customer Exclusive Data (CED) in Tag 9F7C used to communicate data between the Issuer’s application on the Card (via
        /// VCPS) and the Issuer Host, when the card is used in PayWave and PayPass transactions.
        /// </summary>
        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessCED")]
        public byte[] ContactlessCustomerExclusiveData { get; set; }

        /// <summary>
        /// Form Factor indicator from Tag 9F6E.
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessFFI")]
        public byte[] ContactlessFormFactorIndicator { get; set; }

        /// <summary>
        /// Content of Terminal Transaction Qualifier (TTQ) in Tag 9F66. It indicates transaction processing requirements for data exchange between the VIC, Issuer Card and the Terminal
        /// for a PayWave transaction.
        /// </summary>
        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessTrmCap")]
        public byte[] ContactlessTerminalCapabilities { get; set; }

        /// <summary>
        /// This field is used to transport Contactless Proprietary Data. This requirement currently applies to the VCPS 2.2 platform.
        /// </summary>
        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Ctless3rdPartyData")]
        public byte[] ContactlessThirdPartyData { get; set; }

        /// <summary>
        /// This field contains the Cryptogram Information Data associated with the Application Cryptogram (AC) in Tag 9F27.
        /// </summary>
        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CryptInfo")]
        public byte[] CryptogramInformationData { get; set; }

        /// <summary>
        /// This field contains the indicator of the Cardholder Verification Method (CVM) used during a transaction. CVM Results in Tag 9F34.
        /// </summary>
        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CVMRes")]
        public byte[] CardholderVerificationMethodResults { get; set; }

        /// <summary>
        /// Data Authentication Code (DAC), also known as Visa DAC, from the Dynamic Signed Static Data or Fast Dynamic Data.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "DAC")]
        public byte[] DataAuthenticationCode { get; set; }

        /// <summary>
        /// ICC Dynamic Number from Tag 9F4C.
        /// </summary>
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ICCDynNum")]
        public byte[] ICCDynamicNumber { get; set; }

        /// <summary>
        /// This field contains the Issuer Application Data Tag 9F10 passed to the card from the Issuer.
        /// </summary>
        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "IAD")]
        public byte[] IssuerApplicationData { get; set; }

        /// <summary>
        /// This finds all script messages contained in tags 71 and 72 used to update the
        /// ICC for the current transaction.
        /// </summary>
        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "IssScrptRes")]
        public byte[] IssuerScriptResults { get; set; }

        /// <summary>
        /// This tag records whether a transaction is an online transaction or an offline advice:
        /// <para>02=Batch Data Online Financial</para>
        /// <para>03=File Update</para>
        /// <para>20=Batch Data Offline Financial</para>
        /// <para>50=Administrative Message</para>
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MsgType")]
        public short? MessageType { get; set; }

        /// <summary>
        /// Original Reservation Electronic Payment Data, including VCPS 2.3 field ACCTID.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "OrignResEMVD")]
        public OriginalReservationEmvData OriginalReservationEmvData { get; set; }

        /// <summary>
        /// Optional element to identify provisional or estimated authorization amount(s) that differs from the financial REQUEST/0200 authorisation amount.
        /// <para>D101 is mandatory, D102 is optional.</para>
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public ProductRecords ProductRecords { get; set; }

        /// <summary>
        /// Contains a reserved value generally indicating a special condition and is generally assigned at the country level. This value is missing for informational requests.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "SC")]
        public int? ServiceCode { get; set; }

        /// <summary>
        /// Informs the device of the session keys used for encrypting the other data sent to the device by VisaNet
        /// </summary>
        [MaxLength(248)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SessKeyCryp")]
        public byte[] SessionKeyCryptogram { get; set; }

        /// <summary>
        /// Acceptor Terminal ID
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// The Terminal Verification Results indicates the results of the various checks performed by a terminal for a particular transaction.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TVR")]
        public byte[] TerminalVerificationResults { get; set; }

        /// <summary>
        /// Transaction Amount
        /// </summary>
        [Range(0, 9999999999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxAmt")]
        public long? TransactionAmount { get; set; }

        /// <summary>
        /// Transaction Currency Code.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short TransactionCurrencyCode { get; set; }

        /// <summary>
        /// Date of transaction.
        /// <para>Expected format: YYYYMMDD.</para>
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        /// <summary>
        /// Global unique identifier that relates different authorization messages to each other, remaining the same for the lifecycle of a transaction.
        /// </summary>
        [Range(0, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// Sequential number that indicates the number of transactions since the issuer last communicated with the card.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Local time when the transaction occurred.
        /// <para>Expected format: hh24miss.</para>
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        /// <summary>
        /// Transaction Type may be used to determine the type of purchase being made, from the Visa Core Rules and Visa Product and Service Rules.
        /// Locally assigned value. Required for Vocalink.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short? TransactionTypeExtension { get; set; }

        /// <summary>
        /// Unpredictable Number (Tag 9F37)
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Unpred")]
        public byte[] UnpredictableNumber { get; set; }
    }
}
