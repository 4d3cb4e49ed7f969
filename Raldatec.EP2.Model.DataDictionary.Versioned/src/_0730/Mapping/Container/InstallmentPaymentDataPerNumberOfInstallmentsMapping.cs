/*
 * Registers AutoMapper maps in both directions between two forms of the installment container. The
 * versioned 0730 form keeps the fee, first rate, subsequent rates and total as raw nullable
 * amounts that share one currency code and exponent. The unversioned form holds each of these as
 * its own amount object.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public static class InstallmentPaymentDataPerNumberOfInstallmentsMapping
    {
        /// <summary>
        /// Both maps go into the passed configuration, and members not named here are left to
        /// AutoMapper's name matching.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Versioned to unversioned: each amount object is built from its raw value plus the
            // shared currency code and exponent.
            mapperCfg
                .CreateMap<Versioned._0730.Container.InstallmentPaymentDataPerNumberOfInstallments,
                    Unversioned.Container.InstallmentPaymentDataPerNumberOfInstallments>()
                .ForMember(x => x.Fee, opt =>
                {
                    // A missing FeeAmount gives a null Fee instead of an amount object; with
                    // FeeAmount 250, code 100 and exponent 2, the object is built from (250, 100,
                    // 2).
                    opt.MapFrom(src =>
                        src.FeeAmount.HasValue == true
                        ? Ep2ContainerAmountConverter.Create(src.FeeAmount, src.CurrencyCode, src.CurrencyExponent)
                        : null
                    );
                })
                .ForMember(x => x.FirstRate, opt =>
                {
                    opt.MapFrom(src =>
                        src.FirstRateAmount.HasValue == true
                        ? Ep2ContainerAmountConverter.Create(src.FirstRateAmount, src.CurrencyCode, src.CurrencyExponent)
                        : null
                    );
                })
                .ForMember(x => x.SubsequentRates, opt =>
                {
                    opt.MapFrom(src =>
                        src.SubsequentRatesAmount.HasValue == true
                        ? Ep2ContainerAmountConverter.Create(src.SubsequentRatesAmount, src.CurrencyCode, src.CurrencyExponent)
                        : null
                    );
                })
                .ForMember(x => x.TotalAmount, opt =>
                {
                    // The total uses the same null rule and matters most in the reverse map, where
                    // currency is read only from it.
                    opt.MapFrom(src =>
                        src.TotalAmount.HasValue == true
                        ? Ep2ContainerAmountConverter.Create(src.TotalAmount, src.CurrencyCode, src.CurrencyExponent)
                        : null
                    );
                });

            // Unversioned to versioned: when TotalAmount is null, CurrencyCode and
            // CurrencyExponent become null even if Fee or the rates carry a currency.
            // ParentContainer and Ep2Extensions are ignored and stay unset.
            mapperCfg
                .CreateMap<Unversioned.Container.InstallmentPaymentDataPerNumberOfInstallments,
                    Versioned._0730.Container.InstallmentPaymentDataPerNumberOfInstallments>()
                .ForMember(x => x.CurrencyCode, opt => opt.MapFrom(src => src.TotalAmount != null ? src.TotalAmount.CurrencyCode : (short?)null))
                .ForMember(x => x.CurrencyExponent, opt => opt.MapFrom(src => src.TotalAmount != null ? src.TotalAmount.CurrencyExponent : (byte?)null))
                .ForMember(x => x.FeeAmount, opt => opt.MapFrom(src => src.Fee != null ? src.Fee.Value : (long?)null))
                .ForMember(x => x.FirstRateAmount, opt => opt.MapFrom(src => src.FirstRate != null ? src.FirstRate.Value : (long?)null))
                .ForMember(x => x.SubsequentRatesAmount, opt => opt.MapFrom(src => src.SubsequentRates != null ? src.SubsequentRates.Value : (long?)null))
                .ForMember(x => x.TotalAmount, opt => opt.MapFrom(src => src.TotalAmount != null ? src.TotalAmount.Value : (long?)null))
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
