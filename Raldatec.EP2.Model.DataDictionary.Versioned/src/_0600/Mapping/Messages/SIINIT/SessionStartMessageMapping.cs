/*
 * Registers AutoMapper maps between the 0600 versioned session-start message and the unversioned
 * SessionStart model. The inbound map copies AcquirerId, ConfigDownloadMode, TerminalId and
 * MessageNumber out of the message's nested SessionStart body. The reverse maps rebuild a
 * versioned message and its body from the unversioned object, leaving ParentContainer and
 * Ep2Extensions unmapped. Call this while the configuration is being assembled, before a mapper is
 * created.
 */
using AutoMapper;
using AutoMapper.Configuration;
using a=Raldatec.EP2;
using d=Raldatec.EP2.Model.DataDictionary;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SIINIT;

using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.SIINIT
{
	public static class SessionStartMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
            // Every source expression goes through src.SessionStart, so the unversioned object
            // only receives values held in the nested body.
            mapperCfg.CreateMap<SessionStartMessage, Unversioned.Messages.SIINIT.SessionStart>()
                                  .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.SessionStart.AcquirerId))
                                  .ForMember(dst => dst.ConfigDownloadMode, opt => opt.MapFrom(src => src.SessionStart.ConfigDownloadMode))
                                  .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.SessionStart.TerminalId))
                                  .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.SessionStart.MessageNumber))
                                  ;

            // mapping for cloning message (outgoing versioned messages must not be modified)
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.SessionStart, SessionStartMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.SessionStart, opt => opt.MapFrom(src => src))
            ;
            // Body map used by the MapFrom(src => src) rule above. It ignores the same two members
            // with ForPath where the other maps use ForMember, and the remaining members are
            // matched by name.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.SessionStart, _0600.Messages.SIINIT.SessionStart>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore())
            ;
		}
	}
}
