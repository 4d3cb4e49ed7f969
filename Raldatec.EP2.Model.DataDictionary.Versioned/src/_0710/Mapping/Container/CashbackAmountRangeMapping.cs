/*
 * Adds the two AutoMapper maps that convert a cashback amount range between its 0710 versioned
 * container and the unversioned model.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class CashbackAmountRangeMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The outbound map has no overrides and relies only on AutoMapper's name matching for
            // every member.
            mapperCfg.CreateMap<Versioned._0710.Container.CashbackAmountRange, CashbackAmountRange>();
            mapperCfg.CreateMap<CashbackAmountRange, Versioned._0710.Container.CashbackAmountRange>()
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); });
        }
    }
}
