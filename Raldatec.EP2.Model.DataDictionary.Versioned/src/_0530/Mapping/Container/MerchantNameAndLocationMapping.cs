/*
 * Registers AutoMapper maps in both directions between the versioned and unversioned
 * MerchantNameAndLocation containers, copying members that share a name.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container
{
    using AutoMapper;
    using AutoMapper.Configuration;
    using UnVersioned_Container = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
    using Versioned_Container = Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;

    public static class MerchantNameAndLocationMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned_Container.MerchantNameAndLocation, UnVersioned_Container.MerchantNameAndLocation>();

            // Only the unversioned-to-versioned direction skips ParentContainer and Ep2Extensions,
            // so they are not taken from the source and stay as the new versioned object
            // initialises them.
            mapperCfg.CreateMap<UnVersioned_Container.MerchantNameAndLocation, Versioned_Container.MerchantNameAndLocation>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
