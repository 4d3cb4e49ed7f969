/*
 * Registers two AutoMapper maps that move batch financial data between the versioned 0730
 * container and the unversioned model. The forward map turns each raw amount, together with a
 * currency code and exponent, into an amount value, and joins the separate date and time into one
 * date-time. The reverse map copies the whole unversioned amount into the value, currency code and
 * exponent members, and splits the date-time back into date and time. Both maps share the
 * date-time converter passed in.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper.Configuration;
using System;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
   public static class BatchDataFinancialMapping
   {
      /// <summary>
      /// Adds both maps to the given configuration, so it must run before that configuration is
      /// built. The converter is captured by the mapping lambdas and is only called when a mapping
      /// runs.
      /// </summary>
      public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
      {
         #region Versioned - Unversioned Mapping
         // Each amount maps to null when its raw value is absent. Otherwise the exponent is the
         // DecimalDigits that the currency table gives for TransactionCurrencyCode. The tip is the
         // one exception: it uses its own currency code and exponent when present and falls back
         // to the transaction's otherwise. For example, a tip with no currency code and no
         // exponent is converted with the transaction currency and that currency's digits. The raw
         // expiry date goes only to EncryptedApplicationExpirationDate. Merchant, brand and all
         // deferred members are ignored, so this map does not fill them.
         mapperCfg.CreateMap<_0730.Container.BatchDataFinancial, ISubmission>()
            .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.AmountAuthorised.HasValue ? Converter.AmountConverter.Convert(src.AmountAuthorised, src.TransactionCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
            .ForMember(dst => dst.AmountOther, opt => opt.MapFrom(src => src.AmountOther.HasValue ? Converter.AmountConverter.Convert(src.AmountOther, src.TransactionCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
            .ForMember(dst => dst.AmountRemaining, opt => opt.MapFrom(src => src.AmountRemaining.HasValue ? Converter.AmountConverter.Convert(src.AmountRemaining, src.TransactionCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
            .ForMember(dst => dst.AmountTip, opt => opt.MapFrom(src => src.AmountTip.HasValue ? Converter.AmountConverter.Convert(src.AmountTip, src.AmountTipCurrencyCode.HasValue ? src.AmountTipCurrencyCode : src.TransactionCurrencyCode, src.AmountTipCurrencyExponent.HasValue ? src.AmountTipCurrencyExponent : (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
            .ForMember(dst => dst.ApplicationExpirationDate, opt => opt.Ignore())
            .ForMember(dst => dst.EncryptedApplicationExpirationDate, opt => opt.MapFrom(src => src.ApplicationExpirationDate))
            .ForMember(dst => dst.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount.HasValue ? Converter.AmountConverter.Convert(src.TransactionAmount, src.TransactionCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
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

         // ParentContainer is ignored, so it stays unset after mapping. Expiry comes back from
         // EncryptedApplicationExpirationDate, and date and time are derived separately from the
         // same TransactionDateTime. The same amount object feeds the value, currency code and
         // exponent members. AutoMapper must therefore be able to convert an amount into each of
         // those member types.
         mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Container.BatchDataFinancial, _0730.Container.BatchDataFinancial>()
            .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
            .ForMember(dst => dst.TokenCryptogram, opt => opt.MapFrom(src => src.TokenCryptogram))
            .ForMember(dst => dst.TokenRequestorId, opt => opt.MapFrom(src => src.TokenRequestorId))
            .ForMember(dest => dest.ApplicationExpirationDate, opt => opt.MapFrom(src => src.EncryptedApplicationExpirationDate))
            .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount))
            .ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))
            .ForMember(dest => dest.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
            .ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)))
            .ForMember(dest => dest.AmountTip, opt => opt.MapFrom(src => src.AmountTip))
            .ForMember(dest => dest.AmountTipCurrencyCode, opt => opt.MapFrom(src => src.AmountTip))
            .ForMember(dest => dest.AmountTipCurrencyExponent, opt => opt.MapFrom(src => src.AmountTip));
         #endregion
      }
   }
}
