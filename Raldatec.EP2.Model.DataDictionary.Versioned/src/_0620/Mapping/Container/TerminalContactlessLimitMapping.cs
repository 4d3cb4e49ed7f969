/*
 * Registers AutoMapper maps in both directions between the versioned and unversioned terminal
 * contactless limit containers. Members are matched by name, and a few destination members on each
 * side are excluded.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class TerminalContactlessLimitMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // nach unversioned
            mapperCfg
                .CreateMap<
                        _0620.Container.TerminalContactlessLimit, Unversioned.Container.TerminalContactlessLimit>()
                .ForMember((x) => x.TerminalCashAdvanceCtlessCvmLimit, (opt) => opt.Ignore())
                .ForMember((x) => x.TerminalCashAdvanceCtlessFloorLimit, (opt) => opt.Ignore())
                .ForMember((x) => x.TerminalCashbackCtlessCvmLimit, (opt) => opt.Ignore())
                .ForMember((x) => x.TerminalCashbackCtlessFloorLimit, (opt) => opt.Ignore());

            // The reverse map leaves Ep2Extensions and ParentContainer unset on the versioned
            // result. The caller has to fill them if they are needed.
            mapperCfg
                .CreateMap<
                        Unversioned.Container.TerminalContactlessLimit, _0620.Container.TerminalContactlessLimit>()
                .ForMember((x) => x.Ep2Extensions, (opt) => opt.Ignore())
                .ForMember((x) => x.ParentContainer, (opt) => opt.Ignore());
        }
    }
}
