/*
 * Adds both directions of the AutoMapper map between the 0600 and unversioned CashbackAmountRange,
 * with properties paired by name.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
    public static class CashbackAmountRangeMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0600.Container.CashbackAmountRange, Unversioned.Container.CashbackAmountRange>();

            // Mapping back to 0600 skips Ep2Extensions and ParentContainer, which keep whatever
            // the destination already holds.
            mapperCfg
                .CreateMap<Unversioned.Container.CashbackAmountRange, Versioned._0600.Container.CashbackAmountRange>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
