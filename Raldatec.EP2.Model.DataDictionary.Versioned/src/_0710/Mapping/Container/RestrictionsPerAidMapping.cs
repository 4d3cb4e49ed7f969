/*
 * Registers two-way AutoMapper maps for RestrictionsPerAid between the 0710 and unversioned
 * containers. The inbound map copies every member by name.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class RestrictionsPerAidMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0710.Container.RestrictionsPerAid, RestrictionsPerAid>();
            
            // Outbound, ParentContainer and Ep2Extensions are skipped, so this map does not fill
            // them.
            mapperCfg.CreateMap<RestrictionsPerAid, Versioned._0710.Container.RestrictionsPerAid>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
