/*
 * Sets up AutoMapper conversion each way between the _0630 CertificationAuthData container and its
 * Unversioned.Container counterpart.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    using AutoMapper;
    using AutoMapper.Configuration;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
    using u = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

    public static class CertificationAuthDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<CertificationAuthData, u.CertificationAuthData>();

            // Ignoring ParentContainer and Ep2Extensions leaves them unset by the map and keeps
            // configuration validation from reporting them as unmapped.
            mapperCfg.CreateMap<u.CertificationAuthData, CertificationAuthData>()
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); });
        }
    }
}
