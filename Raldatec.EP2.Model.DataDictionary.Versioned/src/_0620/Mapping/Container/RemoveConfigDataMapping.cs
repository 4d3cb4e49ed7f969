/*
 * Registers both directions of the AutoMapper map between the unversioned and the 0620 versioned
 * RemoveConfigData container. Only the map toward the versioned type needs member settings.
 */
using UnversionedConatiner = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class RemoveConfigDataMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // Versioned to unversioned needs no member configuration, so members map by matching
            // names.
            mapperCfg
                .CreateMap<VersionedContainer.RemoveConfigData, UnversionedConatiner.RemoveConfigData>();

            // ParentContainer and Ep2Extensions are skipped, so they are not copied from the
            // source and keep their initial values on the new versioned object.
            mapperCfg
                .CreateMap<UnversionedConatiner.RemoveConfigData, VersionedContainer.RemoveConfigData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
