using AutoMapper;
using AutoMapper.Configuration;
using unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.SICONFIG
{
    /// <summary>
    /// Class for defining the XML to POCO message mapping - Version 5.10.0
    /// </summary>
    public static class SessionStartMessageMapping
    {
        /// <summary>
        /// Creates the mapping for the message
        /// </summary>
        /// <param name="mapperCfg"></param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Define the map version to POCO version (also defines basic mappings that are also valid for POCO to Version)
            mapperCfg.CreateMap<SessionStartMessage, unversioned.SessionStart>()
                    .ForMember(dest => dest.ConfigDownloadMode, opt => opt.MapFrom(src => src.SessionStart.ConfigDownloadMode))
                    .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.SessionStart.SCId))
                    .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.SessionStart.TerminalId))
                    .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.SessionStart.MessageNumber))
                ;

            // Define POCO to Version map
            mapperCfg.CreateMap<unversioned.SessionStart, SessionStartMessage>()
                    .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                    .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                    .ForMember(dst => dst.SessionStart, opt => opt.MapFrom(src => src))
                ;

            // Define POCO to flat-version map
            mapperCfg.CreateMap<unversioned.SessionStart, SessionStart>()
                    .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                    .ForPath(dst => dst.ParentContainer, opt => opt.Ignore())
                ;
        }
    }
}
