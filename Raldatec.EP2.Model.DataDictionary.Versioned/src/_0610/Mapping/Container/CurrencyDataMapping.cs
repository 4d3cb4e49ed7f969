/*
 * Registers AutoMapper maps that convert the versioned currency data container to and from its
 * unversioned counterpart by matching member names, and to and from a currency value whose code
 * and exponent sit under different member names.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    public static class CurrencyDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<CurrencyData, Unversioned.Container.CurrencyData>();

            // The parent container link and extensions have no unversioned source, so they are
            // skipped and left unset.
            mapperCfg.CreateMap<Unversioned.Container.CurrencyData, CurrencyData>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());

            mapperCfg.CreateMap<Currency, CurrencyData>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.TrxCurrency, opt => opt.MapFrom(src => src.CurrencyCode))
                .ForMember(dst => dst.TrxCurrencyExponent, opt => opt.MapFrom(src => src.CurrencyExponent));

            // Undoes the renames of the map above, so TrxCurrency goes back to CurrencyCode and
            // TrxCurrencyExponent goes back to CurrencyExponent.
            mapperCfg.CreateMap<CurrencyData, Currency>()
                .ForMember(dst => dst.CurrencyCode, opt => opt.MapFrom(src => src.TrxCurrency))
                .ForMember(dst => dst.CurrencyExponent, opt => opt.MapFrom(src => src.TrxCurrencyExponent));
        }
    }
}
