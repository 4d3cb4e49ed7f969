/*
 * Registers AutoMapper maps in both directions between the 0720 versioned and unversioned terminal
 * application config containers.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class TerminalApplicationConfigDataMapping
    {
        public static void CreateMap(
            MapperConfigurationExpression mapperCfg
        )
        {
            // CountryRestrictionFlag is ignored, so it is never filled from the versioned
            // container.
            mapperCfg.CreateMap<Versioned._0720.Container.TerminalApplicationConfigData, TerminalApplicationConfigData>()
                .ForMember(x => x.CountryRestrictionFlag, opt => opt.Ignore());

            // Only ParentContainer is ignored here. Every other destination member is matched by
            // name.
            mapperCfg.CreateMap<TerminalApplicationConfigData, Versioned._0720.Container.TerminalApplicationConfigData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
