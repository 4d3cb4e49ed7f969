using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using System;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    /// <summary>
    /// Registers AutoMapper maps in both directions between the 0700 and version-neutral
    /// reconciliation advice file headers.
    /// </summary>
    public class ReconciliationAdviceFileHeaderMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // The neutral header holds one RafDateTime, while 0700 holds a separate date and time;
            // both destination fields are derived from that single value.
            mapperCfg.CreateMap<Unversioned.Container.ReconciliationAdviceFileHeader, Versioned._0700.Container.ReconciliationAdviceFileHeader>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.ReconciliationAdviceFileDate,
                    opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.RafDateTime)))
                .ForMember(dest => dest.ReconciliationAdviceFileTime,
                    opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.RafDateTime)));

            // Recombines the split date and time into one RafDateTime, so a change in either
            // converter method affects round trips.
            mapperCfg.CreateMap<Versioned._0700.Container.ReconciliationAdviceFileHeader, Unversioned.Container.ReconciliationAdviceFileHeader>()
                .ForMember(dest => dest.RafDateTime,
                    opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.ReconciliationAdviceFileDate, src.ReconciliationAdviceFileTime)));
        }
    }
}
