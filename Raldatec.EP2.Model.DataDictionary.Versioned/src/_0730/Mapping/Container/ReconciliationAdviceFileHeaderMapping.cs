/*
 * Registers AutoMapper maps in both directions between the unversioned reconciliation advice file
 * header and its 0730 container form. The unversioned side holds a single RafDateTime, while the
 * container side holds separate date and time fields. The outbound map splits that one value
 * through the given converter's date and time methods, and the inbound map joins the two fields
 * back into one value through the converter's Convert method.
 */
using System;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;
using EP2Container = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public class ReconciliationAdviceFileHeaderMapping
    {
        public static void CreateMap(
            MapperConfigurationExpression mapperCfg,
            Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // ParentContainer is ignored, so it is left as constructed rather than filled by name.
            // The converter is captured by these lambdas and runs on each mapping, not when the
            // map is configured.
            mapperCfg.CreateMap<ReconciliationAdviceFileHeader, EP2Container.ReconciliationAdviceFileHeader>()
                     .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                     .ForMember(dest => dest.ReconciliationAdviceFileDate,
                                opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.RafDateTime)))
                     .ForMember(dest => dest.ReconciliationAdviceFileTime,
                                opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.RafDateTime)));
            
            // Members other than RafDateTime are matched by name.
            mapperCfg.CreateMap<EP2Container.ReconciliationAdviceFileHeader, ReconciliationAdviceFileHeader>()
                     .ForMember(dest => dest.RafDateTime,
                                opt => opt.MapFrom(
                                    src => ep2DateTimeConverter.Convert(src.ReconciliationAdviceFileDate, src.ReconciliationAdviceFileTime)));
        }
    }
}
