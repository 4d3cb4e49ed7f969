using AutoMapper;
using AutoMapper.Configuration;
using System.Collections.Concurrent;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
    /// <summary>
    /// Mapper for container TerminalContactlessLimit
    /// </summary>
    public static class TerminalContactlessLimitMapping
    {
        /// <summary>
        /// used to initialize the auto mapper and to create a data mapping between the unversioned container and the versioned one
        /// </summary>
        /// <param name="mapperCfg">the auto mapper configuration</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
			// Versioned-to-unversioned map with no overrides, which relies on AutoMapper matching
			// members by name. A new unversioned member without a counterpart here must be ignored
			// explicitly, or validation will flag it.
			mapperCfg
			.CreateMap<Container.TerminalContactlessLimit, TerminalContactlessLimit>()
			;
			// Ep2Extensions and ParentContainer exist only on the versioned container and stay
			// unset after mapping. Link ParentContainer afterwards if anything depends on walking
			// the container tree.
			mapperCfg
			.CreateMap<TerminalContactlessLimit, Container.TerminalContactlessLimit>()
			.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())						// CheckedOk
			.ForMember(x => x.ParentContainer, opt => opt.Ignore())						// CheckedOk
			;
        }

    }
}
