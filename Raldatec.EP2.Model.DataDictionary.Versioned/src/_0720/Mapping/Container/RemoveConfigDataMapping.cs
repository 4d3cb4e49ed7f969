/*
 * Registers AutoMapper maps in both directions between the 0720 versioned and unversioned
 * remove-config-data containers.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class RemoveConfigDataMapping
    {
        public static void CreateMap(
            MapperConfigurationExpression mapperCfg
        )
        {
            // Rid is ignored toward the unversioned type, so it is never filled from the versioned
            // container.
            mapperCfg.CreateMap<Versioned._0720.Container.RemoveConfigData, RemoveConfigData>()
                .ForMember(x => x.Rid, opt => opt.Ignore());

            // ParentContainer and Ep2Extensions are ignored, which leaves them unset on the
            // versioned result.
            mapperCfg.CreateMap<RemoveConfigData, Versioned._0720.Container.RemoveConfigData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
