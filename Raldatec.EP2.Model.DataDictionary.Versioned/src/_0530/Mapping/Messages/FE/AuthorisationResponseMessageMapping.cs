/*
 * Registers AutoMapper maps that convert the 0530 front-end authorisation response message to and
 * from the unversioned AuthorisationResponse model. The forward map flattens the message's nested
 * AuthorisationResponse into the flat unversioned object. The reverse direction uses two maps: the
 * first wraps the whole unversioned object into the message's nested AuthorisationResponse, and
 * the second builds that nested object. CreateMap must run on the configuration before a mapper is
 * built from it.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.FE
{
    public static class AuthorisationResponseMessageMapping
    {
        /// <summary>
        /// Adds all three maps to the given configuration expression; it keeps no state of its own.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Every source value is read from the nested AuthorisationResponse, not from the
            // message itself. Each nullable amount becomes a new Unversioned.Amount with only
            // Value set, or default(Unversioned.Amount) when the source has no value. For example,
            // AmountAuthorised 12.50 yields an Amount whose Value is 12.50, and a null
            // AmountAvailable yields the default. Members marked Ignore keep their destination
            // defaults, and listing them explicitly stops AutoMapper's configuration validation
            // from reporting them as unmapped.
            mapperCfg.CreateMap<Versioned._0530.Messages.FE.AuthorisationResponseMessage, Unversioned.Messages.FE.AuthorisationResponse>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.AuthorisationResponse.AcquirerId))
                .ForMember(dst => dst.AdditionalInfo, opt => opt.Ignore())
                .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.AuthorisationResponse.AmountAuthorised.HasValue ? new Unversioned.Amount() { Value = src.AuthorisationResponse.AmountAuthorised.Value } : default(Unversioned.Amount)))
                .ForMember(dst => dst.AmountAvailable, opt => opt.MapFrom(src => src.AuthorisationResponse.AmountAvailable.HasValue ? new Unversioned.Amount() { Value = src.AuthorisationResponse.AmountAvailable.Value } : default(Unversioned.Amount)))
                .ForMember(dst => dst.AmountOther, opt => opt.MapFrom(src => src.AuthorisationResponse.AmountOther.HasValue ? new Unversioned.Amount() { Value = src.AuthorisationResponse.AmountOther.Value } : default(Unversioned.Amount)))
                .ForMember(dst => dst.AmountReservation, opt => opt.Ignore())
                .ForMember(dst => dst.AsrpData, opt => opt.Ignore())
                .ForMember(dst => dst.AuthorisationCode, opt => opt.MapFrom(src => src.AuthorisationResponse.AuthorisationCode))
                .ForMember(dst => dst.AuthorisationResponseCode, opt => opt.MapFrom(src => src.AuthorisationResponse.AuthorisationResponseCode))
                .ForMember(dst => dst.AuthorisationResult, opt => opt.MapFrom(src => src.AuthorisationResponse.AuthorisationResult))
                .ForMember(dst => dst.BalanceExpirationDate, opt => opt.Ignore())
                .ForMember(dst => dst.CardType, opt => opt.Ignore())
                .ForMember(dst => dst.Cardholder, opt => opt.Ignore())
                .ForMember(dst => dst.CustomerData, opt => opt.Ignore())
                .ForMember(dst => dst.Installment, opt => opt.Ignore())
                .ForMember(dst => dst.IsDeferred, opt => opt.Ignore())
                .ForMember(dst => dst.IssuerAuthenticationData, opt => opt.MapFrom(src => src.AuthorisationResponse.IssuerAuthenticationData))
                .ForMember(dst => dst.IssuerScript, opt => opt.MapFrom(src => src.AuthorisationResponse.IssuerScript))
                .ForMember(dst => dst.LastFourDigitsOfPan, opt => opt.Ignore())
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.AuthorisationResponse.MessageNumber))
                .ForMember(dst => dst.OriginalReservationData, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalReservationEmvData, opt => opt.MapFrom(src => src.AuthorisationResponse.OriginalReservationEmvData))
                .ForMember(dst => dst.OriginalTransactionData, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalTransactionReferenceNumber, opt => opt.Ignore())
                .ForMember(dst => dst.PaymentAccountReference, opt => opt.Ignore())
                .ForMember(dst => dst.PinRetryCounter, opt => opt.MapFrom(src => src.AuthorisationResponse.PinRetryCounter))
                .ForMember(dst => dst.PreAuthorisationExpirationDate, opt => opt.Ignore())
                .ForMember(dst => dst.RestrictionsPerAid, opt => opt.Ignore())
                .ForMember(dst => dst.SchemeTransactionIdentifier, opt => opt.Ignore())
                .ForMember(dst => dst.SubBrand, opt => opt.Ignore())
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.AuthorisationResponse.TerminalId))
                .ForMember(dst => dst.TransactionReferenceNumber, opt => opt.MapFrom(src => src.AuthorisationResponse.TransactionReferenceNumber))
                .ForMember(dst => dst.TransactionSequenceCounter, opt => opt.MapFrom(src => src.AuthorisationResponse.TransactionSequenceCounter))
                .ForMember(dst => dst.TriggerTerminalInit, opt => opt.MapFrom(src => src.AuthorisationResponse.TriggerTerminalInit))
                .ForMember(dst => dst.PosEntryMode, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionTypeExtension, opt => opt.Ignore());

            // Mapping AuthorisationResponse from src itself passes the entire unversioned object
            // to the next map below, which produces the nested versioned response. ParentContainer
            // and Ep2Extensions are left unset on the outer message.
            mapperCfg.CreateMap<Unversioned.Messages.FE.AuthorisationResponse, Versioned._0530.Messages.FE.AuthorisationResponseMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.AuthorisationResponse, opt => opt.MapFrom(src => src));



            // Only AmountAvailable, AuthorisationResult and the two ignored members are configured
            // here. All other members rely on AutoMapper's same-name matching, including
            // AmountAuthorised and AmountOther. AmountAvailable is computed by
            // AmountAvailableResolver. AuthorisationResult is mapped from the whole source object,
            // so a map from the unversioned response to that member's type must also be registered
            // in the same configuration.
            mapperCfg.CreateMap<Unversioned.Messages.FE.AuthorisationResponse, Versioned._0530.Messages.FE.AuthorisationResponse>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.AmountAvailable, opt => opt.MapFrom<Versioned._0530.Mapping.Resolver.AmountAvailableResolver>())
                .ForMember(dst => dst.AuthorisationResult, opt => opt.MapFrom(src => src));
        }
    }
}
