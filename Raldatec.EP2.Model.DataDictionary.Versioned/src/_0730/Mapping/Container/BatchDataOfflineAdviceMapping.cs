/*
 * Registers two AutoMapper maps for the offline-advice batch record, one in each direction between
 * the versioned record and the unversioned form. The forward map turns raw amounts into
 * currency-aware values, joins separate date and time fields into one timestamp, and fills only
 * the listed submission members. The reverse map splits the timestamp back into date and time. The
 * expiration date moves between the plain member on the versioned side and the encrypted member on
 * the unversioned side.
 */
using Raldatec.Common.AmountLibrary.Resources;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using AutoMapper;
using AutoMapper.Configuration;

using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using VersionedMappingConverter = Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    /// <summary>
    /// Static holder with no state; every call adds both maps to whatever configuration expression
    /// it is given.
    /// </summary>
    public static class BatchDataOfflineAdviceMapping
    {
        /// <summary>
        /// Call this before the configuration expression is built into a mapper configuration,
        /// because AutoMapper reads maps only at build time. The same date converter instance
        /// serves both maps, so its date and time formats must round-trip.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg,
            VersionedMappingConverter.Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Each amount maps to null when the source amount has no value, not to zero. In that
            // case the currency table is not consulted, so an unknown currency code only matters
            // when an amount is present. The tip is the exception to the shared currency. It uses
            // its own currency code when set, else the transaction code. It uses its own exponent
            // when set, else the decimal digits of the transaction currency. For example, with a
            // tip currency code set but no tip exponent, the exponent still comes from the
            // transaction currency. Ignored submission members keep whatever default the
            // destination type gives them.
            mapperCfg.CreateMap<BatchDataOfflineAdvice, ISubmission>()
                .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.AmountAuthorised.HasValue
                    ? AmountConverter.Convert(src.AmountAuthorised, src.TransactionCurrencyCode,
                        (byte?) CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits)
                    : null))
                .ForMember(dst => dst.AmountOther, opt => opt.MapFrom(src => src.AmountOther.HasValue
                    ? AmountConverter.Convert(src.AmountOther, src.TransactionCurrencyCode,
                        (byte?) CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits)
                    : null))
                .ForMember(dst => dst.AmountRemaining, opt => opt.MapFrom(src => src.AmountRemaining.HasValue
                    ? AmountConverter.Convert(src.AmountRemaining, src.TransactionCurrencyCode,
                        (byte?) CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits)
                    : null))
                .ForMember(dst => dst.AmountTip, opt => opt.MapFrom(src => src.AmountTip.HasValue
                    ? AmountConverter.Convert(src.AmountTip, src.AmountTipCurrencyCode ?? src.TransactionCurrencyCode,
                        src.AmountTipCurrencyExponent ??
                        (byte?) CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits)
                    : null))
                .ForMember(dst => dst.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount.HasValue
                    ? AmountConverter.Convert(src.TransactionAmount, src.TransactionCurrencyCode,
                        (byte?) CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits)
                    : null))
                .ForMember(dst => dst.TransactionDateTime, opt => opt.MapFrom(y => ep2DateTimeConverter.Convert(y.TransactionDate, y.TransactionTime)))
                .ForMember(dst => dst.TransactionReasonCode, opt => opt.MapFrom(src => src.TransactionReasonCode))
                .ForMember(dst => dst.ECommerceCardNumber, opt => opt.Ignore())
                .ForMember(dst => dst.ElectronicCommerceIndicator, opt => opt.Ignore())
                .ForMember(dst => dst.DSTransactionId, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalTransactionSequenceCounter, opt => opt.Ignore())
                .ForMember(dst => dst.ApplicationExpirationDate, opt => opt.Ignore())
                .ForMember(dst => dst.EncryptedApplicationExpirationDate, opt =>
                    opt.MapFrom(y => y.ApplicationExpirationDate))
                .ForMember(dst => dst.InAppFlag, opt => opt.Ignore())
                .ForMember(dst => dst.WalletProvider, opt => opt.Ignore())
                .ForMember(dst => dst.PosTerminalLocation, opt => opt.Ignore())
                .ForMember(dst => dst.MerchantId, opt => opt.Ignore())
                .ForMember(dst => dst.BrandId, opt => opt.Ignore())
                .ForMember(dst => dst.PartialPurchaseCounter, opt => opt.Ignore())
                .ForMember(dst => dst.PartialPurchaseFinalFlag, opt => opt.Ignore())
                .ForMember(dst => dst.SchemeTransactionIdentifier, opt => opt.Ignore())
                .ForMember(dst => dst.Version3DSecure, opt => opt.Ignore())
                .ForMember(dst => dst.IsDeferred, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredAmountAuthorised, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTerminalId, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTransactionDateTime, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTransactionSequenceCounter, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredSessionKeyCryptogram, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTrack2EqData, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTransactionReasonCode, opt => opt.Ignore());

            // ParentContainer is ignored, so a mapped record is not linked to any container until
            // the caller sets it. The single TransactionDateTime feeds both TransactionDate and
            // TransactionTime through separate converter calls, so each part is derived
            // independently from the same value.
            mapperCfg.CreateMap<UnversionedContainer.BatchDataOfflineAdvice, BatchDataOfflineAdvice>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.ApplicationExpirationDate,
                    opt => opt.MapFrom(src => src.EncryptedApplicationExpirationDate))
                .ForMember(dest => dest.TransactionAmount,
                    opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionCurrencyCode,
                    opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionDate,
                    opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dest => dest.TransactionTime,
                    opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
        }
    }
}
