/*
 * Registers AutoMapper maps that convert the 07.20 versioned front-end authorisation request
 * message to the unversioned AuthorisationRequest and back. On the inbound side the versioned
 * message wraps an inner AuthorisationRequest. Ep2SpecVersion is read from the outer message and
 * every other mapped member from that inner object. Raw amounts are turned into amount values
 * using the transaction currency, and the separate EP2 date and time fields are merged into one
 * DateTime. The outbound side uses two maps: the message map delegates its inner request to the
 * second map, which splits the DateTime again and takes the currency code from the authorised
 * amount. All lambdas share the Ep2DateTimeConverter passed to CreateMap, so whatever settings
 * that converter holds apply in both directions.
 */
using System;
using Raldatec.Common.AmountLibrary.Resources;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.Security;
using AutoMapper;
using AutoMapper.Configuration;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.FE
{
    /// <summary>
    /// Holds no state of its own; the maps exist only inside the configuration expression handed to
    /// CreateMap.
    /// </summary>
    public static class AuthorisationRequestMessageMapping
    {
        /// <summary>
        /// Must be called on the configuration expression before a MapperConfiguration is built
        /// from it, or these maps will not exist. The converter is not used during registration. It
        /// is captured by the mapping lambdas and called each time a request is mapped, so the
        /// instance passed here is the one used for every later conversion.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            mapperCfg.CreateMap<Versioned._0720.Messages.FE.AuthorisationRequestMessage, AuthorisationRequest>()
                .ForMember(dst => dst.Ep2SpecVersion, opt => opt.MapFrom(src => src.Ep2SpecVersion))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.MessageNumber))
                .ForMember(dst => dst.Ep2Extensions, opt => opt.MapFrom(src => src.AuthorisationRequest.Ep2Extensions))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.AuthorisationRequest.AcquirerId))
                .ForMember(dst => dst.AdditionalInfo, opt => opt.MapFrom(src => src.AuthorisationRequest.AdditionalInfo))
                //if TransactionCurrencyCode is null, the amount will be null
                .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.AuthorisationRequest.AmountAuthorised.HasValue && src.AuthorisationRequest.TransactionCurrencyCode.HasValue ?
                    AmountConverter.Convert(src.AuthorisationRequest.AmountAuthorised, src.AuthorisationRequest.TransactionCurrencyCode,
                        (byte)(CurrencyTable.GetCurrency(src.AuthorisationRequest.TransactionCurrencyCode.Value)).DecimalDigits) : null))
                //if TransactionCurrencyCode is null, the amount will be null
                .ForMember(dst => dst.AmountOther, opt => opt.MapFrom(src => src.AuthorisationRequest.AmountOther.HasValue && src.AuthorisationRequest.TransactionCurrencyCode.HasValue ?
                    AmountConverter.Convert(src.AuthorisationRequest.AmountOther, src.AuthorisationRequest.TransactionCurrencyCode,
                        (byte)(CurrencyTable.GetCurrency(src.AuthorisationRequest.TransactionCurrencyCode.Value)).DecimalDigits) : null))
                .ForMember(dst => dst.ApplicationCryptogram, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationCryptogram))
                //The datatype in the versioned dd is a string, in the unversioned an ExpirationDate. the custom type conversion takes that in mind
                .ForMember(dst => dst.ApplicationEffectiveDate, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationEffectiveDate))
                .ForMember(dst => dst.Aid, opt => opt.MapFrom(src => src.AuthorisationRequest.Aid))
                .ForMember(dst => dst.ApplicationInterchangeProfile, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationInterchangeProfile))
                .ForMember(dst => dst.ApplicationPanSequenceNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationPanSequenceNumber))
                .ForMember(dst => dst.ApplicationPan, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationPan))
                .ForMember(dst => dst.ApplicationTransactionCounter, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationTransactionCounter))
                .ForMember(dst => dst.AsrpData, opt => opt.MapFrom(src => src.AuthorisationRequest.AsrpData))
                .ForMember(dst => dst.AuthorisationCode, opt => opt.MapFrom(src => src.AuthorisationRequest.AuthorisationCode))
                .ForMember(dst => dst.AuthorisationMessageReasonCode, opt => opt.MapFrom(src => src.AuthorisationRequest.AuthorisationMessageReasonCode))
                .ForMember(dst => dst.AutomatedAddressVerification, opt => opt.MapFrom(src => src.AuthorisationRequest.AutomatedAddressVerification))
                .ForMember(dst => dst.CardVerificationCode2, opt => opt.MapFrom(src => src.AuthorisationRequest.CardVerificationCode2.Plaintext))
                .ForMember(dst => dst.ContactlessCustomerExclusiveData, opt => opt.MapFrom(src => src.AuthorisationRequest.ContactlessCustomerExclusiveData))
                .ForMember(dst => dst.ContactlessFormFactorIndicator, opt => opt.MapFrom(src => src.AuthorisationRequest.ContactlessFormFactorIndicator))
                .ForMember(dst => dst.ContactlessKernelId, opt => opt.MapFrom(src => src.AuthorisationRequest.ContactlessKernelId))
                .ForMember(dst => dst.ContactlessTerminalCapabilities, opt => opt.MapFrom(src => src.AuthorisationRequest.ContactlessTerminalCapabilities))
                .ForMember(dst => dst.ContactlessThirdPartyData, opt => opt.MapFrom(src => src.AuthorisationRequest.ContactlessThirdPartyData))
                .ForMember(dst => dst.CryptogramInformationData, opt => opt.MapFrom(src => src.AuthorisationRequest.CryptogramInformationData))
                .ForMember(dst => dst.CustomerData, opt => opt.MapFrom(src => src.AuthorisationRequest.CustomerData))
                .ForMember(dst => dst.CardholderVerificationMethodResults, opt => opt.MapFrom(src => src.AuthorisationRequest.CardholderVerificationMethodResults))
                //Not contained in 07.20
                .ForMember(dst => dst.DeferredTransactionDateTime, opt => opt.Ignore())
                //Not contained in 07.20
                .ForMember(dst => dst.DeferredTransactionSequenceCounter, opt => opt.Ignore())
                .ForMember(dst => dst.DSTransactionId, opt => opt.MapFrom(src => src.AuthorisationRequest.DSTransactionId))
                .ForMember(dst => dst.EncipheredPin, opt => opt.MapFrom(src => src.AuthorisationRequest.EncipheredPin))
                .ForMember(dst => dst.InstallmentFlag, opt => opt.MapFrom(src => src.AuthorisationRequest.InstallmentFlag))
                //Is not contained in 7.20
                .ForMember(dst => dst.IsDeferred, opt => opt.Ignore())
                .ForMember(dst => dst.IssuerApplicationData, opt => opt.MapFrom(src => src.AuthorisationRequest.IssuerApplicationData))
                .ForMember(dst => dst.NewEncipheredPin, opt => opt.MapFrom(src => src.AuthorisationRequest.NewEncipheredPin))
                .ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt => opt.MapFrom(src => src.AuthorisationRequest.OriginalSchemeTransactionIdentifier))
                .ForMember(dst => dst.OriginalTransactionReferenceNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.OriginalTransactionReferenceNumber))
                .ForMember(dst => dst.PartialApprovalFlag, opt => opt.MapFrom(src => src.AuthorisationRequest.PartialApprovalFlag))
                .ForMember(dst => dst.PaymentAccountReference, opt => opt.MapFrom(src => src.AuthorisationRequest.PaymentAccountReference))
                .ForMember(dst => dst.PetrolPosdData, opt => opt.MapFrom(src => src.AuthorisationRequest.PetrolPosdData))
                .ForMember(dst => dst.PosEntryMode, opt => opt.MapFrom(src => src.AuthorisationRequest.PosEntryMode))
                .ForMember(dst => dst.ScaExemptionIndicator, opt => opt.MapFrom(src => src.AuthorisationRequest.ScaExemptionIndicator))
                .ForMember(dst => dst.ServiceCode, opt => opt.MapFrom(src => src.AuthorisationRequest.ServiceCode))
                //ReadOnly, we ignore this
                .ForMember(dst => dst.SessionKeyCryptogram, opt => opt.Ignore())
                .ForMember(dst => dst.RestrictionsPerAid, opt => opt.MapFrom(src => src.AuthorisationRequest.RestrictionsPerAid))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.AuthorisationRequest.TerminalId))
                .ForMember(dst => dst.TerminalVerificationResults, opt => opt.MapFrom(src => src.AuthorisationRequest.TerminalVerificationResults))
                .ForMember(dst => dst.TokenCryptogram, opt => opt.MapFrom(src => src.AuthorisationRequest.TokenCryptogram))
                .ForMember(dst => dst.TokenRequestorId, opt => opt.MapFrom(src => src.AuthorisationRequest.TokenRequestorId))
                .ForMember(dst => dst.Track2Data, opt => opt.MapFrom(src => src.AuthorisationRequest.Track2Data))
                .ForMember(dst => dst.Track2EquivalentData, opt => opt.MapFrom(src => src.AuthorisationRequest.Track2EquivalentData))
                .ForMember(dst => dst.Track3Data, opt => opt.MapFrom(src => src.AuthorisationRequest.Track3Data))
                //Hast to be Datetime in unversioned AuthRequestmessage. There we set the time portion of a datetime
                .ForMember(dst => dst.TransactionDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.AuthorisationRequest.TransactionDate, src.AuthorisationRequest.TransactionTime)))
                .ForMember(dst => dst.TransactionReasonCode, opt => opt.MapFrom(src => src.AuthorisationRequest.TransactionReasonCode))
                .ForMember(dst => dst.TransactionReferenceNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.TransactionReferenceNumber))
                .ForMember(dst => dst.TransactionSequenceCounter, opt => opt.MapFrom(src => src.AuthorisationRequest.TransactionSequenceCounter))
                .ForMember(dst => dst.TransactionTypeExtension, opt => opt.MapFrom(src => src.AuthorisationRequest.TransactionTypeExtension))
                .ForMember(dst => dst.UnpredictableNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.UnpredictableNumber))
                .ForMember(dst => dst.Wallet, opt => opt.MapFrom(src => src.AuthorisationRequest.Wallet))
                .ForMember(dst => dst.OriginalDataElements, opt => opt.MapFrom(src => src.AuthorisationRequest.OriginalDataElements))
                .ForMember(dst => dst.OriginalTransactionSequenceCounter, opt => opt.MapFrom(src => src.AuthorisationRequest.OriginalTransactionSequenceCounter))
                .ForMember(dst => dst.ApplicationExpirationDate, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationExpirationDate.Plaintext))
                .ForMember(dst => dst.AmericanExpressVerificationValue, opt => opt.MapFrom(src => src.AuthorisationRequest.AmericanExpressVerificationValue))
                .ForMember(dst => dst.CardholderAuthenticationAttempt, opt => opt.MapFrom(src => src.AuthorisationRequest.CardholderAuthenticationAttempt))
                .ForMember(dst => dst.CardholderAuthenticationVerificationValue, opt => opt.MapFrom(src => src.AuthorisationRequest.CardholderAuthenticationVerificationValue))
                .ForMember(dst => dst.XID, opt => opt.MapFrom(src => src.AuthorisationRequest.XID))
                .ForMember(dst => dst.InAppFlag, opt => opt.MapFrom(src => src.AuthorisationRequest.InAppFlag))
                .ForMember(dst => dst.WalletProvider, opt => opt.MapFrom(src => src.AuthorisationRequest.WalletProvider))
                .ForMember(dst => dst.PosTerminalLocation, opt => opt.MapFrom(src => src.AuthorisationRequest.PosTerminalLocation))
                .ForMember(dst => dst.ElectronicCommerceIndicator, opt => opt.MapFrom(src => src.AuthorisationRequest.ElectronicCommerceIndicator))
                .ForMember(dst => dst.UniversalCardholderAuthenticationField, opt => opt.MapFrom(src => src.AuthorisationRequest.UniversalCardholderAuthenticationField))
                .ForMember(dst => dst.ECommerceCardNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.ECommerceCardNumber))
                .ForMember(dst => dst.ECommerceChallenge, opt => opt.MapFrom(src => src.AuthorisationRequest.ECommerceChallenge))
                .ForMember(dst => dst.ECommerceOneTimePassword, opt => opt.MapFrom(src => src.AuthorisationRequest.ECommerceOneTimePassword))
                .ForMember(dst => dst.PartialPurchaseCounter, opt => opt.MapFrom(src => src.AuthorisationRequest.PartialPurchaseCounter))
                .ForMember(dst => dst.PartialPurchaseFinalFlag, opt => opt.MapFrom(src => src.AuthorisationRequest.PartialPurchaseFinalFlag))
                .ForMember(dst => dst.Version3DSecure, opt => opt.MapFrom(src => src.AuthorisationRequest.Version3DSecure));

            // Outbound outer map. Mapping the whole unversioned request onto the
            // AuthorisationRequest member makes AutoMapper look up the
            // AuthorisationRequest-to-inner map registered below to build that member, so the two
            // outbound maps must stay in step. Ignoring ParentContainer keeps AutoMapper from
            // trying to build the back-reference from child to container, which would lead back to
            // this message. Ep2Extensions is ignored at the message level, while the inbound map
            // reads extensions from the inner request rather than from the message.
            mapperCfg.CreateMap<AuthorisationRequest, Versioned._0720.Messages.FE.AuthorisationRequestMessage>()
                //Fieldset must be ignored because of circular conversion
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                //Extension elements will always be 0 because this is Ep2 that does not have any Extension elements
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.AuthorisationRequest, opt => opt.MapFrom(src => src));

            // Outbound inner map. Only a few members are configured explicitly. The rest rely on
            // AutoMapper matching members of the same name on both types, so renaming a member on
            // either side silently drops it from this direction. TransactionCurrencyCode is taken
            // only from AmountAuthorised; the currency of AmountOther is not consulted. If
            // AmountAuthorised is absent, the currency code that the inbound map needs to rebuild
            // both amounts goes with it. TransactionDate and TransactionTime are produced
            // separately from the same TransactionDateTime through ConvertToEp2Date and
            // ConvertToEp2Time, which reverses the inbound merge. Any change to how the converter
            // splits or merges dates affects both directions at once. As in the outer map,
            // ParentContainer is ignored so the container back-reference is not mapped.
            mapperCfg.CreateMap<AuthorisationRequest, Versioned._0720.Messages.FE.AuthorisationRequest>()
                //Fieldset must be ignored because of circular conversion
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.AutomatedAddressVerification, opt => opt.MapFrom(src => src.AutomatedAddressVerification))
                .ForMember(dst => dst.TransactionCurrencyCode, opt => opt.MapFrom(src => src.AmountAuthorised.CurrencyCode))
                .ForMember(dst => dst.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dst => dst.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));

        }
    }
}
