/*
 * Registers AdditionalInfo maps in both directions between the 0620 and unversioned containers.
 * They rely only on AutoMapper's same-name member matching and need no date converter.
 */
using AutoMapper.Configuration;
using Ent = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;
using EntUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
	public static class AdditionalInfoMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			mapperCfg.CreateMap<Ent.AdditionalInfo, EntUnversioned.AdditionalInfo>();

			// Only the reverse map ignores ParentContainer and Ep2Extensions, leaving them unset
			// on the versioned object it produces.
			mapperCfg.CreateMap<EntUnversioned.AdditionalInfo, Ent.AdditionalInfo>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
		}
	}
}
