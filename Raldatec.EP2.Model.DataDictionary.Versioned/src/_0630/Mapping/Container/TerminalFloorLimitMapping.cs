/*
 * Registers AutoMapper maps in both directions between the 0630 and unversioned
 * TerminalFloorLimit, matching members by name.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    public static class TerminalFloorLimitMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // No member is ignored here, so an AutoMapper configuration check would report any
            // unversioned member without a same-named 0630 source.
            mapperCfg.CreateMap<TerminalFloorLimit, Unversioned.Container.TerminalFloorLimit>();
            // Ep2Extensions and ParentContainer are ignored, so the map never assigns them on the
            // 0630 object.
            mapperCfg.CreateMap<Unversioned.Container.TerminalFloorLimit, TerminalFloorLimit>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
