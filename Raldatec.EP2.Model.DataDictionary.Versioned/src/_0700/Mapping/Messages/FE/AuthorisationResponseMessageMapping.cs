/*
 * Registers AutoMapper maps that translate an authorisation response between the version 0700 wire
 * message and the unversioned model, in both directions. Going inbound, the wire message is
 * flattened: its nested AuthorisationResponse supplies the fields of one unversioned object. Going
 * outbound, two maps are needed. The first builds the outer message, and the second fills the
 * nested response from that same unversioned object. All three maps must be added to the
 * configuration before it is built, and the outer outbound map depends on the inner one being
 * present there.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Resolver;
using Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.FE
{
    /// <summary>
    /// A stateless holder for one registration method. It keeps no fields, so the maps it adds
    /// exist only in the configuration object the caller passes in.
    /// </summary>
    public static class AuthorisationResponseMessageMapping
    {
        /// <summary>
        /// Adds three maps to the caller's configuration and returns nothing. On a round trip, a
        /// currency survives only through AmountAuthorised and AmountAvailable, because their
        /// currency codes exist as separate wire fields. For example, an unversioned
        /// AmountAuthorised with CurrencyCode 123 goes out as TransactionCurrencyCode 123. When
        /// that message is read back, the converter is called with code 123. The decimal digits
        /// come from the currency table entry for 123. AmountOther and AmountReservation come back
        /// with Value only.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Inbound map. Every field is read from the nested AuthorisationResponse inside the
            // wire message. AmountAvailable is the only amount that carries currency. It is built
            // only when both the amount and its currency code are present; otherwise it becomes
            // null. Its decimal digits come from the currency table entry for that code, narrowed
            // to a byte. AmountAuthorised takes its currency from TransactionCurrencyCode when that
            // code is present. AmountOther and AmountReservation copy just Value, so their internal
            // currency stays unset. Ignored members have no source at this protocol
            // version and keep their defaults. They still have to be listed so that configuration
            // validation does not flag them as unmapped.
            mapperCfg.CreateMap<Versioned._0700.Messages.FE.AuthorisationResponseMessage, Unversioned.Messages.FE.AuthorisationResponse>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.AuthorisationResponse.AcquirerId))
                .ForMember(dst => dst.AdditionalInfo, opt => opt.MapFrom(src => src.AuthorisationResponse.AdditionalInfo))
                .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.AuthorisationResponse.AmountAuthorised != null ? (src.AuthorisationResponse.TransactionCurrencyCode != null ? Versioned._0700.Mapping.Converter.AmountConverter.Convert(src.AuthorisationResponse.AmountAuthorised, src.AuthorisationResponse.TransactionCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.AuthorisationResponse.TransactionCurrencyCode.Value).DecimalDigits) : new Unversioned.Amount { Value = src.AuthorisationResponse.AmountAuthorised.Value }) : null))
                .ForMember(dst => dst.AmountAvailable, opt => opt.MapFrom(src => src.AuthorisationResponse.AmountAvailable != null && src.AuthorisationResponse.AmountAvailableCurrencyCode != null ? Versioned._0700.Mapping.Converter.AmountConverter.Convert(src.AuthorisationResponse.AmountAvailable, src.AuthorisationResponse.AmountAvailableCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.AuthorisationResponse.AmountAvailableCurrencyCode.Value).DecimalDigits) : null))
                .ForMember(dst => dst.AmountOther, opt => opt.MapFrom(src => src.AuthorisationResponse.AmountOther != null ? new Unversioned.Amount { Value = src.AuthorisationResponse.AmountOther.Value } : null))
                .ForMember(dst => dst.AmountReservation, opt => opt.MapFrom(src => src.AuthorisationResponse.AmountReservation != null ? new Unversioned.Amount { Value = src.AuthorisationResponse.AmountReservation.Value } : null))
                .ForMember(dst => dst.AsrpData, opt => opt.Ignore())
                .ForMember(dst => dst.AuthorisationCode, opt => opt.MapFrom(src => src.AuthorisationResponse.AuthorisationCode))
                .ForMember(dst => dst.AuthorisationResponseCode, opt => opt.MapFrom(src => src.AuthorisationResponse.AuthorisationResponseCode))
                .ForMember(dst => dst.AuthorisationResult, opt => opt.MapFrom(src => src.AuthorisationResponse.AuthorisationResult))
                .ForMember(dst => dst.BalanceExpirationDate, opt => opt.MapFrom(src => src.AuthorisationResponse.BalanceExpirationDate))
                .ForMember(dst => dst.CardType, opt => opt.MapFrom(src => src.AuthorisationResponse.CardType))
                .ForMember(dst => dst.Cardholder, opt => opt.MapFrom(src => src.AuthorisationResponse.Cardholder))
                .ForMember(dst => dst.CustomerData, opt => opt.Ignore())
                .ForMember(dst => dst.Installment, opt => opt.Ignore())
                .ForMember(dst => dst.IsDeferred, opt => opt.Ignore())
                .ForMember(dst => dst.IssuerAuthenticationData, opt => opt.MapFrom(src => src.AuthorisationResponse.IssuerAuthenticationData))
                .ForMember(dst => dst.IssuerScript, opt => opt.MapFrom(src => src.AuthorisationResponse.IssuerScript))
                .ForMember(dst => dst.LastFourDigitsOfPan, opt => opt.Ignore())
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.AuthorisationResponse.MessageNumber))
                .ForMember(dst => dst.OriginalReservationData, opt => opt.MapFrom(src => src.AuthorisationResponse.OriginalReservationData))
                .ForMember(dst => dst.OriginalReservationEmvData, opt => opt.MapFrom(src => src.AuthorisationResponse.OriginalReservationEmvData))
                .ForMember(dst => dst.OriginalTransactionData, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalTransactionReferenceNumber, opt => opt.Ignore())
                .ForMember(dst => dst.PaymentAccountReference, opt => opt.Ignore())
                .ForMember(dst => dst.PinRetryCounter, opt => opt.MapFrom(src => src.AuthorisationResponse.PinRetryCounter))
                .ForMember(dst => dst.PreAuthorisationExpirationDate, opt => opt.MapFrom(src => src.AuthorisationResponse.PreAuthorisationExpirationDate))
                .ForMember(dst => dst.RestrictionsPerAid, opt => opt.MapFrom(src => src.AuthorisationResponse.RestrictionsPerAid))
                .ForMember(dst => dst.SchemeTransactionIdentifier, opt => opt.Ignore())
                .ForMember(dst => dst.SubBrand, opt => opt.MapFrom(src => src.AuthorisationResponse.SubBrand))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.AuthorisationResponse.TerminalId))
                .ForMember(dst => dst.TransactionReferenceNumber, opt => opt.MapFrom(src => src.AuthorisationResponse.TransactionReferenceNumber))
                .ForMember(dst => dst.TransactionSequenceCounter, opt => opt.MapFrom(src => src.AuthorisationResponse.TransactionSequenceCounter))
                .ForMember(dst => dst.TriggerTerminalInit, opt => opt.MapFrom(src => src.AuthorisationResponse.TriggerTerminalInit))
                .ForMember(dst => dst.PosEntryMode, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionTypeExtension, opt => opt.Ignore());

            // Outbound wrapper map. ParentContainer and Ep2Extensions have no counterpart in the
            // unversioned model, so they keep their defaults. AuthorisationResponse is mapped from
            // the whole source object rather than from a member. That makes AutoMapper look up the
            // unversioned-to-versioned response map registered next, which does the actual field
            // copying. Any member not named here is matched by name.
            mapperCfg.CreateMap<Unversioned.Messages.FE.AuthorisationResponse, Versioned._0700.Messages.FE.AuthorisationResponseMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.AuthorisationResponse, opt => opt.MapFrom(src => src));

            // Inner outbound map. Members not listed are copied by matching names. AmountAvailable
            // and AmountAvailableCurrencyCode are each produced by their own resolver class. This
            // mirrors the inbound side, where those two wire fields are read together to rebuild
            // one amount. TransactionCurrencyCode is taken from AmountAuthorised.CurrencyCode when
            // AmountAuthorised exists. Otherwise it is set to null explicitly, which avoids a null
            // dereference on the nested member. A null AmountAuthorised therefore yields a null
            // code. AuthorisationResult receives the whole source object, so AutoMapper maps the
            // full unversioned response into that field's type rather than copying a same-named
            // member.
            mapperCfg.CreateMap<Unversioned.Messages.FE.AuthorisationResponse, Versioned._0700.Messages.FE.AuthorisationResponse>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.AmountAvailable, opt => opt.MapFrom<AmountAvailableResolver>())
                .ForMember(dst => dst.AmountAvailableCurrencyCode, opt => opt.MapFrom<AmountAvailableCurrencyCodeResolver>())
                .ForMember(dst => dst.TransactionCurrencyCode, opt => opt.MapFrom(src => src.AmountAuthorised != null ? src.AmountAuthorised.CurrencyCode : (short?)null))
                .ForMember(dst => dst.AuthorisationResult, opt => opt.MapFrom(src => src));
        }
    }
}
