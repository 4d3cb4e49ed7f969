/*
 * Converts between the EP2 0730 deferred authorisation request message and the unified
 * authorisation request, in both directions. CreateMap registers one forward map that flattens the
 * nested message into the unified request, plus three reverse maps that rebuild the message from
 * the outside in. In the reverse direction, each outer map maps one member from the whole source
 * object, so AutoMapper goes on to the next registered map. Both directions share the caller's
 * Ep2DateTimeConverter, which splits or joins EP2 date and time fields. So all four maps must be
 * registered on the same configuration before a mapper is built from it.
 */
using System;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.Common.AmountLibrary.Resources;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.FE;
using AuthorisationRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationRequest;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.Security;
using WalletContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container.Wallet;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.FE
{
    /// <summary>
    /// Mapping for the EP2 Deferred Authorisation Request Message to the EP2 Unified model, being <see cref="AuthorisationRequest"/>.
    /// </summary>
    public static class DeferredAuthorisationRequestMessageMapping
    {
        /// <summary>
        /// Sets the mappings for the current type
        /// </summary>
        /// <param name="mapperCfg">Automapper configuration object</param>
        /// <param name="ep2DateTimeConverter">Configured converter to turn the ep2 dates and times to a <see cref="DateTimeOffset"/>.</param>
        public static void CreateMap(
            MapperConfigurationExpression mapperCfg,
            Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // The forward map takes header data (message number, extensions, acquirer and terminal
            // ids, and the outer date, time and sequence counter) from
            // DeferredAuthorisationRequest, and the card and EMV data from its
            // DeferredDataElements. The amount is only converted when AmountAuthorised has a
            // value, so the currency lookup never runs for a missing amount. If the table gives 2
            // decimal digits for the currency, (byte)2 goes to AmountConverter with the raw amount
            // and the code. Every member with no source in this message is ignored explicitly, so
            // AutoMapper's configuration validation does not report it as unmapped. IsDeferred is
            // always set to true.
            mapperCfg.CreateMap<DeferredAuthorisationRequestMessage, AuthorisationRequest>()
                #region Data Elements
                .ForMember(dst => dst.Ep2SpecVersion, opt => opt.MapFrom(src => src.Ep2SpecVersion))
                .ForMember(dst => dst.MessageNumber,opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.MessageNumber)) 
                .ForMember(dst => dst.Ep2Extensions, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.Ep2Extensions))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.AcquirerId ))
                .ForMember(dst => dst.AdditionalInfo, opt => opt.Ignore())
                .ForMember(dst => dst.AmericanExpressVerificationValue, opt => opt.Ignore())
                .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.AmountAuthorised.HasValue?AmountConverter.Convert(src.DeferredAuthorisationRequest.DeferredDataElements.AmountAuthorised, src.DeferredAuthorisationRequest.DeferredDataElements.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.DeferredAuthorisationRequest.DeferredDataElements.TransactionCurrencyCode).DecimalDigits):null))
                .ForMember(dst => dst.AmountOther, opt => opt.Ignore())
                .ForMember(dst => dst.ApplicationCryptogram, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.ApplicationCryptogram))
                .ForMember(dst => dst.ApplicationEffectiveDate, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.ApplicationEffectiveDate))
                .ForMember(dst => dst.ApplicationExpirationDate, opt => opt.Ignore())
                .ForMember(dst => dst.ApplicationInterchangeProfile, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.ApplicationInterchangeProfile))
                .ForMember(dst => dst.ApplicationPan, opt => opt.Ignore())
                .ForMember(dst => dst.ApplicationPanSequenceNumber, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.ApplicationPanSequenceNumber))
                .ForMember(dst => dst.ApplicationTransactionCounter, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.ApplicationTransactionCounter))
                .ForMember(dst => dst.Aid, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.Aid))
                .ForMember(dst => dst.AsrpData, opt => opt.Ignore())
                .ForMember(dst => dst.AuthorisationCode, opt => opt.Ignore())
                .ForMember(dst => dst.AuthorisationMessageReasonCode, opt => opt.Ignore())
                .ForMember(dst => dst.AutomatedAddressVerification, opt => opt.Ignore())
                .ForMember(dst => dst.CardholderAuthenticationAttempt, opt => opt.Ignore())
                .ForMember(dst => dst.CardholderAuthenticationVerificationValue, opt => opt.Ignore())
                .ForMember(dst => dst.CardVerificationCode2, opt => opt.Ignore())
                .ForMember(dst => dst.ContactlessCustomerExclusiveData, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.ContactlessCustomerExclusiveData))
                .ForMember(dst => dst.ContactlessFormFactorIndicator, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.ContactlessFormFactorIndicator))
                .ForMember(dst => dst.ContactlessKernelId, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.ContactlessKernelId))
                .ForMember(dst => dst.ContactlessTerminalCapabilities, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.ContactlessTerminalCapabilities))
                .ForMember(dst => dst.ContactlessThirdPartyData, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.ContactlessThirdPartyData))
                .ForMember(dst => dst.CryptogramInformationData, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.CryptogramInformationData))
                .ForMember(dst => dst.CustomerData, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.CustomerData))
                .ForMember(dst => dst.CardholderVerificationMethodResults, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.CardholderVerificationMethodResults))
                .ForMember(dst => dst.DeferredTransactionDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.DeferredAuthorisationRequest.DeferredDataElements.TransactionDate, src.DeferredAuthorisationRequest.DeferredDataElements.TransactionTime)))
                .ForMember(dst => dst.DeferredTransactionSequenceCounter, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.TransactionSequenceCounter))
                .ForMember(dst => dst.DSTransactionId, opt => opt.Ignore())
                .ForMember(dst => dst.ECommerceCardNumber, opt => opt.Ignore())
                .ForMember(dst => dst.ECommerceChallenge, opt => opt.Ignore())
                .ForMember(dst => dst.ElectronicCommerceIndicator, opt => opt.Ignore())
                .ForMember(dst => dst.ECommerceOneTimePassword, opt => opt.Ignore())
                .ForMember(dst => dst.EncipheredPin, opt => opt.Ignore())
                .ForMember(dst => dst.InAppFlag, opt => opt.Ignore())
                .ForMember(dst => dst.InstallmentFlag, opt => opt.Ignore())
                .ForMember(dst => dst.IsDeferred, opt => opt.MapFrom(src => true))
                .ForMember(dst => dst.IssuerApplicationData, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.IssuerApplicationData))
                .ForMember(dst => dst.NewEncipheredPin, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalTransactionReferenceNumber, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalTransactionSequenceCounter, opt => opt.Ignore())
                .ForMember(dst => dst.PartialApprovalFlag, opt => opt.Ignore())
                .ForMember(dst => dst.PartialPurchaseCounter, opt => opt.Ignore())
                .ForMember(dst => dst.PartialPurchaseFinalFlag, opt => opt.Ignore())
                .ForMember(dst => dst.PaymentAccountReference, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.PaymentAccountReference))
                .ForMember(dst => dst.PetrolPosdData, opt => opt.Ignore())
                .ForMember(dst => dst.PosEntryMode, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.PosEntryMode))
                .ForMember(dst => dst.PosTerminalLocation, opt => opt.Ignore())
                .ForMember(dst => dst.ScaExemptionIndicator, opt => opt.Ignore())
                .ForMember(dst => dst.ServiceCode, opt => opt.Ignore())
                .ForMember(dst => dst.SessionKeyCryptogram, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.SessionKeyCryptogram))
                .ForMember(dst => dst.RestrictionsPerAid, opt => opt.Ignore())
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.TerminalId))
                .ForMember(dst => dst.TerminalVerificationResults, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.TerminalVerificationResults))
                .ForMember(dst => dst.TokenCryptogram, opt => opt.Ignore())
                .ForMember(dst => dst.TokenRequestorId, opt => opt.Ignore())
                .ForMember(dst => dst.Track2Data, opt => opt.Ignore())
                .ForMember(dst => dst.Track2EquivalentData, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.Track2EquivalentData))
                .ForMember(dst => dst.Track3Data, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.DeferredAuthorisationRequest.TransactionDate, src.DeferredAuthorisationRequest.TransactionTime)))
                .ForMember(dst => dst.TransactionReasonCode, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.TransactionReasonCode))
                .ForMember(dst => dst.TransactionReferenceNumber, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionSequenceCounter, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.TransactionSequenceCounter))
                .ForMember(dst => dst.TransactionTypeExtension, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.TransactionTypeExtension))
                .ForMember(dst => dst.UnpredictableNumber, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.UnpredictableNumber))
                .ForMember(dst => dst.UniversalCardholderAuthenticationField, opt => opt.Ignore())
                .ForMember(dst => dst.Version3DSecure, opt => opt.Ignore())
                .ForMember(dst => dst.Wallet, opt => opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.Wallet))
                .ForMember(dst => dst.WalletProvider, opt => opt.Ignore())
                .ForMember(dst => dst.XID, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalDataElements, opt => opt.Ignore());

            // The reverse map starts at the top-level message. Its DeferredAuthorisationRequest
            // member is mapped from the whole unified request, so AutoMapper uses the
            // AuthorisationRequest to DeferredAuthorisationRequest map registered next.
            // ParentContainer is ignored, which leaves the back-reference unset by this map. The
            // message-level Ep2Extensions is also left unmapped here, although the forward map
            // reads extensions from the inner request.
            mapperCfg.CreateMap<AuthorisationRequest, DeferredAuthorisationRequestMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredAuthorisationRequest, opt => opt.MapFrom(src => src));

            // This map builds the inner request. It splits the unified TransactionDateTime into
            // separate EP2 date and time fields, which reverses the forward
            // Convert(TransactionDate, TransactionTime) call. The outer TransactionSequenceCounter
            // is kept separate from the deferred counter, which belongs to the data elements.
            // DeferredDataElements is again mapped from the whole source, so the container map
            // registered below fills it. Members not named here, such as the terminal or acquirer
            // id, are left to AutoMapper's matching by name.
            mapperCfg.CreateMap<AuthorisationRequest, Versioned._0730.Messages.FE.DeferredAuthorisationRequest>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredDataElements, opt => opt.MapFrom(src => src))
                .ForMember(dst => dst.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dst => dst.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)))
                .ForMember(dst => dst.TransactionSequenceCounter, opt => opt.MapFrom(src => src.TransactionSequenceCounter));

            // This map fills the deferred data elements container. Here the date, time and
            // sequence counter come from the Deferred* members of the unified request, not from
            // TransactionDateTime or TransactionSequenceCounter. That mirrors the forward map, so
            // a round trip keeps the original and deferred values apart. The currency code is
            // taken from the unified amount, because the forward map used TransactionCurrencyCode
            // both to build that amount and to look up its decimal digits. Swapping these sources
            // would merge the two transaction timestamps and counters into one.
            mapperCfg.CreateMap<AuthorisationRequest, Versioned._0730.Container.DeferredDataElements>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionCurrencyCode, opt => opt.MapFrom(src => src.AmountAuthorised.CurrencyCode))
                .ForMember(dst => dst.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.DeferredTransactionDateTime)))
                .ForMember(dst => dst.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.DeferredTransactionDateTime)))
                .ForMember(dst => dst.TransactionReasonCode, opt => opt.MapFrom(src => src.TransactionReasonCode))
                .ForMember(dst => dst.TransactionSequenceCounter, opt => opt.MapFrom(src => src.DeferredTransactionSequenceCounter));

            #endregion
        }
    }
}
