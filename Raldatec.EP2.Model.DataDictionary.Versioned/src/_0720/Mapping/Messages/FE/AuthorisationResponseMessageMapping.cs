/*
 * Registers three AutoMapper maps between the unversioned AuthorisationResponse domain object and
 * the 0720 message types, and must run on the configuration expression before the mapper is built.
 * The inbound map flattens the message wrapper's nested AuthorisationResponse into the domain
 * object. AmountAuthorised goes through AmountConverter, which uses the currency's decimal digits
 * from CurrencyTable, when TransactionCurrencyCode is set; without a code it becomes an Amount
 * carrying only Value. AmountAvailable is converted only when both the amount and its currency
 * code are present, and is null otherwise. IsDeferred, PosEntryMode and TransactionTypeExtension
 * are ignored, so they keep their defaults after inbound mapping. The outbound message map hands
 * the whole domain object to its nested AuthorisationResponse member, and AutoMapper fills that
 * member through the third map registered here.
 */
using System;
using System.Linq;
using System.Text;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Resolver;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.FE;
using AutoMapper;
using AutoMapper.Configuration;
using AuthorisationResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationResponse;
using AuthorisationResponse0720 = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.FE.AuthorisationResponse;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.FE
{
    /// <summary>
    /// Automapper config for mapping from xml to unversioned domain object and back.
    /// </summary>
    public static class AuthorisationResponseMessageMapping
    {
        /// <summary>
        /// Creates the map.
        /// </summary>
        /// <param name="mapperCfg">The mapper CFG.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // from version specific to unversioned domain object
            mapperCfg.CreateMap<AuthorisationResponseMessage, AuthorisationResponse>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.AuthorisationResponse.AcquirerId))
                .ForMember(dst => dst.AdditionalInfo, opt => opt.MapFrom(src => src.AuthorisationResponse.AdditionalInfo))
                .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.AuthorisationResponse.AmountAuthorised == null ? null : src.AuthorisationResponse.TransactionCurrencyCode.HasValue ? AmountConverter.Convert(src.AuthorisationResponse.AmountAuthorised, src.AuthorisationResponse.TransactionCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.AuthorisationResponse.TransactionCurrencyCode.Value).DecimalDigits) : new Amount() { Value = src.AuthorisationResponse.AmountAuthorised.Value }))
                .ForMember(dst => dst.AmountAvailable, opt => opt.MapFrom(src => src.AuthorisationResponse.AmountAvailable.HasValue && src.AuthorisationResponse.AmountAvailableCurrencyCode.HasValue ? AmountConverter.Convert(src.AuthorisationResponse.AmountAvailable, src.AuthorisationResponse.AmountAvailableCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.AuthorisationResponse.AmountAvailableCurrencyCode.Value).DecimalDigits) : null))
                .ForMember(dst => dst.AmountOther, opt => opt.MapFrom(src => src.AuthorisationResponse.AmountOther == null ? null : new Amount() { Value = src.AuthorisationResponse.AmountOther.Value })) 
                .ForMember(dst => dst.AmountReservation, opt => opt.MapFrom(src => src.AuthorisationResponse.AmountReservation == null ? null : new Amount() { Value = src.AuthorisationResponse.AmountReservation.Value }))
                .ForMember(dst => dst.AsrpData, opt => opt.MapFrom(src => src.AuthorisationResponse.AsrpData))
                .ForMember(dst => dst.AuthorisationCode, opt => opt.MapFrom(src => src.AuthorisationResponse.AuthorisationCode))
                .ForMember(dst => dst.AuthorisationResponseCode, opt => opt.MapFrom(src => src.AuthorisationResponse.AuthorisationResponseCode))
                .ForMember(dst => dst.AuthorisationResult, opt => opt.MapFrom(src => src.AuthorisationResponse.AuthorisationResult))
                .ForMember(dst => dst.BalanceExpirationDate, opt => opt.MapFrom(src => src.AuthorisationResponse.BalanceExpirationDate))
                .ForMember(dst => dst.CardType, opt => opt.MapFrom(src => src.AuthorisationResponse.CardType))
                .ForMember(dst => dst.Cardholder, opt => opt.MapFrom(src => src.AuthorisationResponse.Cardholder))
                .ForMember(dst => dst.CustomerData, opt => opt.MapFrom(src => src.AuthorisationResponse.CustomerData))
                .ForMember(dst => dst.Installment, opt => opt.MapFrom(src => src.AuthorisationResponse.Installment))
                .ForMember(dst => dst.IsDeferred, opt => opt.Ignore())
                .ForMember(dst => dst.IssuerAuthenticationData, opt => opt.MapFrom(src => src.AuthorisationResponse.IssuerAuthenticationData))
                .ForMember(dst => dst.IssuerScript, opt => opt.MapFrom(src => src.AuthorisationResponse.IssuerScript))
                .ForMember(dst => dst.LastFourDigitsOfPan, opt => opt.MapFrom(src => src.AuthorisationResponse.LastFourDigitsOfPan))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.AuthorisationResponse.MessageNumber))
                .ForMember(dst => dst.OriginalReservationData, opt => opt.MapFrom(src => src.AuthorisationResponse.OriginalReservationData))
                .ForMember(dst => dst.OriginalReservationEmvData, opt => opt.MapFrom(src => src.AuthorisationResponse.OriginalReservationEmvData))
                .ForMember(dst => dst.OriginalTransactionData, opt => opt.MapFrom(src => src.AuthorisationResponse.OriginalTransactionData))
                .ForMember(dst => dst.OriginalTransactionReferenceNumber, opt => opt.MapFrom(src => src.AuthorisationResponse.OriginalTransactionReferenceNumber))
                .ForMember(dst => dst.PaymentAccountReference, opt => opt.MapFrom(src => src.AuthorisationResponse.PaymentAccountReference))
                .ForMember(dst => dst.PinRetryCounter, opt => opt.MapFrom(src => src.AuthorisationResponse.PinRetryCounter))
                .ForMember(dst => dst.PreAuthorisationExpirationDate, opt => opt.MapFrom(src => src.AuthorisationResponse.PreAuthorisationExpirationDate))
                .ForMember(dst => dst.RestrictionsPerAid, opt => opt.MapFrom(src => src.AuthorisationResponse.RestrictionsPerAid))
                .ForMember(dst => dst.SchemeTransactionIdentifier, opt => opt.MapFrom(src => src.AuthorisationResponse.SchemeTransactionIdentifier))
                .ForMember(dst => dst.SubBrand, opt => opt.MapFrom(src => src.AuthorisationResponse.SubBrand))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.AuthorisationResponse.TerminalId))
                .ForMember(dst => dst.TransactionReferenceNumber, opt => opt.MapFrom(src => src.AuthorisationResponse.TransactionReferenceNumber))
                .ForMember(dst => dst.TransactionSequenceCounter, opt => opt.MapFrom(src => src.AuthorisationResponse.TransactionSequenceCounter))
                .ForMember(dst => dst.TriggerTerminalInit, opt => opt.MapFrom(src => src.AuthorisationResponse.TriggerTerminalInit))
                .ForMember(dst => dst.PosEntryMode, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionTypeExtension, opt => opt.Ignore());

            // from unversioned domain object to version specific
            mapperCfg.CreateMap<AuthorisationResponse, AuthorisationResponseMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.AuthorisationResponse, opt => opt.MapFrom(src => src));

            // Builds the nested 0720 body from the domain object; members not configured here are
            // matched by name. AmountAvailable and AmountAvailableCurrencyCode come from the
            // AmountAvailableResolver and AmountAvailableCurrencyCodeResolver classes.
            // TransactionCurrencyCode is taken from AmountAuthorised.CurrencyCode cast to short?,
            // and is null when AmountAuthorised is null. The inbound map reads this code back to
            // choose decimal digits, so an amount whose CurrencyCode is 978 is written with
            // TransactionCurrencyCode 978. AuthorisationResult receives the whole source object
            // rather than a single property.
            mapperCfg.CreateMap<AuthorisationResponse, AuthorisationResponse0720>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.AmountAvailable, opt => opt.MapFrom<AmountAvailableResolver>())
                .ForMember(dst => dst.AmountAvailableCurrencyCode, opt => opt.MapFrom<AmountAvailableCurrencyCodeResolver>())
                .ForMember(dst => dst.TransactionCurrencyCode, opt => opt.MapFrom(src => (src.AmountAuthorised == null ? (short?)null : (short?)src.AmountAuthorised.CurrencyCode)))
                .ForMember(dst => dst.AuthorisationResult, opt => opt.MapFrom(src => src));
        }
    }
}
