/*
 * Registers the AutoMapper maps that convert ContactlessConfigurationOptions between its 0730 and
 * unversioned forms, one map per direction, on the caller's configuration expression; this has to
 * run before that configuration is used to build a mapper.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public static class ContactlessConfigurationOptionsMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // With no overrides, members pair up by name.
            mapperCfg.CreateMap<_0730.Container.ContactlessConfigurationOptions,
                Unversioned.Container.ContactlessConfigurationOptions>();

            // Reverse map:
            // - Map Ep2Extensions and ParentContainer to null because these properties are not set in the source
            mapperCfg.CreateMap<Unversioned.Container.ContactlessConfigurationOptions,
                _0730.Container.ContactlessConfigurationOptions>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
