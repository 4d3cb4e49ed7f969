using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using dde_container_unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using common_container_versioned = Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    /// <summary>
    /// MagneticStripeLanguage to unversioned MagneticStripeLanguage mapping definition
    /// </summary>
    public static class MagneticStripeLanguageMapping
    {
		/// <summary>
		/// Create AutoMapper mapping between versioned and unversioned MagneticStripeLanguage containers
		/// </summary>
		/// <param name="mapperCfg">AutoMapper MapperConfigurationExpression</param>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Versioned to unversioned relies on AutoMapper's name matching only, so any property
			// renamed on one side silently stops being copied unless a ForMember rule is added
			// here.
			mapperCfg.CreateMap<MagneticStripeLanguage, dde_container_unversioned.MagneticStripeLanguage>();
			// Ep2Extensions and ParentContainer have no counterpart in the unversioned form, so
			// they are ignored and left at whatever the new versioned object holds.
			mapperCfg.CreateMap<dde_container_unversioned.MagneticStripeLanguage, MagneticStripeLanguage>()
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
	}
}
