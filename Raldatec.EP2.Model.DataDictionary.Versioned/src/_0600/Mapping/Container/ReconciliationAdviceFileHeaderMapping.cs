using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
    /// <summary>
    /// The mapping between the unversioned <see cref="Unversioned.Container.ReconciliationAdviceFileHeader"/> and the v0600 <see cref="Container.ReconciliationAdviceFileHeader"/> container.
    /// </summary>
    public class ReconciliationAdviceFileHeaderMapping
    {
        /// <summary>
        /// Adds the mapping to the <see cref="MapperConfigurationExpression"/>.
        /// </summary>
        /// <param name="mapperCfg">A reference to the mapper configuration.</param>
        /// <param name="ep2DateTimeConverter">The EP2 date-time converter.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // The unversioned header holds one combined RafDateTime, while v0600 carries date and
            // time as separate fields, so both are derived from the same source value.
            // ParentContainer is ignored because the unversioned side has no counterpart and
            // AutoMapper validation would otherwise flag it as unmapped.
            mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Container.ReconciliationAdviceFileHeader, Model.DataDictionary.Versioned._0600.Container.ReconciliationAdviceFileHeader>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.ReconciliationAdviceFileDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.RafDateTime)))
                .ForMember(dest => dest.ReconciliationAdviceFileTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.RafDateTime)));

            // Reverse direction joins the separate v0600 date and time back into one RafDateTime;
            // both fields feed a single converter call, so they must come from the same header.
            mapperCfg.CreateMap<Model.DataDictionary.Versioned._0600.Container.ReconciliationAdviceFileHeader, Model.DataDictionary.Unversioned.Container.ReconciliationAdviceFileHeader>()
                .ForMember(dest => dest.RafDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.ReconciliationAdviceFileDate, src.ReconciliationAdviceFileTime)));
        }
    }
}
