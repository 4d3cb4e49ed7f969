/*
 * Adds both map directions between the versioned and unversioned cashback amount range types to
 * the shared configuration expression. Members are matched by name unless ignored.
 */
using AutoMapper;
using AutoMapper.Configuration;

using VersionedModel = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using UnversionedModel = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
    public static class CashbackAmountRangeMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<VersionedModel.CashbackAmountRange, UnversionedModel.CashbackAmountRange>();
            // When building a versioned range from an unversioned one, the extensions and parent
            // container are skipped and left at their initial values.
            mapperCfg.CreateMap<UnversionedModel.CashbackAmountRange, VersionedModel.CashbackAmountRange>()
                    .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                    .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
