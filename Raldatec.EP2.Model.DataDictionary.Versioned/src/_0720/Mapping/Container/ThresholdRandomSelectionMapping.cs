/*
 * Registers AutoMapper maps in both directions between the versioned and unversioned threshold
 * random selection containers on the caller's configuration.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    using AutoMapper;
    using AutoMapper.Configuration;
    using Unversioned.Container;

    public static class ThresholdRandomSelectionMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0720.Container.ThresholdRandomSelection, ThresholdRandomSelection>();
            // Ignoring Ep2Extensions and ParentContainer keeps AutoMapper configuration validation
            // from reporting them as unmapped.
            mapperCfg.CreateMap<ThresholdRandomSelection, Versioned._0720.Container.ThresholdRandomSelection>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
