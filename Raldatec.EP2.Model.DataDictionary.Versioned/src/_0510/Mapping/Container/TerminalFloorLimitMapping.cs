namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
    using EP2.Model.DataDictionary.Versioned.Common;
    using EP2.Model.DataDictionary.Versioned._0510.Container;

    using AutoMapper;
    using AutoMapper.Configuration;

    /// <summary>
    /// <see cref="TerminalFloorLimit"/> mapping
    /// </summary>
    public static class TerminalFloorLimitMapping
    {
        /// <summary>
        ///Create a map to Transfer up and down between standard <see cref="TerminalFloorLimit"/> and <see cref="TerminalFloorLimit"/> class 
        /// </summary>
        /// <param name="mapperCfg">mapper configuration</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Reading into the neutral model by member name only. A member added to either class
            // with a matching name is copied without any change here.
            mapperCfg.CreateMap<TerminalFloorLimit, Unversioned.Container.TerminalFloorLimit>();

            // Writing back to this version. Ep2Extensions and ParentContainer are ignored so that
            // mapping never assigns them; every other member is matched by name.
            mapperCfg.CreateMap<Unversioned.Container.TerminalFloorLimit, TerminalFloorLimit>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore()) // mailbox parent
                .ForMember(x => x.ParentContainer, opt => opt.Ignore()); // mailbox parent
        }
    }
}
