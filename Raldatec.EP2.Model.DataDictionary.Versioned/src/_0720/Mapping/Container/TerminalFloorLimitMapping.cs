/*
 * Adds both directions of AutoMapper mapping between the versioned and unversioned floor limit
 * containers, using the shared configuration passed in.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    using AutoMapper;
    using AutoMapper.Configuration;
    using Unversioned.Container;

    public static class TerminalFloorLimitMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0720.Container.TerminalFloorLimit, TerminalFloorLimit>();
            // The two ignored members are left unassigned when building the versioned floor limit.
            mapperCfg.CreateMap<TerminalFloorLimit, Versioned._0720.Container.TerminalFloorLimit>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
