/*
 * Registers AutoMapper maps that convert an FE authorisation request between the 0520 versioned
 * message layout and the unversioned model, in both directions. The versioned side is a message
 * wrapper that holds the spec version plus a nested request. The forward map flattens that nested
 * request onto the single unversioned object. The reverse map rebuilds the wrapper and hands the
 * whole unversioned object to a second map for the nested part. Only the amount with its currency
 * and the separate date and time fields are reshaped rather than copied.
 */
using Raldatec.Common.AmountLibrary.Resources;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.Security;
using AutoMapper;
using AutoMapper.Configuration;
using System;
using AuthorisationRequestVersioned = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.FE.AuthorisationRequest;
using AuthorisationRequestUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationRequest;
using AuthorisationRequestMessageVersioned = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.FE.AuthorisationRequestMessage;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.FE
{
    /// <summary>
    /// Static holder with no state of its own; all its work happens through the configuration
    /// object passed to its single method, and the maps it adds live in that configuration.
    /// </summary>
    public static class AuthorisationRequestMessageMapping
    {
        /// <summary>
        /// Adds three maps to the given configuration and returns nothing, so it has to run before
        /// the configuration is used to build a mapper. The converter argument is not called here.
        /// It is captured by the map lambdas and called each time a mapping runs, so it must stay
        /// usable for as long as the resulting mapper is used. The wrapper-level reverse map
        /// depends on the nested-request map added in the same call, so the three are meant to be
        /// registered together.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Versioned wrapper to unversioned request. Ep2SpecVersion comes from the wrapper
            // itself, and every other mapped value is read from the nested AuthorisationRequest.
            // Members marked Ignore are not filled by this map. AmountAuthorised is built only
            // when both the amount and the transaction currency code have values; if either is
            // missing the result is null. The currency's DecimalDigits from CurrencyTable is cast
            // to byte and passed along, so a currency listed with 2 decimal digits gets 2. The
            // separate date and time fields are merged into one TransactionDateTime by the
            // converter.
            mapperCfg.CreateMap<AuthorisationRequestMessageVersioned, AuthorisationRequestUnversioned>()
                .ForMember(dst => dst.Ep2SpecVersion, opt => opt.MapFrom(src => src.Ep2SpecVersion))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.MessageNumber))
                .ForMember(dst => dst.Ep2Extensions, opt => opt.MapFrom(src => src.AuthorisationRequest.Ep2Extensions))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.AuthorisationRequest.AcquirerId))
                .ForMember(dst => dst.AdditionalInfo, opt => opt.Ignore())
                .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.AuthorisationRequest.AmountAuthorised.HasValue && src.AuthorisationRequest.TransactionCurrencyCode.HasValue ? AmountConverter.Convert(src.AuthorisationRequest.AmountAuthorised, src.AuthorisationRequest.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.AuthorisationRequest.TransactionCurrencyCode.Value).DecimalDigits) : null ))
                .ForMember(dst => dst.AmountOther, opt => opt.Ignore())
                .ForMember(dst => dst.ApplicationCryptogram, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationCryptogram))
                .ForMember(dst => dst.ApplicationEffectiveDate, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationEffectiveDate))
                .ForMember(dst => dst.Aid, opt => opt.MapFrom(src => src.AuthorisationRequest.Aid))
                .ForMember(dst => dst.ApplicationInterchangeProfile, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationInterchangeProfile))
                .ForMember(dst => dst.ApplicationPanSequenceNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationPanSequenceNumber))
                .ForMember(dst => dst.ApplicationPan, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationPan))
                .ForMember(dst => dst.ApplicationTransactionCounter, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationTransactionCounter))
                .ForMember(dst => dst.AsrpData, opt => opt.Ignore())
                .ForMember(dst => dst.AuthorisationCode, opt => opt.MapFrom(src => src.AuthorisationRequest.AuthorisationCode))
                .ForMember(dst => dst.AuthorisationMessageReasonCode, opt => opt.Ignore())
                .ForMember(dst => dst.AutomatedAddressVerification, opt => opt.MapFrom(src => src.AuthorisationRequest.AutomatedAddressVerification))
                .ForMember(dst => dst.CardVerificationCode2, opt => opt.MapFrom(src => src.AuthorisationRequest.CardVerificationCode2))
                .ForMember(dst => dst.ContactlessCustomerExclusiveData, opt => opt.Ignore())
                .ForMember(dst => dst.ContactlessFormFactorIndicator, opt => opt.Ignore())
                .ForMember(dst => dst.ContactlessKernelId, opt => opt.Ignore())
                .ForMember(dst => dst.ContactlessTerminalCapabilities, opt => opt.Ignore())
                .ForMember(dst => dst.ContactlessThirdPartyData, opt => opt.Ignore())
                .ForMember(dst => dst.CryptogramInformationData, opt => opt.MapFrom(src => src.AuthorisationRequest.CryptogramInformationData))
                .ForMember(dst => dst.CustomerData, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTransactionDateTime, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTransactionSequenceCounter, opt => opt.Ignore())
                .ForMember(dst => dst.DSTransactionId, opt => opt.Ignore())
                .ForMember(dst => dst.CardholderVerificationMethodResults, opt => opt.MapFrom(src => src.AuthorisationRequest.CardholderVerificationMethodResults))
                .ForMember(dst => dst.InstallmentFlag, opt => opt.Ignore())
                .ForMember(dst => dst.IsDeferred, opt => opt.Ignore())
                .ForMember(dst => dst.IssuerApplicationData, opt => opt.MapFrom(src => src.AuthorisationRequest.IssuerApplicationData))
                .ForMember(dst => dst.NewEncipheredPin, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalTransactionReferenceNumber, opt => opt.Ignore())
                .ForMember(dst => dst.PartialApprovalFlag, opt => opt.Ignore())
                .ForMember(dst => dst.PaymentAccountReference, opt => opt.Ignore())
                .ForMember(dst => dst.PetrolPosdData, opt => opt.Ignore())
                .ForMember(dst => dst.EncipheredPin, opt => opt.MapFrom(src => src.AuthorisationRequest.EncipheredPin))
                .ForMember(dst => dst.PosEntryMode, opt => opt.MapFrom(src => src.AuthorisationRequest.PosEntryMode))
                .ForMember(dst => dst.ScaExemptionIndicator, opt => opt.Ignore())
                .ForMember(dst => dst.ServiceCode, opt => opt.MapFrom(src => src.AuthorisationRequest.ServiceCode))
                .ForMember(dst => dst.SessionKeyCryptogram, opt => opt.Ignore())
                .ForMember(dst => dst.RestrictionsPerAid, opt => opt.Ignore())
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.AuthorisationRequest.TerminalId))
                .ForMember(dst => dst.TerminalVerificationResults, opt => opt.MapFrom(src => src.AuthorisationRequest.TerminalVerificationResults))
                .ForMember(dst => dst.TokenCryptogram, opt => opt.Ignore())
                .ForMember(dst => dst.TokenRequestorId, opt => opt.Ignore())
                .ForMember(dst => dst.Track2Data, opt => opt.MapFrom(src => src.AuthorisationRequest.Track2Data))
                .ForMember(dst => dst.Track2EquivalentData, opt => opt.MapFrom(src => src.AuthorisationRequest.Track2EquivalentData))
                .ForMember(dst => dst.Track3Data, opt => opt.MapFrom(src => src.AuthorisationRequest.Track3Data))
                .ForMember(dst => dst.TransactionDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.AuthorisationRequest.TransactionDate, src.AuthorisationRequest.TransactionTime)))
                .ForMember(dst => dst.TransactionReasonCode, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionReferenceNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.TransactionReferenceNumber))
                .ForMember(dst => dst.TransactionSequenceCounter, opt => opt.MapFrom(src => src.AuthorisationRequest.TransactionSequenceCounter))
                .ForMember(dst => dst.TransactionTypeExtension, opt => opt.MapFrom(src => src.AuthorisationRequest.TransactionTypeExtension))
                .ForMember(dst => dst.UnpredictableNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.UnpredictableNumber))
                .ForMember(dst => dst.ApplicationExpirationDate, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationExpirationDate))
                .ForMember(dst => dst.AmericanExpressVerificationValue, opt => opt.Ignore())
                .ForMember(dst => dst.CardholderAuthenticationAttempt, opt => opt.MapFrom(src => src.AuthorisationRequest.CardholderAuthenticationAttempt))
                .ForMember(dst => dst.CardholderAuthenticationVerificationValue, opt => opt.MapFrom(src => src.AuthorisationRequest.CardholderAuthenticationVerificationValue))
                .ForMember(dst => dst.XID, opt => opt.MapFrom(src => src.AuthorisationRequest.XID))
                .ForMember(dst => dst.InAppFlag, opt => opt.Ignore())
                .ForMember(dst => dst.WalletProvider, opt => opt.Ignore())
                .ForMember(dst => dst.PosTerminalLocation, opt => opt.Ignore())
                .ForMember(dst => dst.ElectronicCommerceIndicator, opt => opt.MapFrom(src => src.AuthorisationRequest.ElectronicCommerceIndicator))
                .ForMember(dst => dst.UniversalCardholderAuthenticationField, opt => opt.MapFrom(src => src.AuthorisationRequest.UniversalCardholderAuthenticationField))
                .ForMember(dst => dst.ECommerceCardNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.ECommerceCardNumber))
                .ForMember(dst => dst.ECommerceChallenge, opt => opt.MapFrom(src => src.AuthorisationRequest.ECommerceChallenge))
                .ForMember(dst => dst.ECommerceOneTimePassword, opt => opt.MapFrom(src => src.AuthorisationRequest.ECommerceOneTimePassword))
                .ForMember(dst => dst.PartialPurchaseCounter, opt => opt.Ignore())
                .ForMember(dst => dst.PartialPurchaseFinalFlag, opt => opt.Ignore())
                .ForMember(dst => dst.Version3DSecure, opt => opt.Ignore())
                .ForMember(dst => dst.Wallet, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalDataElements, opt => opt.MapFrom(src => src.AuthorisationRequest.OriginalDataElements))
                .ForMember(dst => dst.OriginalTransactionSequenceCounter, opt => opt.Ignore());

            // Unversioned request back to the versioned wrapper. ParentContainer and the
            // wrapper-level Ep2Extensions are left unset here. Members not listed, such as
            // Ep2SpecVersion, are matched by name. MapFrom(src => src) passes the whole
            // unversioned object as the source for the nested AuthorisationRequest. That member is
            // therefore filled by the map registered next, which must exist in the same
            // configuration for this one to work.
            mapperCfg.CreateMap<AuthorisationRequestUnversioned, AuthorisationRequestMessageVersioned>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.AuthorisationRequest, opt => opt.MapFrom(src => src));

            // Unversioned request to the nested versioned request, reached through the wrapper map
            // above. Apart from the listed members, values are copied by AutoMapper's name
            // matching, which is how fields such as MessageNumber and Ep2Extensions return to
            // their nested slots. The transaction currency code is taken from the AmountAuthorised
            // amount object, reversing the combination done in the forward map. The single
            // TransactionDateTime is split into separate date and time values by the two converter
            // calls. ParentContainer is left unset, as at the wrapper level.
            mapperCfg.CreateMap<AuthorisationRequestUnversioned, AuthorisationRequestVersioned>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.AutomatedAddressVerification, opt => opt.MapFrom(src => src.AutomatedAddressVerification))
                .ForMember(dst => dst.TransactionCurrencyCode, opt => opt.MapFrom(src => src.AmountAuthorised.CurrencyCode))
                .ForMember(dst => dst.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dst => dst.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
        }
    }
}
