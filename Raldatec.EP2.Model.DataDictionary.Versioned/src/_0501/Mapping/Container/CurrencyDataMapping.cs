/*
 * Configures AutoMapper conversions for the _0501 versioned CurrencyData: by matching names in
 * both directions with the unversioned container, and to and from the unversioned Currency with
 * renamed members. In both maps that produce a versioned CurrencyData, ParentContainer and
 * Ep2Extensions are not filled from the source.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Container
{
    public static class CurrencyDataMapping
    {
        public static void CreateMap( MapperConfigurationExpression mapperCfg )
        {
            mapperCfg.CreateMap<Versioned._0501.Container.CurrencyData, Unversioned.Container.CurrencyData>();

            mapperCfg.CreateMap<Unversioned.Container.CurrencyData, Versioned._0501.Container.CurrencyData>()
                     .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                     .ForMember(x => x.ParentContainer, opt => opt.Ignore()); // An internal EP2 reference

            // Currency names its fields differently, so each one is routed explicitly: a Currency
            // with CurrencyExponent 2 yields TrxCurrencyExponent 2, and its CurrencyCode lands in
            // TrxCurrency.
            mapperCfg.CreateMap<Unversioned.Currency, Versioned._0501.Container.CurrencyData>()
                   .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                   .ForMember(dst => dst.ParentContainer, opt => opt.Ignore()) // An internal EP2 reference
                   .ForMember(dst => dst.TrxCurrency, opt => opt.MapFrom(src => src.CurrencyCode))
                   .ForMember(dst => dst.TrxCurrencyExponent, opt => opt.MapFrom(src => src.CurrencyExponent));

            // Reverses the routing of the map above, so a round trip through Currency keeps the
            // code and the exponent.
            mapperCfg.CreateMap<Versioned._0501.Container.CurrencyData, Unversioned.Currency>()
                   .ForMember(dst => dst.CurrencyCode, opt => opt.MapFrom(src => src.TrxCurrency))
                   .ForMember(dst => dst.CurrencyExponent, opt => opt.MapFrom(src => src.TrxCurrencyExponent));
        }
    }
}
