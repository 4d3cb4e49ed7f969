/*
 * Registers AutoMapper maps between the 0620 SICONFIG session-end message and the unversioned
 * SessionEnd model, in both directions. Reading flattens the nested SessionEnd element into the
 * model's flat fields. Writing builds the wrapper, then fills its inner element through the third
 * map, so all three maps belong in one configuration.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.SICONFIG
{
	using AutoMapper;
	using AutoMapper.Configuration;
	using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;

	public static class SessionEndMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// 0620 only contains the mapping for 0620, not the mapping for 0620 TO 0720, hence ending up with pair mappings
			mapperCfg.CreateMap<_0620.Messages.SICONFIG.SessionEndMessage, SessionEnd>()
				.ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.SessionEnd.SCId))
				.ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.SessionEnd.TerminalId))
				.ForMember(dst => dst.LocalDate, opt => opt.MapFrom(src => src.SessionEnd.LocalDate))
				.ForMember(dst => dst.LocalTime, opt => opt.MapFrom(src => src.SessionEnd.LocalTime))
				.ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.SessionEnd.MessageNumber));

			// The flat model has no ParentContainer or Ep2Extensions to copy, so these are ignored
			// on the wrapper.
			mapperCfg.CreateMap<SessionEnd, _0620.Messages.SICONFIG.SessionEndMessage>()
				.ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
				.ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dest => dest.SessionEnd, opt => opt.MapFrom(src => src));

			// The remaining members map by matching names.
			mapperCfg.CreateMap<SessionEnd, _0620.Messages.SICONFIG.SessionEnd>()
				.ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
				.ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
		}
	}
}
