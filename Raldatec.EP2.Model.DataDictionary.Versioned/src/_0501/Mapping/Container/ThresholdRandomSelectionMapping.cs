/*
 * Adds two AutoMapper maps to the caller's configuration, converting ThresholdRandomSelection
 * between the 0501 model and the unversioned model in each direction.
 */
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Container
{
    public static class ThresholdRandomSelectionMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // A map with no configuration, which relies on AutoMapper's name-based member
            // matching.
            mapperCfg.CreateMap<ThresholdRandomSelection, Unversioned.Container.ThresholdRandomSelection>();

            // The reverse map ignores ParentContainer and Ep2Extensions, so these two members stay
            // unset after mapping.
            mapperCfg.CreateMap<Unversioned.Container.ThresholdRandomSelection, ThresholdRandomSelection>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
