/*
 * Adds both AutoMapper maps between the unversioned and _0720 ContactlessCashbackData containers.
 * The reverse map is declared first, but each type pair is registered on its own, so the order
 * does not matter.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class ContactlessCashbackDataMapping 
    {
	    public static void CreateMap(MapperConfigurationExpression mapperCfg)
	    {
		    // Ep2Extensions and ParentContainer are not filled from the unversioned source.
		    mapperCfg.CreateMap<Unversioned.Container.ContactlessCashbackData, ContactlessCashbackData>()
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.ParentContainer, opt => opt.Ignore());

		    mapperCfg.CreateMap<ContactlessCashbackData, Unversioned.Container.ContactlessCashbackData>();

	    }
    }
}
