/*
 * Registers AutoMapper maps between the versioned InfoItem container and its unversioned
 * counterpart. On the way to the unversioned type, the bypass flag is turned into a boolean.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public static class InfoItemMapping
    {
        /// <summary>
        /// Only the value 1 becomes true, so a versioned flag of 0 or 2 maps to false. The map
        /// toward the versioned type sets no rule for the flag and relies on AutoMapper's own
        /// conversion.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Unversioned -> Versioned
            mapperCfg
                .CreateMap<Unversioned.Container.InfoItem, InfoItem>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // Versioned -> Unversioned
            mapperCfg
                .CreateMap<InfoItem, Unversioned.Container.InfoItem>()
                .ForMember(x => x.InfoItemBypasFlag, opt => opt.MapFrom(src => src.InfoItemBypasFlag == 1));
        }
    }
}
