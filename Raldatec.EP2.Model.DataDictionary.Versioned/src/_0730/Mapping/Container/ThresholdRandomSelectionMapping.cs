/*
 * Registers AutoMapper maps both ways for ThresholdRandomSelection between the versioned and
 * unversioned containers, so a value can be converted to the unversioned form and back.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    using AutoMapper;
    using AutoMapper.Configuration;

    using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
    using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;

    public static class ThresholdRandomSelectionMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<VersionedContainer.ThresholdRandomSelection, UnversionedContainer.ThresholdRandomSelection>();

            // The return map gives Ep2Extensions and ParentContainer no value, so a round trip
            // does not restore them.
            mapperCfg.CreateMap<UnversionedContainer.ThresholdRandomSelection, VersionedContainer.ThresholdRandomSelection>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
