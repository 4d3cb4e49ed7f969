/*
 * Registers both AutoMapper directions between the _0720 ContactlessConfigurationOptionsPure and
 * its unversioned counterpart. It is a type map separate from the one for
 * ContactlessConfigurationOptions.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class ContactlessConfigurationOptionsPureMapping 
    {
	    public static void CreateMap(MapperConfigurationExpression mapperCfg)
	    {
		    mapperCfg.CreateMap<ContactlessConfigurationOptionsPure, Unversioned.Container.ContactlessConfigurationOptionsPure>();

		    // The skipped members receive no value from the unversioned object, so a new
		    // destination keeps their defaults.
		    mapperCfg.CreateMap<Unversioned.Container.ContactlessConfigurationOptionsPure, ContactlessConfigurationOptionsPure>()
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.ParentContainer, opt => opt.Ignore());

	    }
    }
}
