/*
 * Sets up two-way AutoMapper mapping between the 0530 and unversioned threshold random selection
 * containers, pairing members by their names.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container
{
    using Unversioned.Container;
    using Versioned._0530.Container;
    using AutoMapper;
    using AutoMapper.Configuration;

    public static class ThresholdRandomSelectionMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0530.Container.ThresholdRandomSelection, Unversioned.Container.ThresholdRandomSelection>();

            // Only this direction skips Ep2Extensions and ParentContainer, leaving them as they
            // already are on the versioned object.
            mapperCfg.CreateMap<Unversioned.Container.ThresholdRandomSelection, Versioned._0530.Container.ThresholdRandomSelection>()
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); });
        }
    }
}
