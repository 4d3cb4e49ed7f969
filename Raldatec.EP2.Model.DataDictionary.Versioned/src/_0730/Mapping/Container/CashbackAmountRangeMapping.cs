using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    /// <summary>
    /// Pairs the 0730 cashback amount range with its neutral counterpart in both directions.
    /// </summary>
    public static class CashbackAmountRangeMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Every neutral member must find a same-named 0730 source member, or configuration
            // validation reports it as unmapped.
            mapperCfg.CreateMap<_0730.Container.CashbackAmountRange, Unversioned.Container.CashbackAmountRange>();

            // Reverse map:
            // - Map Ep2Extensions and ParentContainer to null because these properties are not set in the source
            mapperCfg.CreateMap<Unversioned.Container.CashbackAmountRange, _0730.Container.CashbackAmountRange>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
