/*
 * Registers both AutoMapper directions for AdditionalInfo between the versioned 0730 and
 * unversioned containers. It relies entirely on name matching, with no date conversion.
 */
using g = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using v = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public static class AdditionalInfoMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<v.AdditionalInfo, g.AdditionalInfo>();
            // ParentContainer and Ep2Extensions are not filled from the source and remain at their
            // defaults.
            mapperCfg.CreateMap<g.AdditionalInfo, v.AdditionalInfo>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
