/*
 * Maps the versioned session-start message, which keeps its fields in a nested SessionStart
 * element, to the flat unversioned SessionStart model and back. The reverse direction depends on
 * the third map to build that nested element.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.SICONFIG;

public static class SessionStartMessageMapping
{
    public static void CreateMap(MapperConfigurationExpression mapperCfg)
    {
        // Reading copies the config download mode and the identifiers out of the nested element
        // into the flat model.
        mapperCfg.CreateMap<_0630.Messages.SICONFIG.SessionStartMessage, SessionStart>()
            .ForMember(dst => dst.ConfigDownloadMode, opt => opt.MapFrom(src => src.SessionStart.ConfigDownloadMode))
            .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.SessionStart.SCId))
            .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.SessionStart.TerminalId))
            .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.SessionStart.MessageNumber));

        // Writing hands the whole flat model to the nested element, converted by the map below.
        // Extension and container members are left unset.
        mapperCfg.CreateMap<SessionStart, _0630.Messages.SICONFIG.SessionStartMessage>()
            .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
            .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
            .ForMember(dst => dst.SessionStart, opt => opt.MapFrom(src => src));

        // Converts the nested element by matching same-named members, apart from the two ignored
        // ones.
        mapperCfg.CreateMap<SessionStart, _0630.Messages.SICONFIG.SessionStart>()
            .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
            .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
    }
}
