using AutoMapper;
using AutoMapper.Configuration;
using System.Collections.Concurrent;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
    /// <summary>
    /// Mapper for container TerminalFloorLimit
    /// </summary>
    public static class TerminalFloorLimitMapping
    {
        /// <summary>
        /// used to initialize the auto mapper and to create a data mapping between the unversioned container and the versioned one
        /// </summary>
        /// <param name="mapperCfg">the auto mapper configuration</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
			// Plain name-based map from the versioned container to the unversioned model. Adding a
			// member to only one side needs a matching Ignore, or the AutoMapper configuration
			// check fails.
			mapperCfg
			.CreateMap<Container.TerminalFloorLimit, TerminalFloorLimit>()
			;
			// The versioned-only members Ep2Extensions and ParentContainer are ignored, so a
			// mapped TerminalFloorLimit starts with neither set. Attaching it to a parent is left
			// to the caller.
			mapperCfg
			.CreateMap<TerminalFloorLimit, Container.TerminalFloorLimit>()
			.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())						// CheckedOk
			.ForMember(x => x.ParentContainer, opt => opt.Ignore())						// CheckedOk
			;
        }

    }
}
