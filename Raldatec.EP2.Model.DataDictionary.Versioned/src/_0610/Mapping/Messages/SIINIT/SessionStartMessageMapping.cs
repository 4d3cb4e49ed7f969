using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.SIINIT
{
    /// <summary>
    /// Registers the AutoMapper maps between the 0610 wire classes for session start and the
    /// unversioned model, both ways.
    /// </summary>
    public static class SessionStartMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Wire to model: fields come from the inner SessionStart element, not the outer
            // message; ConfigDownloadMode exists only on session start.
            mapperCfg.CreateMap<_0610.Messages.SIINIT.SessionStartMessage, DataDictionary.Unversioned.Messages.SIINIT.SessionStart>()
                .ForMember(dst => ((SessionStart)dst).AcquirerId, opt => opt.MapFrom(src => src.SessionStart.AcquirerId))
                .ForMember(dst => ((SessionStart)dst).ConfigDownloadMode, opt => opt.MapFrom(src => src.SessionStart.ConfigDownloadMode))
                .ForMember(dst => ((SessionStart)dst).TerminalId, opt => opt.MapFrom(src => src.SessionStart.TerminalId))
                .ForMember(dst => ((SessionStart)dst).MessageNumber, opt => opt.MapFrom(src => src.SessionStart.MessageNumber));
             
            // Model to wire: the inner SessionStart is built from the whole model object through
            // the map registered below.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.SIINIT.SessionStart, _0610.Messages.SIINIT.SessionStartMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore()) // List of extensions is ignored. Mapping of extension-elements will be done seperately
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore()) // Will be ignored and filled in master mapping
                .ForMember(dst => dst.SessionStart, opt => opt.MapFrom(src => src)); // Version unversion class

            // Inner element map used by the map above; these members are ignored with ForPath
            // instead of ForMember.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.SIINIT.SessionStart, _0610.Messages.SIINIT.SessionStart>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore()) // List of extensions is ignored. Mapping of extension-elements will be done seperately
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore()); // Will be ignored and filled in master mapping
        }
    }
}
