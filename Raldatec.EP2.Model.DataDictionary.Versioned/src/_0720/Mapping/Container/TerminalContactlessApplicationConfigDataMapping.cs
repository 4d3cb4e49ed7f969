/*
 * Registers AutoMapper maps in both directions between the versioned and unversioned contactless
 * application config containers, on the shared configuration the caller passes in before a mapper
 * is built.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    using AutoMapper;
    using AutoMapper.Configuration;
    using Unversioned.Container;

    public static class TerminalContactlessApplicationConfigDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The three ignored members on the unversioned side are left unassigned when versioned
            // data is read in, while every other member is matched by name.
            mapperCfg.CreateMap<Versioned._0720.Container.TerminalContactlessApplicationConfigData, TerminalContactlessApplicationConfigData>()
                .ForMember(x => x.CountryRestrictionFlag, opt => opt.Ignore())
                .ForMember(x => x.CashbackOnlineFlag, opt => opt.Ignore())
                .ForMember(x => x.DefaultAuthorisationAmounts, opt => opt.Ignore());
            mapperCfg.CreateMap<TerminalContactlessApplicationConfigData, Versioned._0720.Container.TerminalContactlessApplicationConfigData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
