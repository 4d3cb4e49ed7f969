/*
 * Registers the same pair of AutoMapper maps for the SIINIT session-start message, including
 * ConfigDownloadMode. The versioned SessionStartMessage nests a SessionStart element, and the
 * unversioned SessionStart holds the same fields flat.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.SIINIT {
    public static class SessionStartMessageMapping {
        public static void CreateMap(MapperConfigurationExpression mapperCfg) {
            // Each flat field is read through src.SessionStart. Adding a field to the unversioned
            // type needs a matching line here, because the names differ by that nesting.
            mapperCfg.CreateMap<SessionStartMessage, Unversioned.Messages.SIINIT.SessionStart>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.SessionStart.AcquirerId))
                .ForMember(dst => dst.ConfigDownloadMode, opt => opt.MapFrom(src => src.SessionStart.ConfigDownloadMode))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.SessionStart.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.SessionStart.MessageNumber));

            // MapFrom(src => src) makes the nested element come from the whole flat object, using
            // the map that follows.
            mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Messages.SIINIT.SessionStart, SessionStartMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.SessionStart, opt => opt.MapFrom(src => src));

            // ForPath marks the two container members as not mapped. All other members are matched
            // by name.
            mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Messages.SIINIT.SessionStart, SessionStart>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
