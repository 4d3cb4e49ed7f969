/*
 * Registers AutoMapper maps in both directions between UV.InfoItem and V720.InfoItem; in the
 * direction from V720 to UV, InfoItemBypasFlag is converted to a boolean.
 */
using AutoMapper;
using AutoMapper.Configuration;

using V720 = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using UV = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class InfoItemMapping
    {

        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<UV.InfoItem, V720.InfoItem>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            mapperCfg.CreateMap<V720.InfoItem, UV.InfoItem>()
                .ForMember(x => x.InfoItemBypasFlag, opt => opt.MapFrom(src => src.InfoItemBypasFlag == 1 ? true : false));

        }
    }
}
