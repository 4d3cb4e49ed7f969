/*
 * Configures AutoMapper to convert CertificationAuthData between its 0600 and unversioned forms in
 * both directions, pairing same-named properties.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
    public static class CertificationAuthDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0600.Container.CertificationAuthData, Unversioned.Container.CertificationAuthData>();

            // ParentContainer and Ep2Extensions are marked ignored, so this map never writes them.
            mapperCfg
                .CreateMap<Unversioned.Container.CertificationAuthData, Versioned._0600.Container.CertificationAuthData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
