/*
 * Registers the two-way AutoMapper map between the 0531 and unversioned MagStripeRange containers.
 */
using System.Collections.Generic;
using AutoMapper;
using AutoMapper.Configuration;

using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
	public static class MagStripeRangeMapping
	{
		/// <summary>
		/// Same-named members copy across in both directions. The write map ignores Ep2Extensions
		/// and ParentContainer, so an existing container keeps whatever those held.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			//Container --> Dictionary (Read)
			mapperCfg.CreateMap<VersionedContainer.MagStripeRange, UnversionedContainer.MagStripeRange>();

			//Dictionary --> Container (Write)
			mapperCfg.CreateMap<UnversionedContainer.MagStripeRange, VersionedContainer.MagStripeRange>()
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.ParentContainer, opt => opt.Ignore());
		}
	}
}
