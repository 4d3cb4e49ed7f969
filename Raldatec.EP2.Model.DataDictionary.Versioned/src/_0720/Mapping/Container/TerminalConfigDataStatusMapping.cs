namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    using AutoMapper;
    using AutoMapper.Configuration;
    using Unversioned.Container;

    /// <summary>
    /// Maps the version-independent terminal configuration data onto this version's status record,
    /// in one direction only.
    /// </summary>
    public static class TerminalConfigDataStatusMapping
    {
        /// <summary>
        /// Ignored members are left unset, so the caller fills the parent link, extensions and
        /// change date after mapping.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Note that there is not TerminalConfigDataStatus to TerminalConfigData mapping because currently it is
            // not needed.
            mapperCfg.CreateMap<TerminalConfigData, Versioned._0720.Container.TerminalConfigDataStatus>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.DataLastChangeDate, opt => opt.Ignore());
        }
    }
}
