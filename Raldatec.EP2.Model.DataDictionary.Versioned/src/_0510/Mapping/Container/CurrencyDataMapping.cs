/*
 * Registers four AutoMapper maps for the 0510 CurrencyData container. Two form a round trip with
 * the unversioned CurrencyData, matched by member name. The other two form a round trip with
 * Currency, whose code and exponent members have different names.
 */
using AutoMapper;
using AutoMapper.Configuration;
using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
    public static class CurrencyDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            //Versioned -> Unversioned..
            mapperCfg.CreateMap<VersionedContainer.CurrencyData, UnversionedContainer.CurrencyData>();

            //Unversioned -> Versioned..
            mapperCfg.CreateMap<UnversionedContainer.CurrencyData, VersionedContainer.CurrencyData>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());

            // CurrencyCode goes to TrxCurrency and CurrencyExponent to TrxCurrencyExponent; any
            // other members still pair by name.
            mapperCfg.CreateMap<Currency, VersionedContainer.CurrencyData>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.TrxCurrency, opt => opt.MapFrom(src => src.CurrencyCode))
                .ForMember(dst => dst.TrxCurrencyExponent, opt => opt.MapFrom(src => src.CurrencyExponent));

            // Mirrors the map above, so a Currency built from CurrencyData takes its code and
            // exponent from the Trx-prefixed members.
            mapperCfg.CreateMap<VersionedContainer.CurrencyData, Currency>()
                .ForMember(dst => dst.CurrencyCode, opt => opt.MapFrom(src => src.TrxCurrency))
                .ForMember(dst => dst.CurrencyExponent, opt => opt.MapFrom(src => src.TrxCurrencyExponent));
        }
    }
}
