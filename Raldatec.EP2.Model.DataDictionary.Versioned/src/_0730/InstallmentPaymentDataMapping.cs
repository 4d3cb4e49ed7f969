/*
 * Registers two AutoMapper maps between the 0730 versioned and unversioned InstallmentPaymentData.
 * The forward map folds flat amounts and one shared currency pair into amount objects, and the
 * reverse map splits them back out. The maps exist only after this runs on the configuration
 * expression, before it is built.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;
using UnVersioned = Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730 /* NS-VERSION: 0730 */.Mapping.Container
{
    public static class InstallmentPaymentDataMapping
    {
        /// <summary>
        /// Create mapping between versioned and unversioned InstallmentPaymentData.
        /// </summary>
        /// <param name="mapperCfg">Mapping configuration instance.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            #region General mapping

            // Each amount object is built only when its raw value is non-null, so a null FeeAmount
            // yields a null Fee while TotalAmount is still converted. Both amounts use the same
            // CurrencyCode and CurrencyExponent.
            mapperCfg.CreateMap<_0730.Container.InstallmentPaymentData, UnVersioned.Container.InstallmentPaymentData>()
                .ForMember(x => x.Fee, opt => opt.MapFrom(src => src.FeeAmount != null ? Ep2ContainerAmountConverter.Create(src.FeeAmount, src.CurrencyCode, src.CurrencyExponent) : null))
                .ForMember(x => x.TotalAmount, opt => opt.MapFrom(src => src.TotalAmount != null ? Ep2ContainerAmountConverter.Create(src.TotalAmount, src.CurrencyCode, src.CurrencyExponent) : null));

            #endregion General mapping

            #region Reverse mapping

            // The currency pair is read from TotalAmount alone, so a Fee's own currency is
            // dropped, and a null TotalAmount leaves both currency fields null. The two ignored
            // members are neither filled nor reported as unmapped.
            mapperCfg.CreateMap<UnVersioned.Container.InstallmentPaymentData, _0730.Container.InstallmentPaymentData>()
                .ForMember(x => x.AnnualPercentage, opt => opt.MapFrom(src => src.AnnualPercentage))
                .ForMember(x => x.AnnualPercentageExponent, opt => opt.MapFrom(src => src.AnnualPercentageExponent))
                .ForMember(x => x.CurrencyCode, opt => opt.MapFrom(src => src.TotalAmount != null ? src.TotalAmount.CurrencyCode : (short?)null))
                .ForMember(x => x.CurrencyExponent, opt => opt.MapFrom(src => src.TotalAmount != null ? src.TotalAmount.CurrencyExponent : (byte?)null))
                .ForMember(x => x.FeeAmount, opt => opt.MapFrom(src => src.Fee != null ? src.Fee.Value : (long?)null))
                .ForMember(x => x.TotalAmount, opt => opt.MapFrom(src => src.TotalAmount != null ? src.TotalAmount.Value : (long?)null))
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            #endregion Reverse mapping
        }
    }
}
