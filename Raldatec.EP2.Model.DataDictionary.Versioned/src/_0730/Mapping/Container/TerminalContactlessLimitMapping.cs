/*
 * Registers AutoMapper maps both ways between the versioned and unversioned
 * TerminalContactlessLimit. The versioned-to-unversioned map relies entirely on name-matching
 * conventions.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    using AutoMapper;
    using AutoMapper.Configuration;

    using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
    using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;

    public static class TerminalContactlessLimitMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<VersionedContainer.TerminalContactlessLimit, UnversionedContainer.TerminalContactlessLimit>();

            // Mapping into the versioned type leaves Ep2Extensions and ParentContainer unset, so a
            // caller that needs them has to assign them after mapping.
            mapperCfg.CreateMap<UnversionedContainer.TerminalContactlessLimit, VersionedContainer.TerminalContactlessLimit>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
