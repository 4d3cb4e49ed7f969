using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using versioned = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
	/// <summary>
	/// Defines the mapping for the <see cref="versioned.MagStripeRange"/> class.
	/// </summary>
	public static class MagStripeRangeMapping
	{
		/// <summary>
		/// Creates the mapping for the the <see cref="versioned.MagStripeRange"/> class.
		/// </summary>
		/// <param name="mapperCfg">The <see cref="MapperConfigurationExpression"/>.</param>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Stripe members map by name; renaming either side silently drops the value.
			mapperCfg.CreateMap<versioned.MagStripeRange, unversioned.MagStripeRange>();
			
			// Ignoring extensions and parent keeps configuration validation passing; mapped
			// results carry neither, so callers must restore the parent link themselves.
			mapperCfg.CreateMap<unversioned.MagStripeRange, versioned.MagStripeRange>()
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.ParentContainer, opt => opt.Ignore());
		}
	}
}
