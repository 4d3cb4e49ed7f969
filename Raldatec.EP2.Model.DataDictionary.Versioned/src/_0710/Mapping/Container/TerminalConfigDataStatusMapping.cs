using AutoMapper;
using AutoMapper.Configuration;
using System.Collections.Concurrent;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
    /// <summary>
    /// Mapper for container TerminalConfigDataStatus
    /// </summary>
    public static class TerminalConfigDataStatusMapping
    {
        /// <summary>
        /// used to initialize the auto mapper and to create a data mapping between the unversioned container and the versioned one
        /// </summary>
        /// <param name="mapperCfg">the auto mapper configuration</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
			// Only the unversioned-to-versioned direction is mapped here, so a versioned
			// TerminalConfigDataStatus cannot be mapped back through this configuration. The three
			// ignored members are left unset by the map and must be filled by the caller or the
			// container tree.
			mapperCfg
			.CreateMap<TerminalConfigData, Container.TerminalConfigDataStatus>()
			.ForMember(x => x.ParentContainer, opt => opt.Ignore())
			.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
			.ForMember(x => x.DataLastChangeDate, opt => opt.Ignore())					// CheckedOk
			;
        }

    }
}
