/*
 * Registers four AutoMapper maps for the 0620 currency container. Versioned and unversioned
 * CurrencyData map in both directions by matching member names, while versioned CurrencyData maps
 * to and from the Currency type with the code and exponent members paired explicitly, because
 * their names differ.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Resolver;
using UnversionedModel = Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class CurrencyDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0620.Container.CurrencyData, UnversionedModel.Container.CurrencyData>();
            // Ep2Extensions and ParentContainer are ignored, so they keep whatever the destination
            // object already holds and do not count as unmapped when the configuration is
            // validated.
            mapperCfg.CreateMap<UnversionedModel.Container.CurrencyData, Versioned._0620.Container.CurrencyData>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
            mapperCfg.CreateMap<Currency, Versioned._0620.Container.CurrencyData>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.TrxCurrency, opt => opt.MapFrom(src => src.CurrencyCode))
                .ForMember(dst => dst.TrxCurrencyExponent, opt => opt.MapFrom(src => src.CurrencyExponent));
            // The reverse map pairs the same two members the other way, so a Currency sent through
            // CurrencyData and back keeps its code and exponent.
            mapperCfg.CreateMap<Versioned._0620.Container.CurrencyData,Currency>()
                .ForMember(dst => dst.CurrencyCode, opt => opt.MapFrom(src => src.TrxCurrency))
                .ForMember(dst => dst.CurrencyExponent, opt => opt.MapFrom(src => src.TrxCurrencyExponent));
        }
    }
}
