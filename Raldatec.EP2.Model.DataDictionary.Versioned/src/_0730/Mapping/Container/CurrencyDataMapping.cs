/*
 * Registers AutoMapper maps that convert the versioned CurrencyData container to and from its
 * unversioned counterpart, and to and from a Currency value whose members have different names.
 * Going into CurrencyData, CurrencyCode becomes TrxCurrency and CurrencyExponent becomes
 * TrxCurrencyExponent. The last map reverses that renaming.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public static class CurrencyDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Versioned -> Unversioned
            mapperCfg
                .CreateMap<CurrencyData, Unversioned.Container.CurrencyData>();

            // Unversioned -> Versioned
            mapperCfg
                .CreateMap<Unversioned.Container.CurrencyData, CurrencyData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // ParentContainer and Ep2Extensions have no source to fill them, so they are ignored.
            // Ignoring them also keeps AutoMapper's configuration validation from reporting them
            // as unmapped.
            mapperCfg
                .CreateMap<Unversioned.Currency, CurrencyData>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.TrxCurrency, opt => opt.MapFrom(src => src.CurrencyCode))
                .ForMember(dst => dst.TrxCurrencyExponent, opt => opt.MapFrom(src => src.CurrencyExponent));

            // Reverse renaming: a CurrencyData with TrxCurrency 978 and TrxCurrencyExponent 2
            // yields CurrencyCode 978 and CurrencyExponent 2.
            mapperCfg
                .CreateMap<CurrencyData, Currency>()
                .ForMember(dst => dst.CurrencyCode, opt => opt.MapFrom(src => src.TrxCurrency))
                .ForMember(dst => dst.CurrencyExponent, opt => opt.MapFrom(src => src.TrxCurrencyExponent));
        }
    }
}
