/*
 * Registers a two-way AutoMapper map between the versioned and unversioned MerchantContactAddress
 * containers, where members not named below are copied by matching name.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container
{
    using AutoMapper;
    using AutoMapper.Configuration;
    using UnVersioned_Container = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
    using Versioned_Container = Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;

    public static class MerchantContactAddressMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned_Container.MerchantContactAddress, UnVersioned_Container.MerchantContactAddress>();

            // ParentContainer and Ep2Extensions are skipped, so configuration validation does not
            // flag them and the new versioned object keeps its own values for them.
            mapperCfg.CreateMap<UnVersioned_Container.MerchantContactAddress, Versioned_Container.MerchantContactAddress>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
