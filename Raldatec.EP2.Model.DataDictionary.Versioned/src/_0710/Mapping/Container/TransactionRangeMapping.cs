using AutoMapper;
using AutoMapper.Configuration;
using System.Collections.Concurrent;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
    /// <summary>
    /// Mapper for container TransactionRange
    /// </summary>
    public static class TransactionRangeMapping
    {
        /// <summary>
        /// used to initialize the auto mapper and to create a data mapping between the unversioned container and the versioned one
        /// </summary>
        /// <param name="mapperCfg">the auto mapper configuration</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
			// Versioned-to-unversioned map relying entirely on name matching. Renaming a member on
			// either side silently drops that value unless the other side is renamed too.
			mapperCfg
			.CreateMap<Container.TransactionRange, TransactionRange>()
			;
			// Ignoring the versioned-only members Ep2Extensions and ParentContainer keeps
			// configuration validation passing. Both remain unset on the mapped TransactionRange.
			mapperCfg
			.CreateMap<TransactionRange, Container.TransactionRange>()
			.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())						// CheckedOk
			.ForMember(x => x.ParentContainer, opt => opt.Ignore())						// CheckedOk
			;
        }

    }
}
