/*
 * Registers AutoMapper maps in both directions between the 0630 and unversioned AdditionalInfo
 * containers, relying on name matching for every mapped member.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
	public static class AdditionalInfoMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			mapperCfg.CreateMap<_0630.Container.AdditionalInfo, Unversioned.Container.AdditionalInfo>();

			// Toward 0630, ParentContainer and Ep2Extensions are left unset.
			mapperCfg.CreateMap<Unversioned.Container.AdditionalInfo, _0630.Container.AdditionalInfo>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
		}
	}
}
