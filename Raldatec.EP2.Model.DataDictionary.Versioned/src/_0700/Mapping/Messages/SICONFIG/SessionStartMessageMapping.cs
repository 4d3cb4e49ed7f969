/*
 * Registers AutoMapper maps that convert the versioned SessionStartMessage, which nests its fields
 * in a SessionStart member, to and from the flat unversioned SessionStart.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SICONFIG;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.SICONFIG
{
	public static class SessionStartMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Each flat field, including ConfigDownloadMode, is read from the nested SessionStart
			// of the source message.
			mapperCfg.CreateMap<SessionStartMessage, Unversioned.Messages.SICONFIG.SessionStart>()
				.ForMember(dest => dest.ConfigDownloadMode,
				           opt => opt.MapFrom(src => src.SessionStart.ConfigDownloadMode))
				.ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.SessionStart.SCId))
				.ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.SessionStart.TerminalId))
				.ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.SessionStart.MessageNumber));

			// The flat source is mapped as a whole into the nested SessionStart, using the map
			// registered below.
			mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.SessionStart, SessionStartMessage>()
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.SessionStart, opt => opt.MapFrom(src => src));

			// ParentContainer and Ep2Extensions are ignored here too, so the mapper leaves them
			// unset.
			mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.SessionStart, SessionStart>()
				.ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
		}
	}
}
