/*
 * Sets up two-way AutoMapper conversion for TerminalFloorLimit between the versioned and
 * unversioned containers, with the same shape as TerminalContactlessLimitMapping.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    using AutoMapper;
    using AutoMapper.Configuration;

    using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
    using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;

    public static class TerminalFloorLimitMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<VersionedContainer.TerminalFloorLimit, UnversionedContainer.TerminalFloorLimit>();

            // Ep2Extensions and ParentContainer are excluded here, so configuration validation
            // does not flag them as unmapped.
            mapperCfg.CreateMap<UnversionedContainer.TerminalFloorLimit, VersionedContainer.TerminalFloorLimit>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
