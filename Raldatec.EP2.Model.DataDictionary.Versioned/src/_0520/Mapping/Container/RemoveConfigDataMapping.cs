/*
 * Registers AutoMapper maps both ways between the 0520 and unversioned remove-config-data
 * containers, which match members by name.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
	public static class RemoveConfigDataMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			mapperCfg.CreateMap<_0520.Container.RemoveConfigData, Unversioned.Container.RemoveConfigData>();
			
			// Toward 0520, ParentContainer and Ep2Extensions are ignored, so neither is filled
			// from the unversioned source.
			mapperCfg.CreateMap<Unversioned.Container.RemoveConfigData, _0520.Container.RemoveConfigData>()
				.ForMember(x => x.ParentContainer,  opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions,  opt => opt.Ignore());
		}
	}
}
