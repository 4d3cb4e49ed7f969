namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
    using EP2.Model.DataDictionary.Versioned.Common;
    using EP2.Model.DataDictionary.Versioned._0510.Container;

    using AutoMapper;
    using AutoMapper.Configuration;

    /// <summary>
    /// <see cref="ThresholdRandomSelection"/> mapping
    /// </summary>
    public static class ThresholdRandomSelectionMapping
    {
        /// <summary>
        ///Create a map to Transfer up and down between standard <see cref="ThresholdRandomSelection"/> and <see cref="ThresholdRandomSelection"/> class 
        /// </summary>
        /// <param name="mapperCfg">mapper configuration</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Reading into the neutral model by member name only, so renaming a member on one side
            // silently drops that value from the map.
            mapperCfg.CreateMap<ThresholdRandomSelection, Unversioned.Container.ThresholdRandomSelection>();

            // Writing back to this version. Ep2Extensions and ParentContainer are ignored so that
            // mapping never sets them; every other member is copied by name.
            mapperCfg.CreateMap<Unversioned.Container.ThresholdRandomSelection, ThresholdRandomSelection>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore()) // mailbox parent
                .ForMember(x => x.ParentContainer, opt => opt.Ignore()); // mailbox parent
        }
    }
}
