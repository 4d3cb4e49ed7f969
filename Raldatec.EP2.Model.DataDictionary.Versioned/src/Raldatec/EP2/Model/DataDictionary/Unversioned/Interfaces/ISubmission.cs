/*
 * Shared property contract for authorisation requests and reversal notifications, so that one
 * stream-content processor can read or fill either message without knowing its concrete type.
 * Value-type members declared nullable can be left unset. The non-nullable ones always hold a
 * value, which is zero or the first enum member when nothing was assigned. These include the
 * acquirer id, sequence counter, entry mode, type extension and date-time. Card data that must
 * stay protected is carried in EncryptedDataElement wrappers rather than as plain values.
 */
using System;
using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces
{
    /// <summary>
    /// Common interface of FE / ECD Authorisation Request and ReversalNotification because of StreamContentProcessor
    /// </summary>
    public interface ISubmission : IStreamContent
    {
        /// <summary>
        /// Not nullable, so an acquirer that was never assigned reads as 0.
        /// </summary>
        long AcquirerId { get; set; }
        byte[] AcquirerPublicKeyIndex { get; set; }
        byte[] AcquirerTransactionCertificate { get; set; }
        AdditionalInfo AdditionalInfo { get; set; }
        Amount AmountAuthorised { get; set; }
        Amount AmountOther { get; set; }
        Amount AmountRemaining { get; set; }
        Amount AmountTip { get; set; }
        long? ApplicationConfigurationVersion { get; set; }
        byte[] ApplicationCryptogram { get; set; }
        ExpirationDate ApplicationEffectiveDate { get; set; }
        /// <summary>
        /// Encrypted counterpart of ApplicationExpirationDate on the next line, kept as a separate
        /// member.
        /// </summary>
        EncryptedDataElement<ExpirationDate> EncryptedApplicationExpirationDate { get; set; }
        ExpirationDate ApplicationExpirationDate { get; set; }
        string Aid { get; set; }
        byte[] ApplicationInterchangeProfile { get; set; }
        short? ApplicationPanSequenceNumber { get; set; }
        /// <summary>
        /// The card number is typed only as an encrypted element; this contract has no plain string
        /// form of it.
        /// </summary>
        EncryptedDataElement<string> ApplicationPan { get; set; }
        byte[] ApplicationTransactionCounter { get; set; }
        List<AsrpData> AsrpData { get; set; }
        string AuthorisationCode { get; set; }
        string AuthorisationResponseCode { get; set; }
        /// <summary>
        /// Nullable, so the result can be absent. Success has the same code as Approved (0), so the
        /// two cannot be told apart once stored here.
        /// </summary>
        AuthorisationResult? AuthorisationResult { get; set; }
        string BrandDomestic { get; set; }
        string Brand { get; set; }
        byte[] ContactlessCustomerExclusiveData { get; set; }
        byte[] ContactlessFormFactorIndicator { get; set; }
        /// <summary>
        /// The IsKernel2, IsKernel3 and IsKernel7 extension methods look only at the first byte of
        /// this array and return false when it is null or empty; for example, { 0x02, 0x00 } counts
        /// as kernel 2.
        /// </summary>
        byte[] ContactlessKernelId { get; set; }
        byte[] ContactlessTerminalCapabilities { get; set; }
        byte[] ContactlessThirdPartyData { get; set; }
        byte[] CryptogramInformationData { get; set; }
        CustomerData CustomerData { get; set; }
        byte[] CardholderVerificationMethodResults { get; set; }
        byte[] DataAuthenticationCode { get; set; }
        string DSTransactionId { get; set; }
        EncryptedDataElement<string> ECommerceCardNumber { get; set; }
        string ElectronicCommerceIndicator { get; set; }
        byte[] IccDynamicNumber { get; set; }
        Installment Installment { get; set; }
        /// <summary>
        /// AutoMapper's IgnoreMap attribute makes AutoMapper skip this member during mapping, so
        /// any value must be copied by other code.
        /// </summary>
        [AutoMapper.IgnoreMap]
        short? NumberOfInstallments { get; set; }
        byte[] IssuerApplicationData { get; set; }
        short? IssuerCountryCode { get; set; }
        byte[] IssuerScriptResults { get; set; }
        short? MessageType { get; set; }
        OriginalReservationEmvData OriginalReservationEmvData { get; set; }
        OriginalReservationData OriginalReservationData { get; set; }
        string OriginalSchemeTransactionIdentifier { get; set; }
        OriginalTransactionData OriginalTransactionData { get; set; }
        /// <summary>
        /// Nullable, unlike TransactionSequenceCounter, so it can be left out.
        /// </summary>
        int? OriginalTransactionSequenceCounter { get; set; }
        short? PartialPurchaseCounter { get; set; }
        bool? PartialPurchaseFinalFlag { get; set; }
        string PaymentAccountReference { get; set; }
        PetrolPosdData PetrolPosdData { get; set; }
        /// <summary>
        /// Not nullable; when nothing is assigned it reads as Unspecified (0). Several members take
        /// codes between the defined ones, for example Unknown is 18.
        /// </summary>
        PosEntryMode PosEntryMode { get; set; }
        ProductRecords ProductRecords { get; set; }
        RestrictionsPerAid RestrictionsPerAid { get; set; }
        string SchemeTransactionIdentifier { get; set; }
        int? ServiceCode { get; set; }
        byte[] SessionKeyCryptogram { get; set; }
        string TerminalId { get; set; }
        byte[] TerminalVerificationResults { get; set; }
        byte[] TokenCryptogram { get; set; }
        long? TokenRequestorId { get; set; }
        Amount TransactionAmount { get; set; }
        /// <summary>
        /// A DateTimeOffset keeps the UTC offset together with the time. When nothing is assigned
        /// it is DateTimeOffset.MinValue.
        /// </summary>
        DateTimeOffset TransactionDateTime { get; set; }
        string TransactionReasonCode { get; set; }
        long? TransactionReferenceNumber { get; set; }
        int TransactionSequenceCounter { get; set; }
        /// <summary>
        /// Not nullable; when nothing is assigned it reads as Purchase (0). Members with a
        /// published code carry a TransactionTypeExtension attribute with a bit value, and some
        /// also carry a MerchantTransactionType. Members added afterwards, such as Bonification
        /// (2), carry no attribute.
        /// </summary>
        TransactionTypeExtension TransactionTypeExtension { get; set; }
        byte[] UnpredictableNumber { get; set; }
        Wallet Wallet { get; set; }
        short? InAppFlag { get; set; }
        short? Version3DSecure { get; set; }
        short? WalletProvider { get; set; }
        short? PosTerminalLocation { get; set; }
        /// <summary>
        /// Keyed by string, so each key holds at most one extension.
        /// </summary>
        Dictionary<string, Ep2Extension> Ep2Extensions { get; set; }
        string BrandId { get; set; }
        string MerchantId { get; set; }

        #region Deferred Processing

        /// <summary>
        /// Flag to indicate if the request is a deferred transaction
        /// </summary>
        bool? IsDeferred { get; set; }

        /// <summary>
        /// Amount authorised for deferred transaction processing
        /// </summary>
        Amount DeferredAmountAuthorised { get; set; }

        /// <summary>
        /// Transaction date/time for deferred transaction processing
        /// </summary>
        DateTimeOffset DeferredTransactionDateTime { get; set; }

        /// <summary>
        /// TID used for deferred transaction processing
        /// This TID is generally NOT the same TID as on the request
        /// </summary>
        string DeferredTerminalId { get; set; }

        /// <summary>
        /// Transaction sequence counter for deferred transaction processing
        /// This counter is NOT the same sequence counter as on the request
        /// </summary>
        int DeferredTransactionSequenceCounter { get; set; }

        /// <summary>
        /// IDF119 session key cryptogram for deferred transaction processing
        /// </summary>
        byte[] DeferredSessionKeyCryptogram { get; set; }

        /// <summary>
        /// IDF61 Track2 Equivalent Data for deferred transaction processing
        /// </summary>
        EncryptedDataElement<string> DeferredTrack2EqData { get; set; }

        /// <summary>
        /// IDF73 for deferred transaction processing
        /// </summary>
        string DeferredTransactionReasonCode { get; set; }

        #endregion
    }
}
