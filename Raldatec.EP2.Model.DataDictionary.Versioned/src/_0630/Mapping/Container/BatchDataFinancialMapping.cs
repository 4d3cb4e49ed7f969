/*
 * Registers two AutoMapper maps for the versioned BatchDataFinancial container: one from the
 * container to ISubmission and one from the unversioned BatchDataFinancial back to the container.
 * Amounts are passed through AmountConverter together with the transaction currency code and that
 * currency's decimal digits. Date and time are joined or split by the shared ep2DateTimeConverter.
 * Destination members with no source are explicitly ignored, so AutoMapper configuration
 * validation does not report them as unmapped. Both maps must be registered on the expression
 * before the mapper configuration is built from it.
 */
#pragma warning disable 1591
using System;
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using AmountConverter = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Converter.AmountConverter;
using Ep2Common = Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Ep2 = Raldatec.EP2.Model.DataDictionary.Versioned._0630;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    /// <exclude />
    public static class BatchDataFinancialMapping
    {
        /// <summary>
        /// The lambdas capture ep2DateTimeConverter, so it is called each time an object is mapped,
        /// not while this method runs.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Each amount follows the same rule: a null source amount stays null. Otherwise the
            // currency table is looked up by TransactionCurrencyCode, and its DecimalDigits, cast
            // to byte, goes to AmountConverter with the raw value. For a currency with 2 decimal
            // digits, 2 is passed. The lookup sits inside the conditional, so it runs only when
            // that amount has a value. The container's ApplicationExpirationDate feeds
            // EncryptedApplicationExpirationDate, while the plain ApplicationExpirationDate on the
            // submission is ignored. TransactionDateTime is built from the separate
            // TransactionDate and TransactionTime fields.
            mapperCfg.CreateMap<Ep2.Container.BatchDataFinancial, ISubmission>()
                .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.AmountAuthorised.HasValue ? AmountConverter.Convert(src.AmountAuthorised, src.TransactionCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.AmountOther, opt => opt.MapFrom(src => src.AmountOther.HasValue ? AmountConverter.Convert(src.AmountOther, src.TransactionCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.AmountRemaining, opt => opt.MapFrom(src => src.AmountRemaining.HasValue ? AmountConverter.Convert(src.AmountRemaining, src.TransactionCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.AmountTip, opt => opt.Ignore())
                .ForMember(dst => dst.ApplicationExpirationDate, opt => opt.Ignore())
                .ForMember(dst => dst.AsrpData, opt => opt.Ignore())
                .ForMember(dst => dst.ContactlessKernelId, opt => opt.Ignore())
                .ForMember(dst => dst.CustomerData, opt => opt.Ignore())
                .ForMember(dst => dst.EncryptedApplicationExpirationDate, opt => opt.MapFrom(src => src.ApplicationExpirationDate))
                .ForMember(dst => dst.IssuerCountryCode, opt => opt.Ignore())
                .ForMember(dst => dst.Installment, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalReservationData, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalTransactionData, opt => opt.Ignore())
                .ForMember(dst => dst.PaymentAccountReference, opt => opt.Ignore())
                .ForMember(dst => dst.SchemeTransactionIdentifier, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionAmount, opt => opt.MapFrom(src =>
                    src.TransactionAmount.HasValue
                        ? AmountConverter.Convert(src.TransactionAmount, src.TransactionCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits)
                        : null))
                .ForMember(dst => dst.TransactionDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.TransactionDate, src.TransactionTime)))
                .ForMember(dst => dst.TransactionReasonCode, opt => opt.Ignore())
                .ForMember(dst => dst.TokenCryptogram, opt => opt.Ignore())
                .ForMember(dst => dst.TokenRequestorId, opt => opt.Ignore())
                .ForMember(dst => dst.MerchantId, opt => opt.Ignore())
                .ForMember(dst => dst.BrandId, opt => opt.Ignore())
                .ForMember(dst => dst.PartialPurchaseCounter, opt => opt.Ignore())
                .ForMember(dst => dst.PartialPurchaseFinalFlag, opt => opt.Ignore())
                .ForMember(dst => dst.IsDeferred, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredAmountAuthorised, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTerminalId, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTransactionDateTime, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTransactionSequenceCounter, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredSessionKeyCryptogram, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTrack2EqData, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTransactionReasonCode, opt => opt.Ignore())
                ;

            // Reverse direction: TransactionDate and TransactionTime are split out of the single
            // TransactionDateTime by two converter calls. Both TransactionAmount and
            // TransactionCurrencyCode are sourced from the same TransactionAmount member, so how
            // each is extracted depends on the type conversions registered for those member types.
            // ParentContainer is ignored and left unset for the caller to assign.
            mapperCfg.CreateMap<BatchDataFinancial, Ep2.Container.BatchDataFinancial>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.ApplicationExpirationDate, opt => opt.MapFrom(src => src.EncryptedApplicationExpirationDate))
                .ForMember(dest => dest.TransactionAmount,
                    opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)))
                ;
        }
    }
}
#pragma warning restore 1591
