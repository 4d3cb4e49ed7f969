/*
 * Registers both directions between the 0520 and unversioned terminal floor limit containers,
 * relying on AutoMapper to match members that share a name.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
    public static class TerminalFloorLimitMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<_0520.Container.TerminalFloorLimit, Unversioned.Container.TerminalFloorLimit>();
            // No source is mapped into these two members, so they are left as the new target holds
            // them.
            mapperCfg.CreateMap<Unversioned.Container.TerminalFloorLimit, _0520.Container.TerminalFloorLimit>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
