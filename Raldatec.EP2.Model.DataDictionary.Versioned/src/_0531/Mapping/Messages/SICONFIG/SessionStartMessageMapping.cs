/*
 * Registers the AutoMapper maps between the versioned 0531 session-start message and the
 * unversioned SessionStart model, in both directions. Reading flattens fields out of the nested
 * SessionStart element. Writing feeds the whole unversioned object into that element through the
 * third map, leaving the container link and extensions unset.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG;

using V0531 = Raldatec.EP2.Model.DataDictionary.Versioned._0531;
using U = Raldatec.EP2.Model.DataDictionary.Unversioned;
using V = Raldatec.EP2.Model.DataDictionary.Versioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SICONFIG
{
	public static class SessionStartMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{

			// SCId gives no explicit type argument, so its member type is inferred from the
			// lambda.
			mapperCfg.CreateMap<SessionStartMessage, U.Messages.SICONFIG.SessionStart>()

				.ForMember<System.Int16>(dest => dest.ConfigDownloadMode,
					opt => opt.MapFrom(src => src.SessionStart.ConfigDownloadMode))

				.ForMember(dest => dest.SCId,
					opt => opt.MapFrom(src => src.SessionStart.SCId))

				.ForMember<string>(dest => dest.TerminalId,
					opt => opt.MapFrom(src => src.SessionStart.TerminalId))

				.ForMember<System.Int16>(dest => dest.MessageNumber,
					opt => opt.MapFrom(src => src.SessionStart.MessageNumber));
			
			// The SessionStart member gets the entire source object, which is turned into the
			// nested element by the map below.
			mapperCfg.CreateMap<U.Messages.SICONFIG.SessionStart, SessionStartMessage>()

				.ForMember<System.Collections.Generic.Dictionary<string, V.Common.Ep2ExtensionElement>>(dst => dst.Ep2Extensions,
					opt => opt.Ignore())

				.ForMember<V.Common.Ep2Container>(dst => dst.ParentContainer,
					opt => opt.Ignore())

				.ForMember<V0531.Messages.SICONFIG.SessionStart>(dst => dst.SessionStart,
					opt => opt.MapFrom(src => src));

			// ForPath is used here in place of the ForMember calls in the other maps, but both
			// ignored members are still left unmapped.
			mapperCfg.CreateMap<U.Messages.SICONFIG.SessionStart, V0531.Messages.SICONFIG.SessionStart>()

				.ForPath(dst => dst.Ep2Extensions,
					opt => opt.Ignore())

				.ForPath(dst => dst.ParentContainer,
					opt => opt.Ignore());
		}
	}
}
