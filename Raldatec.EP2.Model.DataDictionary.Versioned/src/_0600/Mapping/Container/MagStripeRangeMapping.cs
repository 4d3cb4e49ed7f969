/*
 * Registers AutoMapper maps in both directions between the 0600 and unversioned MagStripeRange
 * containers, with properties matched by name and exclusions needed only toward 0600.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
    using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;

    public static class MagStripeRangeMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Container.MagStripeRange, Unversioned.Container.MagStripeRange>();
            // Ep2Extensions and ParentContainer are excluded, so this map leaves them as they
            // already are on the destination.
            mapperCfg
                .CreateMap<Unversioned.Container.MagStripeRange, Container.MagStripeRange>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
