/*
 * Registers AutoMapper maps between the 0620 SICONFIG session-start message and the unversioned
 * SessionStart model, in both directions. Reading lifts SCId, TerminalId, ConfigDownloadMode and
 * MessageNumber out of the nested SessionStart element. Writing builds the wrapper from the whole
 * model and relies on the last map to produce its inner element.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.SICONFIG
{
	using AutoMapper;
	using AutoMapper.Configuration;
	using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;

	public static class SessionStartMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// 0620 only contains the mapping for 0620, not the mapping for 0620 TO 0720, hence ending up with pair mappings
			mapperCfg.CreateMap<_0620.Messages.SICONFIG.SessionStartMessage, SessionStart>()
				.ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.SessionStart.SCId))
				.ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.SessionStart.TerminalId))
				.ForMember(dest => dest.ConfigDownloadMode, opt => opt.MapFrom(src => src.SessionStart.ConfigDownloadMode))
				.ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.SessionStart.MessageNumber));

			// The wrapper's extension and container members have no counterpart in the flat model,
			// so they are ignored.
			mapperCfg.CreateMap<SessionStart, _0620.Messages.SICONFIG.SessionStartMessage>()
			.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
			.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
			.ForMember(dst => dst.SessionStart, opt => opt.MapFrom(src => src));

			// The remaining members map by matching names.
			mapperCfg.CreateMap<SessionStart, _0620.Messages.SICONFIG.SessionStart>()
				.ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
		}

	}
}
