/*
 * Adds two-way AutoMapper maps between the 0520 and unversioned CertificationAuthData containers;
 * members are matched by name.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
    public static class CertificationAuthDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<_0520.Container.CertificationAuthData, Unversioned.Container.CertificationAuthData>();

            // ParentContainer and Ep2Extensions are ignored and keep the 0520 object's own values,
            // so configuration validation does not report them as unmapped.
            mapperCfg.CreateMap<Unversioned.Container.CertificationAuthData, _0520.Container.CertificationAuthData>()
                     .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                     .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
