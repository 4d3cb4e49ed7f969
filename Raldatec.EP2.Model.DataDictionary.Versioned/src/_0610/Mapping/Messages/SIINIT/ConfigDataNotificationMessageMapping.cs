/*
 * Registers two-way AutoMapper maps between the 0610 SIINIT config data notification message,
 * which holds its fields in a nested ConfigDataNotification, and the unversioned flat
 * ConfigDataNotification. The first map lifts each nested field to the flat type, and the second
 * places the whole flat object back into the nested property. That nested conversion uses the
 * third map, so all three must be registered on the same configuration.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using AutoMapper.Configuration;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.SIINIT
{
    public static class ConfigDataNotificationMessageMapping
    {
        /// <summary>
        /// Only adds map definitions to the given configuration expression.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each destination member reads from the nested object, so a message whose
            // ConfigDataNotification is null gives a flat result without these values.
            mapperCfg.CreateMap<Versioned._0610.Messages.SIINIT.ConfigDataNotificationMessage, ConfigDataNotification>()
                .ForMember(dst => dst.AcquirerConfigData, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerConfigData))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.CardProfileTableData, opt => opt.MapFrom(src => src.ConfigDataNotification.CardProfileTableData))
                .ForMember(dst => dst.CertificationAuthData, opt => opt.MapFrom(src => src.ConfigDataNotification.CertificationAuthData))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
                .ForMember(dst => dst.TerminalApplicationConfigData, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalApplicationConfigData))
                .ForMember(dst => dst.TerminalApplicationConfigDataECommerce, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalApplicationConfigDataECommerce))
                .ForMember(dst => dst.TerminalContactlessApplicationConfigData, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalContactlessApplicationConfigData))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalId));


            // The ignored members are left unset, and the nested property is built from the entire
            // flat source.
            mapperCfg.CreateMap<ConfigDataNotification, Versioned._0610.Messages.SIINIT.ConfigDataNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigDataNotification, opt => opt.MapFrom(src => src));


            // Converts the flat type into the nested 0610 type; the other members map by matching
            // names.
            mapperCfg.CreateMap<ConfigDataNotification, Versioned._0610.Messages.SIINIT.ConfigDataNotification>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
