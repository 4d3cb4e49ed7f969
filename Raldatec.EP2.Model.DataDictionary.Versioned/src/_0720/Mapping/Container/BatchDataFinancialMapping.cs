/*
 * Registers two AutoMapper maps that carry financial batch data between the versioned container
 * and the unversioned types, both using the passed date-time converter. The forward map to
 * ISubmission converts each amount with a currency exponent and joins date and time into one
 * value. It moves the expiration date into the encrypted member and ignores the merchant, brand
 * and deferred members. The reverse map from the unversioned container splits the timestamp back
 * into date and time. It feeds each amount object to several destination members.
 */
using System;
using System.Text;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AmountConverter = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Converter.AmountConverter;
using Ext = Raldatec.EP2.Model.DataDictionary.Versioned._0720;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    /// <summary>
    /// Static holder with no state; its single method must run on the configuration before a mapper
    /// is built from it.
    /// </summary>
    public static class BatchDataFinancialMapping
    {
        #region METHODS
        /// <summary>
        /// The converter is captured by the mapping lambdas, so it is called each time an object is
        /// mapped, not when this method runs.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Each nullable amount maps to null when empty; otherwise it is converted with the
            // transaction currency and that currency's DecimalDigits from CurrencyTable. The tip
            // prefers its own currency code and exponent: with both null it falls back to the
            // transaction currency and its digits. The raw expiration date goes only to
            // EncryptedApplicationExpirationDate. Ignored members stay unset by this map, which
            // keeps AutoMapper configuration validation from reporting them as unmapped.
            mapperCfg.CreateMap<Ext.Container.BatchDataFinancial, Unversioned.Interfaces.ISubmission>()
                .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.AmountAuthorised.HasValue ? AmountConverter.Convert(src.AmountAuthorised, src.TransactionCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.AmountOther, opt => opt.MapFrom(src => src.AmountOther.HasValue ? AmountConverter.Convert(src.AmountOther, src.TransactionCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.AmountRemaining, opt => opt.MapFrom(src => src.AmountRemaining.HasValue ? AmountConverter.Convert(src.AmountRemaining, src.TransactionCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.AmountTip, opt => opt.MapFrom(src => src.AmountTip.HasValue ? AmountConverter.Convert(src.AmountTip, src.AmountTipCurrencyCode ?? src.TransactionCurrencyCode, src.AmountTipCurrencyExponent ?? (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.ApplicationExpirationDate, opt => opt.Ignore())
                .ForMember(dst => dst.EncryptedApplicationExpirationDate, opt => opt.MapFrom(src => src.ApplicationExpirationDate))
                .ForMember(dst => dst.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount.HasValue ? AmountConverter.Convert(src.TransactionAmount, src.TransactionCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.TransactionDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.TransactionDate, src.TransactionTime)))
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

            // The same source amount feeds the amount, its currency code and, for the tip, its
            // exponent. AutoMapper therefore needs a conversion from that amount type to each
            // destination member's type. ParentContainer is ignored, so the container link is left
            // unset here.
            mapperCfg.CreateMap<Unversioned.Container.BatchDataFinancial, Ext.Container.BatchDataFinancial>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.TokenCryptogram, opt => opt.MapFrom(src => src.TokenCryptogram))
                .ForMember(dest => dest.TokenRequestorId, opt => opt.MapFrom(src => src.TokenRequestorId))
                .ForMember(dest => dest.ApplicationExpirationDate, opt => opt.MapFrom(src => src.EncryptedApplicationExpirationDate))
                .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)))
                .ForMember(dest => dest.AmountTip, opt => opt.MapFrom(src => src.AmountTip))
                .ForMember(dest => dest.AmountTipCurrencyCode, opt => opt.MapFrom(src => src.AmountTip))
                .ForMember(dest => dest.AmountTipCurrencyExponent, opt => opt.MapFrom(src => src.AmountTip));
        }
        #endregion
    }
}
