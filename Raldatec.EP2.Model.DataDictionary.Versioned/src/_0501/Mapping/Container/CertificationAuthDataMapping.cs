/*
 * Registers two-way AutoMapper maps for CertificationAuthData between its _0501 versioned and
 * unversioned forms; the configuration must receive them before it is built into a mapper.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Container
{
    public static class CertificationAuthDataMapping
    {
        public static void CreateMap( MapperConfigurationExpression mapperCfg )
        {
            mapperCfg.CreateMap<Versioned._0501.Container.CertificationAuthData, Unversioned.Container.CertificationAuthData>();

            // ParentContainer and Ep2Extensions on the versioned copy are not filled from the
            // unversioned source.
            mapperCfg.CreateMap<Unversioned.Container.CertificationAuthData, Versioned._0501.Container.CertificationAuthData>()
                     .ForMember(x => x.ParentContainer, opt => opt.Ignore()) // An internal EP2 reference
                     .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
