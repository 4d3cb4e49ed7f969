/*
 * Registers AutoMapper maps between the 0530 versioned SIINIT config-data notification message and
 * the unversioned ConfigDataNotification model. The versioned message holds its data in a nested
 * ConfigDataNotification object, while the unversioned type holds the same fields directly.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.SIINIT
{
    public static class ConfigDataNotificationMessageMapping
    {
        /// <summary>
        /// Adds the three maps to the given configuration, which the caller then builds into a
        /// mapper.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Flattens the message: each listed destination field is read from the nested
            // ConfigDataNotification object rather than from the message itself.
            mapperCfg.CreateMap<Versioned._0530.Messages.SIINIT.ConfigDataNotificationMessage, Unversioned.Messages.SIINIT.ConfigDataNotification>()
                .ForMember(dst => dst.AcquirerConfigData, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerConfigData))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.CardProfileTableData, opt => opt.MapFrom(src => src.ConfigDataNotification.CardProfileTableData))
                .ForMember(dst => dst.CertificationAuthData, opt => opt.MapFrom(src => src.ConfigDataNotification.CertificationAuthData))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
                .ForMember(dst => dst.TerminalApplicationConfigData, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalApplicationConfigData))
                .ForMember(dst => dst.TerminalApplicationConfigDataECommerce, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalApplicationConfigDataECommerce))
                .ForMember(dst => dst.TerminalContactlessApplicationConfigData, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalContactlessApplicationConfigData))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalId));

            // Reverses the flattening by wrapping the whole unversioned object into the nested
            // member. ParentContainer and Ep2Extensions have no unversioned source, so they are
            // ignored and keep their defaults.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ConfigDataNotification, Versioned._0530.Messages.SIINIT.ConfigDataNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigDataNotification, opt => opt.MapFrom(src => src));

            // Copies fields with matching names. Ignoring the two versioned-only members keeps
            // them from being reported as unmapped.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ConfigDataNotification, Versioned._0530.Messages.SIINIT.ConfigDataNotification>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
