/*
 * Maps OriginalDataElements both ways between the 0710 and unversioned containers, combining the
 * separate date and time members into one TransactionDateTime and splitting it back.
 */
using System;
using AutoMapper;
using AutoMapper.Configuration;
using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;

using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class OriginalDataElementsMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // The lambda captures ep2DateTimeConverter, so Convert runs for each mapped object at
            // map time, not when the configuration is built; other members match by name.
            mapperCfg.CreateMap<_0710.Container.OriginalDataElements, Unversioned.Container.OriginalDataElements>()
                .ForMember(dst => dst.TransactionDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.TransactionDate, src.TransactionTime)));

            // ConvertToEp2Date and ConvertToEp2Time each read the same TransactionDateTime,
            // reversing the combination above; ParentContainer and Ep2Extensions stay unwritten.
            mapperCfg.CreateMap<Unversioned.Container.OriginalDataElements, _0710.Container.OriginalDataElements>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dst => dst.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
        }
    }
}
