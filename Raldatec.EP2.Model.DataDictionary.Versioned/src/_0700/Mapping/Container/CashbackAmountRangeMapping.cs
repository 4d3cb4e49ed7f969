/*
 * Adds both directions of the CashbackAmountRange map to a shared AutoMapper configuration,
 * pairing members by matching names.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    public static class CashbackAmountRangeMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<CashbackAmountRange, Unversioned.Container.CashbackAmountRange>();
            // Ep2Extensions and ParentContainer get no value from the unversioned source, so a
            // newly built versioned object keeps their defaults.
            mapperCfg.CreateMap<Unversioned.Container.CashbackAmountRange, CashbackAmountRange>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
