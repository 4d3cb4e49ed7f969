/*
 * Registers AutoMapper maps in both directions between the unversioned
 * ReconciliationAdviceFileHeader and its _0501 counterpart, with the supplied Ep2DateTimeConverter
 * handling the date and time fields.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Container
{
    public class ReconciliationAdviceFileHeaderMapping
    {
        /// <summary>
        /// Call this on the configuration before the mapper is built. Both directions use the same
        /// converter instance, so any change to its date or time format affects both.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // The unversioned header keeps a single RafDateTime, which this map splits into
            // separate date and time members. ParentContainer is ignored, so the mapping leaves it
            // unset. The reverse map joins the two members back into RafDateTime through Convert.
            mapperCfg.CreateMap<Unversioned.Container.ReconciliationAdviceFileHeader, _0501.Container.ReconciliationAdviceFileHeader>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.ReconciliationAdviceFileDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.RafDateTime)))
                .ForMember(dest => dest.ReconciliationAdviceFileTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.RafDateTime)));

            //from serialized message to data structure
            mapperCfg.CreateMap<_0501.Container.ReconciliationAdviceFileHeader, Unversioned.Container.ReconciliationAdviceFileHeader>()
                .ForMember(dest => dest.RafDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.ReconciliationAdviceFileDate, src.ReconciliationAdviceFileTime)));
        }
    }
}
