/*
 * Registers two AutoMapper maps that convert MerchantNameAndLocation containers between the
 * versioned 0720 model and the unversioned model, one map for each direction.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using dde_container_unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using common_container_versioned = Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    /// <summary>
    /// MerchantNameAndLocation to unversioned MerchantNameAndLocation mapping definition
    /// </summary>
    public static class MerchantNameAndLocationMapping
    {
		/// <summary>
		/// Create AutoMapper mapping between versioned and unversioned MerchantNameAndLocation containers
		/// </summary>
		/// <param name="mapperCfg">AutoMapper MapperConfigurationExpression</param>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// The versioned-to-unversioned map has no member rules, so AutoMapper copies members
			// by matching names.
			mapperCfg.CreateMap<MerchantNameAndLocation, dde_container_unversioned.MerchantNameAndLocation>();
			// The reverse map skips Ep2Extensions, ParentContainer and Country, so a versioned
			// object built from unversioned data keeps defaults there, and configuration
			// validation does not report them as unmapped.
			mapperCfg.CreateMap<dde_container_unversioned.MerchantNameAndLocation, MerchantNameAndLocation>()
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.Country, opt => opt.Ignore());
        }
	}
}
