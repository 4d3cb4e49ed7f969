using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using dde_container_unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using common_container_versioned = Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    /// <summary>
    /// MerchantContactAddress to unversioned MerchantContactAddress mapping definition
    /// </summary>
    public static class MerchantContactAddressMapping
    {
		/// <summary>
		/// Create AutoMapper mapping between versioned and unversioned MerchantContactAddress containers
		/// </summary>
		/// <param name="mapperCfg">AutoMapper MapperConfigurationExpression</param>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Forward map needs no rules, so every address field must share name and compatible
			// type with the unversioned container.
			mapperCfg.CreateMap<MerchantContactAddress, dde_container_unversioned.MerchantContactAddress>();
			// ParentContainer and Ep2Extensions are ignored in the reverse map; the container tree
			// link and extensions are left to whatever owns this address.
			mapperCfg.CreateMap<dde_container_unversioned.MerchantContactAddress, MerchantContactAddress>()
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
	}
}
