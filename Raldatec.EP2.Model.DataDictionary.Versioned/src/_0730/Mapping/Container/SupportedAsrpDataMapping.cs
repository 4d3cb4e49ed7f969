/*
 * Registers AutoMapper maps in both directions between the 0730 and unversioned SupportedAsrpData
 * containers.
 */
using AutoMapper;
using AutoMapper.Configuration;
using EP2Container = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using UnversionedContainer =  Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public static class SupportedAsrpDataMapping
    {

        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The inbound map has no overrides, so every member is filled by name matching.
            mapperCfg.CreateMap<EP2Container.SupportedAsrpData, UnversionedContainer.SupportedAsrpData>();
            // The outbound map skips ParentContainer and Ep2Extensions, so they are left as
            // constructed on the new container.
            mapperCfg.CreateMap<UnversionedContainer.SupportedAsrpData, EP2Container.SupportedAsrpData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }

    }
}
