/*
 * Registers the AutoMapper maps that convert between the 0730 session-start message and the flat
 * unversioned SessionStart, in both directions. In the 0730 message, the fields sit inside a
 * nested SessionStart element. Reading the message flattens that element. Writing builds the
 * wrapper, and the third map then fills the inner element from the same flat object.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SIINIT;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.SIINIT
{
    public static class SessionStartMessageMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // AcquirerId, ConfigDownloadMode, TerminalId and MessageNumber are all taken from the
            // nested SessionStart element.
            mapperCfg.CreateMap<SessionStartMessage, DataDictionary.Unversioned.Messages.SIINIT.SessionStart>()
                .ForMember(dst => dst.AcquirerId,
                    opt => opt.MapFrom(src => src.SessionStart.AcquirerId))
                .ForMember(dst => dst.ConfigDownloadMode,
                    opt => opt.MapFrom(src => src.SessionStart.ConfigDownloadMode))
                .ForMember(dst => dst.TerminalId,
                    opt => opt.MapFrom(src => src.SessionStart.TerminalId))
                .ForMember(dst => dst.MessageNumber,
                    opt => opt.MapFrom(src => src.SessionStart.MessageNumber));

            // Passing the whole source to the SessionStart member relies on the map below to build
            // it.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.SIINIT.SessionStart, SessionStartMessage>()
                .ForMember(dst => dst.Ep2Extensions,
                    opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer,
                    opt => opt.Ignore())
                .ForMember(dst => dst.SessionStart,
                    opt => opt.MapFrom(src => src));

            // ForPath ignores these two members, so they stay unset; all other members match by
            // name.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.SIINIT.SessionStart, DataDictionary.Versioned._0730.Messages.SIINIT.SessionStart>()
                .ForPath(dst => dst.Ep2Extensions,
                    opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer,
                    opt => opt.Ignore());
        }
    }
}
