/*
 * Registers two-way AutoMapper maps between the unversioned reconciliation advice file header and
 * its 0710 container form. In the outbound map, the single RafDateTime value is split by the
 * shared Ep2DateTimeConverter into separate date and time members. The inbound map joins those two
 * members back into RafDateTime. Both maps must be registered before the mapper configuration is
 * built.
 */
using System;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public class ReconciliationAdviceFileHeaderMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // ParentContainer is left unset instead of being matched by name. The date and time
            // members are both derived from the same RafDateTime value.
            mapperCfg.CreateMap<ReconciliationAdviceFileHeader, _0710.Container.ReconciliationAdviceFileHeader>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.ReconciliationAdviceFileDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.RafDateTime)))
                .ForMember(dest => dest.ReconciliationAdviceFileTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.RafDateTime)));

            // Rebuilding RafDateTime needs both the date and the time member of the 0710 header.
            mapperCfg.CreateMap<_0710.Container.ReconciliationAdviceFileHeader, ReconciliationAdviceFileHeader>()
                .ForMember(dest => dest.RafDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.ReconciliationAdviceFileDate, src.ReconciliationAdviceFileTime)));
        }
    }
}
