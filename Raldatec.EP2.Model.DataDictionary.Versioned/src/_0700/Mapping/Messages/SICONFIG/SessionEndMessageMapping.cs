/*
 * Registers AutoMapper maps that convert between the versioned SessionEndMessage, whose fields sit
 * in a nested SessionEnd, and the flat unversioned SessionEnd, in both directions.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SICONFIG;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.SICONFIG
{
	public static class SessionEndMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Flattening reads each destination field from the nested SessionEnd of the source
			// message.
			mapperCfg.CreateMap<SessionEndMessage, Unversioned.Messages.SICONFIG.SessionEnd>()
				.ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.SessionEnd.SCId))
				.ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.SessionEnd.TerminalId))
				.ForMember(dst => dst.LocalDate, opt => opt.MapFrom(src => src.SessionEnd.LocalDate))
				.ForMember(dst => dst.LocalTime, opt => opt.MapFrom(src => src.SessionEnd.LocalTime))
				.ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.SessionEnd.MessageNumber));

			// Unflattening maps the whole flat source onto the nested SessionEnd member, which
			// relies on the map registered next, while the members that only the versioned message
			// carries are ignored.
			mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.SessionEnd, SessionEndMessage>()
				.ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
				.ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dest => dest.SessionEnd, opt => opt.MapFrom(src => src));

			mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.SessionEnd, SessionEnd>()
				.ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
				.ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
		}
	}
}
