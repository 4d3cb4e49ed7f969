/*
 * Registers both directions of the AutoMapper map between the 0531 MerchantContactAddress
 * container and its unversioned counterpart; call it on the configuration before a mapper is built
 * from it.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
    public static class MerchantContactAddressMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<MerchantContactAddress, Unversioned.Container.MerchantContactAddress>();

            // ParentContainer and Ep2Extensions are ignored, so AutoMapper neither fills them nor
            // reports them as unmapped during configuration validation.
            mapperCfg.CreateMap<Unversioned.Container.MerchantContactAddress, MerchantContactAddress>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
