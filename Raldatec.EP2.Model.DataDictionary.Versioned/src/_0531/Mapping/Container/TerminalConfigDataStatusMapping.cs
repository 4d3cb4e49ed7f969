/*
 * Registers an AutoMapper map from the unversioned terminal config data container to the versioned
 * status container, so a caller must pass its configuration expression before building the mapper.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
    using global::AutoMapper;
    using global::AutoMapper.Configuration;
    using TerminalConfigDataStatus = Versioned._0531.Container.TerminalConfigDataStatus;

    public static class TerminalConfigDataStatusMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Ignoring these members keeps AutoMapper's configuration validation from demanding a
            // source for them and leaves them unset on mapped results.
            mapperCfg.CreateMap<Unversioned.Container.TerminalConfigData, TerminalConfigDataStatus>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.DataLastChangeDate, opt => opt.Ignore());
        }
    }
}
