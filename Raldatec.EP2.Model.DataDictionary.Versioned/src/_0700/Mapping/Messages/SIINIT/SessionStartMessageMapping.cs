/*
 * Registers AutoMapper maps that convert session-start data both ways between the versioned 0700
 * message, whose fields sit in a nested SessionStart group, and the flat unversioned SessionStart
 * model. The reverse direction builds that nested group through the group-container map.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.SIINIT
{
	public static class SessionStartMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			#region Mapping for Message Container
			
			// Flattens the wrapper by reading the acquirer, download mode, terminal and message
			// number from the nested SessionStart group.
			mapperCfg.CreateMap<DataDictionary.Versioned._0700.Messages.SIINIT.SessionStartMessage,DataDictionary.Unversioned.Messages.SIINIT.SessionStart>()
				.ForMember( dst => dst.AcquirerId, opt => {opt.MapFrom( src => src.SessionStart.AcquirerId );})
				.ForMember( dst => dst.ConfigDownloadMode, opt => {opt.MapFrom( src => src.SessionStart.ConfigDownloadMode );})
				.ForMember( dst => dst.TerminalId, opt => {opt.MapFrom( src => src.SessionStart.TerminalId );})
				.ForMember( dst => dst.MessageNumber, opt => {opt.MapFrom( src => src.SessionStart.MessageNumber );})
			    ;
			// Passing the whole source object lets the group-container map below fill the nested
			// SessionStart group.
			mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.SIINIT.SessionStart,DataDictionary.Versioned._0700.Messages.SIINIT.SessionStartMessage>()
				.ForMember( dst => dst.Ep2Extensions , opt => {opt.Ignore(); })
				.ForMember( dst => dst.ParentContainer , opt => {opt.Ignore(); })
				.ForMember( dst => dst.SessionStart, opt => {opt.MapFrom( src => src ); })
			    ;
			#endregion

			#region Mapping for Group Container
			
			// Here ForPath, not ForMember, marks the two members with no unversioned counterpart
			// as ignored, so validation does not report them as unmapped.
			mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.SIINIT.SessionStart,DataDictionary.Versioned._0700.Messages.SIINIT.SessionStart>()
				.ForPath( dst => dst.Ep2Extensions, opt => { opt.Ignore(); } )
				.ForPath( dst => dst.ParentContainer , opt => {opt.Ignore(); })
			    ;
            #endregion
        }
	}
}
