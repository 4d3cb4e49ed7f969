/*
 * Registers a one-way AutoMapper map that builds a versioned terminal config status container from
 * unversioned terminal config data; no reverse map is set up here.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class TerminalConfigDataStatusMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // The three ignored destination members get no value from the source, so they keep
            // whatever the target object already holds.
            mapperCfg
                .CreateMap<
                        Unversioned.Container.TerminalConfigData, _0620.Container.TerminalConfigDataStatus>()
                .ForMember((x) => x.ParentContainer, (opt) => opt.Ignore())
                .ForMember((x) => x.Ep2Extensions, (opt) => opt.Ignore())
                .ForMember((x) => x.DataLastChangeDate, (opt) => opt.Ignore());
        }
    }
}
