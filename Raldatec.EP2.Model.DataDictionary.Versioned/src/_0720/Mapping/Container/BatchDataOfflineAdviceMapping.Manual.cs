/*
 * Registers two AutoMapper maps for the 0720 BatchDataOfflineAdvice container. The first map turns
 * the versioned container into an ISubmission, converting its nullable amounts with their currency
 * exponents and merging its separate date and time fields. The second map fills a versioned
 * container from the unversioned one, splitting a single date-time back into date and time.
 * CreateMap must run on the configuration expression before a mapper is built from it. The date
 * converter passed in is captured by the mapping lambdas, so that same instance does the
 * conversions each time a mapping runs.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    using AutoMapper;
    using AutoMapper.Configuration;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
    using Raldatec.EP2.Model.DataDictionary.Unversioned;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.Security;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
    using Raldatec.Common.AmountLibrary.Resources;
    using Raldatec.Common.AmountLibrary;
    using AmountConverter = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Converter.AmountConverter;
   
    
    /// <summary>
    /// Holds no state of its own; everything it sets up lives in the configuration expression that
    /// the caller passes to CreateMap.
    /// </summary>
    public static class BatchDataOfflineAdviceMapping
    {
        /// <summary>
        /// CreateMap to a basic map to map Unversioned to Version and vice versa.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Each amount is converted only when it HasValue, otherwise the destination gets null.
            // The decimal digits of TransactionCurrencyCode come from CurrencyTable on every
            // mapping, so an unknown code can make the lookup fail. The tip prefers its own
            // currency code and exponent and falls back to the transaction currency only for
            // whichever of the two is missing. For example, a tip with a tip currency code but no
            // tip exponent uses that code with the transaction currency's DecimalDigits. Ignore
            // leaves a member unset and keeps it from counting as unmapped during configuration
            // validation. The plain ApplicationExpirationDate is ignored, and the source expiry
            // value goes to EncryptedApplicationExpirationDate instead.
            mapperCfg.CreateMap<BatchDataOfflineAdvice, ISubmission>()
                .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.AmountAuthorised.HasValue ? AmountConverter.Convert(src.AmountAuthorised, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.AmountOther, opt => opt.MapFrom(src => src.AmountOther.HasValue ? AmountConverter.Convert(src.AmountOther, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.AmountRemaining, opt => opt.MapFrom(src => src.AmountRemaining.HasValue ? AmountConverter.Convert(src.AmountRemaining, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.AmountTip, opt => opt.MapFrom(src => src.AmountTip.HasValue ? AmountConverter.Convert(src.AmountTip, src.AmountTipCurrencyCode.HasValue ? src.AmountTipCurrencyCode : src.TransactionCurrencyCode
                                                                                              , src.AmountTipCurrencyExponent.HasValue ? src.AmountTipCurrencyExponent : (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount.HasValue ? AmountConverter.Convert(src.TransactionAmount, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.TransactionDateTime, opt => opt.MapFrom(y => ep2DateTimeConverter.Convert(y.TransactionDate, y.TransactionTime)))
                .ForMember(dst => dst.TransactionReasonCode, opt => opt.MapFrom(src => src.TransactionReasonCode))
                .ForMember(dst => dst.ECommerceCardNumber, opt => opt.Ignore())
                .ForMember(dst => dst.ElectronicCommerceIndicator, opt => opt.Ignore())
                .ForMember(dst => dst.DSTransactionId, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalTransactionSequenceCounter, opt => opt.Ignore())
                .ForMember(dst => dst.ApplicationExpirationDate, opt => opt.Ignore())
                .ForMember(dst => dst.EncryptedApplicationExpirationDate, opt => opt.MapFrom(y => y.ApplicationExpirationDate))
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

            // ParentContainer is ignored, so this map leaves it unset on the result. The expiry
            // date is read from the encrypted field, mirroring the first map. TransactionDate and
            // TransactionTime are both derived from the one TransactionDateTime through
            // ConvertToEp2Date and ConvertToEp2Time.
            mapperCfg.CreateMap<Unversioned.Container.BatchDataOfflineAdvice, BatchDataOfflineAdvice>()
            .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
            .ForMember(dest => dest.ApplicationExpirationDate, opt => opt.MapFrom(src => src.EncryptedApplicationExpirationDate))
            .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount))
            .ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))
            .ForMember(dest => dest.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
            .ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
        }
    }
}
