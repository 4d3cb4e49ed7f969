using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    public static class RemoveConfigDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Rid has no source on the 7.1.0 side and is left unset by this map.
            mapperCfg.CreateMap<Versioned._0700.Container.RemoveConfigData, RemoveConfigData>()
                .ForMember(x => x.Rid, opt => opt.Ignore());
            
            // Parent link and extensions are skipped, so a mapped container is not attached to any
            // parent.
            mapperCfg.CreateMap<RemoveConfigData, Versioned._0700.Container.RemoveConfigData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
