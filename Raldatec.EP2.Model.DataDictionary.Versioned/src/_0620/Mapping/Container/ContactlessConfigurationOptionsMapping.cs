/*
 * Maps ContactlessConfigurationOptions both ways between the _0620 and unversioned models. Each
 * direction excludes members that the other side does not fill by name.
 */
using AutoMapper;
using AutoMapper.Configuration;
using ContainerModel = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class ContactlessConfigurationOptionsMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ContactlessCashbackData and ContactlessTerminalRiskManagementData on the unversioned
            // object are not filled from a _0620 source. They keep whatever the destination
            // already held, so a caller needing them must set them separately.
            mapperCfg.CreateMap<_0620.Container.ContactlessConfigurationOptions, ContainerModel.ContactlessConfigurationOptions>()
                .ForMember(x => x.ContactlessCashbackData, opt => opt.Ignore())
                .ForMember(x => x.ContactlessTerminalRiskManagementData, opt => opt.Ignore());
            
            // Going back, Ep2Extensions and ParentContainer are likewise skipped and left
            // untouched.
            mapperCfg.CreateMap<ContainerModel.ContactlessConfigurationOptions, _0620.Container.ContactlessConfigurationOptions>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
