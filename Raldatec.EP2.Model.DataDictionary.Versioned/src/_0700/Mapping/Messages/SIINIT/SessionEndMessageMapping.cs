/*
 * Registers AutoMapper maps that convert session-end data both ways between the versioned 0700
 * message, whose fields sit in a nested SessionEnd group, and the flat unversioned SessionEnd
 * model. The reverse direction builds that nested group through the group-container map.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.SIINIT
{
	public static class SessionEndMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			#region Mapping for Message Container
			
			// Flattens the wrapper by reading each of the four destination fields from the nested
			// SessionEnd group.
			mapperCfg.CreateMap<DataDictionary.Versioned._0700.Messages.SIINIT.SessionEndMessage,DataDictionary.Unversioned.Messages.SIINIT.SessionEnd>()
				.ForMember( dst => dst.AcquirerId, opt => {opt.MapFrom( src => src.SessionEnd.AcquirerId );})
				.ForMember( dst => dst.TerminalId, opt => {opt.MapFrom( src => src.SessionEnd.TerminalId );})
				.ForMember( dst => dst.TransactionSequenceCounter, opt => {opt.MapFrom( src => src.SessionEnd.TransactionSequenceCounter );})
				.ForMember( dst => dst.MessageNumber, opt => {opt.MapFrom( src => src.SessionEnd.MessageNumber );})
			    ;
			// The whole unversioned object is the source for SessionEnd, which the group-container
			// map below turns into the nested group.
			mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.SIINIT.SessionEnd,DataDictionary.Versioned._0700.Messages.SIINIT.SessionEndMessage>()
				.ForMember( dst => dst.ParentContainer , opt => {opt.Ignore(); })
				.ForMember( dst => dst.Ep2Extensions , opt => {opt.Ignore(); })
				.ForMember( dst => dst.SessionEnd, opt => {opt.MapFrom( src => src ); })
			    ;
			#endregion

			#region Mapping for Group Container
			
			// ParentContainer and Ep2Extensions have no unversioned counterpart, so they are
			// ignored and configuration validation does not report them as unmapped.
			mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.SIINIT.SessionEnd,DataDictionary.Versioned._0700.Messages.SIINIT.SessionEnd>()
				.ForMember( dst => dst.ParentContainer , opt => {opt.Ignore(); })
				.ForMember( dst => dst.Ep2Extensions , opt => {opt.Ignore(); })
			    ;
            #endregion
        }
	}
}
