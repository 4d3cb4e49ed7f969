/*
 * Registers AutoMapper maps that translate a versioned deferred authorisation response message
 * into the unversioned AuthorisationResponse and back. In the forward direction, values are read
 * from the nested DeferredAuthorisationResponse body. Amounts are rebuilt, IsDeferred is forced to
 * true, and every destination member the versioned body does not supply is explicitly ignored. The
 * reverse direction goes in two steps: the outer message takes the whole AuthorisationResponse as
 * its body source, and a second map fills that body by name convention plus a few explicit
 * members. All three maps must be registered on the same configuration, because the first reverse
 * map depends on the second.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.FE;
using AuthorisationResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationResponse;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.FE
{
    /// <summary>
    /// Defines the message mapping from the <see cref="DeferredAuthorisationResponseMessage"/> class to and from the <see cref="AuthorisationResponse"/> class.
    /// Use the 'CreateMap'-method to create the mapping.
    /// </summary>
    public static class DeferredAuthorisationResponseMessageMapping
    {
        /// <summary>
        /// Creates the mappings for message <see cref="DeferredAuthorisationResponseMessage"/> and <see cref="AuthorisationResponse"/>.
        /// </summary>
        /// <param name="mapperCfg"></param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Every destination member is listed, either mapped or ignored, so ignored ones keep
            // whatever the AuthorisationResponse constructor gives them. AmountAuthorised becomes
            // a new Amount with only Value set, and other Amount members stay at their defaults.
            // It is null when the source has no value. AmountAvailable is produced only when both
            // the amount and its currency code are present; if either is missing the result is
            // null rather than a partial amount. For the conversion, the currency code is cast to
            // int and looked up in CurrencyTable. That entry's DecimalDigits is passed to
            // AmountConverter.Convert as a nullable byte alongside the raw amount and code. A
            // currency code the table does not know fails inside that lookup, not here. IsDeferred
            // is the constant true, so a response mapped through this path is always marked
            // deferred, whatever the source holds.
            mapperCfg.CreateMap<DeferredAuthorisationResponseMessage, AuthorisationResponse>()
                .ForMember(dst => dst.AcquirerId,
                    opt => opt.MapFrom(src => src.DeferredAuthorisationResponse.AcquirerId))
                .ForMember(dst => dst.AdditionalInfo,
                    opt => opt.Ignore())
                .ForMember(dst => dst.AmountAuthorised,
                    opt => opt.MapFrom(src => 
                        src.DeferredAuthorisationResponse.AmountAuthorised.HasValue ? new Unversioned.Amount
                        {
                            Value = src.DeferredAuthorisationResponse.AmountAuthorised.Value
                        } : null))
                .ForMember(dst => dst.AmountAvailable,
                    opt => opt.MapFrom(src => 
                        src.DeferredAuthorisationResponse.AmountAvailable.HasValue && src.DeferredAuthorisationResponse.AmountAvailableCurrencyCode.HasValue
                        ? AmountConverter.Convert(
                            src.DeferredAuthorisationResponse.AmountAvailable,
                            src.DeferredAuthorisationResponse.AmountAvailableCurrencyCode,
                            (byte?)(byte)global::Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency((int)src.DeferredAuthorisationResponse.AmountAvailableCurrencyCode.Value).DecimalDigits)
                        : null))
                .ForMember(dst => dst.AmountOther,
                    opt => opt.Ignore())
                .ForMember(dst => dst.AmountReservation,
                    opt => opt.Ignore())
                .ForMember(dst => dst.AsrpData,
                    opt => opt.Ignore())
                .ForMember(dst => dst.AuthorisationCode,
                    opt => opt.MapFrom(src => src.DeferredAuthorisationResponse.AuthorisationCode))
                .ForMember(dst => dst.AuthorisationResponseCode,
                    opt => opt.MapFrom(src => src.DeferredAuthorisationResponse.AuthorisationResponseCode))
                .ForMember(dst => dst.AuthorisationResult,
                    opt => opt.MapFrom(src => src.DeferredAuthorisationResponse.AuthorisationResult))
                .ForMember(dst => dst.BalanceExpirationDate,
                    opt => opt.Ignore())
                .ForMember(dst => dst.CardType,
                    opt => opt.Ignore())
                .ForMember(dst => dst.Cardholder,
                    opt => opt.Ignore())
                .ForMember(dst => dst.CustomerData,
                    opt => opt.MapFrom(src => src.DeferredAuthorisationResponse.CustomerData))
                .ForMember(dst => dst.Installment,
                    opt => opt.Ignore())
                .ForMember(dst => dst.IsDeferred,
                    opt => opt.MapFrom(src => true))
                .ForMember(dst => dst.IssuerAuthenticationData,
                    opt => opt.Ignore())
                .ForMember(dst => dst.IssuerScript,
                    opt => opt.Ignore())
                .ForMember(dst => dst.LastFourDigitsOfPan,
                    opt => opt.Ignore())
                .ForMember(dst => dst.MessageNumber,
                    opt => opt.MapFrom(src => src.DeferredAuthorisationResponse.MessageNumber))
                .ForMember(dst => dst.OriginalReservationData,
                    opt => opt.Ignore())
                .ForMember(dst => dst.OriginalReservationEmvData,
                    opt => opt.Ignore())
                .ForMember(dst => dst.OriginalTransactionData,
                    opt => opt.Ignore())
                .ForMember(dst => dst.OriginalTransactionReferenceNumber,
                    opt => opt.Ignore())
                .ForMember(dst => dst.PaymentAccountReference,
                    opt => opt.MapFrom(src => src.DeferredAuthorisationResponse.PaymentAccountReference))
                .ForMember(dst => dst.PinRetryCounter,
                    opt => opt.Ignore())
                .ForMember(dst => dst.PreAuthorisationExpirationDate,
                    opt => opt.Ignore())
                .ForMember(dst => dst.RestrictionsPerAid,
                    opt => opt.Ignore())
                .ForMember(dst => dst.SchemeTransactionIdentifier,
                    opt => opt.Ignore())
                .ForMember(dst => dst.SubBrand,
                    opt => opt.MapFrom(src => src.DeferredAuthorisationResponse.SubBrand))
                .ForMember(dst => dst.TerminalId,
                    opt => opt.MapFrom(src => src.DeferredAuthorisationResponse.TerminalId))
                .ForMember(dst => dst.TransactionReferenceNumber,
                    opt => opt.MapFrom(src => src.DeferredAuthorisationResponse.TransactionReferenceNumber))
                .ForMember(dst => dst.TransactionSequenceCounter,
                    opt => opt.MapFrom(src => src.DeferredAuthorisationResponse.TransactionSequenceCounter))
                .ForMember(dst => dst.TriggerTerminalInit,
                    opt => opt.MapFrom(src => src.DeferredAuthorisationResponse.TriggerTerminalInit))
                .ForMember(dst => dst.PosEntryMode,
                    opt => opt.Ignore())
                .ForMember(dst => dst.TransactionTypeExtension,
                    opt => opt.Ignore());

            // The outer message has no members of its own worth copying. ParentContainer and
            // Ep2Extensions are ignored, and the body member receives the entire
            // AuthorisationResponse. AutoMapper turns that into a DeferredAuthorisationResponse
            // using the map declared next. Without that map, the configuration has no way to build
            // the body, and mapping this member fails.
            mapperCfg.CreateMap<AuthorisationResponse, DeferredAuthorisationResponseMessage>()
                .ForMember(dst => dst.ParentContainer,
                    opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions,
                    opt => opt.Ignore())
                .ForMember(dst => dst.DeferredAuthorisationResponse,
                    opt => opt.MapFrom(src => src));

            // Members not listed here are matched by name from AuthorisationResponse.
            // AmountAvailable is passed whole, so converting it into the versioned member's type
            // depends on a map or converter registered elsewhere on the same configuration. The
            // currency code is taken from inside AmountAvailable. Because this is an
            // expression-based MapFrom, AutoMapper yields no value instead of throwing when
            // AmountAvailable is null. AuthorisationResult is built from the whole response, so
            // its mapping must also exist in the configuration.
            mapperCfg.CreateMap<AuthorisationResponse, DeferredAuthorisationResponse>()
                .ForMember(dst => dst.ParentContainer,
                    opt => opt.Ignore())
                .ForMember(dst => dst.AmountAvailable,
                    opt => opt.MapFrom(src => src.AmountAvailable))
                .ForMember(dst => dst.AmountAvailableCurrencyCode,
                    opt => opt.MapFrom(src => src.AmountAvailable.CurrencyCode))
                .ForMember(dst => dst.AuthorisationResult,
                    opt => opt.MapFrom(src => src));
        }
    }
}
