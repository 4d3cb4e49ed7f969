using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.SIINIT
{
    /// <summary>
    /// Registers the AutoMapper maps between the version 0620 SIINIT config data notification types
    /// and the version-independent model, in both directions.
    /// </summary>
    public static class ConfigDataNotificationMessageMapping
    {
        /// <summary>
        /// Must run before the configuration is sealed, since the message map relies on the
        /// unversioned-to-versioned body map registered later in this method.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ConfigDataNotificationMessage -> ConfigDataNotification
            mapperCfg.CreateMap<Versioned._0620.Messages.SIINIT.ConfigDataNotificationMessage, Unversioned.Messages.SIINIT.ConfigDataNotification>()
                .ForMember(dst => dst.AcquirerConfigData, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerConfigData))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.CardProfileTableData, opt => opt.MapFrom(src => src.ConfigDataNotification.CardProfileTableData))
                .ForMember(dst => dst.CertificationAuthData, opt => opt.MapFrom(src => src.ConfigDataNotification.CertificationAuthData))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
                .ForMember(dst => dst.TerminalApplicationConfigData, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalApplicationConfigData))
                .ForMember(dst => dst.TerminalApplicationConfigDataECommerce, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalApplicationConfigDataECommerce))
                .ForMember(dst => dst.TerminalContactlessApplicationConfigData, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalContactlessApplicationConfigData))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalId));

            // ConfigDataNotification -> ConfigDataNotificationMessage
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ConfigDataNotification, Versioned._0620.Messages.SIINIT.ConfigDataNotificationMessage>()
                // VERY IMPORTANT: Always ignore the Ep2-Specific properties - we do not ever want to provide those from .Net objects in the 'BusinessLogic' World
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())

                // Now Provide Implementations for all actual BUSINESS properties
                .ForMember(dst => dst.ConfigDataNotification, opt => opt.MapFrom(src => src));

            // ConfigDataNotification -> ConfigDataNotification (versioned)
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ConfigDataNotification, Versioned._0620.Messages.SIINIT.ConfigDataNotification>()
                // VERY IMPORTANT: Always ignore the Ep2-Specific properties - we do not ever want to provide those from .Net objects in the 'BusinessLogic' World
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
