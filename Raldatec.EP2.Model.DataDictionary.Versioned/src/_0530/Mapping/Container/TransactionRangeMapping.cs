/*
 * Adds both AutoMapper maps between the 0530 and unversioned transaction range containers, and
 * members are matched by name.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container
{
    using Unversioned.Container;
    using Versioned._0530.Container;
    using AutoMapper;
    using AutoMapper.Configuration;

    public static class TransactionRangeMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0530.Container.TransactionRange, Unversioned.Container.TransactionRange>();

            // Ep2Extensions and ParentContainer are ignored when mapping back, so the versioned
            // target keeps its existing values.
            mapperCfg.CreateMap<Unversioned.Container.TransactionRange, Versioned._0530.Container.TransactionRange>()
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); });
        }
    }
}
