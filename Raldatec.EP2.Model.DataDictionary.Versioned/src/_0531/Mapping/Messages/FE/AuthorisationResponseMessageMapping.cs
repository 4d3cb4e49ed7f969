/*
 * Registers AutoMapper maps between the 0531 front-end authorisation response message and the
 * unversioned authorisation response, in both directions. The inbound map flattens the nested
 * AuthorisationResponse element onto the flat unversioned object. Destination members marked
 * Ignore stay at their default values. The outbound path runs in two steps: the message map hands
 * the whole unversioned object to its AuthorisationResponse child, and the third map fills that
 * child. All three maps must be registered on the configuration expression before the mapper
 * configuration is built from it.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.FE
{
    /// <summary>
    /// Holds no state, so the registration depends only on the configuration expression passed in.
    /// </summary>
    public static class AuthorisationResponseMessageMapping
    {
        /// <summary>
        /// Adds all three maps to the caller's shared configuration expression, so other
        /// registrations for the same configuration live alongside them.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Every source read goes through src.AuthorisationResponse. Each amount is rebuilt
            // with only Value copied, and a null source amount gives a null destination. For
            // example, an AmountAuthorised with Value 1500 becomes a new unversioned Amount with
            // Value 1500 and every other member at its default. Ignored members are skipped by
            // AutoMapper's configuration validation rather than reported as unmapped.
            mapperCfg.CreateMap<Versioned._0531.Messages.FE.AuthorisationResponseMessage, Unversioned.Messages.FE.AuthorisationResponse>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.AuthorisationResponse.AcquirerId))
                .ForMember(dst => dst.AdditionalInfo, opt => opt.Ignore())
                .ForMember(dst => dst.AmountAuthorised,
                    opt => opt.MapFrom(src => src.AuthorisationResponse.AmountAuthorised != null ? new Unversioned.Amount()
                        {
                            Value = src.AuthorisationResponse.AmountAuthorised.Value
                        } : null))
                .ForMember(dst => dst.AmountAvailable, opt => opt.MapFrom(src => src.AuthorisationResponse.AmountAvailable != null ? new Unversioned.Amount()
                {
                    Value = src.AuthorisationResponse.AmountAvailable.Value
                } : null))
                .ForMember(dst => dst.AmountOther, opt => opt.MapFrom(src => src.AuthorisationResponse.AmountOther != null ? new Unversioned.Amount()
                {
                    Value = src.AuthorisationResponse.AmountOther.Value
                } : null))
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
                .ForMember(dst => dst.OriginalReservationEmvData,
                    opt => opt.MapFrom(src =>
                        src.AuthorisationResponse.OriginalReservationEmvData))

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
                .ForMember(dst => dst.TriggerTerminalInit,
                    opt => opt.MapFrom(src => src.AuthorisationResponse.TriggerTerminalInit))
                .ForMember(dst => dst.PosEntryMode, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionTypeExtension, opt => opt.Ignore());


            // MapFrom(src => src) passes the same unversioned object on to the nested
            // AuthorisationResponse member, which AutoMapper fills using the map registered below.
            // ParentContainer and Ep2Extensions are left unset on the wrapper.
            mapperCfg.CreateMap<Unversioned.Messages.FE.AuthorisationResponse, Versioned._0531.Messages.FE.AuthorisationResponseMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.AuthorisationResponse, opt => opt.MapFrom(src => src));

            // AmountAvailable is produced by the AmountAvailableResolver instead of by name
            // matching. AuthorisationResult is mapped from the whole source object, so AutoMapper
            // needs a map from the unversioned response to that member's type. Members not listed
            // here are matched by name.
            mapperCfg.CreateMap<Unversioned.Messages.FE.AuthorisationResponse, Versioned._0531.Messages.FE.AuthorisationResponse>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.AmountAvailable, opt => opt.MapFrom<Mapping.Resolver.AmountAvailableResolver>())
                .ForMember(dst => dst.AuthorisationResult, opt => opt.MapFrom(src => src));
            
        }
        
    }
}
