namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
    using Raldatec.EP2.Model.Security;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;

    /// <summary>
    /// Offline advice part of Online Financial Advice Message.
    /// </summary>
    [Ep2XmlItem(Name = "bdoffad")]
    [Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
    public class BatchDataOfflineAdvice : Ep2Container
    {
        /// <summary>
        /// Gets or sets Acquirer ID 14 DG4F35.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Gets or sets Acquirer's EMV Public Key Index.
        /// </summary>
        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqPubKeyInd")]
        public byte[] AcquirerPublicKeyIndex { get; set; }

        /// <summary>
        /// Gets or sets Acquirer's EMV Transaction Certificate 16 DG5F60.
        /// </summary>
        [MinLength(8)]
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqTC")]
        public byte[] AcquirerTransactionCertificate { get; set; }

        /// <summary>
        /// Gets or sets Additional Information.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AddInfo")]
        public AdditionalInfo AdditionalInfo { get; set; }

        /// <summary>
        /// Gets or sets Original Amount Authorised.
        /// When the Original transaction is a Pre-authorization Request or Reversal, AmtAuth contains the initial amount authorized.
        /// When the Original is a incremental Pre-authorization Request, AmtAuth contains the accumulated amount authorized up to the latest invocation of Pre-authorization.
        /// When the Original is a reversal, AmtAuth indicates the amount to which the authorization hold is being lessened.
        /// The value given here mirrors that of the original message.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }

        /// <summary>
        /// Gets or sets Amount - Other where AmtOther is the second value of DG5F10 - Transaction amount.
        /// The balance for the account identified in DG51FD Account ID Type will decrease by the amount indicated.
        /// If a Financial Request for Redeem Points is made, if a financial request for Credit
        /// is made, if a Financial Request for PIN Change is made, or if a Financial Request
        /// for Account Balance Enquiry is made, DG53F4 (Amt-Other) will be set to zero.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtOther")]
        public long? AmountOther { get; set; }

        /// <summary>
        /// Gets or sets Remaining Amount Authorized - Total of the remaining amount authorized for current pre-authorization.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtRemaining")]
        public long? AmountRemaining { get; set; }

        /// <summary>
        /// Gets or sets Amount - Tip.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtTip")]
        public long? AmountTip { get; set; }

        /// <summary>
        /// Gets or sets Currency Code for the transaction amount.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtTipCurrC")]
        public short? AmountTipCurrencyCode { get; set; }

        /// <summary>
        /// Gets or sets Currency Exponent.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtTipCurrE")]
        public byte? AmountTipCurrencyExponent { get; set; }

        /// <summary>
        /// Gets or sets Application Configuration Version.
        /// The Application Configuration Version is returned by the reader to the Client Application.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        public long? ApplicationConfigurationVersion { get; set; }

        /// <summary>
        /// Gets or sets Application Cryptogram.
        /// </summary>
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AC")]
        public byte[] ApplicationCryptogram { get; set; }

        /// <summary>
        /// Gets or sets Application Effective Date.
        /// </summary>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppEffDate")]
        public string ApplicationEffectiveDate { get; set; }

        /// <summary>
        /// Gets or sets Application Expiration Date.
        /// </summary>
        [Ep2EncryptedDataElementRegex(Regex = @"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2EncryptedDataElement(DoNotDecrypt = true, XPath = "//ep2:bdoffad/ep2:AppExpDate")]
        [Ep2ConditionCode(typeof(WhenNotReferenceBased), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppExpDate")]
        public Ep2EncryptedDataElement<string> ApplicationExpirationDate { get; set; }

        /// <summary>
        /// Gets or sets AID.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(typeof(WhenNotReferenceBased), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Gets or sets Application Interchange Profile - This indicates the capabilities of the card to support specific functions of the application.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppIntProf")]
        public byte[] ApplicationInterchangeProfile { get; set; }

        /// <summary>
        /// Gets or sets Application PAN Sequence Number to distinguish over multiple cards with the same PAN.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppPANSeq")]
        public short? ApplicationPanSequenceNumber { get; set; }

        /// <summary>
        /// Gets or sets the Application PAN.
        /// </summary>
        [Ep2EncryptedDataElement(DoNotDecrypt = true, XPath = "//ep2:bdoffad/ep2:AppPAN", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "AppPAN")]
        [Ep2ConditionCode(typeof(WhenNotReferenceBased), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }

        /// <summary>
        /// Gets or sets Application Transaction Counter 30 DG0F10 - EMV Hex ATC.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ATC")]
        public byte[] ApplicationTransactionCounter { get; set; }

        /// <summary>
        /// Gets or sets ASRPD Container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetASRPD", ListItemXmlName = "ASRPDData")]
        public List<AsrpData> AsrpData { get; set; }

        /// <summary>
        /// Gets or sets Authorisation Code 23 DG5F08 - Updated with last processed authorisation code when processed online.
        /// </summary>
        [StringLength(6)]
        [RegularExpression("^[A-Za-z0-9]*[ ]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }

        /// <summary>
        /// Gets or sets Authorisation Response Code 41 DG2F22 - The response code provided by the issuer.
        /// </summary>
        [StringLength(2)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }

        /// <summary>
        /// Gets or sets Authorisation Result collected from the cash vault device 91 DG0F2F - Final EMV authorisation result (TSI and TVR).
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthReslt")]
        public short? AuthorisationResult { get; set; }

        /// <summary>
        /// Gets or sets Application label or preferred name associated with AID, for domestic transactions.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }

        /// <summary>
        /// Gets or sets Application label or preferred name associated with AID.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        /// <summary>
        /// Gets or sets Contactless: Customer Exclusive Data.
        /// </summary>
        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessCED")]
        public byte[] ContactlessCustomerExclusiveData { get; set; }

        /// <summary>
        /// Gets or sets Contactless: Form Factor Indicator.
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessFFI")]
        public byte[] ContactlessFormFactorIndicator { get; set; }

        /// <summary>
        /// Gets or sets Contactless: Kernel ID.
        /// </summary>
        [MaxLength(3)]
        [Ep2ConditionCode(typeof(WhenIsContactless), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        public byte[] ContactlessKernelId { get; set; }

        /// <summary>
        /// Gets or sets Contactless Terminal Capabilities.
        /// </summary>
        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessTrmCap")]
        public byte[] ContactlessTerminalCapabilities { get; set; }

        /// <summary>
        /// Gets or sets Contactless: 3rd Party Data.
        /// </summary>
        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Ctless3rdPartyData")]
        public byte[] ContactlessThirdPartyData { get; set; }

        /// <summary>
        /// Gets or sets Cryptogram Information Data.
        /// </summary>
        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CryptInfo")]
        public byte[] CryptogramInformationData { get; set; }

        /// <summary>
        /// Gets or sets Customer Data Container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CustomerData")]
        public CustomerData CustomerData { get; set; }

        /// <summary>
        /// Gets or sets Cardholder verification method results.
        /// </summary>
        [MaxLength(3)]
        [Ep2ConditionCode(typeof(WhenIsNotKernel3OrKernel7AndNotReferenceBased), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CVMRes")]
        public byte[] CardholderVerificationMethodResults { get; set; }

        /// <summary>
        /// Gets or sets Data Authentication Code.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DAC")]
        public byte[] DataAuthenticationCode { get; set; }

        /// <summary>
        /// Gets or sets ICC Dynamic Number.
        /// </summary>
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ICCDynNum")]
        public byte[] ICCDynamicNumber { get; set; }

        /// <summary>
        /// Gets or sets Installment Container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Installment")]
        public Installment Installment { get; set; }

        /// <summary>
        /// Gets or sets Issuer Application Data.
        /// </summary>
        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "IAD")]
        public byte[] IssuerApplicationData { get; set; }

        /// <summary>
        /// Gets or sets Issuer Country Code.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "IssCntryCode")]
        public short? IssuerCountryCode { get; set; }

        /// <summary>
        /// Gets or sets Issuer Script Results.
        /// </summary>
        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "IssScrptRes")]
        public byte[] IssuerScriptResults { get; set; }

        /// <summary>
        /// Gets or sets Message Type.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MsgType")]
        public short? MessageType { get; set; }

        /// <summary>
        /// Gets or sets OriginalReservationEmvData Container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "OrignResEMVD")]
        public OriginalReservationEmvData OriginalReservationEmvData { get; set; }

        /// <summary>
        /// Gets or sets OriginalReservationData Container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "OrignResData")]
        public OriginalReservationData OriginalReservationData { get; set; }

        /// <summary>
        /// Gets or sets Payment Account Reference of the PAN that is used.
        /// </summary>
        [MaxLength(29)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PayAccountRef")]
        public string PaymentAccountReference { get; set; }

        /// <summary>
        /// Gets or sets OriginalTransactionData Container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "OrignTrxData")]
        public OriginalTransactionData OriginalTransactionData { get; set; }

        /// <summary>
        /// Gets or sets PetrolPOSData Container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PetrolPOSData")]
        public PetrolPosdData PetrolPosdData { get; set; }

        /// <summary>
        /// Gets or sets POS Entry Mode.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "POSEntry")]
        public short PosEntryMode { get; set; }

        /// <summary>
        /// Gets or sets ProductRecords Container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PrRecords")]
        public ProductRecords ProductRecords { get; set; }

        /// <summary>
        /// Gets or sets Service Code 12 DG57F3 The value provided by the card is always to be transmitted.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SC")]
        public int? ServiceCode { get; set; }

        /// <summary>
        /// Gets or sets RestrictionsPerAid Container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "RestrictionsAID")]
        public RestrictionsPerAid RestrictionsPerAid { get; set; }

        /// <summary>
        /// Gets or sets Session Key Cryptogram.
        /// </summary>
        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SessKeyCryp")]
        public byte[] SessionKeyCryptogram { get; set; }

        /// <summary>
        /// Gets or sets Acquirer's terminal identification referenced by the acquirer to identify a unique POI Component.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Gets or sets TVR for online authorisation 28 DG0F2D - EMV TVR provided by the cash vaulting device.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenNotReferenceBased), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TVR")]
        public byte[] TerminalVerificationResults { get; set; }

        /// <summary>
        /// Gets or sets Token Cryptogram.
        /// </summary>
        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TC")]
        public byte[] TokenCryptogram { get; set; }

        /// <summary>
        /// Gets or sets Token Requestor ID indicating the Token Requestor that enabled the given token (Device PAN) based transaction.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TokenReqID")]
        public long? TokenRequestorId { get; set; }

        /// <summary>
        /// Gets or sets Transaction Amount 1 DG4F10 In Transaction currency.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxAmt")]
        public long? TransactionAmount { get; set; }

        /// <summary>
        /// Gets or sets Currency code for the transaction amount.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short TransactionCurrencyCode { get; set; }

        /// <summary>
        /// Gets or sets Transaction Date AND Time The Transaction Date is the local date the transaction is processed in the ICC. It represents the day, month, and year. On some cards, Date is entered
        /// as a result of Updating DG05.
        /// </summary>
        /// <remarks>format: yyyyMMdd</remarks>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        /// <summary>
        /// Gets or sets Transaction Reason Code 24 Description of the operation requested.
        /// The transaction type of a financial transaction response message corresponds to the transaction type of the financial transaction request.
        /// </summary>
        [MaxLength(2)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxReasonC")]
        public string TransactionReasonCode { get; set; }

        /// <summary>
        /// Gets or sets Transaction Reference Number (Acquirer data).
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// Gets or sets Transaction Sequence Counter 8 DG9F41 - EMV Transaction Sequence Counter. It is equivalent to the value in DG4F41.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Gets or sets Transaction Time.
        /// </summary>
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        /// <summary>
        /// Gets or sets Transaction Type Extension.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short? TransactionTypeExtension { get; set; }

        /// <summary>
        /// Gets or sets Unpredictable Number 9 DG9F37 - EMV unpredictable number that is generated by the card acceptor for use in the computation of a Transaction Cryptogram.
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Unpred")]
        public byte[] UnpredictableNumber { get; set; }

        /// <summary>
        /// Gets or sets WalletProviderData Container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Wallet")]
        public Wallet Wallet { get; set; }

        /// <summary>
        /// Customer data container condition code ternary expression wrapper class for PosEntryMode == Contactless.
        /// </summary>
        public class WhenIsContactless : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Determines if the current condition is applicable.
            /// </summary>
            /// <param name="instance">PosEntryMode is taken from it.</param>
            /// <returns>true - contactless, false - non-contactless.</returns>
            public virtual bool DoesApply(Ep2Container instance)
            {
                // Any container that is not a BatchDataOfflineAdvice is treated as contactless, so
                // the condition applies and the attributed field stays mandatory there. This
                // default is the opposite of the one in WhenReferenceBased, which answers false
                // for foreign instances.
                if (!(instance is BatchDataOfflineAdvice))
                {
                    return true;
                }

                // PosEntryMode is stored as a short here; the cast to the unversioned PosEntryMode
                // enum is needed so that the shared IsContactless extension decides which entry
                // modes count as contactless, instead of a list of numbers kept in this class.
                var posEntryMode = (Unversioned.DataElements.PosEntryMode)((BatchDataOfflineAdvice)instance).PosEntryMode;

                // The answer drives the ContactlessKernelId condition: when it is true, the kernel
                // ID is mandatory, and that in turn decides whether
                // WhenIsNotKernel3OrKernel7AndNotReferenceBased can make CVMRes mandatory.
                return posEntryMode.IsContactless();
            }
        }

        /// <summary>
        /// Customer data container condition code ternary expression wrapper class for PosEntryMode == Reference Based.
        /// </summary>
        public class WhenReferenceBased : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Determines if the current condition is applicable.
            /// </summary>
            /// <param name="instance">PosEntryMode is taken from it.</param>
            /// <returns>true - reference-based, false - not reference-based.</returns>
            public virtual bool DoesApply(Ep2Container instance)
            {
                // The pattern test and cast are done in one step, so the PosEntryMode read below
                // never runs on a container of another type.
                if (!(instance is BatchDataOfflineAdvice boa))
                {
                    // A container of another type is never reference based. Through
                    // WhenNotReferenceBased this means such a container always gets the fields
                    // marked with that condition as mandatory.
                    return false;
                }

                // Entry mode 20 is the only value treated as reference based. Because PosEntryMode
                // is a non-nullable short, an advice where it was never set holds 0 and therefore
                // counts as not reference based, which keeps AppPAN, AppExpDate, AID and TVR
                // mandatory.
                return boa.PosEntryMode == 20;
            }
        }

        /// <summary>
        /// Customer data container condition code ternary expression wrapper class for PosEntryMode is not Reference Based.
        /// </summary>
        public class WhenNotReferenceBased : WhenReferenceBased
        {
            /// <summary>
            /// Determines if the current condition is applicable.
            /// </summary>
            /// <param name="instance">PosEntryMode is taken from it.</param>
            /// <returns>true - not reference-based, false - reference-based.</returns>
            public override bool DoesApply(Ep2Container instance)
            {
                // This is the exact negation of the base check, including its type test: a foreign
                // container gives false in the base and so true here. Any change to the
                // reference-based rule in WhenReferenceBased flips the mandatory state of AppPAN,
                // AppExpDate, AID and TVR at the same time, so both conditions must be kept
                // consistent together.
                return !base.DoesApply(instance);
            }
        }

        /// <summary>
        /// Customer data container condition code ternary expression wrapper for when the tag is not mandatory.
        /// </summary>
        public class WhenIsNotKernel3OrKernel7AndNotReferenceBased : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Determines if the current condition is applicable.
            /// </summary>
            /// <param name="instance">ContactlessKernelId and PosEntryMode is taken from it.</param>
            /// <returns>true - when the tag is mandatory.</returns>
            public bool DoesApply(Ep2Container instance)
            {
                // A null or empty kernel ID makes this return false, so CVMRes is never forced
                // mandatory for such an advice; only a present kernel ID that is neither kernel 3
                // nor kernel 7 can make the tag required. Unlike WhenIsContactless, an instance of
                // another container type also yields false here rather than true.
                if (!(instance is BatchDataOfflineAdvice bdoa)
                    || bdoa.ContactlessKernelId == null
                    || bdoa.ContactlessKernelId.Length == 0)
                {
                    return false;
                }

                // All three parts must hold for the tag to be mandatory: a kernel other than 3 or
                // 7, and a POS entry mode other than 20. For example, kernel ID present and not
                // kernel 3 or 7 with PosEntryMode 7 gives true; the same kernel with PosEntryMode
                // 20 gives false.
                return !bdoa.ContactlessKernelId.IsKernel3()
                    && !bdoa.ContactlessKernelId.IsKernel7()
                    && !(bdoa.PosEntryMode == 20);
            }
        }
    }
}
