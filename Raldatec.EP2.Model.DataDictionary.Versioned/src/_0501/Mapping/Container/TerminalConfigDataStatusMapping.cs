/*
 * Registers a one-way AutoMapper map from the unversioned TerminalConfigData to the 0501
 * TerminalConfigDataStatus. The same configuration expression must then be built into a mapper.
 */
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Container
{
    public static class TerminalConfigDataStatusMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The three ignored destination members are left unset, and AutoMapper's configuration
            // validation does not report them as unmapped.
            mapperCfg.CreateMap<Unversioned.Container.TerminalConfigData, TerminalConfigDataStatus>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.DataLastChangeDate, opt => opt.Ignore());
        }
    }
}
