/*
 * Registers AutoMapper maps between the version 0610 SICONFIG session-start message and the
 * unversioned SessionStart model, both ways. Reading pulls four fields out of the message's inner
 * SessionStart element. Writing builds the wrapper and then the inner element from one unversioned
 * object.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.SICONFIG
{
    public static class SessionStartMessageMapping
    {

        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ConfigDownloadMode, SCId, TerminalId and MessageNumber are all read from
            // src.SessionStart, so a wrapper without its inner element gives no values to copy.
            mapperCfg.CreateMap<Versioned._0610.Messages.SICONFIG.SessionStartMessage, Unversioned.Messages.SICONFIG.SessionStart>()
                .ForMember(dest => dest.ConfigDownloadMode, opt => opt.MapFrom(src => src.SessionStart.ConfigDownloadMode))
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.SessionStart.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.SessionStart.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.SessionStart.MessageNumber));

            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.SessionStart, Versioned._0610.Messages.SICONFIG.SessionStartMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.SessionStart, opt => opt.MapFrom(src => src));

            // With these single-level paths, ForPath ignores act like the ForMember ignores above.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.SessionStart, Versioned._0610.Messages.SICONFIG.SessionStart>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());

        }
    }
}
