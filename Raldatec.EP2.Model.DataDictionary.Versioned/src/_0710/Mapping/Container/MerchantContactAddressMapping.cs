/*
 * Adds both AutoMapper directions for MerchantContactAddress between the 0710 and unversioned
 * containers, effective once a configuration is built from mapperCfg.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class MerchantContactAddressMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<_0710.Container.MerchantContactAddress, Unversioned.Container.MerchantContactAddress>();
            // ParentContainer and Ep2Extensions are left at their defaults when mapping back to
            // 0710.
            mapperCfg.CreateMap<Unversioned.Container.MerchantContactAddress, _0710.Container.MerchantContactAddress>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
