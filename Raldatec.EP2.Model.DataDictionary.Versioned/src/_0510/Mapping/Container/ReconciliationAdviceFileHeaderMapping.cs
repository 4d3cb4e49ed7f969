/*
 * Registers AutoMapper maps both ways between the unversioned and 0510 reconciliation advice file
 * headers. Going to 0510, one combined date-time is split into separate date and time fields.
 * Coming back, those two fields are joined again. The same converter instance is used for both
 * directions.
 */
using AutoMapper;

using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
    public class ReconciliationAdviceFileHeaderMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // ParentContainer is ignored, so the mapped header has no parent set. Date and time
            // both come from the same RafDateTime value through the converter.
            mapperCfg.CreateMap<Unversioned.Container.ReconciliationAdviceFileHeader,
                    Versioned._0510.Container.ReconciliationAdviceFileHeader>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.ReconciliationAdviceFileDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.RafDateTime)))
                .ForMember(dest => dest.ReconciliationAdviceFileTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.RafDateTime)));

            // Other members map by matching names; only RafDateTime needs the date and time fields
            // combined.
            mapperCfg.CreateMap<Versioned._0510.Container.ReconciliationAdviceFileHeader,
                    Unversioned.Container.ReconciliationAdviceFileHeader>()
                .ForMember(dest => dest.RafDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.ReconciliationAdviceFileDate, src.ReconciliationAdviceFileTime)));
        }
    }
}
