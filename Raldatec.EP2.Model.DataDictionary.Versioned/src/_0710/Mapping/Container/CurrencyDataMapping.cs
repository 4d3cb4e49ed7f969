/*
 * Registers AutoMapper maps that move currency data between the versioned CurrencyData container
 * and two unversioned shapes. One is the matching CurrencyData container, copied by member name.
 * The other is Currency, whose code and exponent are renamed to the transaction fields.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

using AutoMapper;
using AutoMapper.Configuration;

using xml = Raldatec.EP2.Model.DataDictionary.Versioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class CurrencyDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<CurrencyData, Unversioned.Container.CurrencyData>();

            // ParentContainer and Ep2Extensions are left unset when the versioned container is
            // built from unversioned data.
            mapperCfg.CreateMap<Unversioned.Container.CurrencyData, CurrencyData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
			mapperCfg.CreateMap<Unversioned.Currency, CurrencyData>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dst => dst.TrxCurrency, opt => opt.MapFrom(src => src.CurrencyCode))
				.ForMember(dst => dst.TrxCurrencyExponent, opt => opt.MapFrom(src => src.CurrencyExponent));
			// Mirrors the renaming above, reading TrxCurrency and TrxCurrencyExponent back into
			// CurrencyCode and CurrencyExponent.
			mapperCfg.CreateMap<Versioned._0710.Container.CurrencyData, Unversioned.Currency>()
				.ForMember(dst => dst.CurrencyCode, opt => opt.MapFrom(src => src.TrxCurrency))
				.ForMember(dst => dst.CurrencyExponent, opt => opt.MapFrom(src => src.TrxCurrencyExponent));
        }
	}
}
