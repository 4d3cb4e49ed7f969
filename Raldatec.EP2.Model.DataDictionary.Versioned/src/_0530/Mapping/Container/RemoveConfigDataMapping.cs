/*
 * Registers AutoMapper maps in both directions between the unversioned and 0530 RemoveConfigData
 * types, matching members by name.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using AutoMapper;
using AutoMapper.Configuration;
using MapperExpression = AutoMapper.Configuration.MapperConfigurationExpression;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container
{
  public static class RemoveConfigDataMapping
  {
    #region CreateMap

    public static void CreateMap(MapperExpression mapperCfg)
    { 
      mapperCfg.CreateMap<_0530.Container.RemoveConfigData, RemoveConfigData>();
      // Ignoring ParentContainer and Ep2Extensions leaves them with whatever values the
      // destination object was constructed with.
      mapperCfg.CreateMap<RemoveConfigData, _0530.Container.RemoveConfigData>()
        .ForMember(x => x.ParentContainer, opt => opt.Ignore())
        .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
    }

    #endregion

  }
}
