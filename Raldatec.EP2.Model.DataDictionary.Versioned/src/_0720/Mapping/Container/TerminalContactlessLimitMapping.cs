/*
 * Registers AutoMapper maps in both directions between the versioned and unversioned contactless
 * limit containers; the map into the unversioned type relies on matching member names alone.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    using AutoMapper;
    using AutoMapper.Configuration;
    using Unversioned.Container;

    public static class TerminalContactlessLimitMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0720.Container.TerminalContactlessLimit, TerminalContactlessLimit>();
            // Ep2Extensions and ParentContainer are not assigned from the unversioned source.
            mapperCfg.CreateMap<TerminalContactlessLimit, Versioned._0720.Container.TerminalContactlessLimit>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
