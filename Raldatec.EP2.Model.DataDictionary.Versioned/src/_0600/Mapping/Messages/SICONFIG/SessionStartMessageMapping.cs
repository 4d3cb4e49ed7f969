/*
 * Sets up the same two-direction mapping for session start. The 0600 wrapper message is flattened
 * into the unversioned SessionStart, and a flat SessionStart is mapped back into both the wrapper
 * and its nested versioned SessionStart.
 */
using AutoMapper;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using SessionStart = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.SessionStart;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.SICONFIG
{
public static class SessionStartMessageMapping
{
    public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
    {
        // Four fields, ConfigDownloadMode among them, are read from the nested src.SessionStart.
        mapperCfg.CreateMap<EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG.SessionStartMessage, SessionStart>().ForMember(dest => dest.ConfigDownloadMode, opt => opt.MapFrom(src => src.SessionStart.ConfigDownloadMode)).ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.SessionStart.SCId)).ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.SessionStart.TerminalId)).ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.SessionStart.MessageNumber));
        // The wrapper's nested SessionStart is filled from the whole flat object through the next
        // map.
        mapperCfg.CreateMap<SessionStart, EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG.SessionStartMessage>().ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore()).ForMember(dst => dst.ParentContainer, opt => opt.Ignore()).ForMember(dst => dst.SessionStart, opt => opt.MapFrom(src => src));
        // Ep2Extensions and ParentContainer are not taken from the flat source.
        mapperCfg.CreateMap<SessionStart, EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG.SessionStart>().ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore()).ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
    }
    
}
}
