/*
 * Registers AutoMapper maps that convert authorisation responses between the versioned message
 * wrapper and the unversioned model, in both directions. Going to the unversioned model, values
 * are read from the wrapper's nested AuthorisationResponse and copied onto a flat object, with
 * nullable amounts wrapped in Amount objects. Going the other way, the flat object is placed under
 * the wrapper by a second map that reuses a third map into the versioned inner response. All three
 * maps are added to one configuration in a single call, so that call must run before the mapper is
 * built.
 */
using System.Linq.Expressions;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using UnversionedDataElements = Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Resolver;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.FE;
using Ep2UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AuthorisationResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationResponse;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.FE
{
    /// <summary>
    /// Holds only the static registration method, so it keeps no state between calls and can be
    /// invoked once per configuration.
    /// </summary>
    public static class AuthorisationResponseMessageMapping
    {
        /// <summary>
        /// Adds all three maps to the given configuration; calling it twice on the same
        /// configuration would register the same source and destination pairs again.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Unversioned to versioned and back loses every member ignored here, because nothing
            // on the wrapper's inner response fills them. Each mapped value is read through
            // src.AuthorisationResponse, so the wrapper's inner response is the only source. Every
            // destination member is either mapped or explicitly ignored, which is what
            // AutoMapper's configuration validation demands when it is run; a new member on the
            // unversioned type must be added here as one or the other. Ignored members keep
            // whatever value the destination object already has. Example: AmountAuthorised holding
            // 1250 becomes Amount { Value = 1250 }, while a null AmountAuthorised gives a null
            // Amount rather than an Amount with Value 0. AmountAvailable follows the same rule.
            mapperCfg
                .CreateMap<AuthorisationResponseMessage, AuthorisationResponse>()
                    .ForMember(
                        dst => dst.AcquirerId,
                        opt => opt.MapFrom(src => src.AuthorisationResponse.AcquirerId))

                    .ForMember(
                        dst => dst.AdditionalInfo,
                        opt => opt.Ignore())

                    .ForMember(
                        dst => dst.AmountAuthorised,
                        opt => opt.MapFrom(src => src.AuthorisationResponse.AmountAuthorised.HasValue 
                        ? 
                           new Amount{
                            Value = src.AuthorisationResponse.AmountAuthorised.Value
                           }
                        :
                          null))

                    .ForMember(
                        dst => dst.AmountAvailable,
                        opt => opt.MapFrom(src => src.AuthorisationResponse.AmountAvailable.HasValue 
                        ? 
                          new Amount{
                            Value = src.AuthorisationResponse.AmountAvailable.Value
                          }
                        :
                          null))

                    .ForMember(
                        dst => dst.AmountOther,
                        opt => opt.Ignore())

                    .ForMember(
                        dst => dst.AmountReservation,
                        opt => opt.Ignore())

                    .ForMember(
                        dst => dst.AsrpData,
                        opt => opt.Ignore())

                    .ForMember(
                        dst => dst.AuthorisationCode,
                        opt => opt.MapFrom(src => src.AuthorisationResponse.AuthorisationCode))

                    .ForMember(
                        dst => dst.AuthorisationResponseCode,
                        opt => opt.MapFrom(src => src.AuthorisationResponse.AuthorisationResponseCode))

                    .ForMember(
                        dst => dst.AuthorisationResult,
                        opt => opt.MapFrom(src => src.AuthorisationResponse.AuthorisationResult))

                    .ForMember(
                        dst => dst.BalanceExpirationDate,
                        opt => opt.Ignore())

                    .ForMember(
                        dst => dst.CardType,
                        opt => opt.Ignore())

                    .ForMember(
                        dst => dst.Cardholder,
                        opt => opt.Ignore())

                    .ForMember(
                        dst => dst.CustomerData,
                        opt => opt.Ignore())

                    .ForMember(
                        dst => dst.Installment,
                        opt => opt.Ignore())

                    .ForMember(
                        dst => dst.IsDeferred,
                        opt => opt.Ignore())

                    .ForMember(
                        dst => dst.IssuerAuthenticationData,
                        opt => opt.MapFrom(src => src.AuthorisationResponse.IssuerAuthenticationData))

                    .ForMember(
                        dst => dst.IssuerScript,
                        opt => opt.MapFrom(src => src.AuthorisationResponse.IssuerScript))

                    .ForMember(
                        dst => dst.LastFourDigitsOfPan,
                        opt => opt.Ignore())

                    .ForMember(
                        dst => dst.MessageNumber,
                        opt => opt.MapFrom(src => src.AuthorisationResponse.MessageNumber))

                    .ForMember(
                        dst => dst.OriginalReservationData,
                        opt => opt.Ignore())

                     .ForMember(
                        dst => dst.OriginalReservationEmvData,
                        opt => opt.Ignore())

                    .ForMember(
                        dst => dst.OriginalTransactionData,
                        opt => opt.Ignore())

                    .ForMember(
                        dst => dst.OriginalTransactionReferenceNumber,
                        opt => opt.Ignore())

                    .ForMember(
                        dst => dst.PaymentAccountReference,
                        opt => opt.Ignore())

                    .ForMember(
                        dst => dst.PinRetryCounter,
                        opt => opt.MapFrom(src => src.AuthorisationResponse.PinRetryCounter))

                    .ForMember(
                        dst => dst.PreAuthorisationExpirationDate,
                        opt => opt.Ignore())

                    .ForMember(
                        dst => dst.RestrictionsPerAid,
                        opt => opt.Ignore())

                    .ForMember(
                        dst => dst.SchemeTransactionIdentifier,
                        opt => opt.Ignore())

                    .ForMember(
                        dst => dst.SubBrand,
                        opt => opt.Ignore())

                    .ForMember(
                        dst => dst.TerminalId,
                        opt => opt.MapFrom(src => src.AuthorisationResponse.TerminalId))

                    .ForMember(
                        dst => dst.TransactionReferenceNumber,
                        opt => opt.MapFrom(src => src.AuthorisationResponse.TransactionReferenceNumber))

                    .ForMember(
                        dst => dst.TransactionSequenceCounter,
                        opt => opt.MapFrom(src => src.AuthorisationResponse.TransactionSequenceCounter))

                    .ForMember(
                        dst => dst.TriggerTerminalInit,
                        opt => opt.MapFrom(src => src.AuthorisationResponse.TriggerTerminalInit))
                    .ForMember(
                        dst => dst.PosEntryMode,
                        opt => opt.Ignore())


                        .ForMember(
                        dst => dst.TransactionTypeExtension,
                        opt => opt.Ignore());

            // Builds the wrapper from a flat unversioned response. Mapping AuthorisationResponse
            // from the whole source hands the object to the map registered just below, which
            // produces the versioned inner response. ParentContainer and Ep2Extensions are left as
            // the destination already holds them, since the flat model carries nothing for them.
            mapperCfg
                .CreateMap<AuthorisationResponse, AuthorisationResponseMessage>()
                .ForMember(
                    dst => dst.ParentContainer,
                    opt => opt.Ignore())

                .ForMember(
                    dst => dst.Ep2Extensions,
                    opt => opt.Ignore())

                .ForMember(
                    dst => dst.AuthorisationResponse,
                    opt => opt.MapFrom(src => src));

            // Fills the versioned inner response from the flat model. Members not listed here are
            // matched by name. AuthorisationResult is built from the whole source object, so
            // AutoMapper needs a map from the unversioned response to that member's type on this
            // configuration. AmountAvailable goes through AmountAvailableResolver instead of a
            // name match, because the flat side holds an Amount object while the reverse map above
            // reads a nullable value on this side. The second AuthorisationResult entry uses the
            // same source as the first, so the mapped result does not change.
            mapperCfg
                .CreateMap<AuthorisationResponse, Versioned._0510.Messages.FE.AuthorisationResponse>()
                    .ForMember(
                        dst => dst.ParentContainer,
                        opt => opt.Ignore())
    
                    .ForMember(
                        dst => dst.Ep2Extensions,
                        opt => opt.Ignore())

                    .ForMember(
                        dst => dst.AuthorisationResult,
                        opt => opt.MapFrom(src => src))

                    .ForMember(
                        dst => dst.AmountAvailable,
                        opt => opt.MapFrom<AmountAvailableResolver>())
                        
                    .ForMember(
                        dst => dst.AuthorisationResult,
                        opt => opt.MapFrom(src => src));
        }
    }
}
