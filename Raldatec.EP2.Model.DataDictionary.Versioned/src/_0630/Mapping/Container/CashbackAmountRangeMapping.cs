/*
 * Adds both directions of mapping between the _0630 CashbackAmountRange and the unversioned
 * CashbackAmountRange. The maps take effect only when this expression is built into a mapper
 * configuration.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
    using AutoMapper;
    using AutoMapper.Configuration;
    using u = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

    public static class CashbackAmountRangeMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<CashbackAmountRange, u.CashbackAmountRange>();

            // Going back to _0630, Ep2Extensions and ParentContainer are ignored rather than
            // copied from the source.
            mapperCfg.CreateMap<u.CashbackAmountRange, CashbackAmountRange>()
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); });
        }
    }
}
