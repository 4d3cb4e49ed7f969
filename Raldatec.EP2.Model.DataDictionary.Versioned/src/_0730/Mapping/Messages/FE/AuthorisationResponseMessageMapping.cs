/*
 * Registers AutoMapper type maps that translate the authorisation response of the versioned 0730
 * FE data dictionary to and from its unversioned model. The versioned message wraps its fields in
 * a nested AuthorisationResponse object, so the forward map reads every member through that inner
 * object and flattens it onto the unversioned type. The reverse direction takes two maps: the
 * message map sends the whole unversioned object into its AuthorisationResponse member, and the
 * second reverse map then fills that inner object. Amounts need special handling because the
 * versioned side keeps value, currency code and exponent in separate fields, while the unversioned
 * side holds them together in one Amount object.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Resolver;
using AutoMapper;
using AutoMapper.Configuration;
using UnversionedAmount = Raldatec.EP2.Model.DataDictionary.Unversioned.Amount;
using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using UnversionedDE = Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using UnversionedMessages = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using VersionedCommon = Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using VersionedMessages = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.FE;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.FE
{
    /// <summary>
    /// Holds no state; its single entry point only adds maps to a configuration expression supplied
    /// by the caller.
    /// </summary>
    public static class AuthorisationResponseMessageMapping
    {
        /// <summary>
        /// Adds the three maps to mapperCfg, and they take effect only once a mapper configuration
        /// is built from this expression; both reverse maps must go into the same configuration
        /// because the message map hands its inner member to the second one.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each member is read from src.AuthorisationResponse because the unversioned type is
            // flat. AmountAuthorised takes one of three paths: no value gives null; a value with a
            // transaction currency code goes through AmountConverter with the decimal digits that
            // CurrencyTable lists for that code, cast to byte, so 1250 in a currency listed with
            // two digits becomes Convert(1250, code, 2); a value without a code yields an Amount
            // with only Value set. AmountAvailable and AmountReservation pass their own stored
            // code and exponent, AmountOther never carries currency data, and the three ignored
            // members are left untouched.
            mapperCfg.CreateMap<VersionedMessages.AuthorisationResponseMessage, UnversionedMessages.AuthorisationResponse>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.AuthorisationResponse.AcquirerId))
                .ForMember(dst => dst.AdditionalInfo, opt => opt.MapFrom(src => src.AuthorisationResponse.AdditionalInfo))
                .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.AuthorisationResponse.AmountAuthorised.HasValue
                                                                                    ? (src.AuthorisationResponse.TransactionCurrencyCode.HasValue
                                                                                        ? AmountConverter.Convert(src.AuthorisationResponse.AmountAuthorised,
                                                                                                                  src.AuthorisationResponse.TransactionCurrencyCode,
                                                                                                                  (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.AuthorisationResponse.TransactionCurrencyCode.Value).DecimalDigits)
                                                                                        : new UnversionedAmount { Value = src.AuthorisationResponse.AmountAuthorised.Value })
                                                                                    : null))
                .ForMember(dst => dst.AmountAvailable, opt => opt.MapFrom(src => AmountConverter.Convert(src.AuthorisationResponse.AmountAvailable,
                                                                                                          src.AuthorisationResponse.AmountAvailableCurrencyCode,
                                                                                                          src.AuthorisationResponse.AmountAvailableCurrencyExponent)))
                .ForMember(dst => dst.AmountOther, opt => opt.MapFrom(src => src.AuthorisationResponse.AmountOther.HasValue
                                                                                    ? new UnversionedAmount { Value = src.AuthorisationResponse.AmountOther.Value }
                                                                                    : null))
                .ForMember(dst => dst.AmountReservation, opt => opt.MapFrom(src => AmountConverter.Convert(src.AuthorisationResponse.AmountReservation,
                                                                                                            src.AuthorisationResponse.AmountReservationCurrencyCode,
                                                                                                            src.AuthorisationResponse.AmountReservationCurrencyExponent)))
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

            // Reverse direction for the outer message. ParentContainer and Ep2Extensions are
            // ignored, so this map leaves them unset. Mapping the whole src object into
            // AuthorisationResponse makes AutoMapper look up the map from the unversioned response
            // to the inner versioned type, which is registered just below.
            mapperCfg.CreateMap<UnversionedMessages.AuthorisationResponse, VersionedMessages.AuthorisationResponseMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.AuthorisationResponse, opt => opt.MapFrom(src => src));

            // Fills the inner versioned response. The available amount is split back into value,
            // currency code and exponent by three resolver classes, one per field.
            // TransactionCurrencyCode comes from AmountAuthorised's CurrencyCode as a nullable
            // short, so a missing authorised amount gives null instead of a null dereference.
            // AuthorisationResult is mapped from the whole object, which needs a map from the
            // unversioned response to that member's type in the same configuration. Members not
            // named here fall back to AutoMapper's matching by name.
            mapperCfg.CreateMap<UnversionedMessages.AuthorisationResponse, VersionedMessages.AuthorisationResponse>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.AmountAvailable, opt => opt.MapFrom<AmountAvailableResolver>())
                .ForMember(dst => dst.AmountAvailableCurrencyCode, opt => opt.MapFrom<AmountAvailableCurrencyCodeResolver>())
                .ForMember(dst => dst.AmountAvailableCurrencyExponent, opt => opt.MapFrom<AmountAvailableCurrencyExponentResolver>())
                .ForMember(dst => dst.TransactionCurrencyCode, opt => opt.MapFrom(src => src.AmountAuthorised != null ? (short?)src.AmountAuthorised.CurrencyCode : null))
                .ForMember(dst => dst.AuthorisationResult, opt => opt.MapFrom(src => src));
        }
    }
}
