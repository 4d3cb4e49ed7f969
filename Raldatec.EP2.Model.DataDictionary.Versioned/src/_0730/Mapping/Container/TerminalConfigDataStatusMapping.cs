/*
 * Adds one one-way AutoMapper map, from the unversioned TerminalConfigData to the versioned
 * TerminalConfigDataStatus. It must be registered on the expression before the mapper
 * configuration is built from it.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    using AutoMapper;
    using AutoMapper.Configuration;

    using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
    using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;

    public static class TerminalConfigDataStatusMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The three ignored destination members get no value from the source.
            mapperCfg.CreateMap<UnversionedContainer.TerminalConfigData, VersionedContainer.TerminalConfigDataStatus>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.DataLastChangeDate, opt => opt.Ignore());
        }
    }
}
