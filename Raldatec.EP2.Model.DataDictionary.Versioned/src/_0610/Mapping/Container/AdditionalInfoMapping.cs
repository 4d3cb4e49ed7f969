/*
 * Registers two-way AutoMapper maps for AdditionalInfo between the 0610 versioned and unversioned
 * containers, copying members by matching name.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
	public static class AdditionalInfoMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			mapperCfg.CreateMap<Versioned._0610.Container.AdditionalInfo, Unversioned.Container.AdditionalInfo>();
			// ParentContainer and Ep2Extensions are ignored, so they are neither filled nor
			// reported as unmapped when the configuration is validated.
			mapperCfg.CreateMap<Unversioned.Container.AdditionalInfo, Versioned._0610.Container.AdditionalInfo>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore()).
				ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
		}
	}
}
