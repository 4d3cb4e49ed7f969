/*
 * Registers four AutoMapper maps that link the version 0600 CurrencyData container with both the
 * unversioned CurrencyData container and the unversioned Currency type, all on the caller's
 * configuration expression. The container-to-container pair relies on AutoMapper matching members
 * by name. The Currency pair renames its members, linking TrxCurrency to CurrencyCode and
 * TrxCurrencyExponent to CurrencyExponent.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
    public static class CurrencyDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // No member options are given here, so every destination member must match a source
            // member by name for the configuration to validate.
            mapperCfg
                .CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container.CurrencyData,
                    Raldatec.EP2.Model.DataDictionary.Unversioned.Container.CurrencyData>();

            // Ep2Extensions and ParentContainer are ignored, so they are not set by this map.
            mapperCfg
                .CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Container.CurrencyData,
                    Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container.CurrencyData>()
                .ForMember(x => x.Ep2Extensions,
                    opt => opt.Ignore())
                .ForMember(x => x.ParentContainer,
                    opt => opt.Ignore());

            // The versioned container can also be built from a plain Currency, for example
            // CurrencyCode 978 with CurrencyExponent 2 gives TrxCurrency 978 and
            // TrxCurrencyExponent 2.
            mapperCfg
                .CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Currency,
                    Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container.CurrencyData>()
                .ForMember(dst => dst.Ep2Extensions,
                    opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer,
                    opt => opt.Ignore())
                .ForMember(dst => dst.TrxCurrency,
                    opt => opt.MapFrom(src => src.CurrencyCode))
                .ForMember(dst => dst.TrxCurrencyExponent,
                    opt => opt.MapFrom(src => src.CurrencyExponent));

            // Inverse of the map above, so a round trip keeps both the currency code and the
            // exponent.
            mapperCfg
                .CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container.CurrencyData,
                    Raldatec.EP2.Model.DataDictionary.Unversioned.Currency>()
                .ForMember(dst => dst.CurrencyCode,
                    opt => opt.MapFrom(src => src.TrxCurrency))
                .ForMember(dst => dst.CurrencyExponent,
                    opt => opt.MapFrom(src => src.TrxCurrencyExponent));
        }
    }
}
