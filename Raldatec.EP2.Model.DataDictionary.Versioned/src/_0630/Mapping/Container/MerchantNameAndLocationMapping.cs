/*
 * Configures AutoMapper to convert the versioned MerchantNameAndLocation container to the
 * unversioned one and back, with members paired by name.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
    using Unversioned_Container = DataDictionary.Unversioned.Container;

    public static class MerchantNameAndLocationMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Container.MerchantNameAndLocation, Unversioned_Container.MerchantNameAndLocation>();

            // The reverse map ignores the parent link and extension data, so neither is filled in
            // when building the versioned container.
            mapperCfg.CreateMap<Unversioned_Container.MerchantNameAndLocation, Container.MerchantNameAndLocation>()
               .ForMember(x => x.ParentContainer, opt => opt.Ignore())
               .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
