using AutoMapper;
using AutoMapper.Configuration;

// ReSharper disable ArrangeMethodOrOperatorBody

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    /// <summary>
    ///     This class holds the mappings between all TerminalFloorLimit Containers
    ///     between the EP²-Model and EP²-Data Format versions 6.x.
    /// </summary>
    public static class TerminalFloorLimitMapping
    {
        /// <summary>
        ///     Adds the specific TerminalFloorLimit Container's mappings
        ///     to the given mapper configuration.
        /// </summary>
        /// <param name="mapperCfg">The mapper configuration to add the mappings to.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            #region TerminalFloorLimit

            // Members are matched by name only. A member added to the unversioned side with no
            // same-named source member must get its own ForMember here, or validation reports it.
            mapperCfg.CreateMap<Versioned._0610.Container.TerminalFloorLimit, Unversioned.Container.TerminalFloorLimit>();
            // Ep2Extensions and ParentContainer exist only on the unversioned side, so this
            // direction gives them no value. A round trip through this format does not keep them.
            mapperCfg.CreateMap<Unversioned.Container.TerminalFloorLimit,
                                Versioned._0610.Container.TerminalFloorLimit>()
                     // No mapping, since "Unversioned.Container.TerminalFloorLimit contain Extension", but "Versioned._0610.Container.TerminalFloorLimit does not."
                     .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                     // No mapping, since "Unversioned.Container.TerminalFloorLimit contain Extension", but "Versioned._0610.Container.TerminalFloorLimit does not."
                     .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); });

            #endregion
        }
    }
}
