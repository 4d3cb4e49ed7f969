using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using dde_container_unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using common_container_versioned = Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    /// <summary>
    /// MagStripeRange to unversioned MagStripeRange mapping definition
    /// </summary>
    public static class MagStripeRangeMapping
    {
		/// <summary>
		/// Create AutoMapper mapping between versioned and unversioned MagStripeRange containers
		/// </summary>
		/// <param name="mapperCfg">AutoMapper MapperConfigurationExpression</param>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Forward direction maps purely by convention; a renamed member on either side breaks
			// the copy without an explicit rule.
			mapperCfg.CreateMap<MagStripeRange, dde_container_unversioned.MagStripeRange>();
			// Reverse direction ignores Ep2Extensions and ParentContainer because the unversioned
			// range carries no such data to fill them from.
			mapperCfg.CreateMap<dde_container_unversioned.MagStripeRange, MagStripeRange>()
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
	}
}
