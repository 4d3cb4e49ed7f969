/*
 * Registers AutoMapper maps in both directions between the 0501 TerminalFloorLimit and its
 * unversioned counterpart, and adds them to the shared configuration expression.
 */
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Container
{
    public static class TerminalFloorLimitMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Versioned to unversioned maps by matching member names only.
            mapperCfg.CreateMap<TerminalFloorLimit, Unversioned.Container.TerminalFloorLimit>();

            // On the way back to the versioned model, Ep2Extensions and ParentContainer are
            // ignored, so the result has neither a parent nor extensions set by this map.
            mapperCfg.CreateMap<Unversioned.Container.TerminalFloorLimit, TerminalFloorLimit>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
