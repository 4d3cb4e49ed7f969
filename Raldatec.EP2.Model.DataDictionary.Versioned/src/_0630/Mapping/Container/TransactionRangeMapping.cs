/*
 * Registers AutoMapper maps in both directions between the 0630 and unversioned TransactionRange,
 * pairing members by name.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    public static class TransactionRangeMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // With no ignored members, each unversioned destination member is expected to match a
            // 0630 source member by name.
            mapperCfg.CreateMap<TransactionRange, Unversioned.Container.TransactionRange>();
            // Ep2Extensions and ParentContainer on the 0630 side are ignored, so the map leaves
            // them unassigned.
            mapperCfg.CreateMap<Unversioned.Container.TransactionRange, TransactionRange>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
