/*
 * Registers AutoMapper maps that convert the 0730 session-end message between its versioned
 * wrapper and the unversioned SessionEnd model. One map flattens the wrapper's nested SessionEnd
 * body. The reverse map rebuilds that body from the whole source object, which needs the third
 * map, from unversioned SessionEnd to the versioned SessionEnd class.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.SICONFIG
{
    public static class SessionEndMessageMapping
    {
        /// <summary>
        /// Adds maps to the given configuration, so it has to run before a mapper is built from
        /// that configuration.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each of the five fields is read one level down, from the wrapper's SessionEnd body.
            mapperCfg.CreateMap<SessionEndMessage, Unversioned.Messages.SICONFIG.SessionEnd>()
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.SessionEnd.SCId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.SessionEnd.TerminalId))
                .ForMember(dst => dst.LocalDate, opt => opt.MapFrom(src => src.SessionEnd.LocalDate))
                .ForMember(dst => dst.LocalTime, opt => opt.MapFrom(src => src.SessionEnd.LocalTime))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.SessionEnd.MessageNumber));

            // ParentContainer and Ep2Extensions have no unversioned source, so they are ignored
            // rather than left unmapped.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.SessionEnd, SessionEndMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.SessionEnd, opt => opt.MapFrom(src => src));

            // For message forwarding: Allow mapping Unversioned.Messages.SICONFIG.SessionEnd to its versioned class Versioned._0730.Messages.SICONFIG.SessionEnd. 
            // This may cause problems if the Unversioned.Messages.SICONFIG.SessionEnd class is the same as any of its versioned classes.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.SessionEnd, Versioned._0730.Messages.SICONFIG.SessionEnd>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
