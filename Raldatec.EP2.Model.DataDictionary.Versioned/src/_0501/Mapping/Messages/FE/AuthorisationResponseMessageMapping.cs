/*
 * Registers AutoMapper maps that convert the _0501 FE authorisation response message to the
 * unversioned AuthorisationResponse and back, all on the configuration expression passed in. The
 * forward map flattens the message's nested AuthorisationResponse into one flat object. The
 * reverse direction uses two maps: one builds the outer message, and one builds its inner
 * response. Each destination member that has no source counterpart is marked Ignore, so AutoMapper
 * leaves it unset and configuration validation does not report it as unmapped.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Resolver;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.FE;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.FE
{
    public static class AuthorisationResponseMessageMapping
    {
        /// <summary>
        /// Must be called on the expression before the mapper configuration is built. Otherwise
        /// these maps are missing when a mapper tries to convert the types.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Every mapped value is read through src.AuthorisationResponse. A null inner response
            // is then handled by AutoMapper's usual null handling for MapFrom expressions, not by
            // a check here. The two amounts are nullable in the source and are wrapped in an
            // Unversioned.Amount only when they have a value. For example, AmountAuthorised 1250
            // becomes an Amount whose Value is 1250, while a null AmountAuthorised leaves the
            // destination Amount null.
            mapperCfg.CreateMap<AuthorisationResponseMessage, Unversioned.Messages.FE.AuthorisationResponse>()
                     .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.AuthorisationResponse.AcquirerId))
                     .ForMember(dst => dst.AdditionalInfo, opt => opt.Ignore())
                     .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.AuthorisationResponse.AmountAuthorised.HasValue ? new Unversioned.Amount { Value = src.AuthorisationResponse.AmountAuthorised.Value } : null))
                     .ForMember(dst => dst.AmountAvailable, opt => opt.MapFrom(src => src.AuthorisationResponse.AmountAvailable.HasValue ? new Unversioned.Amount { Value = src.AuthorisationResponse.AmountAvailable.Value } : null))
                     .ForMember(dst => dst.AmountOther, opt => opt.Ignore())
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
                     .ForMember(dst => dst.OriginalReservationEmvData, opt => opt.Ignore())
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

            // Wraps the flat unversioned response back into a message. The whole source object is
            // passed to the AuthorisationResponse member, so AutoMapper builds that nested object
            // with the map it holds for the member's type. ParentContainer and Ep2Extensions are
            // left unset.
            mapperCfg.CreateMap<Unversioned.Messages.FE.AuthorisationResponse, AuthorisationResponseMessage>()
                     .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                     .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                     .ForMember(dst => dst.AuthorisationResponse, opt => opt.MapFrom(src => src));

            // Builds the inner versioned response from the flat unversioned one.
            // AuthorisationResult receives the whole source, so its value comes from the map
            // registered for its type rather than from a single property. AmountAvailable is
            // produced by AmountAvailableResolver instead of a lambda. Members not listed here are
            // matched by name under AutoMapper's default conventions.
            mapperCfg.CreateMap<Unversioned.Messages.FE.AuthorisationResponse, AuthorisationResponse>()
                     .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                     .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                     .ForMember(dst => dst.AuthorisationResult, opt => opt.MapFrom(src => src))
                     .ForMember(dst => dst.AmountAvailable, opt => opt.MapFrom<AmountAvailableResolver>())
                     .ForMember(dst => dst.AuthorisationResult, opt => opt.MapFrom(src => src));
        }
    }
}
