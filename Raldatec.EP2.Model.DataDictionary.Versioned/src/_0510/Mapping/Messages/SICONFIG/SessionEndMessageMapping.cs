using AutoMapper;
using AutoMapper.Configuration;
using unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.SICONFIG
{
    /// <summary>
    /// Class for defining the XML to POCO message mapping - Version 5.10.0
    /// </summary>
    public static class SessionEndMessageMapping
    {
        /// <summary>
        /// Creates the mapping for the message
        /// </summary>
        /// <param name="mapperCfg"></param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Define the map version to POCO version (also defines basic mappings that are also valid for POCO to Version)
            mapperCfg.CreateMap<SessionEndMessage, unversioned.SessionEnd>()
                    .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.SessionEnd.SCId))
                    .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.SessionEnd.TerminalId))
                    .ForMember(dst => dst.LocalDate, opt => opt.MapFrom(src => src.SessionEnd.LocalDate))
                    .ForMember(dst => dst.LocalTime, opt => opt.MapFrom(src => src.SessionEnd.LocalTime))
                    .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.SessionEnd.MessageNumber))
                ;

            // Define POCO to Version map
            mapperCfg.CreateMap<unversioned.SessionEnd, SessionEndMessage>()
                    .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                    .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                    .ForMember(dest => dest.SessionEnd, opt => opt.MapFrom(src => src))
                ;

            // Define POCO to flat-version map
            mapperCfg.CreateMap<unversioned.SessionEnd, SessionEnd>()
                    .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                    .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                ;

        }
    }
}
