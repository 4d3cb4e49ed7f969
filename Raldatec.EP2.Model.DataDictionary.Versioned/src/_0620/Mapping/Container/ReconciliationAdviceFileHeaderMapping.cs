/*
 * Registers a pair of AutoMapper maps between the unversioned and the 0620 versioned
 * reconciliation advice file header. The unversioned side holds one RafDateTime, while the
 * versioned side holds a separate date and time. Mapping toward the versioned type splits that
 * value into the two members, and mapping back joins them again. Both directions use the one
 * converter instance passed in by the caller. CreateMap must run on the configuration before a
 * mapper is built from it.
 */
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using UnversionedConatiner = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public class ReconciliationAdviceFileHeaderMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Unversioned to versioned: ParentContainer is not filled from the source and keeps
            // the value the new versioned object starts with. Date and time are both derived from
            // the same RafDateTime, so they always describe one moment.
            mapperCfg
                .CreateMap<UnversionedConatiner.ReconciliationAdviceFileHeader, VersionedContainer.ReconciliationAdviceFileHeader>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.ReconciliationAdviceFileDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.RafDateTime)))
                .ForMember(dest => dest.ReconciliationAdviceFileTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.RafDateTime)));
            
            // Versioned to unversioned: RafDateTime is rebuilt from both parts in a single
            // converter call. Nothing is ignored in this direction, so the other members map by
            // matching names.
            mapperCfg
                .CreateMap<VersionedContainer.ReconciliationAdviceFileHeader, UnversionedConatiner.ReconciliationAdviceFileHeader>()
                .ForMember(dest => dest.RafDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.ReconciliationAdviceFileDate, src.ReconciliationAdviceFileTime)));
        }
    }
}
