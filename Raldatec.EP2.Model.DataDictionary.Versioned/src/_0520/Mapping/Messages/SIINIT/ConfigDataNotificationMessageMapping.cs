/*
 * Registers AutoMapper maps that convert between the versioned 0520 ConfigDataNotificationMessage
 * envelope and the unversioned ConfigDataNotification in both directions. Reading flattens the
 * envelope's nested ConfigDataNotification into the flat unversioned object. Writing wraps the
 * unversioned object in a new envelope, whose inner versioned ConfigDataNotification is built by
 * the third map.
 */
using AutoMapper;
using AutoMapper.Configuration;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.SIINIT
{
    public static class ConfigDataNotificationMessageMapping
    {
        /// <summary>
        /// Must run on the configuration before the mapper is built. The three maps are registered
        /// together because the second depends on the third.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each listed destination member is read one level down, from the envelope's inner
            // ConfigDataNotification, rather than from the envelope itself.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT.ConfigDataNotificationMessage, Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ConfigDataNotification>()
               .ForMember(dst => dst.AcquirerConfigData, opt => { opt.MapFrom(src => src.ConfigDataNotification.AcquirerConfigData); })
                       .ForMember(dst => dst.AcquirerId, opt => { opt.MapFrom(src => src.ConfigDataNotification.AcquirerId); })
                       .ForMember(dst => dst.CardProfileTableData, opt => { opt.MapFrom(src => src.ConfigDataNotification.CardProfileTableData); })
                       .ForMember(dst => dst.CertificationAuthData, opt => { opt.MapFrom(src => src.ConfigDataNotification.CertificationAuthData); })
                       .ForMember(dst => dst.MessageNumber, opt => { opt.MapFrom(src => src.ConfigDataNotification.MessageNumber); })
                       .ForMember(dst => dst.TerminalApplicationConfigData, opt => { opt.MapFrom(src => src.ConfigDataNotification.TerminalApplicationConfigData); })
                       .ForMember(dst => dst.TerminalApplicationConfigDataECommerce, opt => { opt.MapFrom(src => src.ConfigDataNotification.TerminalApplicationConfigDataECommerce); })
                       .ForMember(dst => dst.TerminalContactlessApplicationConfigData, opt => { opt.MapFrom(src => src.ConfigDataNotification.TerminalContactlessApplicationConfigData); })
                       .ForMember(dst => dst.TerminalId, opt => { opt.MapFrom(src => src.ConfigDataNotification.TerminalId); });

            // The whole source object becomes the inner ConfigDataNotification. ParentContainer
            // and Ep2Extensions are ignored, so they are left unset instead of being matched by
            // name.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ConfigDataNotification, Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT.ConfigDataNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(dst => dst.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(dst => dst.ConfigDataNotification, opt => { opt.MapFrom(src => src); });

            // Other members are matched by name. This is the map used to build the inner object
            // for the envelope map above.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ConfigDataNotification, Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT.ConfigDataNotification>()
                .ForMember(dst => dst.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(dst => dst.Ep2Extensions, opt => { opt.Ignore(); });

        }

    }

}
