/*
 * Registers two-way AutoMapper maps between the versioned and unversioned CertificationAuthData
 * containers. The types are fully qualified, so neither of the two same-named classes is picked
 * through a using directive.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    public static class CertificationAuthDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Model.DataDictionary.Versioned._0700.Container.CertificationAuthData, Raldatec.EP2.Model.DataDictionary.Unversioned.Container.CertificationAuthData>();
            // The two ignores match the reverse maps of the other containers; their order in the
            // chain has no effect.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Container.CertificationAuthData, Model.DataDictionary.Versioned._0700.Container.CertificationAuthData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
