/*
 * Registers AutoMapper maps in both directions between the 0630 and unversioned
 * TerminalContactlessLimit, copying same-named limits while each direction ignores its listed
 * destination members.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    public static class TerminalContactlessLimitMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // The three unversioned cash-advance and cashback contactless limits are ignored, so
            // objects converted from 0630 do not receive values for them.
            mapperCfg.CreateMap<TerminalContactlessLimit, Unversioned.Container.TerminalContactlessLimit>()
                .ForMember(x => x.TerminalCashAdvanceCtlessFloorLimit, opt => opt.Ignore())
                .ForMember(x => x.TerminalCashbackCtlessCvmLimit, opt => opt.Ignore())
                .ForMember(x => x.TerminalCashbackCtlessFloorLimit, opt => opt.Ignore());

            // Ep2Extensions and ParentContainer on the 0630 side are left unassigned by the map.
            mapperCfg.CreateMap<Unversioned.Container.TerminalContactlessLimit, TerminalContactlessLimit>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
