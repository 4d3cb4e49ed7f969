/*
 * Registers AutoMapper maps in both directions between the 0600 and unversioned
 * MerchantContactAddress containers, where the map toward the unversioned model relies only on
 * same-name property matching.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
    using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;

    public static class MerchantContactAddressMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Container.MerchantContactAddress, Unversioned.Container.MerchantContactAddress>();
            // ParentContainer and Ep2Extensions take nothing from the source, so this mapping
            // leaves them untouched on the 0600 object.
            mapperCfg.
                CreateMap<Unversioned.Container.MerchantContactAddress, Container.MerchantContactAddress>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
