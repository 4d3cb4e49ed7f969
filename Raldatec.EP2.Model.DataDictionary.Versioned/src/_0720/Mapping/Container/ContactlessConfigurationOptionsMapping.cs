/*
 * Registers two-way AutoMapper conversion between the _0720 ContactlessConfigurationOptions
 * container and the unversioned type, leaving two members unmapped on the versioned side.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class ContactlessConfigurationOptionsMapping 
    {
	    public static void CreateMap(MapperConfigurationExpression mapperCfg)
	    {
		    mapperCfg.CreateMap<ContactlessConfigurationOptions, Unversioned.Container.ContactlessConfigurationOptions>();

		    // Ignoring these members stops configuration validation from reporting them as
		    // unmapped, and they stay at their defaults.
		    mapperCfg.CreateMap<Unversioned.Container.ContactlessConfigurationOptions, ContactlessConfigurationOptions>()
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.ParentContainer, opt => opt.Ignore());

	    }
    }
}
