/*
 * Registers the map from the _0710 SupportedAsrpData to the unversioned type and the reverse map,
 * both on the caller's configuration expression.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
	public static class SupportedAsrpDataMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// The forward map uses only default convention matching.
			var mapping = mapperCfg
				.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container.SupportedAsrpData, Raldatec.EP2.Model.DataDictionary.Unversioned.Container.SupportedAsrpData>();

			// The reverse map skips ParentContainer and Ep2Extensions, so neither is filled from
			// the unversioned source.
			var rev = mapperCfg
				.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Container.SupportedAsrpData, Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container.SupportedAsrpData>()
				.ForMember(
					x => x.ParentContainer,
					opt => opt.Ignore())
				.ForMember(
					x => x.Ep2Extensions,
					opt => opt.Ignore());
		}
	}
}
