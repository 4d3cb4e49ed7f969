/*
 * Registers AutoMapper maps between the versioned CurrencyData container and its unversioned
 * counterpart, plus maps to and from the unversioned Currency type. All of them must be added to
 * the expression before a mapper configuration is built from it.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container
{
    using AutoMapper;
    using AutoMapper.Configuration;
    using UnVersioned = Raldatec.EP2.Model.DataDictionary.Unversioned;
    using UnVersioned_Container = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
    using Versioned_Container = Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;

    public static class CurrencyDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned_Container.CurrencyData, UnVersioned_Container.CurrencyData>();

            // Neither member is filled from the source, so they are ignored to keep configuration
            // validation from reporting them as unmapped, and they keep the new object's own
            // values.
            mapperCfg.CreateMap<UnVersioned_Container.CurrencyData, Versioned_Container.CurrencyData>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());

            // The member names differ across these types, so the currency code and exponent are
            // paired explicitly; the reverse map below undoes the same pairing.
            mapperCfg.CreateMap<UnVersioned.Currency, Versioned_Container.CurrencyData>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.TrxCurrency, opt => opt.MapFrom(src => src.CurrencyCode))
                .ForMember(dst => dst.TrxCurrencyExponent, opt => opt.MapFrom(src => src.CurrencyExponent));

            mapperCfg.CreateMap<Versioned_Container.CurrencyData, UnVersioned.Currency>()
                .ForMember(dst => dst.CurrencyCode, opt => opt.MapFrom(src => src.TrxCurrency))
                .ForMember(dst => dst.CurrencyExponent, opt => opt.MapFrom(src => src.TrxCurrencyExponent));
        }
    }
}
