/*
 * Registers AutoMapper maps that convert the 0630 front-end authorisation response message to the
 * unversioned AuthorisationResponse model and back. The inbound map reads every field from the
 * message's nested AuthorisationResponse element and writes it onto the flat unversioned object.
 * The outbound direction uses two maps that work together. The wrapper map hands the whole
 * unversioned object to its nested AuthorisationResponse member, and AutoMapper fills that member
 * through the third map. All three maps are added to the caller's configuration expression and
 * only take effect once that expression is built into a mapper configuration.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Resolver;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.FE
{
    /// <summary>
    /// Holds no state; its single method only adds type maps to the expression it is given.
    /// </summary>
    public static class AuthorisationResponseMessageMapping
    {
        /// <summary>
        /// Adds the inbound map first, then the outbound wrapper map, then the nested element map.
        /// The wrapper relies on the element map existing in the same configuration. Order among
        /// these calls does not matter because AutoMapper resolves maps when the configuration is
        /// built.
        /// </summary>
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // Each value is read through src.AuthorisationResponse, so the message's nested
            // element is expected to be present. AmountAuthorised and AmountOther are wrapped in
            // an Amount carrying only Value when the nullable has a value, and become null
            // otherwise. AmountAvailable is converted only when both the amount and its currency
            // code are non-null. The decimal digit count comes from the currency table entry for
            // that code, cast to byte, and is passed to AmountConverter.Convert. If either the
            // amount or the code is missing, the result is null. Members marked Ignore have no
            // counterpart in the 0630 element, so AutoMapper leaves them unset, and configuration
            // validation does not report them as unmapped.
            mapperCfg
                .CreateMap<_0630.Messages.FE.AuthorisationResponseMessage, Unversioned.Messages.FE.AuthorisationResponse>()
                    .ForMember(dst => dst.AcquirerId,                       opt => opt.MapFrom(src => src.AuthorisationResponse.AcquirerId))
                    .ForMember(dst => dst.AdditionalInfo,                   opt => opt.MapFrom(src => src.AuthorisationResponse.AdditionalInfo))
                    .ForMember(dst => dst.AmountAuthorised,                 opt => opt.MapFrom(src => src.AuthorisationResponse.AmountAuthorised.HasValue
                                                                                                       ? new Unversioned.Amount { Value = src.AuthorisationResponse.AmountAuthorised.Value }
                                                                                                       : null))
                    .ForMember(dst => dst.AmountAvailable,                  opt => opt.MapFrom(src => (src.AuthorisationResponse.AmountAvailable != null && src.AuthorisationResponse.AmountAvailableCurrencyCode != null)
                                                                                                       ? AmountConverter.Convert(src.AuthorisationResponse.AmountAvailable, src.AuthorisationResponse.AmountAvailableCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.AuthorisationResponse.AmountAvailableCurrencyCode.Value).DecimalDigits) 
                                                                                                       : null))
                    .ForMember(dst => dst.AmountOther,                      opt => opt.MapFrom(src => src.AuthorisationResponse.AmountOther.HasValue
                                                                                                       ? new Unversioned.Amount { Value = src.AuthorisationResponse.AmountOther.Value }
                                                                                                       : null))
                    .ForMember(dst => dst.AmountReservation,                opt => opt.Ignore())
                    .ForMember(dst => dst.AsrpData,                         opt => opt.Ignore())
                    .ForMember(dst => dst.AuthorisationCode,                opt => opt.MapFrom(src => src.AuthorisationResponse.AuthorisationCode))
                    .ForMember(dst => dst.AuthorisationResponseCode,        opt => opt.MapFrom(src => src.AuthorisationResponse.AuthorisationResponseCode))
                    .ForMember(dst => dst.AuthorisationResult,              opt => opt.MapFrom(src => src.AuthorisationResponse.AuthorisationResult))
                    .ForMember(dst => dst.BalanceExpirationDate,            opt => opt.MapFrom(src => src.AuthorisationResponse.BalanceExpirationDate))
                    .ForMember(dst => dst.CardType,                         opt => opt.MapFrom(src => src.AuthorisationResponse.CardType))
                    .ForMember(dst => dst.Cardholder,                       opt => opt.MapFrom(src => src.AuthorisationResponse.Cardholder))
                    .ForMember(dst => dst.CustomerData,                     opt => opt.Ignore())
                    .ForMember(dst => dst.Installment,                      opt => opt.Ignore())
                    .ForMember(dst => dst.IsDeferred,                       opt => opt.Ignore())
                    .ForMember(dst => dst.IssuerAuthenticationData,         opt => opt.MapFrom(src => src.AuthorisationResponse.IssuerAuthenticationData))
                    .ForMember(dst => dst.IssuerScript,                     opt => opt.MapFrom(src => src.AuthorisationResponse.IssuerScript))
                    .ForMember(dst => dst.LastFourDigitsOfPan,              opt => opt.Ignore())
                    .ForMember(dst => dst.MessageNumber,                    opt => opt.MapFrom(src => src.AuthorisationResponse.MessageNumber))
                    .ForMember(dst => dst.OriginalReservationData,          opt => opt.Ignore())
                    .ForMember(dst => dst.OriginalReservationEmvData,       opt => opt.MapFrom(src => src.AuthorisationResponse.OriginalReservationEmvData))
                    .ForMember(dst => dst.OriginalTransactionData,          opt => opt.Ignore())
                    .ForMember(dst => dst.OriginalTransactionReferenceNumber, opt => opt.Ignore())
                    .ForMember(dst => dst.PaymentAccountReference,          opt => opt.Ignore())
                    .ForMember(dst => dst.PinRetryCounter,                  opt => opt.MapFrom(src => src.AuthorisationResponse.PinRetryCounter))
                    .ForMember(dst => dst.PreAuthorisationExpirationDate,   opt => opt.Ignore())
                    .ForMember(dst => dst.RestrictionsPerAid,               opt => opt.MapFrom(src => src.AuthorisationResponse.RestrictionsPerAid))
                    .ForMember(dst => dst.SchemeTransactionIdentifier,      opt => opt.Ignore())
                    .ForMember(dst => dst.SubBrand,                         opt => opt.MapFrom(src => src.AuthorisationResponse.SubBrand))
                    .ForMember(dst => dst.TerminalId,                       opt => opt.MapFrom(src => src.AuthorisationResponse.TerminalId))
                    .ForMember(dst => dst.TransactionReferenceNumber,       opt => opt.MapFrom(src => src.AuthorisationResponse.TransactionReferenceNumber))
                    .ForMember(dst => dst.TransactionSequenceCounter,       opt => opt.MapFrom(src => src.AuthorisationResponse.TransactionSequenceCounter))
                    .ForMember(dst => dst.TriggerTerminalInit,              opt => opt.MapFrom(src => src.AuthorisationResponse.TriggerTerminalInit))
                    .ForMember(dst => dst.PosEntryMode,                     opt => opt.Ignore()) //there is no such element in AuthorisationResponseMessage(EP2750)
                    .ForMember(dst => dst.TransactionTypeExtension,         opt => opt.Ignore())
                ;

            // Outbound wrapper map. MapFrom(src => src) passes the entire unversioned response to
            // the nested AuthorisationResponse member, which AutoMapper then converts with the map
            // registered next for that type pair. ParentContainer and Ep2Extensions are left unset
            // by this map.
            mapperCfg
                .CreateMap<Unversioned.Messages.FE.AuthorisationResponse, _0630.Messages.FE.AuthorisationResponseMessage>()
                    .ForMember(dst => dst.ParentContainer,                  opt => opt.Ignore())
                    .ForMember(dst => dst.Ep2Extensions,                    opt => opt.Ignore())
                    .ForMember(dst => dst.AuthorisationResponse,            opt => opt.MapFrom(src =>  src))
                ;

            // Fills the nested 0630 element from the unversioned response. AmountAvailable and
            // AmountAvailableCurrencyCode are each produced by their own resolver type, filling
            // the two separate fields that the inbound map combines into one amount.
            // AuthorisationResult is mapped from the whole source object. This means the same
            // configuration needs a map from the unversioned response to that member's type.
            // Members not listed here are matched by name through AutoMapper's conventions.
            mapperCfg
                .CreateMap<Unversioned.Messages.FE.AuthorisationResponse, _0630.Messages.FE.AuthorisationResponse>()
                    .ForMember(dst => dst.ParentContainer,                  opt => opt.Ignore())
                    .ForMember(dst => dst.Ep2Extensions,                    opt => opt.Ignore())
                    .ForMember(dst => dst.AmountAvailable,                  opt => opt.MapFrom<AmountAvailableResolver>())
                    .ForMember(dst => dst.AmountAvailableCurrencyCode,      opt => opt.MapFrom<AmountAvailableCurrencyCodeResolver>())
                    .ForMember(dst => dst.Cardholder,                       opt => opt.MapFrom(src => src.Cardholder))
                    .ForMember(dst => dst.AuthorisationResult,              opt => opt.MapFrom(src => src))
                ;
        }
    }
}
