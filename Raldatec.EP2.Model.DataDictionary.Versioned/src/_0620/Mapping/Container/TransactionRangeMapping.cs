/*
 * Adds both AutoMapper directions between the versioned and unversioned TransactionRange
 * containers to a shared configuration expression, alongside the other container maps.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Ep2Versioned = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;
using Ep2Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class TransactionRangeMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The forward map has no member options, so it relies only on AutoMapper's
            // name-matching convention; a renamed property on either side would silently go
            // unmapped.
            mapperCfg
                .CreateMap<Ep2Versioned.TransactionRange,
                    Ep2Unversioned.TransactionRange>();

            mapperCfg
                .CreateMap<Ep2Unversioned.TransactionRange,
                    Ep2Versioned.TransactionRange>()
                // do not automap container's fields
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
