/*
 * Registers AutoMapper maps that convert the 0630 session-start message to and from its
 * unversioned form. The versioned wrapper carries an inner SessionStart holding acquirer,
 * terminal, config download mode and message number. The outward map reads these through that
 * inner element. The return path builds the wrapper by passing the whole unversioned object to the
 * inner-element map.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.SIINIT
{
    public static class SessionStartMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each of the four unversioned members is read from the wrapper's inner SessionStart
            // rather than from the wrapper itself.
            mapperCfg.CreateMap<DataDictionary.Versioned._0630.Messages.SIINIT.SessionStartMessage, DataDictionary.Unversioned.Messages.SIINIT.SessionStart>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.SessionStart.AcquirerId))
                .ForMember(dst => dst.ConfigDownloadMode, opt => opt.MapFrom(src => src.SessionStart.ConfigDownloadMode))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.SessionStart.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.SessionStart.MessageNumber))
                ;

            // Mapping SessionStart from the source itself hands the whole unversioned object to
            // the next map. The extension and parent members are ignored and stay unset.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.SIINIT.SessionStart, DataDictionary.Versioned._0630.Messages.SIINIT.SessionStartMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.SessionStart, opt => opt.MapFrom(src => src))
                ;

            // Relies on name matching for the copied fields. The two excluded members are ignored
            // here through ForPath rather than ForMember.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.SIINIT.SessionStart, DataDictionary.Versioned._0630.Messages.SIINIT.SessionStart>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore())
            ;

        }
    }
}
