/*
 * Declares two-way AutoMapper maps between the _0620 and unversioned CertificationAuthData,
 * matching members by name.
 */
using AutoMapper;
using AutoMapper.Configuration;
using ContainerModel = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class CertificationAuthDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Every member of the unversioned target is filled by name matching here.
            mapperCfg.CreateMap<_0620.Container.CertificationAuthData, ContainerModel.CertificationAuthData>();
            
            // ParentContainer and Ep2Extensions are ignored, so mapping back keeps their existing
            // values and validation does not report them.
            mapperCfg.CreateMap<ContainerModel.CertificationAuthData, _0620.Container.CertificationAuthData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
