/*
 * Registers the two-way AutoMapper map between the 0531 and unversioned default authorisation
 * amount containers.
 */
using System.Linq;
using AutoMapper;
using AutoMapper.Configuration;

using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
	public static class DefaultAuthorisationAmountMapping
	{
		/// <summary>
		/// The read map relies only on matching member names. The write map skips Ep2Extensions and
		/// ParentContainer, leaving them untouched on the destination.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			//Mapping from versioned to unversioned DDI
			mapperCfg.CreateMap<VersionedContainer.DefaultAuthorisationAmount, UnversionedContainer.DefaultAuthorisationAmount>();

			//Mapping from unversioned to versioned DDI
			mapperCfg.CreateMap<UnversionedContainer.DefaultAuthorisationAmount, VersionedContainer.DefaultAuthorisationAmount>()
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				;
		}
	}
}
