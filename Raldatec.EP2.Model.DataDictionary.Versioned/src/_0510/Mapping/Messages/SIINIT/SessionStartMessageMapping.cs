/*
 * Registers three AutoMapper maps that convert this version's session-start message to and from
 * the unversioned SessionStart. Reading from the versioned wrapper copies four values, including
 * ConfigDownloadMode, out of its nested SessionStart. Writing builds the wrapper by passing the
 * whole unversioned object to its SessionStart property, and the third map supplies that nested
 * conversion. Ep2Extensions and ParentContainer are never filled when mapping from the unversioned
 * side.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using VersionedSessionStart = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SIINIT.SessionStart;
using UnversionedSessionStart = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionStart;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.SIINIT
{
    public static class SessionStartMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {			
			
			mapperCfg.CreateMap<SessionStartMessage, UnversionedSessionStart>()				
				.ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.SessionStart.AcquirerId))			
				.ForMember(dst => dst.ConfigDownloadMode, opt => opt.MapFrom(src => src.SessionStart.ConfigDownloadMode))			
				.ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.SessionStart.TerminalId))			
				.ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.SessionStart.MessageNumber))			
				;
				
			mapperCfg.CreateMap<UnversionedSessionStart, SessionStartMessage>()				
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())				
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())				
				.ForMember(dst => dst.SessionStart, opt => opt.MapFrom(src => src))				
				;
				
			// Members other than the two ignored paths are matched by name, and the ignores keep
			// configuration validation from reporting them as unmapped.
			mapperCfg.CreateMap<UnversionedSessionStart, VersionedSessionStart>()				
				.ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())				
				.ForPath(dst => dst.ParentContainer, opt => opt.Ignore())				
				;
				
        }
    }
}
