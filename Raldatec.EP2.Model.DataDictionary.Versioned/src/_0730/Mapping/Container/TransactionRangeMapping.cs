/*
 * Registers two-way AutoMapper maps for TransactionRange between the versioned and unversioned
 * containers. CreateMap must be called before the configuration expression is used to build a
 * mapper.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    using AutoMapper;
    using AutoMapper.Configuration;

    using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
    using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;

    public static class TransactionRangeMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<VersionedContainer.TransactionRange, UnversionedContainer.TransactionRange>();

            // Ep2Extensions and ParentContainer are ignored in this direction only.
            mapperCfg.CreateMap<UnversionedContainer.TransactionRange, VersionedContainer.TransactionRange>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
