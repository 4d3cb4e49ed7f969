/*
 * Registers AutoMapper maps that translate an authorisation response between the versioned message
 * form and the unversioned model in both directions. Reading a versioned message flattens the
 * fields of its nested AuthorisationResponse onto the unversioned object. Writing goes the other
 * way: the unversioned object becomes the nested response of a new message. The nested response is
 * built by the third map, so the outbound direction needs both the second and third maps.
 */
using Raldatec.Common.AmountLibrary.Resources;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Resolver;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.FE;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.FE
{
    using AutoMapper;
    using AutoMapper.Configuration;
    using Unversioned.Messages.FE;

    /// <summary>
    /// Has no state; each call to CreateMap adds the same three maps to whatever configuration
    /// expression it is given.
    /// </summary>
    public static class AuthorisationResponseMessageMapping
    {
        /// <summary>
        /// Must run on the configuration expression before a mapper is built from it. The Ignore
        /// entries mark destination members that have no source here, so configuration validation
        /// does not report them as unmapped. Mapped objects leave those members at their defaults.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Amounts follow three different rules. AmountAuthorised with a currency code goes
            // through AmountConverter with the code's decimal digits from CurrencyTable; for
            // example, a currency with 2 digits passes (byte)2. Without a code it becomes an
            // Amount holding only the raw value, and with no amount it is null. AmountAvailable is
            // converted only when both the amount and its currency code are present, so an amount
            // without a code maps to null. AmountOther never gets a currency, only the raw value.
            mapperCfg.CreateMap<AuthorisationResponseMessage, AuthorisationResponse>()
                .ForMember(dst => dst.AcquirerId,
                    opt => opt.MapFrom(src => src.AuthorisationResponse.AcquirerId))
                .ForMember(dst => dst.AdditionalInfo,
                    opt => opt.MapFrom(src => src.AuthorisationResponse.AdditionalInfo))
                .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.AuthorisationResponse.AmountAuthorised.HasValue
                    ? (src.AuthorisationResponse.TransactionCurrencyCode.HasValue
                    ? Converter.AmountConverter.Convert(src.AuthorisationResponse.AmountAuthorised,
                        src.AuthorisationResponse.TransactionCurrencyCode,
                        (byte)CurrencyTable.GetCurrency(src.AuthorisationResponse.TransactionCurrencyCode.Value).DecimalDigits)
                    : new Unversioned.Amount
                    {
                        Value = src.AuthorisationResponse.AmountAuthorised.Value,
                    })
                    : null))
                .ForMember(dst => dst.AmountAvailable, opt => opt.MapFrom(src => src.AuthorisationResponse.AmountAvailable
                .HasValue && src.AuthorisationResponse.AmountAvailableCurrencyCode.HasValue
                ? Converter.AmountConverter.Convert(src.AuthorisationResponse.AmountAvailable,
                    src.AuthorisationResponse.AmountAvailableCurrencyCode,
                    (byte)CurrencyTable.GetCurrency(src.AuthorisationResponse.AmountAvailableCurrencyCode.Value).DecimalDigits)
                : null))
                .ForMember(dst => dst.AmountOther, opt => opt.MapFrom(src => src.AuthorisationResponse.AmountOther.HasValue
                ? new Unversioned.Amount
                {
                    Value = src.AuthorisationResponse.AmountOther.Value
                }
                : null))
                .ForMember(dst => dst.AmountReservation, opt => opt.Ignore())
                .ForMember(dst => dst.AsrpData, opt => opt.Ignore())
                .ForMember(dst => dst.AuthorisationCode,
                    opt => opt.MapFrom(src => src.AuthorisationResponse.AuthorisationCode))
                .ForMember(dst => dst.AuthorisationResponseCode,
                    opt => opt.MapFrom(src => src.AuthorisationResponse.AuthorisationResponseCode))
                .ForMember(dst => dst.AuthorisationResult,
                    opt => opt.MapFrom(src => src.AuthorisationResponse.AuthorisationResult))
                .ForMember(dst => dst.BalanceExpirationDate, opt => opt.MapFrom(src =>
                    src.AuthorisationResponse.BalanceExpirationDate))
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
                .ForMember(dst => dst.PinRetryCounter,
                    opt => opt.MapFrom(src => src.AuthorisationResponse.PinRetryCounter))
                .ForMember(dst => dst.PreAuthorisationExpirationDate, opt => opt.Ignore())
                .ForMember(dst => dst.RestrictionsPerAid, opt => opt.MapFrom(src => src.AuthorisationResponse.RestrictionsPerAid))
                .ForMember(dst => dst.SchemeTransactionIdentifier, opt => opt.Ignore())
                .ForMember(dst => dst.SubBrand,
                    opt => opt.MapFrom(src => src.AuthorisationResponse.SubBrand))
                .ForMember(dst => dst.TerminalId,
                    opt => opt.MapFrom(src => src.AuthorisationResponse.TerminalId))
                .ForMember(dst => dst.TransactionReferenceNumber, opt => opt.MapFrom(src => src.AuthorisationResponse.TransactionReferenceNumber))
                .ForMember(dst => dst.TransactionSequenceCounter, opt => opt.MapFrom(src => src.AuthorisationResponse.TransactionSequenceCounter))
                .ForMember(dst => dst.TriggerTerminalInit, opt => opt.MapFrom(src => src.AuthorisationResponse.TriggerTerminalInit))
                .ForMember(dst => dst.PosEntryMode, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionTypeExtension, opt => opt.Ignore())
                ;

            // Wraps the whole unversioned object as the message's nested AuthorisationResponse.
            // Mapping from src itself makes AutoMapper apply the map declared next for that
            // member. ParentContainer and Ep2Extensions are not set on the outbound path.
            mapperCfg.CreateMap<Unversioned.Messages.FE.AuthorisationResponse, AuthorisationResponseMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.AuthorisationResponse, opt => opt.MapFrom(src => src));

            // Builds the nested versioned response from the unversioned model. The two
            // AmountAvailable members are filled by resolver classes rather than inline
            // expressions. AuthorisationResult is mapped from the whole source object, so a map
            // from the unversioned response to that result type is needed for this member.
            mapperCfg.CreateMap<Unversioned.Messages.FE.AuthorisationResponse, Versioned._0610.Messages.FE.AuthorisationResponse>()
                .ForMember(dst => dst.TransactionCurrencyCode,
                    opt =>
                    {
                        // The condition is checked first: the currency code is written only for
                        // the CancelReservationBefore0620Tnl256 transaction type extension. For
                        // every other value the member keeps the default of the newly created
                        // object.
                        opt.Condition(src => src.TransactionTypeExtension ==
                                             Unversioned.DataElements.TransactionTypeExtension
                                                 .CancelReservationBefore0620Tnl256);
                        // The source is the whole AmountAuthorised value, so the code comes from
                        // whatever conversion the configuration holds from that amount type to the
                        // currency code type.
                        opt.MapFrom(src => src.AmountAuthorised);
                    })
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.AmountAvailable, opt => opt.MapFrom<AmountAvailableResolver>())
                .ForMember(dst => dst.AmountAvailableCurrencyCode,
                    opt => opt.MapFrom<AmountAvailableCurrencyCodeResolver>())
                .ForMember(dst => dst.AuthorisationResult, opt => opt.MapFrom(src => src));
        }
    }
}
