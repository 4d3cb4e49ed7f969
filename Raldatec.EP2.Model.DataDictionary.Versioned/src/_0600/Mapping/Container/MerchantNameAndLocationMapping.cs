/*
 * Registers AutoMapper maps in both directions between the 0600 and unversioned
 * MerchantNameAndLocation containers, where the map toward the unversioned model relies only on
 * same-name property matching.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
    using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;

    public static class MerchantNameAndLocationMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Container.MerchantNameAndLocation, Unversioned.Container.MerchantNameAndLocation>();
            // ParentContainer and Ep2Extensions take nothing from the source, so this mapping
            // leaves them untouched on the 0600 object.
            mapperCfg.
                CreateMap<Unversioned.Container.MerchantNameAndLocation, Container.MerchantNameAndLocation>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
