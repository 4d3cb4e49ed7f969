/*
 * Registers AutoMapper type maps that convert the 0700 versioned currency container to and from
 * two unversioned types: the unversioned currency container and Currency, whose code and exponent
 * members have different names. CreateMap only adds entries to the configuration that is passed
 * in, so none of these maps is used until that configuration is built.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

using MdlUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;
using MdlContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
  public static class CurrencyDataMapping
  {
    public static void CreateMap(MapperConfigurationExpression mapperCfg)
    {
      mapperCfg.CreateMap<MdlContainer.CurrencyData, MdlUnversioned.Container.CurrencyData>();

      // Ep2Extensions and ParentContainer exist only on the versioned type, so the map leaves them
      // untouched instead of filling them from the source.
      mapperCfg.CreateMap<MdlUnversioned.Container.CurrencyData, MdlContainer.CurrencyData>()
        .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
        .ForMember(x => x.ParentContainer, opt => opt.Ignore());

      // Currency calls its members CurrencyCode and CurrencyExponent, so they are paired
      // explicitly with TrxCurrency and TrxCurrencyExponent, and the map below uses the same
      // pairing in reverse.
      mapperCfg.CreateMap<EP2.Model.DataDictionary.Unversioned.Currency, MdlContainer.CurrencyData>()
        .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
        .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
        .ForMember(dst => dst.TrxCurrency, opt => opt.MapFrom(src => src.CurrencyCode))
        .ForMember(dst => dst.TrxCurrencyExponent, opt => opt.MapFrom(src => src.CurrencyExponent));

      mapperCfg.CreateMap<MdlContainer.CurrencyData, EP2.Model.DataDictionary.Unversioned.Currency>()
        .ForMember(dst => dst.CurrencyCode, opt => opt.MapFrom(src => src.TrxCurrency))
        .ForMember(dst => dst.CurrencyExponent, opt => opt.MapFrom(src => src.TrxCurrencyExponent));

    }
  }
}
