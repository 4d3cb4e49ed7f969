/*
 * Registers AutoMapper maps between the 0720 session-start message wrapper and the unversioned
 * session-start model. Outbound, it flattens the fields of the nested SessionStart. Inbound, it
 * rebuilds that nested object from the whole unversioned instance through the third map.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG;
using UnversionedSessionStart = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.SessionStart;
using VersionedSessionStart = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG.SessionStart;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.SICONFIG
{
    public static class SessionStartMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ConfigDownloadMode, SCId, TerminalId and MessageNumber are each taken from the
            // wrapper's inner SessionStart object.
            mapperCfg.CreateMap<SessionStartMessage, UnversionedSessionStart>()
                .ForMember(dest => dest.ConfigDownloadMode, opt => opt.MapFrom(src => src.SessionStart.ConfigDownloadMode))
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.SessionStart.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.SessionStart.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.SessionStart.MessageNumber));
            
            // The whole source feeds SessionStart and is resolved by the unversioned-to-versioned
            // SessionStart map registered next. Extension and parent links stay unset.
            mapperCfg.CreateMap<UnversionedSessionStart, SessionStartMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.SessionStart, opt => opt.MapFrom(src => src));
            
            // ForPath on these top-level members excludes them just as ForMember does in the
            // session-end maps.
            mapperCfg.CreateMap<UnversionedSessionStart, VersionedSessionStart>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
