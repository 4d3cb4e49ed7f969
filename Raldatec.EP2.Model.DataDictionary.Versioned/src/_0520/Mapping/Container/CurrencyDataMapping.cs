/*
 * Registers four AutoMapper maps that link 0520 CurrencyData both to its unversioned container
 * counterpart and to Unversioned.Currency, so either unversioned shape can be turned into the 0520
 * container and back.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
    public static class CurrencyDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<_0520.Container.CurrencyData, Unversioned.Container.CurrencyData>();

            // ParentContainer and Ep2Extensions are not mapped into the 0520 container.
            mapperCfg.CreateMap<Unversioned.Container.CurrencyData, _0520.Container.CurrencyData>()
                     .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                     .ForMember(x => x.ParentContainer, opt => opt.Ignore());

            // The member names differ here, so code and exponent are renamed explicitly. For
            // example, CurrencyCode becomes TrxCurrency and CurrencyExponent becomes
            // TrxCurrencyExponent.
            mapperCfg.CreateMap<Unversioned.Currency, _0520.Container.CurrencyData>()
                     .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                     .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                     .ForMember(dst => dst.TrxCurrency,
                                opt => opt.MapFrom(src => src.CurrencyCode))
                     .ForMember(dst => dst.TrxCurrencyExponent,
                                opt => opt.MapFrom(src => src.CurrencyExponent));

            // This reverses the renaming above. Currency members not named here are still matched
            // by name, and no members are ignored.
            mapperCfg.CreateMap<_0520.Container.CurrencyData, Unversioned.Currency>()
                     .ForMember(dst => dst.CurrencyCode,
                                opt => opt.MapFrom(src => src.TrxCurrency))
                     .ForMember(dst => dst.CurrencyExponent,
                                opt => opt.MapFrom(src => src.TrxCurrencyExponent));
        }
    }
}
