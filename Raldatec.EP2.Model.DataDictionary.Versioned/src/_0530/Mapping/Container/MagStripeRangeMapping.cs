/*
 * Adds a two-way map to the AutoMapper configuration between the versioned and unversioned
 * MagStripeRange containers, with members paired by name.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container
{
    using AutoMapper;
    using AutoMapper.Configuration;
    using UnVersioned_Container = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
    using Versioned_Container = Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;

    public static class MagStripeRangeMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned_Container.MagStripeRange, UnVersioned_Container.MagStripeRange>();

            // Because they are ignored, Ep2Extensions and ParentContainer are not read from the
            // source and stay as the newly built versioned object sets them.
            mapperCfg.CreateMap<UnVersioned_Container.MagStripeRange, Versioned_Container.MagStripeRange>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
