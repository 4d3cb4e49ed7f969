/*
 * Registers AutoMapper maps in both directions between the 0630 and unversioned
 * ThresholdRandomSelection, copying members whose names match.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    public static class ThresholdRandomSelectionMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // Nothing is ignored in this direction, so every unversioned destination member is
            // expected to match a 0630 source member by name.
            mapperCfg.CreateMap<ThresholdRandomSelection, Unversioned.Container.ThresholdRandomSelection>();
            // The 0630 Ep2Extensions and ParentContainer are ignored and never set by this map.
            mapperCfg.CreateMap<Unversioned.Container.ThresholdRandomSelection, ThresholdRandomSelection>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
