namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    using System;
    using System.Collections.Generic;
    using DataElements;
    using Extensions;
    using Interfaces;
    using Security;

    /// <summary>
    /// Data associated with a financial batch item.
    /// </summary>
    public class BatchDataFinancial : ISubmission, IStreamContent
    {
        /// <summary>
        /// The acquirer id.
        /// </summary>
        public long AcquirerId { get; set; }

        /// <summary>
        /// The acquirer public key index.
        /// </summary>
        public byte[] AcquirerPublicKeyIndex { get; set; }

        /// <summary>
        /// The acquirer transaction certificate.
        /// </summary>
        public byte[] AcquirerTransactionCertificate { get; set; }

        /// <summary>
        /// The additional information.
        /// </summary>
        public AdditionalInfo AdditionalInfo { get; set; }

        /// <summary>
        /// The amount authorised.
        /// </summary>
        public Amount AmountAuthorised { get; set; }

        /// <summary>
        /// The amount other.
        /// </summary>
        public Amount AmountOther { get; set; }

        /// <summary>
        /// The amount remaining.
        /// </summary>
        public Amount AmountRemaining { get; set; }

        /// <summary>
        /// The amount tip.
        /// </summary>
        public Amount AmountTip { get; set; }

        /// <summary>
        /// The application configuration version.
        /// </summary>
        public long? ApplicationConfigurationVersion { get; set; }

        /// <summary>
        /// The application cryptogram.
        /// </summary>
        public byte[] ApplicationCryptogram { get; set; }

        /// <summary>
        /// The application effective date.
        /// </summary>
        public ExpirationDate ApplicationEffectiveDate { get; set; }

        /// <summary>
        /// The application expiration date.
        /// </summary>
        public EncryptedDataElement<ExpirationDate> EncryptedApplicationExpirationDate { get; set; }

        /// <summary>
        /// The application expiration date.
        /// </summary>
        public ExpirationDate ApplicationExpirationDate { get; set; }

        /// <summary>
        /// The Aid.
        /// </summary>
        public string Aid { get; set; }

        /// <summary>
        /// The application interchange profile.
        /// </summary>
        public byte[] ApplicationInterchangeProfile { get; set; }

        /// <summary>
        /// The application pan sequence number.
        /// </summary>
        public short? ApplicationPanSequenceNumber { get; set; }

        /// <summary>
        /// The application pan
        /// </summary>
        public EncryptedDataElement<string> ApplicationPan { get; set; }

        /// <summary>
        /// The application transaction counter.
        /// </summary>
        public byte[] ApplicationTransactionCounter { get; set; }

        /// <summary>
        /// The data to be reported in a Reconciliation Detail and Reconciliation Summary (see part [Reconciliation]).
        /// Mandatory for countries/systems that use online PIN, optional otherwise.
        /// This data element may assume the values 0 and 5.
        /// Tag 65024 D4
        /// </summary>
        public List<AsrpData> AsrpData { get; set; }

        /// <summary>
        /// The authorisation code.
        /// </summary>
        public string AuthorisationCode { get; set; }

        /// <summary>
        /// The authorisation response code.
        /// </summary>
        public string AuthorisationResponseCode { get; set; }

        /// <summary>
        /// The authorisation result.
        /// </summary>
        public AuthorisationResult? AuthorisationResult { get; set; }

        /// <summary>
        /// The domestic brand.
        /// </summary>
        public string BrandDomestic { get; set; }

        /// <summary>
        /// The brand.
        /// </summary>
        public string Brand { get; set; }

        /// <summary>
        /// The contactless customer exclusive data.
        /// </summary>
        public byte[] ContactlessCustomerExclusiveData { get; set; }

        /// <summary>
        /// The contactless form factor indicator.
        /// </summary>
        public byte[] ContactlessFormFactorIndicator { get; set; }

        /// <summary>
        /// The contactless kernel identifier.
        /// </summary>
        public byte[] ContactlessKernelId { get; set; }

        /// <summary>
        /// The kernel capabilities.
        /// </summary>
        public byte[] ContactlessTerminalCapabilities { get; set; }

        /// <summary>
        /// The contactless third party data.
        /// </summary>
        public byte[] ContactlessThirdPartyData { get; set; }

        /// <summary>
        /// The cryptogram information data.
        /// </summary>
        public byte[] CryptogramInformationData { get; set; }

        /// <summary>
        /// The data associated with the customer. This might be customer id or loyalty card id or similar.
        /// Tag 65024 D13, ASRP code 29
        /// </summary>
        public CustomerData CustomerData { get; set; }

        /// <summary>
        /// The cardholder verification method results.
        /// </summary>
        public byte[] CardholderVerificationMethodResults { get; set; }

        /// <summary>
        /// The data authentication code as retrieved from the card using EMV.
        /// </summary>
        public byte[] DataAuthenticationCode { get; set; }

        /// <summary>
        /// The directory server transaction id generated during the 3D-Secure Transaction.
        /// </summary>
        public string DSTransactionId { get; set; }

        /// <summary>
        /// Encrypted primary account number (in case of eCommerce transaction for 3-D Secure).
        /// </summary>
        public EncryptedDataElement<string> ECommerceCardNumber { get; set; }

        /// <summary>
        /// e-Commerce indicator (ECI).
        /// </summary>
        public string ElectronicCommerceIndicator { get; set; }

        /// <summary>
        /// The icc dynamic number.
        /// </summary>
        public byte[] IccDynamicNumber { get; set; }

        /// <summary>
        /// The installment.
        /// </summary>
        public Installment Installment { get; set; }

        /// <summary>
        /// The number of installments the client chose from the authorisation response; no ep2 element carries it.
        /// </summary>
        [AutoMapper.IgnoreMap]
        public short? NumberOfInstallments { get; set; }

        /// <summary>
        /// Data received from the issue in the response used for generation of second AC.
        /// </summary>
        public byte[] IssuerApplicationData { get; set; }

        /// <summary>
        /// The issuer country code.
        /// </summary>
        public short? IssuerCountryCode { get; set; }

        /// <summary>
        /// The issuer script results.
        /// </summary>
        public byte[] IssuerScriptResults { get; set; }

        /// <summary>
        /// Indicates the type of transaction.
        /// </summary>
        public short? MessageType { get; set; }

        /// <summary>
        /// The original reservation emv data.
        /// </summary>
        public OriginalReservationEmvData OriginalReservationEmvData { get; set; }

        /// <summary>
        /// Contains all original data elements for address verification.
        /// </summary>
        public OriginalReservationData OriginalReservationData { get; set; }

        /// <summary>
        /// The original scheme transaction identifier.
        /// </summary>
        public string OriginalSchemeTransactionIdentifier { get; set; }

        /// <summary>
        /// Contains the amount of all corrections reported in Financial Capture File or other data of original transactions.
        /// </summary>
        public OriginalTransactionData OriginalTransactionData { get; set; }

        /// <summary>
        /// The original transaction sequence counter.
        /// </summary>
        public int? OriginalTransactionSequenceCounter { get; set; }

        /// <summary>
        /// The repetition number of partial admissions that have been made for a given original authorisation identifier.
        /// </summary>
        public short? PartialPurchaseCounter { get; set; }

        /// <summary>
        /// The is the final clearing record for the partial purchases for a given original authorisation identifier.
        /// </summary>
        public bool? PartialPurchaseFinalFlag { get; set; }

        /// <summary>
        /// The payment account reference.
        /// </summary>
        public string PaymentAccountReference { get; set; }

        /// <summary>
        /// The  Petrol Point of Sale Data (POSD) value.
        /// </summary>
        public PetrolPosdData PetrolPosdData { get; set; }

        /// <summary>
        /// The pos entry mode.
        /// </summary>
        public PosEntryMode PosEntryMode { get; set; }

        /// <summary>
        /// One or more additional special airline, prepaid order reference, fuel, goods and services, 
        /// recurring product information record compiled by the merchant.
        /// </summary>
        public ProductRecords ProductRecords { get; set; }

        /// <summary>
        /// List of supported restrictions per Aid. Returned if any restrictions are applied.
        /// </summary>
        public RestrictionsPerAid RestrictionsPerAid { get; set; }

        /// <summary>
        /// The scheme transaction identifier.
        /// </summary>
        public string SchemeTransactionIdentifier { get; set; }

        /// <summary>
        /// The service code.
        /// </summary>
        public int? ServiceCode { get; set; }

        /// <summary>
        /// The session key cryptogram.
        /// </summary>
        public byte[] SessionKeyCryptogram { get; set; }

        /// <summary>
        /// The terminal id.
        /// </summary>
        public string TerminalId { get; set; }

        /// <summary>
        /// The terminal verification results.
        /// </summary>
        public byte[] TerminalVerificationResults { get; set; }

        /// <summary>
        /// The token cryptogram.
        /// </summary>
        public byte[] TokenCryptogram { get; set; }

        /// <summary>
        /// The token requestor id.
        /// </summary>
        public long? TokenRequestorId { get; set; }

        /// <summary>
        /// The transaction amount.
        /// </summary>
        public Amount TransactionAmount { get; set; }

        /// <summary>
        /// The transaction date and time.
        /// </summary>
        public DateTimeOffset TransactionDateTime { get; set; }

        /// <summary>
        /// Reason of transaction. This is a freetext field.
        /// </summary>
        public string TransactionReasonCode { get; set; }

        /// <summary>
        /// A unique reference number in the original financial message. Identical to DE37. Optional for country specific systems.
        /// </summary>
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// A device independent incremental transaction counter.
        /// </summary>
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// The transaction type extension.
        /// </summary>
        public TransactionTypeExtension TransactionTypeExtension { get; set; }

        /// <summary>
        /// Random number generated by the terminal that provides variability and uniqueness to the cryptogram.
        /// </summary>
        public byte[] UnpredictableNumber { get; set; }

        /// <summary>
        /// Protocol version number of the underlying 3-D Secure Transaction.
        /// </summary>
        public short? Version3DSecure { get; set; }

        /// <summary>
        /// Can hold flags of message type applicable for certain good handling.
        /// </summary>
        public Wallet Wallet { get; set; }

        /// <summary>
        /// Define if a transaction is done wihtin an (native) mobile phone app or outside a native mobile app.
        /// </summary>
        public short? InAppFlag { get; set; }

        /// <summary>
        /// Define if a transaction is made through wallet provider.
        /// </summary>
        public short? WalletProvider { get; set; }

        /// <summary>
        /// PSP - This data element is used to identify the pos terminal location.
        /// </summary>
        public short? PosTerminalLocation { get; set; }

        /// <summary>
        /// EP2 extensions for custom use cases that not yet standardized.
        /// </summary>
        public Dictionary<string, Ep2Extension> Ep2Extensions { get; set; }

        /// <summary>
        /// Gets or sets the brand id.
        /// </summary>
        public string BrandId { get; set; }

        /// <summary>
        /// Gets or sets the merchant id.
        /// </summary>
        public string MerchantId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is deferred.
        /// </summary>
        public bool? IsDeferred { get; set; }

        /// <summary>
        /// Gets or sets the deferred amount authorised.
        /// </summary>
        public Amount DeferredAmountAuthorised { get; set; }

        /// <summary>
        /// Gets or sets the deferred transaction date time.
        /// </summary>
        public DateTimeOffset DeferredTransactionDateTime { get; set; }

        /// <summary>
        /// Gets or sets the deferred terminal id.
        /// </summary>
        public string DeferredTerminalId { get; set; }

        /// <summary>
        /// Gets or sets the deferred transaction sequence counter.
        /// </summary>
        public int DeferredTransactionSequenceCounter { get; set; }

        /// <summary>
        /// Gets or sets the deferred session key cryptogram.
        /// </summary>
        public byte[] DeferredSessionKeyCryptogram { get; set; }

        /// <summary>
        /// Gets or sets the deferred track 2 equivalent data.
        /// </summary>
        public EncryptedDataElement<string> DeferredTrack2EqData { get; set; }

        /// <summary>
        /// Gets or sets the deferred transaction reason code.
        /// </summary>
        public string DeferredTransactionReasonCode { get; set; }
    }
}
