using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using versioned = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
	/// <summary>
	/// Defines the mapping for the <see cref="versioned.MagneticStripeLanguage"/> class.
	/// </summary>
	public static class MagneticStripeLanguageMapping
	{
		/// <summary>
		/// Creates the mapping for the the <see cref="versioned.MagneticStripeLanguage"/> class.
		/// </summary>
		/// <param name="mapperCfg">The <see cref="MapperConfigurationExpression"/>.</param>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Forward map relies on matching member names; extra versioned-only members are simply
			// not copied.
			mapperCfg.CreateMap<versioned.MagneticStripeLanguage, unversioned.MagneticStripeLanguage>();
			
			// Extensions and parent link exist only on the versioned class, so they are ignored
			// here; without this, AutoMapper configuration validation reports them as unmapped.
			mapperCfg.CreateMap<unversioned.MagneticStripeLanguage, versioned.MagneticStripeLanguage>()
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.ParentContainer, opt => opt.Ignore());
		}
	}
}
