/*
 * Registers the AutoMapper maps that convert the 0501 SessionStart message both ways between the
 * versioned wrapper, whose fields sit in an inner SessionStart object, and the flat unversioned
 * SessionStart; they apply once a configuration is built from the passed expression.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using AutoMapper;
using AutoMapper.Configuration;
using ArgUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;
using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.SIINIT
{
    public static class SessionStartMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Flattening reads each field, ConfigDownloadMode included, through the wrapper's
            // inner SessionStart.
            mapperCfg.CreateMap<Versioned._0501.Messages.SIINIT.SessionStartMessage, Unversioned.Messages.SIINIT.SessionStart>()
                .ForMember(dst => dst.AcquirerId, opt => { opt.MapFrom(src => src.SessionStart.AcquirerId); })
                .ForMember(dst => dst.ConfigDownloadMode, opt => { opt.MapFrom(src => src.SessionStart.ConfigDownloadMode); })
                .ForMember(dst => dst.TerminalId, opt => { opt.MapFrom(src => src.SessionStart.TerminalId); })
                .ForMember(dst => dst.MessageNumber, opt => { opt.MapFrom(src => src.SessionStart.MessageNumber);});
            // Wrapping hands the whole source to the inner SessionStart member, converted by the
            // map below; Ep2Extensions and ParentContainer stay at their defaults.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.SessionStart, Versioned._0501.Messages.SIINIT.SessionStartMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(dst => dst.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(dst => dst.SessionStart, opt => { opt.MapFrom(src => src); });
            // Inner map for the wrapping step; other members match by name.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.SessionStart, Versioned._0501.Messages.SIINIT.SessionStart>()
                .ForPath(dst => dst.Ep2Extensions, opt => { opt.Ignore();})
                .ForPath(dst => dst.ParentContainer, opt => { opt.Ignore(); });
        }
    }
}
