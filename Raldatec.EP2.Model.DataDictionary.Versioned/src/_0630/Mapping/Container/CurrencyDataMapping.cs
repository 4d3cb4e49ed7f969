/*
 * Registers AutoMapper maps that convert the 0630 versioned CurrencyData container to and from its
 * unversioned counterpart, and to and from the unversioned Currency type. All maps go onto the
 * configuration expression the caller passes in, so this must run before a mapper is built from
 * it.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using AutoMapper;
using AutoMapper.Configuration;
using VerCnt = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
using VerCmn = Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using UnverCnt = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    public static class CurrencyDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Members in this direction are matched by name alone.
            mapperCfg.CreateMap<VerCnt.CurrencyData, UnverCnt.CurrencyData>();
            mapperCfg.CreateMap<UnverCnt.CurrencyData, VerCnt.CurrencyData>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
            // Currency uses the names CurrencyCode and CurrencyExponent, so they are routed
            // explicitly into TrxCurrency and TrxCurrencyExponent.
            mapperCfg.CreateMap<Currency, VerCnt.CurrencyData>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.TrxCurrency, opt => opt.MapFrom(src => src.CurrencyCode))
                .ForMember(dst => dst.TrxCurrencyExponent, opt => opt.MapFrom(src => src.CurrencyExponent))
                ;
            // Reverses the Currency map above, carrying code and exponent back.
            mapperCfg.CreateMap<VerCnt.CurrencyData, Currency>()
                .ForMember(dst => dst.CurrencyCode, opt => opt.MapFrom(src => src.TrxCurrency))
                .ForMember(dst => dst.CurrencyExponent, opt => opt.MapFrom(src => src.TrxCurrencyExponent))
                ;
        }
    }
}
