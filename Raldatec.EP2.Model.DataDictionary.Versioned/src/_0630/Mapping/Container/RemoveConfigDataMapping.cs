/*
 * Registers AutoMapper maps in both directions between the 0630 and unversioned RemoveConfigData
 * containers. The 0630-to-unversioned map relies only on matching member names.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    public static class RemoveConfigDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0630.Container.RemoveConfigData, Unversioned.Container.RemoveConfigData>();
            // ParentContainer and Ep2Extensions are ignored, so the 0630 result gets neither from
            // the unversioned source.
            mapperCfg.CreateMap<Unversioned.Container.RemoveConfigData, Versioned._0630.Container.RemoveConfigData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
