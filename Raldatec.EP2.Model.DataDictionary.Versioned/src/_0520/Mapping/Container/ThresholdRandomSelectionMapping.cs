/*
 * Pairs the 0520 threshold random selection container with its unversioned form in both
 * directions, and maps members only by matching name.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
    public static class ThresholdRandomSelectionMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<_0520.Container.ThresholdRandomSelection, Unversioned.Container.ThresholdRandomSelection>();
            // Ignoring these two members keeps configuration validation from reporting them as
            // unmapped destination members.
            mapperCfg.CreateMap<Unversioned.Container.ThresholdRandomSelection, _0520.Container.ThresholdRandomSelection>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
