using AutoMapper;
using AutoMapper.Configuration;

// ReSharper disable ArrangeMethodOrOperatorBody

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    /// <summary>
    /// This class holds the mappings between all ThresholdRandomSelection Containers
    /// between the EP²-Model and EP²-Data Format versions 6.x.
    /// </summary>
    public static class ThresholdRandomSelectionMapping
    {
        /// <summary>
        /// Adds the specific ThresholdRandomSelection Container's mappings
        /// to the given mapper configuration.
        /// </summary>
        /// <param name="mapperCfg">The mapper configuration to add the mappings to.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            #region ThresholdRandomSelection
            // No member needs a conversion, so AutoMapper's name matching carries every value
            // across. A renamed or retyped member on either side needs an explicit ForMember here.
            mapperCfg.CreateMap<Versioned._0610.Container.ThresholdRandomSelection, Unversioned.Container.ThresholdRandomSelection>();
            // Extensions and the parent link are dropped in this direction because the versioned
            // container cannot hold them. Both stay at their default after mapping back.
            mapperCfg.CreateMap<Unversioned.Container.ThresholdRandomSelection, Versioned._0610.Container.ThresholdRandomSelection>()
                     // No mapping, since "Unversioned.Container.ThresholdRandomSelection contain Extension", but "Versioned._0610.Container.ThresholdRandomSelection does not."
                     .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                     // No mapping, since "Unversioned.Container.ThresholdRandomSelection contain Extension", but "Versioned._0610.Container.ThresholdRandomSelection does not."
                     .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); });
            #endregion
        }
    }
}
