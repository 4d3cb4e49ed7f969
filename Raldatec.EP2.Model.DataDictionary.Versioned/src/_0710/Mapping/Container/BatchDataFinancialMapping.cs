/*
 * Registers two AutoMapper maps on the given configuration: one from the 07.10.00
 * BatchDataFinancial container to the unversioned ISubmission, and one from the unversioned
 * BatchDataFinancial container back to the 07.10.00 container. In the versioned container, amounts
 * are nullable raw values with a separate currency code; the forward map joins them into amount
 * values through AmountConverter, using that currency's decimal digits from CurrencyTable. The
 * supplied Ep2DateTimeConverter joins the separate eP2 date and time fields into one date-time,
 * and the reverse map splits that date-time back into the two fields. In the reverse map,
 * ParentContainer is left alone, and both TransactionAmount and TransactionCurrencyCode are taken
 * from the unversioned TransactionAmount. CreateMap has to be called on the expression before that
 * expression is turned into a MapperConfiguration.
 */
using System;
using Raldatec.Common.AmountLibrary.Resources;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    /// <summary>
    /// This class contains the AutoMapper mapping for the fields of the "BatchDataFinancial" container for EP2 version 07.10.00 
    /// and fields of other versions which are mapped on the 07.10.00 container.
    /// </summary>
    public static class BatchDataFinancialMapping
    {
        /// <summary>
        /// This method creates the mappings from 07.10.00 to unversioned and the reverse mappings.
        /// </summary>
        /// <param name="mapperCfg">The mapper configuration</param>
        /// <param name="ep2DateTimeConverter">The converter to use for creating eP2 dates and times</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Each amount is converted only when its nullable value is set; otherwise the
            // destination gets null, and the CurrencyTable lookup is never reached. All five
            // amounts (authorised, other, remaining, tip and transaction) use the same
            // TransactionCurrencyCode, and its decimal digit count is cast to byte before it is
            // passed to the converter. The plain ApplicationExpirationDate is ignored, while
            // EncryptedApplicationExpirationDate receives the container's expiration date. Ignored
            // members, such as the deferred fields, merchant and brand ids and the scheme
            // identifiers, are never filled by AutoMapper's name matching.
            mapperCfg.CreateMap<Versioned._0710.Container.BatchDataFinancial, ISubmission>()
                     .ForMember(dst => dst.AmountAuthorised,
                         opt =>
                             opt.MapFrom(src => src.AmountAuthorised.HasValue
                                 ? AmountConverter.Convert(src.AmountAuthorised, src.TransactionCurrencyCode,
                                     (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits)
                                 : null))
                     .ForMember(dst => dst.AmountOther,
                         opt =>
                             opt.MapFrom(src => src.AmountOther.HasValue
                                 ? AmountConverter.Convert(src.AmountOther, src.TransactionCurrencyCode,
                                     (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits)
                                 : null))
                     .ForMember(dst => dst.AmountRemaining,
                         opt =>
                             opt.MapFrom(src => src.AmountRemaining.HasValue
                                 ? AmountConverter.Convert(src.AmountRemaining, src.TransactionCurrencyCode,
                                     (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits)
                                 : null))
                     .ForMember(dst => dst.AmountTip,
                         opt =>
                             opt.MapFrom(src => src.AmountTip.HasValue
                                 ? AmountConverter.Convert(src.AmountTip, src.TransactionCurrencyCode,
                                     (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits)
                                 : null))
                     .ForMember(dst => dst.ApplicationExpirationDate, opt => opt.Ignore())
                     .ForMember(dst => dst.EncryptedApplicationExpirationDate,
                         opt => opt.MapFrom(src => src.ApplicationExpirationDate))
                     .ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt => opt.Ignore())
                     .ForMember(dst => dst.SchemeTransactionIdentifier, opt => opt.Ignore())
                     .ForMember(dst => dst.TransactionAmount,
                         opt => opt.MapFrom(src => src.TransactionAmount.HasValue
                             ? AmountConverter.Convert(src.TransactionAmount, src.TransactionCurrencyCode,
                                 (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits)
                             : null))
                     .ForMember(dst => dst.TransactionDateTime,
                         opt =>
                             opt.MapFrom(
                                 src => ep2DateTimeConverter.Convert(src.TransactionDate, src.TransactionTime)))
                     .ForMember(dst => dst.TransactionReasonCode, opt => opt.Ignore())
                     .ForMember(dst => dst.TokenCryptogram, opt => opt.MapFrom(src => src.TokenCryptogram))
                     .ForMember(dst => dst.TokenRequestorId, opt => opt.MapFrom(src => src.TokenRequestorId))
                     .ForMember(dst => dst.MerchantId, opt => opt.Ignore())
                     .ForMember(dst => dst.BrandId, opt => opt.Ignore())
                     .ForMember(dst => dst.IsDeferred, opt => opt.Ignore())
                     .ForMember(dst => dst.DeferredAmountAuthorised, opt => opt.Ignore())
                     .ForMember(dst => dst.DeferredTerminalId, opt => opt.Ignore())
                     .ForMember(dst => dst.DeferredTransactionDateTime, opt => opt.Ignore())
                     .ForMember(dst => dst.DeferredTransactionSequenceCounter, opt => opt.Ignore())
                     .ForMember(dst => dst.DeferredSessionKeyCryptogram, opt => opt.Ignore())
                     .ForMember(dst => dst.DeferredTrack2EqData, opt => opt.Ignore())
                     .ForMember(dst => dst.DeferredTransactionReasonCode, opt => opt.Ignore());

            // Mapping for reverse direction
            mapperCfg.CreateMap<Unversioned.Container.BatchDataFinancial, Versioned._0710.Container.BatchDataFinancial>()
                     .ForMember(
                         dest => dest.ParentContainer,
                         opt => opt.Ignore())
                     .ForMember(
                         dest => dest.TokenCryptogram,
                         opt => opt.MapFrom(src => src.TokenCryptogram))
                     .ForMember(
                         dest => dest.TokenRequestorId,
                         opt => opt.MapFrom(src => src.TokenRequestorId))
                     .ForMember(
                         dest => dest.ApplicationExpirationDate,
                         opt => opt.MapFrom(src => src.EncryptedApplicationExpirationDate))
                     .ForMember(
                         dest => dest.TransactionAmount,
                         opt => opt.MapFrom(src => src.TransactionAmount))
                     .ForMember(
                         dest => dest.TransactionCurrencyCode,
                         opt => opt.MapFrom(src => src.TransactionAmount))
                     .ForMember(
                         dest => dest.TransactionDate,
                         opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                     .ForMember(
                         dest => dest.TransactionTime,
                         opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
        }
    }
}
