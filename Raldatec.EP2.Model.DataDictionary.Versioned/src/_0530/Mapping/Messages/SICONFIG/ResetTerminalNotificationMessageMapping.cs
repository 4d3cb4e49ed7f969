/*
 * Registers AutoMapper maps that move a 0530 reset-terminal notification between its message
 * wrapper and the unversioned ResetTerminalNotification. Reading goes from wrapper to flat object,
 * and writing puts the flat object inside a wrapper whose body is built by the third map here.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.SICONFIG
{
    /// <summary>
    /// Automapper configuration
    /// </summary>
    public static class ResetTerminalNotificationMessageMapping
    {
        /// <summary>
        /// Method to configure automapper
        /// </summary>
        /// <param name="mapperCfg">The Mapper configuration</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // SCId, TerminalId and MessageNumber come from the nested ResetTerminalNotification
            // body rather than from the wrapper.
            mapperCfg.CreateMap<ResetTerminalNotificationMessage, Unversioned.Messages.SICONFIG.ResetTerminalNotification>()
             .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ResetTerminalNotification.SCId))
             .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ResetTerminalNotification.TerminalId))
             .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ResetTerminalNotification.MessageNumber));

            // MapFrom(src => src) hands the whole unversioned object to the body member, which
            // AutoMapper converts with the map below; the two container members are left out of
            // mapping.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ResetTerminalNotification, ResetTerminalNotificationMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ResetTerminalNotification, opt => opt.MapFrom(src => src));

            // Builds the versioned body, and members other than the two ignored ones are filled by
            // matching names from the unversioned object.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ResetTerminalNotification, Versioned._0530.Messages.SICONFIG.ResetTerminalNotification>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }

    }
}
