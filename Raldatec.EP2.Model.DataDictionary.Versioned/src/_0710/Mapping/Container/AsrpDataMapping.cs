/*
 * Registers two-way AutoMapper maps between the _0710 AsrpData container and the unversioned
 * AsrpData, for use once the configuration expression is built.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
	public static class AsrpDataMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			var mapping = mapperCfg
				.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container.AsrpData, Raldatec.EP2.Model.DataDictionary.Unversioned.Container.AsrpData>();

			// ParentContainer and Ep2Extensions are ignored on the way back, so mapping leaves
			// them unset and configuration validation skips them.
			var rev = mapperCfg
				.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Container.AsrpData, Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container.AsrpData>()
				.ForMember(
					x => x.ParentContainer,
					opt => opt.Ignore())
				.ForMember(
					x => x.Ep2Extensions,
					opt => opt.Ignore());
		}
	}
}
