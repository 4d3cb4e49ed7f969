using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SIINIT;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.SIINIT
{
    /// <summary>
    /// Mapper for message <see cref="SessionStartMessage"/>.
    /// </summary>
    public static class SessionStartMessageMapping
    {
        /// <summary>
        /// Create all necessary mappings in the global mapper configuration.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // versioned.SessionStartMessage -> unversioned.SessionStart
            mapperCfg.CreateMap<SessionStartMessage, Unversioned.Messages.SIINIT.SessionStart>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.SessionStart.AcquirerId))
                .ForMember(dst => dst.ConfigDownloadMode, opt => opt.MapFrom(src => src.SessionStart.ConfigDownloadMode))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.SessionStart.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.SessionStart.MessageNumber));

            // unversioned.SessionStart -> versioned.SessionStartMessage
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.SessionStart, SessionStartMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.SessionStart, opt => opt.MapFrom(src => src));

            // unversioned.SessionStart -> versioned.SessionStart
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.SessionStart, SessionStart>()
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
