/*
 * Registers two-way AutoMapper maps for the transaction range container, versioned to unversioned
 * by plain name matching and back again.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    using AutoMapper;
    using AutoMapper.Configuration;
    using Unversioned.Container;

    public static class TransactionRangeMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0720.Container.TransactionRange, TransactionRange>();
            // The reverse map leaves Ep2Extensions and ParentContainer unassigned.
            mapperCfg.CreateMap<TransactionRange, Versioned._0720.Container.TransactionRange>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
