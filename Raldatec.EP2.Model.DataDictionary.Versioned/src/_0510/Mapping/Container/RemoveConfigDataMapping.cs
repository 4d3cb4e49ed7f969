/*
 * Registers AutoMapper maps both ways between the 0510 and unversioned RemoveConfigData
 * containers, relying on same-name member matching.
 */
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
    public static class RemoveConfigDataMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0510.Container.RemoveConfigData, Unversioned.Container.RemoveConfigData>();

            // ParentContainer and Ep2Extensions are ignored, so the mapped 0510 object leaves them
            // unset.
            mapperCfg.CreateMap<Unversioned.Container.RemoveConfigData, Versioned._0510.Container.RemoveConfigData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
