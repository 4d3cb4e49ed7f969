/*
 * Does the same for session start: registers AutoMapper maps between the 0501 SICONFIG
 * SessionStartMessage wrapper and the unversioned SessionStart model. Reading flattens the nested
 * SessionStart element. Writing nests the flat model through the third map.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SICONFIG;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.SICONFIG
{
    public static class SessionStartMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ConfigDownloadMode, SCId, TerminalId and MessageNumber are taken from the nested
            // SessionStart element.
            mapperCfg.CreateMap<SessionStartMessage, Unversioned.Messages.SICONFIG.SessionStart>()
                .ForMember(dest => dest.ConfigDownloadMode, opt => opt.MapFrom(src => src.SessionStart.ConfigDownloadMode))
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.SessionStart.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.SessionStart.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.SessionStart.MessageNumber));

            // The wrapper's own Ep2Extensions and ParentContainer are ignored. Its SessionStart
            // element is built from the whole source by the map below.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.SessionStart, SessionStartMessage>()
                 .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                 .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                 .ForMember(dst => dst.SessionStart, opt => opt.MapFrom(src => src));

            // Ep2Extensions and ParentContainer are ignored via ForPath. Every other member maps
            // by matching name.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.SessionStart, _0501.Messages.SICONFIG.SessionStart>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
