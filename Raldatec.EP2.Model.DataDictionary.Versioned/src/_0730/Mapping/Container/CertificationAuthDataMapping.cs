using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    /// <summary>
    /// Pairs the 0730 certification authority data with its neutral counterpart in both directions.
    /// </summary>
    public static class CertificationAuthDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Name-matched forward map; the ignore order on the reverse map has no effect, unlike
            // sibling mappings that list Ep2Extensions first.
            mapperCfg.CreateMap<_0730.Container.CertificationAuthData, Unversioned.Container.CertificationAuthData>();

            // Reverse map:
            // - Map Ep2Extensions and ParentContainer to null because these properties are not set in the source
            mapperCfg.CreateMap<Unversioned.Container.CertificationAuthData, _0730.Container.CertificationAuthData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
