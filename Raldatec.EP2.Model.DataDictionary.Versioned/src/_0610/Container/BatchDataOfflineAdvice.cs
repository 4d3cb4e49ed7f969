using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Security;
// ReSharper disable RedundantNameQualifier


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    /// <summary>
    /// Batch Data Offline Advice
    /// </summary>
    [Ep2XmlItem(Name = "bdoffad")]
    [Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
    [SuppressMessage(category: "ReSharper", checkId: "InconsistentNaming")]
    public class BatchDataOfflineAdvice : Ep2Container
    {
        /// <summary>
        /// Card Acceptor Terminal Identification.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        [SuppressMessage(category: "ReSharper", checkId: "InconsistentNaming")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Acquiring Institution Identification Code.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        [SuppressMessage(category: "ReSharper", checkId: "InconsistentNaming")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Date local to Terminal at which the transaction took place.
        /// Format: YYYYMMDD
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        /// <summary>
        /// Time local to Terminal at which the transaction took place.
        /// Format: HHmmss
        /// </summary>
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        /// <summary>
        /// Transaction Amount.
        /// </summary>
        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxAmt")]
        public long? TransactionAmount { get; set; }

        /// <summary>
        /// Other Amount.
        /// </summary>
        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtOther")]
        public long? AmountOther { get; set; }

        /// <summary>
        /// Transaction Currency Code
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short TransactionCurrencyCode { get; set; }

        /// <summary>
        /// Terminal Verification Results (TVR).
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TVR")]
        public byte[] TerminalVerificationResults { get; set; }

        /// <summary>
        /// Transaction Reference Number.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// Service Code.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SC")]
        public int? ServiceCode { get; set; }

        /// <summary>
        /// Application Identifier (AID).
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MaxLength(16)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Application Transaction Counter (ATC).
        /// </summary>
        [MaxLength(2)]
        [Ep2XmlItem(Name = "ATC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] ApplicationTransactionCounter { get; set; }

        /// <summary>
        /// Application Interchange Profile (AIP).
        /// </summary>
        [MaxLength(2)]
        [Ep2XmlItem(Name = "AppIntProf")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] ApplicationInterchangeProfile { get; set; }

        /// <summary>
        /// Unpredictable Number.
        /// </summary>
        [MaxLength(4)]
        [Ep2XmlItem(Name = "Unpred")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] UnpredictableNumber { get; set; }

        /// <summary>
        /// ICC (Card) Dynamic Number.
        /// </summary>
        [MaxLength(8)]
        [Ep2XmlItem(Name = "ICCDynNum")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] ICCDynamicNumber { get; set; }

        /// <summary>
        /// Transaction Sequence Counter.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Application Primary Account Number (PAN).
        /// </summary>
        [Ep2EncryptedDataElement(DoNotDecrypt = true, XPath = "//ep2:bdoffad/ep2:AppPAN", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "AppPAN")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }

        /// <summary>
        /// Account PAN Sequence Number.
        /// </summary>
        [Range(0, 99)]
        [Ep2XmlItem(Name = "AppPANSeq")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public short? ApplicationPanSequenceNumber { get; set; }

        /// <summary>
        /// Application Version.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public long? ApplicationConfigurationVersion { get; set; }

        /// <summary>
        /// Message Type
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MsgType")]
        public short? MessageType { get; set; }

        /// <summary>
        /// Transaction Type Extension.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short? TransactionTypeExtension { get; set; }

        /// <summary>
        /// Wallet
        /// </summary>
        [Ep2XmlItem(Name = "Wallet")]
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public Wallet Wallet { get; set; }

        /// <summary>
        /// Session Key Cryptogram.
        /// </summary>
        [MaxLength(248)]
        [Ep2XmlItem(Name = "SessKeyCryp")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public byte[] SessionKeyCryptogram { get; set; }

        /// <summary>
        /// Acquirer Public Key Index.
        /// </summary>
        [MaxLength(1)]
        [Ep2XmlItem(Name = "AcqPubKeyInd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public byte[] AcquirerPublicKeyIndex { get; set; }

        /// <summary>
        /// Acquirer Transaction Certificate.
        /// </summary>
        [MinLength(8)]
        [MaxLength(8)]
        [Ep2XmlItem(Name = "AcqTC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] AcquirerTransactionCertificate { get; set; }

        /// <summary>
        /// EMV specific data for original reservation.<br />
        /// Conditionally optional.
        /// </summary>
        [Ep2XmlItem(Name = "OrignResEMVD")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public OriginalReservationEmvData OriginalReservationEmvData { get; set; }

        /// <summary>
        /// Clear value authentication code (ARQC or user-authorised MAC).<br />
        /// Conditionally optional.
        /// </summary>
        [MaxLength(8)]
        [Ep2XmlItem(Name = "AC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] ApplicationCryptogram { get; set; }

        /// <summary>
        /// Card Issuer Authentication Data.
        /// </summary>
        [MaxLength(32)]
        [Ep2XmlItem(Name = "IAD")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] IssuerApplicationData { get; set; }

        /// <summary>
        /// Data Authentication Code.
        /// </summary>
        [MaxLength(2)]
        [Ep2XmlItem(Name = "DAC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] DataAuthenticationCode { get; set; }

        /// <summary>
        /// Cryptogram Information Data.
        /// </summary>
        [MaxLength(1)]
        [Ep2XmlItem(Name = "CryptInfo")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] CryptogramInformationData { get; set; }

        /// <summary>
        /// Card Verification Method (CVM) results.
        /// </summary>
        [MaxLength(3)]
        [Ep2XmlItem(Name = "CVMRes")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public byte[] CardholderVerificationMethodResults { get; set; }

        /// <summary>
        /// Authorised Amount.
        /// </summary>
        [Range(0, 9999999999999999)]
        [Ep2XmlItem(Name = "AmtAuth")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public long? AmountAuthorised { get; set; }

        /// <summary>
        /// Application effective date.
        /// Format: YYMMDD
        /// </summary>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2XmlItem(Name = "AppEffDate")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string ApplicationEffectiveDate { get; set; }

        /// <summary>
        /// Application expiry date.
        /// Format YYMMDD
        /// </summary>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2XmlItem(Name = "AppExpDate")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public string ApplicationExpirationDate { get; set; }

        /// <summary>
        /// Restrictions per AID.
        /// </summary>
        [Ep2XmlItem(Name = "RestrictionsAID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public RestrictionsPerAid RestrictionsPerAid { get; set; }

        /// <summary>
        /// Domestic Brand.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2XmlItem(Name = "BrandDom")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string BrandDomestic { get; set; }

        /// <summary>
        /// Brand (should be the same as what is on the card).
        /// </summary>
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2XmlItem(Name = "Brand")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string Brand { get; set; }

        /// <summary>
        /// Contactless Terminal Capabilities.
        /// </summary>
        [MaxLength(3)]
        [Ep2XmlItem(Name = "CtlessTrmCap")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] ContactlessTerminalCapabilities { get; set; }

        /// <summary>
        /// Contactless Form Factor Indicator.
        /// </summary>
        [MaxLength(4)]
        [Ep2XmlItem(Name = "CtlessFFI")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] ContactlessFormFactorIndicator { get; set; }

        /// <summary>
        /// Contactless Third Party Data.
        /// </summary>
        [MaxLength(32)]
        [Ep2XmlItem(Name = "Ctless3rdPartyData")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] ContactlessThirdPartyData { get; set; }

        /// <summary>
        /// Contactless Customer Exclusive Data.
        /// </summary>
        [MaxLength(32)]
        [Ep2XmlItem(Name = "CtlessCED")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] ContactlessCustomerExclusiveData { get; set; }

        /// <summary>
        /// Additional Info holder.
        /// </summary>
        [Ep2XmlItem(Name = "AddInfo")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public AdditionalInfo AdditionalInfo { get; set; }

        /// <summary>
        /// Authorisation Code.
        /// </summary>
        [StringLength(6)]
        [RegularExpression(@"^[A-Za-z0-9]*[ ]*$")]
        [Ep2XmlItem(Name = "AuthC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string AuthorisationCode { get; set; }

        /// <summary>
        /// Authorisation Response Code.
        /// </summary>
        [StringLength(2)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2XmlItem(Name = "AuthRespC")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        public string AuthorisationResponseCode { get; set; }

        /// <summary>
        /// Authorisation result.
        /// </summary>
        [Range(0, 999)]
        [Ep2XmlItem(Name = "AuthReslt")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public short? AuthorisationResult { get; set; }

        /// <summary>
        /// Product Records.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public ProductRecords ProductRecords { get; set; }

        /// <summary>
        /// Issuer script results.
        /// </summary>
        [MaxLength(256)]
        [Ep2XmlItem(Name = "IssScrptRes")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] IssuerScriptResults { get; set; }
    }
}
