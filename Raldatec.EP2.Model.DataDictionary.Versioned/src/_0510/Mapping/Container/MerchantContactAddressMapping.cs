/*
 * Registers AutoMapper maps both ways between the 0510 versioned and unversioned
 * MerchantContactAddress containers on the shared configuration expression, before a mapper is
 * built from it.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
    public static class MerchantContactAddressMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0510.Container.MerchantContactAddress, Unversioned.Container.MerchantContactAddress>();
            // AutoMapper never fills ParentContainer and Ep2Extensions on the versioned result, so
            // they keep whatever the destination already holds.
            mapperCfg.CreateMap<Unversioned.Container.MerchantContactAddress, Versioned._0510.Container.MerchantContactAddress>()
            .ForMember(x => x.ParentContainer, opt => opt.Ignore())
            .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
    
}
