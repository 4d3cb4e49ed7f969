using AutoMapper;
using AutoMapper.Configuration;
using System;
using System.Collections.Concurrent;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
    /// <summary>
    /// Mapper for container TerminalContactlessApplicationConfigData
    /// </summary>
    public static class TerminalContactlessApplicationConfigDataMapping
    {
        /// <summary>
        /// used to initialize the auto mapper and to create a data mapping between the unversioned container and the versioned one
        /// </summary>
        /// <param name="mapperCfg">the auto mapper configuration</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
			// Versioned-to-unversioned direction. The five ignored members exist only on the
			// unversioned side, so the map leaves them at their defaults. Without the ignores,
			// AutoMapper configuration validation would report them as unmapped.
			mapperCfg
			.CreateMap<Container.TerminalContactlessApplicationConfigData, TerminalContactlessApplicationConfigData>()
			.ForMember(x => x.CountryRestrictionFlag, opt => opt.Ignore())				// CheckedOk : ignore this member because it is present in Unversioned but not in Ep2Container with Version = 7.1.0
			.ForMember(x => x.ContactlessAccountVerificationCVMFlag, opt => opt.Ignore())// CheckedOk : ignore this member because it is present in Unversioned but not in Ep2Container with Version = 7.1.0
			.ForMember(x => x.CashbackOnlineFlag, opt => opt.Ignore())					// CheckedOk : ignore this member because it is present in Unversioned but not in Ep2Container with Version = 7.1.0
			.ForMember(x => x.DeferredAuthorisationCapability, opt => opt.Ignore())		// CheckedOk : ignore this member because it is present in Unversioned but not in Ep2Container with Version = 7.1.0
			.ForMember(x => x.DefaultAuthorisationAmounts, opt => opt.Ignore())			// CheckedOk : ignore this member because it is present in Unversioned but not in Ep2Container with Version = 7.1.0
			;

			// Unversioned-to-versioned direction. Only ParentContainer is ignored, so every other
			// versioned member must match an unversioned member by name. The five flags skipped
			// above simply have no target here.
			mapperCfg
			.CreateMap<TerminalContactlessApplicationConfigData, Container.TerminalContactlessApplicationConfigData>()
			.ForMember(x => x.ParentContainer, opt => opt.Ignore())
			;
        }

    }
}
