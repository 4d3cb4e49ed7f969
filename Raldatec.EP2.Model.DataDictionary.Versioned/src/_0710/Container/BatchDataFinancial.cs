using System;
using System.Collections.Generic;
using System.Linq;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Security;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using PosEntryModeValue = Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.PosEntryMode;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    /// <summary>
    /// Container is used for financial authorisation and financial advice to the issuer, reversal request 
    /// and reversal advice. The data object is not used for “Refund by Cash” transactions, which are normally 
    /// not part of the issuing industry, nor is it used for “Transaction Request” transactions, when a PIN is 
    /// verified by the PED (PIN Entry Device). With few exceptions, it applies to all payment transaction 
    /// types, that is the MTI has the value 1000 or 1200.
    /// </summary>
    [Ep2XmlItem(Name = "bdfin")]
    [Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
    public class BatchDataFinancial : Ep2Container
    {
        #region Fields

        /// <summary>
        /// This data element identifies the acquiring institution when the acquirer operates more than one system, for example, 
        /// when the acquirer operates separate ATM and POS network switches. It is only required where more than 
        /// one switching system is used.
        /// </summary>
        [Range(0.0, 99999999999.0)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Index to the CA Public Key of the acquirer required for CAP transactions.
        /// </summary>
        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AcqPubKeyInd")]
        public byte[] AcquirerPublicKeyIndex { get; set; }

        /// <summary>
        /// Transaction Certificate that represents the result of the executed ARQC cryptographic check.
        /// </summary>
        [MinLength(8)]
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqTC")]
        public byte[] AcquirerTransactionCertificate { get; set; }

        /// <summary>
        /// Group of additional Information data elements.
        /// </summary>
        [Ep2XmlItem(Name = "AddInfo")]
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public AdditionalInfo AdditionalInfo { get; set; }

        /// <summary>
        /// In any amount below the floor limit (which is 0), AmtAuth shall be equal to Transaction amount.
        /// </summary>
        [Range(0.0, 999999999999.0)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }

        /// <summary>
        /// This data element holds the amount of cash back or unpredictable gratuity.
        /// </summary>
        [Range(0.0, 999999999999.0)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AmtOther")]
        public long? AmountOther { get; set; }

        /// <summary>
        /// This data element represents the remaining amount in a Partial Payment scenario.
        /// </summary>
        [Range(0.0, 999999999999.0)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AmtRemaining")]
        public long? AmountRemaining { get; set; }

        /// <summary>
        /// This data element represents the amount of predictable gratuity.
        /// </summary>
        [Range(0.0, 999999999999.0)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AmtTip")]
        public long? AmountTip { get; set; }

        /// <summary>
        /// Application Version Number as maintained by the issuer. 
        /// </summary>
        [Range(0.0, 999999999999.0)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        public long? ApplicationConfigurationVersion { get; set; }

        /// <summary>
        /// Visa Cryptogram transmitted from the ICC to the terminal in response to a GENERATE AC command.
        /// </summary>
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AC")]
        public byte[] ApplicationCryptogram { get; set; }

        /// <summary>
        /// This data element contains the Effective Date as stored in the ICC application.
        /// </summary>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AppEffDate")]
        public string ApplicationEffectiveDate { get; set; }

        /// <summary>
        /// This data element contains the Expiration Date read from the ICC.
        /// </summary>
        [Ep2EncryptedDataElement(DoNotDecrypt = true, XPath = "//ep2:bdfin/ep2:AppExpDate")]
        [Ep2XmlItem(Name = "AppExpDate")]
        [Ep2EncryptedDataElementRegexAttribute(Regex = @"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(typeof(WhenNotCAPNotReferenceBased), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<string> ApplicationExpirationDate { get; set; }

        /// <summary>
        /// An ICC can store up to 10 application PAN numbers for each physical ICC. These PAN numbers are stored by the 
        /// card issuer and are provided at the POS in a transaction.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AppPANSeq")]
        [Range(0, 99)]
        public short? ApplicationPanSequenceNumber { get; set; }
        /// <summary>
        /// Group of AsrpData.
        /// </summary>
        [Ep2XmlEp2ContainerListItem(Name = "SetASRPD", ListItemXmlName = "ASRPDData")]
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public List<AsrpData> AsrpData { get; set; }

        /// <summary>
        /// The EMV Application Identifier (AID) for the ICC application selected by the terminal and the cardholder. 
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(typeof(WhenNotReferenceBased), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Application Interchange Profile.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AppIntProf")]
        public byte[] ApplicationInterchangeProfile { get; set; }

        /// <summary>
        /// This data element contains the Application PAN Number. 
        /// </summary>
        [Ep2EncryptedDataElement(DoNotDecrypt = true, XPath = "//ep2:bdfin/ep2:AppPAN", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "AppPAN")]
        [Ep2ConditionCode(typeof(WhenNotCAPNotReferenceBased), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }

        /// <summary>
        /// Received ICC Application Transaction Counter.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ATC")]
        public byte[] ApplicationTransactionCounter { get; set; }

        /// <summary>
        /// This data element contains the Authorisation Code assigned to the transaction by the host or POI 
        /// Component (optional).
        /// </summary>
        [StringLength(6)]
        [RegularExpression(@"^[A-Za-z0-9]*[ ]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }

        /// <summary>
        /// This data element contains the Authorisation Response Code.
        /// </summary>
        [StringLength(2)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }

        /// <summary>
        /// Mandatory in every context. The range allows any value of up to three digits, 0 to 999.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthReslt")]
        public short? AuthorisationResult { get; set; }

        /// <summary>
        /// This data element contains a decoration such as a mark or label that provides a visual indication of the brand.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression("^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }
        /// <summary>
        /// This data element contains a decoration such as a mark or label that provides a visual indication of the brand.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression("^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        /// <summary>
        /// Contactless customer exclusive data that is returned to the POS system
        /// </summary>
        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessCED")]
        public byte[] ContactlessCustomerExclusiveData { get; set; }

        /// <summary>
        /// Tag with Form Factor Indicator. <br/>
        /// This tag holds a unique value defining the channel or end-point used and the form factor used.
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessFFI")]
        public byte[] ContactlessFormFactorIndicator { get; set; }

        /// <summary>
        /// Contactless kernel identifier returned by the terminal.
        /// </summary>
        [MaxLength(3)]
        [Ep2ConditionCode(typeof(WhenIsContactless), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        public byte[] ContactlessKernelId { get; set; }

        /// <summary>
        /// 'Terminal Transaction Qualifiers’ received from the terminal.
        /// </summary>
        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessTrmCap")]
        public byte[] ContactlessTerminalCapabilities { get; set; }

        /// <summary>
        /// Data element holds Application Track 2 record generated by the ICC/Card Application without changes.
        /// </summary>
        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Ctless3rdPartyData")]
        public byte[] ContactlessThirdPartyData { get; set; }

        /// <summary>
        /// This element holds the event or decline ICC reason.
        /// </summary>
        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CryptInfo")]
        public byte[] CryptogramInformationData { get; set; }

        /// <summary>
        /// Customer Data as 'Cardholder Name' and card expiry.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CustomerData")]
        [ValidateEp2Container]
        public CustomerData CustomerData { get; set; }

        /// <summary>
        /// Gets or sets the CVM Results.
        /// </summary>
        [MaxLength(3)]
        [Ep2ConditionCode(typeof(WhenIsNotKernel3OrKernel7AndNotReferenceBased), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CVMRes")]
        public byte[] CardholderVerificationMethodResults { get; set; }

        /// <summary>
        /// Data Authentication Code as stored in the ICC.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "DAC")]
        public byte[] DataAuthenticationCode { get; set; }

        /// <summary>
        /// This data element contains the Directory Server Transaction ID. <br/>
        /// If present the transaction amount shall correspond to Amount in Merchant currency. <br/>
        /// If present a cryptogram shall be provided in the AC data element.
        /// </summary>
        [StringLength(36)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "DSXID")]
        public string DSTransactionId { get; set; }

        /// <summary>
        /// This data element contains the card number used in an Electronic Commerce transaction. 
        /// The POI Component is required to send this data element for SET and SSL.
        /// </summary>
        [Ep2EncryptedDataElement(DoNotDecrypt = true, XPath = "//ep2:bdfin/ep2:EComCardNumber", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "EComCardNumber")]
        [Ep2ConditionCode(typeof(WhenECommerceAndPanIsNotPresent), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<string> ECommerceCardNumber { get; set; }

        /// <summary>
        /// This data element indicates the security level used including expiration or VSDC cryptogram information.
        /// </summary>
        [StringLength(1)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ECI")]
        public string ElectronicCommerceIndicator { get; set; }

        /// <summary>
        /// Dynamic Pin Verification: Unpredictable number for successful CVM via PIN.
        /// </summary>
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ICCDynNum")]
        public byte[] ICCDynamicNumber { get; set; }

        /// <summary>
        /// This element is a flag that indicates that the transaction has been initiated in an in-app scenario.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "InAppFlag")]
        [Range(0, 1)]
        public short? InAppFlag { get; set; }

        /// <summary>
        /// This element provides the information about the installment transaction (if applicable). <br/>
        /// This element contains the details about installment qualification or reason to treat transaction as regular purchase instead of installment.
        /// </summary>
        [Ep2XmlItem(Name = "Installment")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [ValidateEp2Container]
        public Installment Installment { get; set; }

        /// <summary>
        /// Issuer extensible Data.
        /// </summary>
        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "IAD")]
        public byte[] IssuerApplicationData { get; set; }

        /// <summary>
        /// This data element contains the ISO country code of the card issuer.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "IssCntryCode")]
        [Range(0, 999)]
        public short? IssuerCountryCode { get; set; }

        /// <summary>
        /// 'Issuer Script Results' identify the results of ICC issuer script processing.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "IssScrptRes")]
        [MaxLength(256)]
        public byte[] IssuerScriptResults { get; set; }

        /// <summary>
        /// This data element holds information about the type of wallet provider
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "WalletProvider")]
        [Range(0, 99)]
        public short? WalletProvider { get; set; }

        /// <summary>
        /// This data element holds the Message Type of the sender. <br/>
        /// This data element shall contain the value of the Message Type ISO defined Data element in numeric format.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MsgType")]
        [Range(0, 99)]
        public short? MessageType { get; set; }

        /// <summary>
        /// BDIN group that contains data of the original EMV transaction.
        /// </summary>
        [Ep2XmlItem(Name = "OrignResEMVD")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [ValidateEp2Container]
        public OriginalReservationEmvData OriginalReservationEmvData { get; set; }

        /// <summary>
        /// This indicates the BDIN group that contains data of the original transaction for which the amount shall 
        /// be adapted by a ‘Reservation Adaption’ transaction. <br/>
        /// This is the BDIN group which was provided with the Reservation Request. <br/>
        /// For all other transactions this element will not be transmitted.
        /// </summary>
        [Ep2XmlItem(Name = "OrignResData")]
        [Ep2ConditionCode(typeof(WhenReservationAdaption), Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        public OriginalReservationData OriginalReservationData { get; set; }


        /// <summary>
        /// This is the BDIN group that contains data of the original transaction for the follow on transactions.
        /// </summary>
        [Ep2XmlItem(Name = "OrignTrxData")]
        [Ep2ConditionCode(typeof(WhenFollowOn), Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        public OriginalTransactionData OriginalTransactionData { get; set; }

        /// <summary>
        /// This data element holds the original POI transaction sequence counter. <br/>
        /// This is a counter for the number of transactions which the POI sends to the host and indicates each 
        /// transaction with a unique number. This data element holds the value of the original transaction sequence 
        /// counter of the original transaction.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "OrignTrxSeqCnt")]
        [Range(0, 99999999)]
        public int? OriginalTransactionSequenceCounter { get; set; }

        /// <summary>
        /// This data element holds a counter for indicating partial payments (installment payment).<br/>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenPartialPurchase), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PartialPurchaseCounter")]
        [Range(0, 99)]
        public short? PartialPurchaseCounter { get; set; }


        /// <summary>
        /// This data element holds the Partial Purchase Final Flag.<br/>
        /// The value ’0’ indicates that not all partial payments are executed yet. <br/>
        /// The value ’1’ indicates the final partial payment transaction.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenPartialPurchase), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PartialPurchaseFinalFlag")]
        [Range(0, 1)]
        public short? PartialPurchaseFinalFlag { get; set; }

        /// <summary>
        /// This data element contains the a value that is generated by the token provider and facilitates a link between 
        /// the Primary Account Number (PAN) and token. 
        /// </summary>
        [MaxLength(29)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PayAccountRef")]
        public string PaymentAccountReference { get; set; }

        /// <summary>
        /// This group includes the data elements defined for petrol transactions.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PetrolPOSData")]
        [ValidateEp2Container]
        public PetrolPosdData PetrolPosdData { get; set; }

        /// <summary>
        /// Indicates the mode of entering transaction information:
        /// The first two digits are required; the third optional.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "POSEntry")]
        [Range(0, 99)]
        public short PosEntryMode { get; set; }

        /// <summary>
        /// This data element indicates the type of cardholder interface and the location of the POI terminal. Additionally marks PED remote usage.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "POSTrmLoc")]
        [Range(0, 1)]
        public short? PosTerminalLocation { get; set; }

        /// <summary>
        /// This element contains a group of Product Id and holds product specific information for the transaction.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PrRecords")]
        [ValidateEp2Container]
        public ProductRecords ProductRecords { get; set; }

        /// <summary>
        /// Indicator of the transaction attributes.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "SC")]
        [Range(0, 999)]
        public int? ServiceCode { get; set; }

        /// <summary>
        /// This data element holds a list of information per AID.
        /// </summary>
        [Ep2XmlItem(Name = "RestrictionsAID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [ValidateEp2Container]
        public RestrictionsPerAid RestrictionsPerAid { get; set; }

        /// <summary>
        /// Session Key Cryptogram (ARQC)
        /// </summary>
        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SessKeyCryp")]
        public byte[] SessionKeyCryptogram { get; set; }

        /// <summary>
        /// This element identifies the POI terminal. It must be unique for each POI terminal within the acquirer's system. 
        /// For variable length terminal ID numbers, the ID shall be right justified with leading zeros.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// This data element contains the results of the card and terminal performing a risk management function. 
        /// This includes operational and transaction results.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenNotReservationAdaptionNotECommerceNotReferenceBased), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TVR")]
        public byte[] TerminalVerificationResults { get; set; }

        /// <summary>
        /// This data element contains the cryptogram returned by payment token service provider (host or issuer). 
        /// </summary>
        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TC")]
        public byte[] TokenCryptogram { get; set; }
        /// <summary>
        /// This data element contains the unique token requestor ID. The token requestor ID is the number assigned to a token requestor.
        /// </summary>
        [Range(0, 99999999999.0)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TokenReqID")]
        public long? TokenRequestorId { get; set; }
        /// <summary>
        /// This is the amount of the transaction excluding surcharge and cash-back in minor units.
        /// </summary>
        [Range(0.0, 999999999999.0)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxAmt")]
        public long? TransactionAmount { get; set; }

        /// <summary>
        /// This is the national currency code of the merchant in the POI.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short TransactionCurrencyCode { get; set; }
        /// <summary>
        /// This data element holds the sender’s date of transaction and takes the form "YYYYMMDD".
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }
        /// <summary>
        /// This is the unique number for a transaction at the point of presentation, that is the reference number is 
        /// transmitted by the card terminal to the financial institution with the request for authorisation, and is intended 
        /// to be returned by the switch in financial messages so that all messages for one transaction can be tracked.
        /// </summary>
        [Range(0.0, 99999999999.0)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// This is the unique number assigned to a transaction by the POI component.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// This is part of the date and time of transaction element.
        /// </summary>
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        /// <summary>
        /// This data element indicates special context of a financial transaction like partial purchase or 
        /// reservation adaption.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short? TransactionTypeExtension { get; set; }

        /// <summary>
        /// 4 byte Unpredictable Number. This number is generated randomly for a transaction by the terminal and integrated to the cryptogram.
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Unpred")]
        public byte[] UnpredictableNumber { get; set; }

        /// <summary>
        /// Version of 3-D Secure Protocol implemented by the ACS.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Vers3DS")]
        public short? Version3DSecure { get; set; }

        /// <summary>
        /// This is a group of wallet information
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Wallet")]
        [ValidateEp2Container]
        public Wallet Wallet { get; set; }

        #endregion

        #region Nested types

        /// <summary>
        /// Adds one rule to WhenNotReferenceBased: the entry mode must not be 20, and no e-commerce
        /// card number may be set. AppExpDate and AppPAN become mandatory only when both hold.
        /// </summary>
        public class WhenNotCAPNotReferenceBased : WhenNotReferenceBased
        {
            /// <summary>
            /// Yields false for any instance that is not a BatchDataFinancial, so those fields stay
            /// non-mandatory for other containers.
            /// </summary>
            public override bool DoesApply(Ep2Container instance)
            {
                // The base check runs first. The type test guards the cast, so a foreign container
                // ends in false and never throws.
                return base.DoesApply(instance) && instance is BatchDataFinancial && ((BatchDataFinancial)instance).ECommerceCardNumber == null;
            }
        }

        /// <summary>
        /// Not-e-commerce variant of WhenNotReferenceBased. No attribute in this class uses it
        /// directly; WhenNotReservationAdaptionNotECommerceNotReferenceBased builds on it.
        /// </summary>
        public class WhenNotECommerceNotReferenceBased : WhenNotReferenceBased
        {
            /// <summary>
            /// Yields true for a foreign container as long as the base also yields true. That is
            /// the reverse of the default in WhenNotCAPNotReferenceBased.
            /// </summary>
            public override bool DoesApply(Ep2Container instance)
            {
                // PosEntryMode is cast to the nullable PosEntryMode value type so that IsECommerce
                // can be called on it. Entry mode 20 has already failed the base check at this
                // point.
                return base.DoesApply(instance) && (!(instance is BatchDataFinancial) || !((PosEntryModeValue?)((BatchDataFinancial)instance).PosEntryMode).IsECommerce());
            }
        }

        /// <summary>
        /// Guards TVR. TVR is mandatory only when the entry mode is not 20, is not e-commerce, and
        /// TrxTypeExt is not one of the reservation adaption codes.
        /// </summary>
        public class WhenNotReservationAdaptionNotECommerceNotReferenceBased : WhenNotECommerceNotReferenceBased
        {
            /// <summary>
            /// The code list must stay identical to the one in WhenReservationAdaption. Otherwise
            /// TVR and OrignResData could both be required, or both be skipped, for the same code.
            /// </summary>
            public override bool DoesApply(Ep2Container instance)
            {
                // The codes 52, 51, 63, 1 and 14 are excluded. A null TrxTypeExt, or a foreign
                // container, matches none of them, so the negation leaves only the base result.
                return base.DoesApply(instance) && !((instance as BatchDataFinancial)?.TransactionTypeExtension == 52 ||
                        (instance as BatchDataFinancial)?.TransactionTypeExtension == 51 ||
                        (instance as BatchDataFinancial)?.TransactionTypeExtension == 63 ||
                        (instance as BatchDataFinancial)?.TransactionTypeExtension == 1 ||
                        (instance as BatchDataFinancial)?.TransactionTypeExtension == 14);
            }
        }

        /// <summary>
        /// Makes CtlessKnlID mandatory for contactless entry modes.
        /// </summary>
        public class WhenIsContactless : Common.Attributes.Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Virtual so that derived conditions can narrow the rule.
            /// </summary>
            public virtual bool DoesApply(Ep2Container instance)
            {
                // A container that is not a BatchDataFinancial counts as contactless, which makes
                // the field mandatory there.
                return !(instance is BatchDataFinancial) || ((PosEntryModeValue?)((BatchDataFinancial)instance).PosEntryMode).IsContactless();
            }
        }

        /// <summary>
        /// Makes OrignTrxData mandatory. Both conditions must hold: entry mode 20, and TrxTypeExt
        /// 0, 4 or 10.
        /// </summary>
        public class WhenFollowOn : WhenReferenceBased
        {
            /// <summary>
            /// The base check limits this to entry mode 20. Codes 0, 4 and 10 under any other entry
            /// mode do not require OrignTrxData.
            /// </summary>
            public override bool DoesApply(Ep2Container instance)
            {
                // A null TrxTypeExt matches none of the codes, so the result is false and
                // OrignTrxData stays optional.
                return base.DoesApply(instance) && ((instance as BatchDataFinancial)?.TransactionTypeExtension == 0 ||
                        (instance as BatchDataFinancial)?.TransactionTypeExtension == 4 ||
                        (instance as BatchDataFinancial)?.TransactionTypeExtension == 10);
            }
        }

        /// <summary>
        /// Context: Only when POSEntry is set to 020 
        /// Condition Code: Mandatory
        /// </summary>
        public class WhenReferenceBased : Common.Attributes.Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Root of the not-reference-based conditions. Overrides that negate it reverse every
            /// result, including the one for foreign containers.
            /// </summary>
            public virtual bool DoesApply(Ep2Container instance)
            {
                // The comparison is null-safe, so a foreign container yields false. POSEntry is
                // held as a short, so the value 020 is compared as 20.
                return (instance as BatchDataFinancial)?.PosEntryMode == 20;
            }
        }

        /// <summary>
        /// Makes OrignResData mandatory for the reservation adaption codes of TrxTypeExt.
        /// </summary>
        public class WhenReservationAdaption : Common.Attributes.Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// The code list is repeated in
            /// WhenNotReservationAdaptionNotECommerceNotReferenceBased. Both copies must change
            /// together.
            /// </summary>
            public virtual bool DoesApply(Ep2Container instance)
            {
                // Matches 52, 51, 63, 1 or 14. A null value, or a container that is not a
                // BatchDataFinancial, yields false.
                return (instance as BatchDataFinancial)?.TransactionTypeExtension == 52 ||
                        (instance as BatchDataFinancial)?.TransactionTypeExtension == 51 ||
                        (instance as BatchDataFinancial)?.TransactionTypeExtension == 63 ||
                        (instance as BatchDataFinancial)?.TransactionTypeExtension == 1 ||
                        (instance as BatchDataFinancial)?.TransactionTypeExtension == 14;
            }
        }

        /// <summary>
        /// Negation of WhenReferenceBased. AID is mandatory whenever the entry mode is not 20.
        /// </summary>
        public class WhenNotReferenceBased : WhenReferenceBased
        {
            /// <summary>
            /// Overriding here also changes the base result seen by every subclass, because they
            /// call base.DoesApply.
            /// </summary>
            public override bool DoesApply(Ep2Container instance)
            {
                // A foreign container yields false from the base, so this returns true for it.
                return !base.DoesApply(instance);
            }
        }

        /// <summary>
        /// Makes PartialPurchaseCounter and PartialPurchaseFinalFlag mandatory together.
        /// </summary>
        public class WhenPartialPurchase : Common.Attributes.Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Only TrxTypeExt 15 qualifies. Null and foreign containers yield false.
            /// </summary>
            public virtual bool DoesApply(Ep2Container instance)
            {
                // Both partial purchase fields share this condition, so they become mandatory or
                // optional as a pair.
                return (instance as BatchDataFinancial)?.TransactionTypeExtension == 15;
            }
        }

        /// <summary>
        /// Base for WhenECommerceAndPanIsNotPresent. No attribute in this class uses it directly.
        /// </summary>
        public class WhenECommerce : Common.Attributes.Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// A foreign container counts as e-commerce here. The subclass overrides that default
            /// with its own type test.
            /// </summary>
            public virtual bool DoesApply(Ep2Container instance)
            {
                // Uses the same nullable cast as WhenIsContactless, so IsECommerce is called on
                // the PosEntryMode value type.
                return !(instance is BatchDataFinancial) || ((PosEntryModeValue?)((BatchDataFinancial)instance).PosEntryMode).IsECommerce();
            }
        }

        /// <summary>
        /// Makes EComCardNumber mandatory for e-commerce entry modes when AppPAN is absent. Either
        /// card number then satisfies the rule.
        /// </summary>
        public class WhenECommerceAndPanIsNotPresent : WhenECommerce
        {
            /// <summary>
            /// Unlike its base, this returns false for a foreign container, because of the explicit
            /// type test.
            /// </summary>
            public override bool DoesApply(Ep2Container instance)
            {
                // Only a null AppPAN counts as absent. An element object whose encrypted value is
                // empty still counts as present.
                return base.DoesApply(instance) && instance is BatchDataFinancial && ((BatchDataFinancial)instance).ApplicationPan == null;
            }
        }

        /// <summary>
        /// Guards CVMRes. It holds only when a kernel id is present, names neither kernel 3 nor
        /// kernel 7, and the entry mode is not 20.
        /// </summary>
        public class WhenIsNotKernel3OrKernel7AndNotReferenceBased : Common.Attributes.Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Not virtual, unlike the other conditions, so subclasses cannot override this check.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                // A missing or empty kernel id also means no CVMRes is required. This covers every
                // non-contactless record that leaves CtlessKnlID unset.
                if (!(instance is BatchDataFinancial) || ((BatchDataFinancial)instance).ContactlessKernelId == null || ((BatchDataFinancial)instance).ContactlessKernelId.Length == 0)
                {
                    // Returning early keeps IsKernel3 and IsKernel7 from being called on a null or
                    // empty array.
                    return false;
                }

                // The entry mode 20 test is written inline here instead of by inheriting
                // WhenNotReferenceBased. Both must treat 20 the same way.
                return !((BatchDataFinancial)instance).ContactlessKernelId.IsKernel3() && !((BatchDataFinancial)instance).ContactlessKernelId.IsKernel7() &&
                    ((BatchDataFinancial)instance).PosEntryMode != 20;
            }
        }
        #endregion
    }
}
