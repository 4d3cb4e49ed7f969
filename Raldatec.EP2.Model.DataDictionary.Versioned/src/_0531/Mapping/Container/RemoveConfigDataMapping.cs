/*
 * Registers both mapping directions for RemoveConfigData between the unversioned model and the
 * 0531 versioned model.
 */
using System.Diagnostics.CodeAnalysis;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
	[ExcludeFromCodeCoverage]
	public static class RemoveConfigDataMapping
	{
		public static void CreateMap( MapperConfigurationExpression mapperCfg )
		{

			// Mapping from versioned to unversioned relies entirely on AutoMapper's name matching,
			// with no member overrides.
			mapperCfg.CreateMap<VersionedContainer.RemoveConfigData, UnversionedContainer.RemoveConfigData>();

			// ParentContainer and Ep2Extensions are excluded, so the mapping never fills them from
			// the unversioned source.
			mapperCfg.CreateMap<UnversionedContainer.RemoveConfigData, VersionedContainer.RemoveConfigData>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
		}
	}
}
