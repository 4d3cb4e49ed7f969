/*
 * Registers AutoMapper maps that convert the 0730 versioned reset-terminal notification to and
 * from the unversioned master type. Inbound, the master type takes SCId, TerminalId and
 * MessageNumber from the wrapper's nested ResetTerminalNotification. Outbound, the master object
 * is copied into a new wrapper, and its nested ResetTerminalNotification is filled through the
 * third map. Neither outbound map writes ParentContainer or Ep2Extensions.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.SICONFIG
{
    public static class ResetTerminalNotificationMessageMapping
    {
        /// <summary>
        /// Adds map definitions to mapperCfg; a mapper must be built from that configuration before
        /// they take effect.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // internal mapping to master message
            mapperCfg.CreateMap<Versioned._0730.Messages.SICONFIG.ResetTerminalNotificationMessage, DataDictionary.Unversioned.Messages.SICONFIG.ResetTerminalNotification>()
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ResetTerminalNotification.SCId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ResetTerminalNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ResetTerminalNotification.MessageNumber))
                ;

            // external mapping between master and versioned message
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ResetTerminalNotification, Versioned._0730.Messages.SICONFIG.ResetTerminalNotificationMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ResetTerminalNotification, opt => opt.MapFrom(src => src));

            // The wrapper map above uses this map when it fills the nested
            // ResetTerminalNotification from the whole master object.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ResetTerminalNotification, Versioned._0730.Messages.SICONFIG.ResetTerminalNotification>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
