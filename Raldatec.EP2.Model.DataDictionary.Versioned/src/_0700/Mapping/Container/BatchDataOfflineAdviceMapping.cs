/*
 * Registers two AutoMapper maps on the supplied configuration: one turns the 0700
 * BatchDataOfflineAdvice into an ISubmission, and the other fills that 0700 type from the
 * unversioned container of the same name. Nullable amounts are converted using the transaction
 * currency's decimal digits from CurrencyTable. Separate EP2 date and time fields are joined into
 * one value, and are split apart again in the other direction, both through the shared
 * ep2DateTimeConverter. The lambdas capture that converter and run only when a built mapper maps
 * an object, so it must stay usable for as long as that mapper does.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.Common.AmountLibrary.Resources;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    /// <summary>
    /// Holds only the static registration method; the class keeps no state of its own.
    /// </summary>
    public static class BatchDataOfflineAdviceMapping
    {
        /// <summary>
        /// Both maps are added to mapperCfg by side effect, so this must run before the mapper is
        /// built from that configuration.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Each amount maps to null when the source value is absent. The CurrencyTable lookup
            // therefore runs only for amounts that are present. When it runs, it passes the
            // currency's decimal digits as a byte, for example 2 for a currency whose
            // DecimalDigits is 2. TransactionDateTime combines TransactionDate and TransactionTime
            // through the date-time converter. The expiration date goes into
            // EncryptedApplicationExpirationDate, while ApplicationExpirationDate itself is
            // ignored. Ignored members are never written by this map, and declaring them keeps
            // AutoMapper configuration validation from reporting them as unmapped. Members not
            // listed here are matched by name.
            IMappingExpression<BatchDataOfflineAdvice, ISubmission> aifa = mapperCfg.CreateMap<BatchDataOfflineAdvice, ISubmission>()
                .ForMember(dst => dst.AmountAuthorised,
                    opt => opt.MapFrom(src => src.AmountAuthorised.HasValue
                        ? AmountConverter.Convert(
                            src.AmountAuthorised,
                            src.TransactionCurrencyCode,
                            (byte) CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits)
                        : null))
                .ForMember(dst => dst.AmountOther,
                    opt => opt.MapFrom(src => src.AmountOther.HasValue
                        ? AmountConverter.Convert(
                            src.AmountOther,
                            src.TransactionCurrencyCode,
                            (byte) CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits)
                        : null))
                .ForMember(dst => dst.AmountRemaining,
                    opt => opt.MapFrom(src => src.AmountRemaining.HasValue
                        ? AmountConverter.Convert(
                            src.AmountRemaining,
                            src.TransactionCurrencyCode,
                            (byte) CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits)
                        : null))
                .ForMember(dst => dst.AmountTip,
                    opt => opt.MapFrom(src => src.AmountTip.HasValue
                        ? AmountConverter.Convert(
                            src.AmountTip,
                            src.TransactionCurrencyCode,
                            (byte) CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits)
                        : null))
                .ForMember(dst => dst.AsrpData, opt => opt.Ignore())
                .ForMember(dst => dst.ContactlessKernelId, opt => opt.Ignore())
                .ForMember(dst => dst.IssuerCountryCode, opt => opt.Ignore())
                .ForMember(dst => dst.Installment, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalReservationData, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalTransactionData, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionAmount,
                    opt => opt.MapFrom(src =>
                        src.TransactionAmount.HasValue
                            ? AmountConverter.Convert(
                                src.TransactionAmount,
                                src.TransactionCurrencyCode,
                                (byte) CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits)
                            : null))
                .ForMember(dst => dst.TransactionDateTime,
                    opt => opt.MapFrom(y => ep2DateTimeConverter.Convert(y.TransactionDate, y.TransactionTime)))
                .ForMember(dst => dst.ECommerceCardNumber, opt => opt.Ignore())
                .ForMember(dst => dst.ElectronicCommerceIndicator, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalTransactionSequenceCounter, opt => opt.Ignore())
                .ForMember(dst => dst.PaymentAccountReference, opt => opt.Ignore())
                .ForMember(dst => dst.PosEntryMode, opt => opt.Ignore())
                .ForMember(dst => dst.AdditionalInfo, opt => opt.Ignore())
                .ForMember(dst => dst.ApplicationExpirationDate, opt => opt.Ignore())
                .ForMember(dst => dst.EncryptedApplicationExpirationDate,
                    opt => opt.MapFrom(y => y.ApplicationExpirationDate))
                .ForMember(dst => dst.InAppFlag, opt => opt.Ignore())
                .ForMember(dst => dst.WalletProvider, opt => opt.Ignore());

            // Continues the same mapping expression held in aifa, so these settings apply to the
            // ISubmission map exactly as if they were chained above. Scheme identifiers, token
            // data, 3-D Secure fields, partial purchase fields and every deferred field are left
            // unset for offline advice.
            aifa.ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt => opt.Ignore())
                .ForMember(dst => dst.PosTerminalLocation, opt => opt.Ignore())
                .ForMember(dst => dst.SchemeTransactionIdentifier, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionReasonCode, opt => opt.Ignore())
                .ForMember(dst => dst.TokenCryptogram, opt => opt.Ignore())
                .ForMember(dst => dst.TokenRequestorId, opt => opt.Ignore())
                .ForMember(dst => dst.MerchantId, opt => opt.Ignore())
                .ForMember(dst => dst.BrandId, opt => opt.Ignore())
                .ForMember(dst => dst.CustomerData, opt => opt.Ignore())
                .ForMember(dst => dst.PartialPurchaseCounter, opt => opt.Ignore())
                .ForMember(dst => dst.PartialPurchaseFinalFlag, opt => opt.Ignore())
                .ForMember(dst => dst.DSTransactionId, opt => opt.Ignore())
                .ForMember(dst => dst.Version3DSecure, opt => opt.Ignore())
                .ForMember(dst => dst.IsDeferred, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredAmountAuthorised, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTerminalId, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTransactionDateTime, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTransactionSequenceCounter, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredSessionKeyCryptogram, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTrack2EqData, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTransactionReasonCode, opt => opt.Ignore());

            // Maps in the opposite direction, from the unversioned container into the 0700 type.
            // ParentContainer is ignored, so the container link has to be set elsewhere.
            // ApplicationExpirationDate is read from EncryptedApplicationExpirationDate, which
            // mirrors the forward map above. TransactionDateTime is split into separate EP2 date
            // and time fields with ConvertToEp2Date and ConvertToEp2Time. Both calls take the same
            // source value, so the two halves describe the same moment.
            mapperCfg.CreateMap<Unversioned.Container.BatchDataOfflineAdvice, BatchDataOfflineAdvice>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.ApplicationExpirationDate,
                    opt => opt.MapFrom(src => src.EncryptedApplicationExpirationDate))
                .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionDate,
                    opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dest => dest.TransactionTime,
                    opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
        }
    }
}
