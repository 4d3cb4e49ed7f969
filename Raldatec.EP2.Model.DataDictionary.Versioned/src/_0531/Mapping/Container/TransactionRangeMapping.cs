/*
 * Registers the two-way AutoMapper maps between the versioned and unversioned transaction range
 * containers.
 */
using AutoMapper;
using AutoMapper.Configuration;
using System.Linq.Expressions;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
    public static class TransactionRangeMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // This map uses AutoMapper's name matching only.
            mapperCfg.CreateMap<TransactionRange, DataDictionary.Unversioned.Container.TransactionRange>();

            // Ep2Extensions and ParentContainer are ignored, so the mapper leaves them unset and
            // does not report them.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Container.TransactionRange, TransactionRange>()
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); });
        }
    }
}
