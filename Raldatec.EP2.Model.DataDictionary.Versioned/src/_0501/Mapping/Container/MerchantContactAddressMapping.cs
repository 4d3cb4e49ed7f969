/*
 * Registers AutoMapper maps both ways between the _0501 versioned and unversioned
 * MerchantContactAddress; these registrations take effect only once the configuration expression
 * is built.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Container
{
    public static class MerchantContactAddressMapping
    {
        public static void CreateMap( MapperConfigurationExpression mapperCfg )
        {
            mapperCfg.CreateMap<Versioned._0501.Container.MerchantContactAddress, Unversioned.Container.MerchantContactAddress>();

            // ParentContainer and Ep2Extensions on the versioned result are not mapped from the
            // source, so they keep their constructed values.
            mapperCfg.CreateMap<Unversioned.Container.MerchantContactAddress, Versioned._0501.Container.MerchantContactAddress>()
                     .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                     .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
