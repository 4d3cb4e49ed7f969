using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SIINIT;
using AutoMapper;
using AutoMapper.Configuration;
using ConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ConfigDataNotification;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.SIINIT
{
    /// <summary>
    /// Registers three maps in one configuration: versioned message to unversioned, unversioned to
    /// versioned message, and unversioned to the nested versioned payload.
    /// </summary>
    public static class ConfigDataNotificationMessageMapping
    {
        ///<summary>
        ///Nachricht legt fest, wie die Nachricht auf Versionsniveau auf eine versionslose Nachricht abgebildet werden soll.
        ///</summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Versioned to unversioned: the versioned message wraps its payload in
            // ConfigDataNotification, so each field is read one level down. Container bookkeeping
            // fields have no target here and are dropped.
            mapperCfg
            .CreateMap<ConfigDataNotificationMessage, ConfigDataNotification>()
            .ForMember(dst => dst.AcquirerConfigData, // Zielfeld
                opt => // Konfiguration für dieses Feld
                    opt.MapFrom(src => src.ConfigDataNotification.AcquirerConfigData))
            .ForMember(dst => dst.AcquirerId, // Zielfeld
                opt => // Konfiguration für dieses Feld
                    opt.MapFrom(src => src.ConfigDataNotification.AcquirerId))
            .ForMember(dst => dst.CardProfileTableData, // Zielfeld
                opt => // Konfiguration für dieses Feld
                    opt.MapFrom(src => src.ConfigDataNotification.CardProfileTableData))
            .ForMember(dst => dst.CertificationAuthData, // Zielfeld
                opt => // Konfiguration für dieses Feld
                    opt.MapFrom(src => src.ConfigDataNotification.CertificationAuthData))
            .ForMember(dst => dst.MessageNumber, // Zielfeld
                opt => // Konfiguration für dieses Feld
                    opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
            .ForMember(dst => dst.TerminalApplicationConfigData, // Zielfeld
                opt => // Konfiguration für dieses Feld
                    opt.MapFrom(src => src.ConfigDataNotification.TerminalApplicationConfigData))
            .ForMember(dst => dst.TerminalApplicationConfigDataECommerce, // Zielfeld
                opt => // Konfiguration für dieses Feld
                    opt.MapFrom(src => src.ConfigDataNotification.TerminalApplicationConfigDataECommerce))
            .ForMember(dst => dst.TerminalContactlessApplicationConfigData, // Zielfeld
                opt => // Konfiguration für dieses Feld
                    opt.MapFrom(src => src.ConfigDataNotification.TerminalContactlessApplicationConfigData))
            .ForMember(dst => dst.TerminalId, // Zielfeld
                opt => // Konfiguration für dieses Feld
                    opt.MapFrom(src => src.ConfigDataNotification.TerminalId));
            // Reverse direction: the whole unversioned object is mapped into the nested
            // ConfigDataNotification of the versioned message, which relies on the map defined
            // next for that member.
            mapperCfg
            .CreateMap<ConfigDataNotification, ConfigDataNotificationMessage>()
            .ForMember(dst => dst.ParentContainer, opt => opt.Ignore()) // Container-Felder müssen in der Map immer explizit ignoriert werden.
            .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore()) // Container-Felder müssen in der Map immer explizit ignoriert werden.
            .ForMember(dst => dst.ConfigDataNotification, // Zielfeld
                opt => // Konfiguration für dieses Feld
                    opt.MapFrom(src => src))
            ; // Ende Profil Definition (von unversioniert zu versioniert) 
            // Maps the unversioned notification onto the nested versioned payload used by the map
            // above. Only container fields are ignored here, so the remaining members are matched
            // by name; a property added on one side without a counterpart can make configuration
            // validation fail.
            mapperCfg
            .CreateMap<ConfigDataNotification, Versioned._0600.Messages.SIINIT.ConfigDataNotification>()
            .ForMember(dst => dst.ParentContainer, opt => opt.Ignore()) // Container-Felder müssen in der Map immer explizit ignoriert werden.
            .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore()) // Container-Felder müssen in der Map immer explizit ignoriert werden.
            ; // Ende Profil Definition (von unversioniert zu versioniert) 
        }
    }
}
