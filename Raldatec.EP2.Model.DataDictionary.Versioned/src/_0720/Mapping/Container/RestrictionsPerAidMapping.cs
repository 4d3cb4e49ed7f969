/*
 * Registers AutoMapper maps in both directions between the 0720 versioned and unversioned per-AID
 * restriction containers.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class RestrictionsPerAidMapping
    {
        public static void CreateMap(
            MapperConfigurationExpression mapperCfg
        )
        {
            // Relies entirely on AutoMapper's member-name matching.
            mapperCfg.CreateMap<Versioned._0720.Container.RestrictionsPerAid, RestrictionsPerAid>();

            // ParentContainer and Ep2Extensions are ignored, so they stay unset on the versioned
            // result.
            mapperCfg.CreateMap<RestrictionsPerAid, Versioned._0720.Container.RestrictionsPerAid>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
