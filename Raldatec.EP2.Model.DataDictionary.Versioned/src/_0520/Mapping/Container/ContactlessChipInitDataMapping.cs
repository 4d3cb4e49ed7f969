/*
 * Builds 0520 ContactlessChipInitData from unversioned terminal contactless configuration, in one
 * direction only; no reverse map is registered here.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
    public static class ContactlessChipInitDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The version number comes from the chip-specific source member, not a same-named one.
            // ParentContainer and Ep2Extensions are ignored, and every other member is matched by
            // name.
            mapperCfg.CreateMap<Unversioned.Container.TerminalContactlessApplicationConfigData, _0520.Container.ContactlessChipInitData>()
                     .ForMember(x => x.ApplicationVersionNumber,
                                opt => opt.MapFrom(y => y.ContactlessChipApplicationVersionNumber))
                     .ForMember(x => x.ParentContainer,
                                opt => opt.Ignore())
                     .ForMember(x => x.Ep2Extensions,
                                opt => opt.Ignore());
        }
    }
}
