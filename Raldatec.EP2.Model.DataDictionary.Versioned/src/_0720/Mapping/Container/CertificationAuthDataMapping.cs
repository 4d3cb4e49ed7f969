/*
 * Registers both AutoMapper directions between the _0720 CertificationAuthData and the unversioned
 * CertificationAuthData on the shared configuration expression passed in.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class CertificationAuthDataMapping 
    {
	    public static void CreateMap(MapperConfigurationExpression mapperCfg)
	    {
		    mapperCfg.CreateMap<CertificationAuthData, Unversioned.Container.CertificationAuthData>();

		    // Ignored members keep whatever value the destination already holds, so configuration
		    // validation does not report them as unmapped.
		    mapperCfg.CreateMap<Unversioned.Container.CertificationAuthData, CertificationAuthData>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

	    }
    }
}
