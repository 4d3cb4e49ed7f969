/*
 * Registers two-way AutoMapper maps between the unversioned reconciliation advice file header and
 * its 0720 versioned form. One combined date-time is split into separate date and time fields, and
 * the two are joined back on the return trip.
 */
using System;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public class ReconciliationAdviceFileHeaderMapping
    {
        /// <summary>
        /// Both maps use the same converter instance. Splitting and joining must stay inverse, or a
        /// round trip changes RafDateTime.
        /// </summary>
        public static void CreateMap(
            MapperConfigurationExpression mapperCfg,
            Ep2DateTimeConverter ep2DateTimeConverter
        )
        {
            // ParentContainer is ignored, so this map never sets it. RafDateTime is read twice,
            // once for the date and once for the time. Other members map by name matching.
            mapperCfg.CreateMap<ReconciliationAdviceFileHeader, Versioned._0720.Container.ReconciliationAdviceFileHeader>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(
                    dest => dest.ReconciliationAdviceFileDate,
                    opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.RafDateTime))
                )
                .ForMember(
                    dest => dest.ReconciliationAdviceFileTime,
                    opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.RafDateTime))
                )
                ;

            // Date and time are passed together to Convert. Any empty or partial pair is therefore
            // handled by the converter, not here.
            mapperCfg.CreateMap<Versioned._0720.Container.ReconciliationAdviceFileHeader, ReconciliationAdviceFileHeader>()
                .ForMember(
                    dest => dest.RafDateTime,
                    opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.ReconciliationAdviceFileDate, src.ReconciliationAdviceFileTime))
                )
                ;
        }
    }
}
