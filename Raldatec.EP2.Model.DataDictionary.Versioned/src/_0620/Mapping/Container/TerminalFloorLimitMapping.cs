/*
 * Registers AutoMapper maps in both directions between the versioned and unversioned terminal
 * floor limit containers.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class TerminalFloorLimitMapping
    {
        /// <summary>
        /// The versioned-to-unversioned map ignores nothing, so every unversioned member must find
        /// a source member by name or configuration validation reports it. The reverse map leaves
        /// Ep2Extensions and ParentContainer unset.
        /// </summary>
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // versioned => unversioned (ignoriert: keine)
            mapperCfg
                .CreateMap<
                        _0620.Container.TerminalFloorLimit, Unversioned.Container.TerminalFloorLimit>();

            // unversioned => versioned (ignoriert: keine)
            mapperCfg
                .CreateMap<
                        Unversioned.Container.TerminalFloorLimit, _0620.Container.TerminalFloorLimit>()
                .ForMember((x) => x.Ep2Extensions, (opt) => opt.Ignore())
                .ForMember((x) => x.ParentContainer, (opt) => opt.Ignore());
        }
    }
}
