/*
 * Registers two-way AutoMapper maps between the 0710 and unversioned TerminalApplicationConfigData
 * containers, with one ignored member in each direction.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class TerminalApplicationConfigDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // CountryRestrictionFlag is not filled from the 0710 form.
            mapperCfg.CreateMap<Versioned._0710.Container.TerminalApplicationConfigData, TerminalApplicationConfigData>()
                .ForMember(x => x.CountryRestrictionFlag, opt => opt.Ignore());
            
            // ParentContainer is left unset on the 0710 object.
            mapperCfg.CreateMap<TerminalApplicationConfigData, Versioned._0710.Container.TerminalApplicationConfigData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
