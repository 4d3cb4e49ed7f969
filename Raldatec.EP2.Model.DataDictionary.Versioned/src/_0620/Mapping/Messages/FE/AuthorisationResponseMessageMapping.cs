/*
 * Registers AutoMapper maps that convert the unversioned FE authorisation response to and from the
 * 0620 versioned message types. Outbound, the unversioned object first becomes the message
 * wrapper, and the wrapper's nested AuthorisationResponse is filled from that same source object
 * through the second map. That second map derives the available amount and its currency code
 * through resolver classes, and builds AuthorisationResult from the whole source. Inbound, the
 * wrapper's nested fields are flattened back onto the unversioned object, with nullable amounts
 * wrapped in Amount objects and many members left unmapped. The maps only take effect once the
 * configuration they are added to is used to build a mapper.
 */
using Raldatec.Common.AmountLibrary.Resources;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Resolver;
using AutoMapper;
using AutoMapper.Configuration;
using System;
using Amount = Raldatec.EP2.Model.DataDictionary.Unversioned.Amount;
using AmountReservation = System.Int64;
using AuthorisationCode = System.String;
using AuthorisationResponse = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.FE.AuthorisationResponse;
using AuthorisationResponseCode = System.String;
using AuthorisationResponseMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.FE.AuthorisationResponseMessage;
using Ep2Container = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2Container;
using SchemeTransactionIdentifier = System.String;
using SystemTraceAuditNumber = System.Int64;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.FE
{
    /// <summary>
    /// Holds no state, so the only way to use it is to call its single method on a mapper
    /// configuration.
    /// </summary>
    public static class AuthorisationResponseMessageMapping
    {
        #region MapClasses

        /// <summary>
        /// Adds three maps to the supplied configuration expression. Members mapped from the whole
        /// source object only resolve if a map from the unversioned response to the target member's
        /// type exists in the same configuration when the mapper is built.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The container plumbing members ParentContainer and Ep2Extensions are ignored so
            // AutoMapper does not try to fill them from the source. Mapping AuthorisationResponse
            // from src itself makes AutoMapper run the next map on the same unversioned object to
            // build the nested message body.
            mapperCfg.CreateMap<Unversioned.Messages.FE.AuthorisationResponse, AuthorisationResponseMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.AuthorisationResponse, opt => opt.MapFrom(src => src));
            // AmountAvailable and AmountAvailableCurrencyCode are two separate target members
            // computed from one source, so each has its own resolver rather than a plain lambda.
            mapperCfg.CreateMap<Unversioned.Messages.FE.AuthorisationResponse, AuthorisationResponse>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.AmountAvailable, opt => opt.MapFrom<AmountAvailableResolver>())
                .ForMember(dst => dst.AmountAvailableCurrencyCode, opt => opt.MapFrom<AmountAvailableCurrencyCodeResolver>())
                .ForMember(dst => dst.AuthorisationResult, opt => opt.MapFrom(src => src));
            // Reverse direction, reading every value through src.AuthorisationResponse.
            // AmountAuthorised and AmountOther become an Amount with only Value set, and become
            // null when the nullable source has no value. AmountAvailable is built only when both
            // the amount and its currency code are present. The currency's decimal digit count is
            // looked up in CurrencyTable from that code and passed to AmountConverter as a byte.
            // For example, an amount of 1250 with no currency code maps to null rather than to an
            // Amount without a currency. The casts to AuthorisationCode and
            // AuthorisationResponseCode are casts to string through the file's aliases. Ignored
            // members keep whatever value the destination object already holds.
            mapperCfg.CreateMap<AuthorisationResponseMessage, Unversioned.Messages.FE.AuthorisationResponse>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.AuthorisationResponse.AcquirerId))
                .ForMember(dst => dst.AdditionalInfo, opt => opt.MapFrom(src => src.AuthorisationResponse.AdditionalInfo))
                .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.AuthorisationResponse.AmountAuthorised.HasValue
                    ? new Amount() { Value = src.AuthorisationResponse.AmountAuthorised.Value }
                    : null))
                .ForMember(dst => dst.AmountAvailable, opt => opt.MapFrom(src => src.AuthorisationResponse.AmountAvailable.HasValue && src.AuthorisationResponse.AmountAvailableCurrencyCode.HasValue
                    ? AmountConverter.Convert(
                        src.AuthorisationResponse.AmountAvailable,
                        src.AuthorisationResponse.AmountAvailableCurrencyCode,
                        (byte)CurrencyTable.GetCurrency(src.AuthorisationResponse.AmountAvailableCurrencyCode.Value).DecimalDigits)
                    : null))
                .ForMember(dst => dst.AmountOther, opt => opt.MapFrom(src => src.AuthorisationResponse.AmountOther.HasValue
                    ? new Amount() { Value = src.AuthorisationResponse.AmountOther.Value }
                    : null))
                .ForMember(dst => dst.AmountReservation, opt => opt.Ignore())
                .ForMember(dst => dst.AsrpData, opt => opt.Ignore())
                .ForMember(dst => dst.AuthorisationCode, opt => opt.MapFrom(src => (AuthorisationCode)src.AuthorisationResponse.AuthorisationCode))
                .ForMember(dst => dst.AuthorisationResponseCode, opt => opt.MapFrom(src => (AuthorisationResponseCode)src.AuthorisationResponse.AuthorisationResponseCode))
                .ForMember(dst => dst.AuthorisationResult, opt => opt.MapFrom(src => src.AuthorisationResponse.AuthorisationResult))
                .ForMember(dst => dst.BalanceExpirationDate, opt => opt.MapFrom(src => src.AuthorisationResponse.BalanceExpirationDate))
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
                .ForMember(dst => dst.RestrictionsPerAid, opt => opt.MapFrom(src => src.AuthorisationResponse.RestrictionsPerAid))
                .ForMember(dst => dst.SchemeTransactionIdentifier, opt => opt.Ignore())
                .ForMember(dst => dst.SubBrand, opt => opt.MapFrom(src => src.AuthorisationResponse.SubBrand))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.AuthorisationResponse.TerminalId))
                .ForMember(dst => dst.TransactionReferenceNumber, opt => opt.MapFrom(src => src.AuthorisationResponse.TransactionReferenceNumber))
                .ForMember(dst => dst.TransactionSequenceCounter, opt => opt.MapFrom(src => src.AuthorisationResponse.TransactionSequenceCounter))
                .ForMember(dst => dst.TriggerTerminalInit, opt => opt.MapFrom(src => src.AuthorisationResponse.TriggerTerminalInit))
                .ForMember(dst => dst.PosEntryMode, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionTypeExtension, opt => opt.Ignore());

        }

        #endregion MapClasses
    }
}
