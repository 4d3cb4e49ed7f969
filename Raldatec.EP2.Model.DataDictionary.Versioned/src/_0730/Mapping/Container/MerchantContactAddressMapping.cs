using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using versioned = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
	/// <summary>
	/// Defines the mapping for the <see cref="versioned.MerchantContactAddress"/> class.
	/// </summary>
	public static class MerchantContactAddressMapping
	{
		/// <summary>
		/// Creates the mapping for the the <see cref="versioned.MerchantContactAddress"/> class.
		/// </summary>
		/// <param name="mapperCfg">The <see cref="MapperConfigurationExpression"/>.</param>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Forward map copies same-named members; versioned extensions are not carried into the
			// version-neutral form.
			mapperCfg.CreateMap<versioned.MerchantContactAddress, unversioned.MerchantContactAddress>();
			
			// The versioned-only parent link and extensions have no source, so they are ignored
			// and stay null after mapping.
			mapperCfg.CreateMap<unversioned.MerchantContactAddress, versioned.MerchantContactAddress>()
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
		}
	}
}
