/*
 * Registers AutoMapper maps between the V720 CurrencyData container, the unversioned CurrencyData
 * container and UUV.Currency. The maps between the two containers rely on members with matching
 * names, while the maps to and from Currency rename the fields explicitly in both directions.
 */
using AutoMapper;
using AutoMapper.Configuration;

using V720 = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using UV = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using UUV = Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class CurrencyDataMapping
    {

        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<V720.CurrencyData, UV.CurrencyData>();

            mapperCfg.CreateMap<UV.CurrencyData, V720.CurrencyData>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());

            // Currency names its fields CurrencyCode and CurrencyExponent, so each is routed to
            // TrxCurrency and TrxCurrencyExponent; Ep2Extensions and ParentContainer are not set.
            mapperCfg.CreateMap<UUV.Currency, V720.CurrencyData>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.TrxCurrency, opt => opt.MapFrom(src => src.CurrencyCode))
                .ForMember(dst => dst.TrxCurrencyExponent, opt => opt.MapFrom(src => src.CurrencyExponent));

            // This reverses the map above, so a code and exponent survive a round trip.
            mapperCfg.CreateMap<V720.CurrencyData, UUV.Currency>()
                .ForMember(dst => dst.CurrencyCode, opt => opt.MapFrom(src => src.TrxCurrency))
                .ForMember(dst => dst.CurrencyExponent, opt => opt.MapFrom(src => src.TrxCurrencyExponent));
                
        }
    }
}
