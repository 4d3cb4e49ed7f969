/*
 * Registers both directions of the AutoMapper map between the 0730 and unversioned
 * RemoveConfigData types, matching all other members by name.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using AutoMapper;
using AutoMapper.Configuration;
using EP2Container = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public static class RemoveConfigDataMapping
    {

        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Rid is ignored, so it stays as constructed and is not reported as unmapped when the
            // configuration is validated.
            mapperCfg.CreateMap<EP2Container.RemoveConfigData, RemoveConfigData>()
                .ForMember(x => x.Rid, opt => opt.Ignore());

            // Outbound, the container link and extensions are likewise skipped.
            mapperCfg.CreateMap<RemoveConfigData, EP2Container.RemoveConfigData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
                
        }

    }
}
