using System;
using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE
{
    /// <summary>
    /// Defines an authorisation request message
    /// </summary>
    public class AuthorisationRequest : Message
    {
        /// <summary>
        /// The name of the message class
        /// </summary>
        public new const string Name = "authreq";

        /// <summary>
        /// The name that messages of this class get, when they are deferred
        /// </summary>
        public new const string DeferredName = "dfrdauthreq";

        /// <summary>
        /// unique identifier for the acquirer
        /// </summary>
        public long AcquirerId { get; set; }

        /// <summary>
        /// Gets or sets AdditionalInfo
        /// </summary>
        public AdditionalInfo AdditionalInfo { get; set; }

        /// <summary>
        /// Gets or sets AmountAuthorised
        /// </summary>
        public Amount AmountAuthorised { get; set; }

        /// <summary>
        /// Gets or sets AmountOther
        /// </summary>
        public Amount AmountOther { get; set; }

        /// <summary>
        /// cryptogram used in EMV process.
        /// </summary>
        public byte[] ApplicationCryptogram { get; set; }

        /// <summary>
        /// card application effective date
        /// </summary>
        public ExpirationDate ApplicationEffectiveDate { get; set; }

        /// <summary>
        /// card application expirationdate
        /// </summary>
        public ExpirationDate ApplicationExpirationDate { get; set; }

        /// <summary>
        /// EMV aid
        /// </summary>
        public string Aid { get; set; }

        /// <summary>
        /// AIP
        /// </summary>
        public byte[] ApplicationInterchangeProfile { get; set; }

        /// <summary>
        /// Issuer allocates Application PAN Sequence Number value with one of the following qualifier.
        /// </summary>
        public short? ApplicationPanSequenceNumber { get; set; }

        /// <summary>
        /// Gets or sets ApplicationPan
        /// </summary>
        public EncryptedDataElement<string> ApplicationPan { get; set; }

        /// <summary>
        /// EMV cryptogram used in EMV process.
        /// </summary>
        public byte[] ApplicationTransactionCounter { get; set; }

        /// <summary>
        /// Gets or sets AsrpData
        /// </summary>
        public List<AsrpData> AsrpData { get; set; }

        /// <summary>
        /// approval code associated with this transaction by authorisation centre.
        /// </summary>
        public string AuthorisationCode { get; set; }

        /// <summary>
        /// reason of failed transaction.
        /// </summary>
        public short? AuthorisationMessageReasonCode { get; set; }

        /// <summary>
        /// The CVV2.
        /// </summary>
        /// <example>***</example>
        public string CardVerificationCode2 { get; set; }

        /// <summary>
        /// proprietary data delivered between card and terminal.
        /// </summary>
        public byte[] ContactlessCustomerExclusiveData { get; set; }

        /// <summary>
        /// deliver Card Form Factor Indicator is stored on the card.
        /// </summary>
        public byte[] ContactlessFormFactorIndicator { get; set; }

        /// <summary>
        /// Kernel ID is stored on the card.
        /// </summary>
        public byte[] ContactlessKernelId { get; set; }

        /// <summary>
        /// contact less terminal capabilities define by terminal vendor.
        /// </summary>
        public byte[] ContactlessTerminalCapabilities { get; set; }

        /// <summary>
        /// 3rd party data is stored on the card.
        /// </summary>
        public byte[] ContactlessThirdPartyData { get; set; }

        /// <summary>
        /// EMV value used in EMV process.
        /// </summary>
        public byte[] CryptogramInformationData { get; set; }

        /// <summary>
        /// Gets or sets CustomerData
        /// </summary>
        public CustomerData CustomerData { get; set; }

        /// <summary>
        /// EMV value used in EMV process.
        /// </summary>
        public byte[] CardholderVerificationMethodResults { get; set; }

        /// <summary>
        /// PIN entred by cardholder.
        /// </summary>
        public EncryptedDataElement<byte[]> EncipheredPin { get; set; }

        /// <summary>
        /// shows the nature of the requested transaction.
        /// </summary>
        public bool? InstallmentFlag { get; set; }

        /// <summary>
        /// EMV value used in EMV process.
        /// </summary>
        public byte[] IssuerApplicationData { get; set; }

        /// <summary>
        /// New PIN value entered by the cardholder for a PIN change request.
        /// </summary>
        public EncryptedDataElement<byte[]> NewEncipheredPin { get; set; }

        /// <summary>
        /// Scheme transaction Identifier received from the original Pre-Authorisation response message.
        /// </summary>
        public string OriginalSchemeTransactionIdentifier { get; set; }

        /// <summary>
        /// Original transaction reference number received from the original Pre-Authorisation response message.
        /// </summary>
        public long? OriginalTransactionReferenceNumber { get; set; }

        /// <summary>
        /// shows, if partial approved transaction is supported.
        /// </summary>
        public bool? PartialApprovalFlag { get; set; }

        /// <summary>
        /// This is the PAN on file of the main card, the cardholder has replaced with a token.
        /// </summary>
        public string PaymentAccountReference { get; set; }

        /// <summary>
        /// Gets or sets PetrolPosdData
        /// </summary>
        public PetrolPosdData PetrolPosdData { get; set; }

        /// <summary>
        /// mechanism, the PIN used with Track2 or chip data media.
        /// </summary>
        public PosEntryMode? PosEntryMode { get; set; }

        /// <summary>
        /// Service code used in the track 2 header of the mag stripe of the card.
        /// </summary>
        public short? ServiceCode { get; set; }

        /// <summary>
        /// Gets or sets RestrictionsPerAid
        /// </summary>
        public RestrictionsPerAid RestrictionsPerAid { get; set; }

        /// <summary>
        /// Terminal which has sent the original authorisation request to the acquirer.
        /// </summary>
        public string TerminalId { get; set; }

        /// <summary>
        /// EMV value used in EMV process.
        /// </summary>
        public byte[] TerminalVerificationResults { get; set; }

        /// <summary>
        /// Cryptogram value generated for the Payment Token.
        /// </summary>
        public byte[] TokenCryptogram { get; set; }

        /// <summary>
        /// Unique identifier generated by the Token Service Provider for the token used in this transaction.
        /// </summary>
        public long? TokenRequestorId { get; set; }

        /// <summary>
        /// raw track 2 data.
        /// </summary>
        public EncryptedDataElement<string> Track2Data { get; set; }

        /// <summary>
        /// raw track 2 data.
        /// </summary>
        public EncryptedDataElement<string> Track2EquivalentData { get; set; }

        /// <summary>
        /// third track of the track 2 media.
        /// </summary>
        public EncryptedDataElement<string> Track3Data { get; set; }

        /// <summary>
        /// date time transaction has been made.
        /// </summary>
        public DateTimeOffset TransactionDateTime { get; set; }

        /// <summary>
        /// additional information to the transaction type.
        /// </summary>
        public string TransactionReasonCode { get; set; }

        /// <summary>
        /// reference associated with this transaction
        /// </summary>
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// sequence counter associated with this transaction
        /// </summary>
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Gets or sets TransactionTypeExtension
        /// </summary>
        public TransactionTypeExtension TransactionTypeExtension { get; set; }

        /// <summary>
        /// unpredictable number used in EMV process.
        /// </summary>
        public byte[] UnpredictableNumber { get; set; }

        /// <summary>
        /// Gets or sets Wallet
        /// </summary>
        public Wallet Wallet { get; set; }

        /// <summary>
        /// Gets or sets OriginalDataElements
        /// </summary>
        public OriginalDataElements OriginalDataElements { get; set; }

        /// <summary>
        /// Carries the data from the Automated Address Validation process.
        /// </summary>
        public AutomatedAddressVerification AutomatedAddressVerification { get; set; }

        /// <summary>
        /// authentication verification value of the American Express E-commerce Cryptogram.
        /// </summary>
        public string AmericanExpressVerificationValue { get; set; }

        /// <summary>
        /// indicates if an authentication attempt was tried in the hope for liability shift.
        /// </summary>
        public string CardholderAuthenticationAttempt { get; set; }

        /// <summary>
        /// unambiguous word to prove that the e-commerce authentication attempt has been successfully carried out
        /// </summary>
        public string CardholderAuthenticationVerificationValue { get; set; }

        /// <summary>
        /// transaction ID to link authentication with the successful authorisation - this value is mandatory for Visa 3DS
        /// 2.0 transactions.
        /// </summary>
        public string DSTransactionId { get; set; }

        /// <summary>
        /// MC unique ID to link the authentication and the authorisation
        /// </summary>
        public string XID { get; set; }

        /// <summary>
        /// indicates if the wallet acceptance was done via a web browser (normal e-Commerce) or via a mobile app..
        /// </summary>
        public short? InAppFlag { get; set; }

        /// <summary>
        /// indicates the 3DS Version that has been used..
        /// </summary>
        public short? Version3DSecure { get; set; }

        /// <summary>
        /// Wallet Provider. Required for 3DS payments
        /// </summary>
        public short? WalletProvider { get; set; }

        /// <summary>
        /// This is to identify whereabouts the customer is with Std Store Payment
        /// </summary>
        public short? PosTerminalLocation { get; set; }

        /// <summary>
        /// Gets or sets ElectronicCommerceIndicator
        /// </summary>
        public string ElectronicCommerceIndicator { get; set; }

        /// <summary>
        /// Gets or sets UniversalCardholderAuthenticationField
        /// </summary>
        public string UniversalCardholderAuthenticationField { get; set; }

        /// <summary>
        /// The Encrypted card number
        /// </summary>
        public EncryptedDataElement<string> ECommerceCardNumber { get; set; }

        /// <summary>
        /// The e-commerce (DigiPass) challenge number.
        /// </summary>
        public int? ECommerceChallenge { get; set; }

        /// <summary>
        /// The e-commerce (DigiPass) one-time-password.
        /// </summary>
        public string ECommerceOneTimePassword { get; set; }

        /// <summary>
        /// This value has to be equal to the transaction sequence counter in the first authorisation request of the same
        /// partially terminal fixed transaction. If this is the first authorisation request of a partially terminal fixed
        /// transaction, OriginalTransactionSequenceCounter should be equal to TransactionSequenceCounter.
        /// </summary>
        public int? OriginalTransactionSequenceCounter { get; set; }

        /// <summary>
        /// This counter indicates how many times this transaction has already been partially authorised. Start with 0
        /// with the first partial authorisation, increase it by 1 for each partial authorisation of the same original
        /// transaction.
        /// </summary>
        public short? PartialPurchaseCounter { get; set; }

        /// <summary>
        /// This value has to be set to true, if the authorisation request is the last one of a partially terminal fixed
        /// transaction.
        /// </summary>
        public bool? PartialPurchaseFinalFlag { get; set; }

        /// <summary>
        /// Used by Apple Pay: PEK Wrapped Session Key - no pin required.
        /// </summary>
        public short? ScaExemptionIndicator { get; set; }

        /// <summary>
        /// indicates whether this message is a normal authorisation request (0)
        /// or a original message of a deferred transaction (1).
        /// </summary>
        public bool? IsDeferred { get; set; }

        /// <summary>
        /// EMV Tag 9F3F part of the PDOL.
        /// </summary>
        public byte[] SessionKeyCryptogram { get; set; }

        /// <summary>
        /// counter associated with this transaction, used in deferred authorisation.
        /// </summary>
        public int? DeferredTransactionSequenceCounter { get; set; }

        /// <summary>
        /// date time transaction has been made, used in deferred authorisation.
        /// </summary>
        public DateTimeOffset DeferredTransactionDateTime { get; set; }
    }
}
