/*
 * Registers AutoMapper maps that convert the versioned 0531 SIINIT config data notification in
 * both directions against its unversioned form. The versioned message wraps an inner
 * ConfigDataNotification, so the outbound map flattens each field up from that inner object. The
 * inbound map rebuilds the wrapper by handing the whole unversioned object to the inner property,
 * which is converted by the third map. Both inbound maps skip ParentContainer and Ep2Extensions,
 * so the mapper never fills those from the source.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SIINIT
{
    public static class ConfigDataNotificationMessageMapping
    {
        /// <summary>
        /// Adds all three maps to the given configuration; the wrapper map from unversioned relies
        /// on the inner map registered at the end being present in the same configuration.
        /// </summary>
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            //ConfigDataNotification
            mapperCfg.CreateMap<DataDictionary.Versioned._0531.Messages.SIINIT.ConfigDataNotificationMessage, DataDictionary.Unversioned.Messages.SIINIT.ConfigDataNotification>()
              .ForMember(dst => dst.AcquirerConfigData, opt => { opt.MapFrom(src => src.ConfigDataNotification.AcquirerConfigData); })
              .ForMember(dst => dst.AcquirerId, opt => { opt.MapFrom(src => src.ConfigDataNotification.AcquirerId); })
              .ForMember(dst => dst.CardProfileTableData, opt => { opt.MapFrom(src => src.ConfigDataNotification.CardProfileTableData); })
              .ForMember(dst => dst.CertificationAuthData, opt => { opt.MapFrom(src => src.ConfigDataNotification.CertificationAuthData); })
              .ForMember(dst => dst.MessageNumber, opt => { opt.MapFrom(src => src.ConfigDataNotification.MessageNumber); })
              .ForMember(dst => dst.TerminalApplicationConfigData, opt => { opt.MapFrom(src => src.ConfigDataNotification.TerminalApplicationConfigData); })
              .ForMember(dst => dst.TerminalApplicationConfigDataECommerce, opt => { opt.MapFrom(src => src.ConfigDataNotification.TerminalApplicationConfigDataECommerce); })
              .ForMember(dst => dst.TerminalContactlessApplicationConfigData, opt => { opt.MapFrom(src => src.ConfigDataNotification.TerminalContactlessApplicationConfigData); })
              .ForMember(dst => dst.TerminalId, opt => { opt.MapFrom(src => src.ConfigDataNotification.TerminalId); });

            // MapFrom(src => src) passes the entire unversioned object to the inner
            // ConfigDataNotification, whose conversion comes from the map below.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.SIINIT.ConfigDataNotification, DataDictionary.Versioned._0531.Messages.SIINIT.ConfigDataNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(dst => dst.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(dst => dst.ConfigDataNotification, opt => { opt.MapFrom(src => src); });

            // Members not named here are matched by name under AutoMapper's default convention.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.SIINIT.ConfigDataNotification, DataDictionary.Versioned._0531.Messages.SIINIT.ConfigDataNotification>()
                .ForMember(dst => dst.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(dst => dst.Ep2Extensions, opt => { opt.Ignore(); });
        }
    }
}
