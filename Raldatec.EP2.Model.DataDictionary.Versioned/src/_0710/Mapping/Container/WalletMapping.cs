using AutoMapper;
using AutoMapper.Configuration;
using System.Collections.Concurrent;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
    /// <summary>
    /// Mapper for container Wallet
    /// </summary>
    public static class WalletMapping
    {
        /// <summary>
        /// used to initialize the auto mapper and to create a data mapping between the unversioned container and the versioned one
        /// </summary>
        /// <param name="mapperCfg">the auto mapper configuration</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
			// Versioned-to-unversioned map with default member matching. A member added only to
			// the unversioned Wallet would need an explicit Ignore here.
			mapperCfg
			.CreateMap<Container.Wallet, Wallet>()
			;
			// Ep2Extensions and ParentContainer are versioned-only and ignored, so a mapped Wallet
			// is not linked to any parent container.
			mapperCfg
			.CreateMap<Wallet, Container.Wallet>()
			.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())						// CheckedOk
			.ForMember(x => x.ParentContainer, opt => opt.Ignore())						// CheckedOk
			;
        }

    }
}
