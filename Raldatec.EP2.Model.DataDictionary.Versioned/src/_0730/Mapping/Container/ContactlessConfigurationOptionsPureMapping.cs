/*
 * Adds the two AutoMapper maps for ContactlessConfigurationOptionsPure, 0730 to unversioned and
 * back, to the configuration expression passed in; it only records the maps, and the mapping
 * itself happens later through a mapper built from that configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public static class ContactlessConfigurationOptionsPureMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // AutoMapper fills the unversioned members by name matching alone.
            mapperCfg.CreateMap<_0730.Container.ContactlessConfigurationOptionsPure,
                Unversioned.Container.ContactlessConfigurationOptionsPure>();

            // Reverse map:
            // - Map Ep2Extensions and ParentContainer to null because these properties are not set in the source
            mapperCfg.CreateMap<Unversioned.Container.ContactlessConfigurationOptionsPure,
                _0730.Container.ContactlessConfigurationOptionsPure>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
