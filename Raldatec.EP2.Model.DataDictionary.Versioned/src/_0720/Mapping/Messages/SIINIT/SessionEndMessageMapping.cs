using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SIINIT;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.SIINIT
{
    /// <summary>
    /// Mapper for message <see cref="SessionEndMessage"/>.
    /// </summary>
    public static class SessionEndMessageMapping
    {
        /// <summary>
        /// Create all necessary mappings in the global mapper configuration.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // versioned.SessionEndMessage -> unversioned.SessionEnd
            mapperCfg.CreateMap<SessionEndMessage, Unversioned.Messages.SIINIT.SessionEnd>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.SessionEnd.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.SessionEnd.TerminalId))
                .ForMember(dst => dst.TransactionSequenceCounter, opt => opt.MapFrom(src => src.SessionEnd.TransactionSequenceCounter))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.SessionEnd.MessageNumber));

            // unversioned.SessionEnd -> versioned.SessionEndMessage
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.SessionEnd, SessionEndMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.SessionEnd, opt => opt.MapFrom(src => src));

            // unversioned.SessionEnd -> versioned.SessionEnd
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.SessionEnd, SessionEnd>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
