/*
 * Registers AutoMapper maps in both directions between the 6.20 versioned ThresholdRandomSelection
 * container and its unversioned counterpart, and must run on the configuration expression before a
 * MapperConfiguration is built from it.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Ep2Versioned = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;
using Ep2Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class ThresholdRandomSelectionMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg
                .CreateMap<Ep2Versioned.ThresholdRandomSelection,
                    Ep2Unversioned.ThresholdRandomSelection>();

            // On the way back into the versioned type, Ep2Extensions and ParentContainer are not
            // filled from the source, so they keep whatever the new destination object holds.
            mapperCfg
                .CreateMap<Ep2Unversioned.ThresholdRandomSelection,
                    Ep2Versioned.ThresholdRandomSelection>()
                // do not automap container's fields
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
