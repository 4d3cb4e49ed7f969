/*
 * Sets up AutoMapper maps in both directions between the versioned SessionStartMessage, which
 * keeps its data in a nested SessionStart, and the flat unversioned SessionStart. All three maps
 * are added to the passed configuration expression and only take effect once a mapper is built
 * from it.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using SessionStart = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionStart;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.SIINIT
{
    public static class SessionStartMessageMapping
    {
        public static void CreateMap (MapperConfigurationExpression mapperCfg)
        {
            // ConfigDownloadMode takes the place of a sequence counter here, and all four values
            // are read from src.SessionStart.
            mapperCfg.CreateMap<SessionStartMessage, SessionStart>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.SessionStart.AcquirerId))
                .ForMember(dst => dst.ConfigDownloadMode, opt => opt.MapFrom(src => src.SessionStart.ConfigDownloadMode))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.SessionStart.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.SessionStart.MessageNumber))
                ;

            mapperCfg.CreateMap<SessionStart, SessionStartMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.SessionStart, opt => opt.MapFrom(src => src))
                ;

            // There are two classes that have the SessionStart fields
            mapperCfg.CreateMap<SessionStart, Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SIINIT.SessionStart>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore())
                ;

        }
    }
}
