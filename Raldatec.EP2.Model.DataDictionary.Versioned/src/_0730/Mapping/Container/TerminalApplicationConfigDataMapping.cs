/*
 * Registers AutoMapper maps both ways between the 0730 and unversioned
 * TerminalApplicationConfigData containers.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using AutoMapper;
using AutoMapper.Configuration;
using EP2Container = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using UnversionedContainer =  Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public static class TerminalApplicationConfigDataMapping
    {

        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // CountryRestrictionFlag is ignored on the unversioned side, so it is left as
            // constructed and not taken from any same-named source member.
            mapperCfg.CreateMap<EP2Container.TerminalApplicationConfigData, UnversionedContainer.TerminalApplicationConfigData>().ForMember(x => x.CountryRestrictionFlag, opt => opt.Ignore());
            // Unlike the other container maps here, this outbound map ignores only
            // ParentContainer. Every other member is matched by name.
            mapperCfg.CreateMap<UnversionedContainer.TerminalApplicationConfigData, EP2Container.TerminalApplicationConfigData>().ForMember(x => x.ParentContainer, opt => opt.Ignore()); 
        }

    }
}
