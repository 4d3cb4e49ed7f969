/*
 * Defines both mapping directions for certification auth data between the 0710 container and the
 * unversioned one.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class CertificationAuthDataMapping
    {                
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0710.Container.CertificationAuthData, CertificationAuthData>();
            // Ignoring ParentContainer and Ep2Extensions also keeps AutoMapper's configuration
            // validation from reporting them as unmapped destination members.
            mapperCfg.CreateMap<CertificationAuthData, Versioned._0710.Container.CertificationAuthData>()
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); });
        }
    }
}
