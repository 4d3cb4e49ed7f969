/*
 * Registers both directions of the AutoMapper map between the unversioned and the 0620 versioned
 * RestrictionsPerAid container. Only the map toward the versioned type needs member settings.
 */
using UnversionedConatiner = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class RestrictionsPerAidMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // Versioned to unversioned relies entirely on name matching, with no member settings.
            mapperCfg
                .CreateMap<VersionedContainer.RestrictionsPerAid, UnversionedConatiner.RestrictionsPerAid>();

            // Unversioned to versioned: ParentContainer and Ep2Extensions are skipped, so they
            // keep whatever the new versioned object starts with.
            mapperCfg
                .CreateMap<UnversionedConatiner.RestrictionsPerAid, VersionedContainer.RestrictionsPerAid>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
