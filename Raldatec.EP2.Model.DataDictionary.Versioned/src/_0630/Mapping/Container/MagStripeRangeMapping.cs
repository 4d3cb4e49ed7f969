/*
 * Registers AutoMapper maps in both directions between the versioned and unversioned
 * MagStripeRange containers, copying same-named members by convention.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
    using Unversioned_Container = DataDictionary.Unversioned.Container;

    public static class MagStripeRangeMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Container.MagStripeRange, Unversioned_Container.MagStripeRange>();

            // Ep2Extensions and ParentContainer are skipped here, so mapping from the unversioned
            // form leaves them as the destination object already holds them.
            mapperCfg.CreateMap<Unversioned_Container.MagStripeRange, Container.MagStripeRange>()
               .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
               .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
