/*
 * Adds two AutoMapper maps to the caller's configuration, one in each direction, between the 0501
 * TransactionRange and the unversioned TransactionRange.
 */
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Container
{
    public static class TransactionRangeMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Same-named members are copied from the versioned range to the unversioned one.
            mapperCfg.CreateMap<TransactionRange, Unversioned.Container.TransactionRange>();

            // Ignoring ParentContainer and Ep2Extensions keeps the reverse map valid while leaving
            // both members unset.
            mapperCfg.CreateMap<Unversioned.Container.TransactionRange, TransactionRange>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
