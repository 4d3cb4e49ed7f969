/*
 * Registers the AutoMapper maps between the versioned 0531 session-end message and the unversioned
 * SessionEnd model, in both directions. Reading flattens fields out of the nested SessionEnd
 * element. Writing hands the whole unversioned object to the nested element, which is filled by
 * the third map. The container link and extension members are ignored on both writing maps, so
 * they stay unset.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG;

using V0531 = Raldatec.EP2.Model.DataDictionary.Versioned._0531;
using U = Raldatec.EP2.Model.DataDictionary.Unversioned;
using V = Raldatec.EP2.Model.DataDictionary.Versioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SICONFIG
{
	public static class SessionEndMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{

			// Each destination field is read from the nested src.SessionEnd element, not from the
			// outer message.
			mapperCfg.CreateMap<SessionEndMessage, U.Messages.SICONFIG.SessionEnd>()

				.ForMember<long>(dst => dst.SCId,
					opt => opt.MapFrom(src => src.SessionEnd.SCId))

				.ForMember<string>(dst => dst.TerminalId,
					opt => opt.MapFrom(src => src.SessionEnd.TerminalId))

				.ForMember<System.DateTime>(dst => dst.LocalDate,
					opt => opt.MapFrom(src => src.SessionEnd.LocalDate))

				.ForMember<System.TimeSpan>(dst => dst.LocalTime,
					opt => opt.MapFrom(src => src.SessionEnd.LocalTime))

				.ForMember<System.Int16>(dst => dst.MessageNumber,
					opt => opt.MapFrom(src => src.SessionEnd.MessageNumber));

			// MapFrom(src => src) passes the unversioned object itself to the SessionEnd member,
			// so AutoMapper applies the map registered below.
			mapperCfg.CreateMap<U.Messages.SICONFIG.SessionEnd, SessionEndMessage>()

				.ForMember<V.Common.Ep2Container>(dest => dest.ParentContainer,
					opt => opt.Ignore())

				.ForMember<System.Collections.Generic.Dictionary<string, V.Common.Ep2ExtensionElement>>(dest => dest.Ep2Extensions,
					opt => opt.Ignore())

				.ForMember<V0531.Messages.SICONFIG.SessionEnd>(dest => dest.SessionEnd,
					opt => opt.MapFrom(src => src));

			// Members not named here are copied by AutoMapper's matching-name convention.
			mapperCfg.CreateMap<U.Messages.SICONFIG.SessionEnd, V0531.Messages.SICONFIG.SessionEnd>()

				.ForMember<V.Common.Ep2Container>(dest => dest.ParentContainer,
					opt => opt.Ignore())

				.ForMember<System.Collections.Generic.Dictionary<string, V.Common.Ep2ExtensionElement>>(dest => dest.Ep2Extensions,
					opt => opt.Ignore());
		}
	}
}
