/*
 * Registers a one-way AutoMapper map that builds a 0630 TerminalConfigDataStatus from an
 * unversioned TerminalConfigData, copying members whose names match.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    public static class TerminalConfigDataStatusMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // ParentContainer, Ep2Extensions and DataLastChangeDate are ignored, so the map never
            // assigns them and AutoMapper's unmapped-member check passes over them.
            mapperCfg.CreateMap<Unversioned.Container.TerminalConfigData, TerminalConfigDataStatus>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.DataLastChangeDate, opt => opt.Ignore());
        }
    }
}
