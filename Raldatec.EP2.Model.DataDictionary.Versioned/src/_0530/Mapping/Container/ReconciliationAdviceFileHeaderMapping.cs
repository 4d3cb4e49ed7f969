/*
 * Registers AutoMapper maps in both directions between the unversioned reconciliation advice file
 * header and its 0530 container form. The unversioned side holds one RafDateTime, and the 0530
 * side splits it into separate date and time fields.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;
using MapperExpression = AutoMapper.Configuration.MapperConfigurationExpression;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container
{
  public class ReconciliationAdviceFileHeaderMapping
  {
    #region CreateMap

    /// <summary>
    /// The mapping lambdas capture this converter and call it each time a header is mapped, not
    /// when the map is registered.
    /// </summary>
    public static void CreateMap(MapperExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
    {
      // Date and time are both taken from the same RafDateTime. ParentContainer is not filled by
      // the map.
      mapperCfg.CreateMap<ReconciliationAdviceFileHeader, _0530.Container.ReconciliationAdviceFileHeader>()
        .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
        .ForMember(dest => dest.ReconciliationAdviceFileDate,
          opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.RafDateTime)))
        .ForMember(dest => dest.ReconciliationAdviceFileTime,
          opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.RafDateTime)));


      // The reverse map rebuilds RafDateTime by passing both fields to the converter together.
      mapperCfg.CreateMap<_0530.Container.ReconciliationAdviceFileHeader, ReconciliationAdviceFileHeader>()
        .ForMember(dest => dest.RafDateTime,
          opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.ReconciliationAdviceFileDate, src.ReconciliationAdviceFileTime)));
    }

    #endregion
  }
}
