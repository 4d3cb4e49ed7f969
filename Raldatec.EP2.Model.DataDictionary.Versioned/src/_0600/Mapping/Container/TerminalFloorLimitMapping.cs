/*
 * Registers both AutoMapper directions between the 0600 and unversioned TerminalFloorLimit. The
 * forward map relies on same-name convention for every member. The reverse map leaves
 * Ep2Extensions and ParentContainer unset, so a round trip does not carry them.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
    public static class TerminalFloorLimitMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<TerminalFloorLimit, DataDictionary.Unversioned.Container.TerminalFloorLimit>();

            mapperCfg.CreateMap<DataDictionary.Unversioned.Container.TerminalFloorLimit, TerminalFloorLimit>()
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); });
        }
    }
}
