/*
 * Registers AutoMapper maps in both directions between the 0620 and unversioned MagStripeRange
 * containers. Members are matched by name.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class MagStripeRangeMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0620.Container.MagStripeRange, Unversioned.Container.MagStripeRange>()
                ;

            // Ep2Extensions and ParentContainer are ignored so that this copy leaves them as the
            // 0620 object already holds them.
            mapperCfg.CreateMap<Unversioned.Container.MagStripeRange, Versioned._0620.Container.MagStripeRange>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                ;
        }
    }
}
