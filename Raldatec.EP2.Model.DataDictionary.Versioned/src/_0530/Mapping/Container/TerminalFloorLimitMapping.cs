/*
 * Registers both directions of the AutoMapper map between the 0530 and unversioned terminal floor
 * limit containers, with members paired by name.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container
{
    using Unversioned.Container;
    using Versioned._0530.Container;
    using AutoMapper;
    using AutoMapper.Configuration;

    public static class TerminalFloorLimitMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0530.Container.TerminalFloorLimit, Unversioned.Container.TerminalFloorLimit>();

            // Ep2Extensions and ParentContainer get no values in this direction, so the versioned
            // target keeps its own.
            mapperCfg.CreateMap<Unversioned.Container.TerminalFloorLimit, Versioned._0530.Container.TerminalFloorLimit>()
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); });
        }
    }
}
