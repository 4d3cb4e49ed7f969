/*
 * Registers three AutoMapper maps that convert this version's session-end message to and from the
 * unversioned SessionEnd. Reading from the versioned wrapper copies four values out of its nested
 * SessionEnd. Writing builds the wrapper by passing the whole unversioned object to its SessionEnd
 * property, and the third map supplies that nested conversion. ParentContainer and Ep2Extensions
 * are never filled when mapping from the unversioned side.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using VersionedSessionEnd = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SIINIT.SessionEnd;
using UnversionedSessionEnd = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionEnd;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.SIINIT
{
    public static class SessionEndMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {			
			
			// Each of these members is read through the nested SessionEnd, so a wrapper whose
			// SessionEnd is null yields default values rather than data.
			mapperCfg.CreateMap<SessionEndMessage, UnversionedSessionEnd>()				
				.ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.SessionEnd.AcquirerId))			
				.ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.SessionEnd.TerminalId))			
				.ForMember(dst => dst.TransactionSequenceCounter, opt => opt.MapFrom(src => src.SessionEnd.TransactionSequenceCounter))			
				.ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.SessionEnd.MessageNumber))			
				;
				
			mapperCfg.CreateMap<UnversionedSessionEnd, SessionEndMessage>()				
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())				
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())				
				.ForMember(dst => dst.SessionEnd, opt => opt.MapFrom(src => src))				
				;
				
			// Members other than the two ignored ones are matched by name, and the ignores keep
			// configuration validation from reporting them as unmapped.
			mapperCfg.CreateMap<UnversionedSessionEnd, VersionedSessionEnd>()				
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())				
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())				
				;
				
        }
    }
}
