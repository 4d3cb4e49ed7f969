/*
 * Adds AutoMapper maps from the versioned MerchantContactAddress container to its unversioned
 * counterpart and back, relying on name-based member matching.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
    using Unversioned_Container = DataDictionary.Unversioned.Container;

    public static class MerchantContactAddressMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Container.MerchantContactAddress, Unversioned_Container.MerchantContactAddress>();

            // ParentContainer and Ep2Extensions are ignored in this direction, so the resulting
            // versioned container keeps its initial values for those two members.
            mapperCfg.CreateMap<Unversioned_Container.MerchantContactAddress, Container.MerchantContactAddress>()
               .ForMember(x => x.ParentContainer, opt => opt.Ignore())
               .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
