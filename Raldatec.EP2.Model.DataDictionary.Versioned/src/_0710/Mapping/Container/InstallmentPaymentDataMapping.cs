/*
 * Registers AutoMapper maps in both directions between the 0710 versioned installment payment
 * container and its unversioned counterpart. The versioned form holds raw amounts with one shared
 * currency code and exponent, while the unversioned form holds amount objects, so these maps join
 * and split those fields.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class InstallmentPaymentDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // A missing raw amount becomes a null amount object without calling the converter, and
            // both amounts take the same currency code and exponent.
            mapperCfg.CreateMap<Versioned._0710.Container.InstallmentPaymentData,
                    Unversioned.Container.InstallmentPaymentData>()
                .ForMember(x => x.Fee, opt =>
                    opt.MapFrom(src => src.FeeAmount.HasValue
                        ? Ep2ContainerAmountConverter.Create(src.FeeAmount, src.CurrencyCode, src.CurrencyExponent)
                        : null))
                .ForMember(x => x.TotalAmount, opt =>
                    opt.MapFrom(src => src.TotalAmount.HasValue
                        ? Ep2ContainerAmountConverter.Create(src.TotalAmount, src.CurrencyCode, src.CurrencyExponent)
                        : null))
                ;

            // Currency code and exponent come only from TotalAmount, so a Fee with no TotalAmount
            // keeps its value but leaves both currency fields null.
            mapperCfg.CreateMap<Unversioned.Container.InstallmentPaymentData,
                    Versioned._0710.Container.InstallmentPaymentData>()
                .ForMember(x => x.CurrencyCode, opt => opt.MapFrom(src => src.TotalAmount != null
                    ? (short?)src.TotalAmount.CurrencyCode
                    : default(short?)))
                .ForMember(x => x.CurrencyExponent, opt => opt.MapFrom(src => src.TotalAmount != null
                    ? (byte?)src.TotalAmount.CurrencyExponent
                    : default(byte?)))
                .ForMember(x => x.FeeAmount, opt => opt.MapFrom(src =>
                    src.Fee != null ? (long?)src.Fee.Value : default(long?)))
                .ForMember(x => x.TotalAmount, opt => opt.MapFrom(src =>
                    src.TotalAmount != null ? (long?)src.TotalAmount.Value : default(long?)))
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
