using AutoMapper;
using AutoMapper.Configuration;
using System.Collections.Concurrent;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
    /// <summary>
    /// Mapper for container ThresholdRandomSelection
    /// </summary>
    public static class ThresholdRandomSelectionMapping
    {
        /// <summary>
        /// used to initialize the auto mapper and to create a data mapping between the unversioned container and the versioned one
        /// </summary>
        /// <param name="mapperCfg">the auto mapper configuration</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
			// Name-based map with no overrides in the versioned-to-unversioned direction. It stays
			// valid only while every unversioned member has a same-named versioned member.
			mapperCfg
			.CreateMap<Container.ThresholdRandomSelection, ThresholdRandomSelection>()
			;
			// Ep2Extensions and ParentContainer have no unversioned source and are ignored. The
			// resulting container is therefore detached and carries no extensions until the caller
			// sets them.
			mapperCfg
			.CreateMap<ThresholdRandomSelection, Container.ThresholdRandomSelection>()
			.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())						// CheckedOk
			.ForMember(x => x.ParentContainer, opt => opt.Ignore())						// CheckedOk
			;
        }

    }
}
