/*
 * Registers both AutoMapper maps between the _0720 ContactlessRrpParameters container and the
 * unversioned ContactlessRrpParameters on the supplied configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class ContactlessRrpParametersMapping 
    {
	    public static void CreateMap(MapperConfigurationExpression mapperCfg)
	    {
		    mapperCfg.CreateMap<ContactlessRrpParameters, Unversioned.Container.ContactlessRrpParameters>();

		    // Ep2Extensions and ParentContainer are ignored, so they keep the destination's values
		    // and configuration validation does not flag them.
		    mapperCfg.CreateMap<Unversioned.Container.ContactlessRrpParameters, ContactlessRrpParameters>()
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.ParentContainer, opt => opt.Ignore());

	    }
    }
}
