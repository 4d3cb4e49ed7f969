using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using versioned = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
	/// <summary>
	/// Defines the mapping for the <see cref="versioned.MerchantNameAndLocation"/> class.
	/// </summary>
	public static class MerchantNameAndLocationMapping
	{
		/// <summary>
		/// Creates the mapping for the the <see cref="versioned.MerchantNameAndLocation"/> class.
		/// </summary>
		/// <param name="mapperCfg">The <see cref="MapperConfigurationExpression"/>.</param>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Same-named members are copied; nothing here checks that country survives a round
			// trip.
			mapperCfg.CreateMap<versioned.MerchantNameAndLocation, unversioned.MerchantNameAndLocation>();
			
			// Country is also ignored, so a versioned object built from the version-neutral form
			// never gets a country value from this map.
			mapperCfg.CreateMap<unversioned.MerchantNameAndLocation, versioned.MerchantNameAndLocation>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dst => dst.Country, opt => opt.Ignore());
		}
	}
}
