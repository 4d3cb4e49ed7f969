/*
 * Registers the AutoMapper maps for the 0730 session-start message, on the same plan as session
 * end. The wrapper's nested SessionStart body is flattened into the unversioned SessionStart
 * model. The reverse map builds that body from the whole source, which uses the
 * unversioned-to-versioned SessionStart map. That map uses ForPath to ignore the same two members.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.SICONFIG
{
	public static class SessionStartMessageMapping
	{
		/// <summary>
		/// Adds the maps to the given configuration, so call it before the mapper is built from
		/// that configuration.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{

            // ConfigDownloadMode is the one field here that session end lacks. All four fields
            // come from the nested body.
            mapperCfg.CreateMap<SessionStartMessage, Unversioned.Messages.SICONFIG.SessionStart>()
                .ForMember(dest => dest.ConfigDownloadMode, opt => opt.MapFrom(src => src.SessionStart.ConfigDownloadMode))
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.SessionStart.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.SessionStart.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.SessionStart.MessageNumber));

			// Passing the whole source as SessionStart hands it to the unversioned-to-versioned
			// map registered just below.
			mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.SessionStart, SessionStartMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.SessionStart, opt => opt.MapFrom(src => src));

            // For message forwarding: Allow mapping Unversioned.Messages.SICONFIG.SessionStart to its versioned class Versioned._0730.Messages.SICONFIG.SessionStart. 
            // This may cause problems if the Unversioned.Messages.SICONFIG.SessionStart class is the same as any of its versioned classes.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.SessionStart, Versioned._0730.Messages.SICONFIG.SessionStart >()
                .ForPath(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dest => dest.ParentContainer, opt => opt.Ignore());
        }
	}
}
