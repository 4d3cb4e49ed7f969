/*
 * Registers two-way AutoMapper maps between the unversioned and the 0610 versioned reconciliation
 * advice file header. On the way to the versioned form, the single RafDateTime value is split into
 * separate date and time members. On the way back, those two members are joined into one value.
 * Both directions go through the same passed-in Ep2DateTimeConverter.
 */
using System;
using System.Text;
using AutoMapper;
using AutoMapper.Configuration;
using Ep2DdUnverContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Ep2DdVerContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;
using Ep2DdVerCommon = Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Ep2DdVerMapping = Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    public class ReconciliationAdviceFileHeaderMapping
    {
        /// <summary>
        /// The converter is captured by the MapFrom lambdas and called each time a header is
        /// mapped, not while CreateMap runs.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DdVerMapping.Converter.Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // ParentContainer is ignored, so the mapper never sets it. The date and the time are
            // read from the same RafDateTime through two separate converter calls.
            mapperCfg.CreateMap<Ep2DdUnverContainer.ReconciliationAdviceFileHeader, Ep2DdVerContainer.ReconciliationAdviceFileHeader>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.ReconciliationAdviceFileDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.RafDateTime)))
                .ForMember(dest => dest.ReconciliationAdviceFileTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.RafDateTime)))
                ;

            // Only RafDateTime is configured here. Every other member is matched by name.
            mapperCfg.CreateMap<Ep2DdVerContainer.ReconciliationAdviceFileHeader, Ep2DdUnverContainer.ReconciliationAdviceFileHeader>()
                .ForMember(dest => dest.RafDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.ReconciliationAdviceFileDate, src.ReconciliationAdviceFileTime)))
                ;
        }
    }
}
