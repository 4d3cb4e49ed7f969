/*
 * Registers AutoMapper maps that convert an SIINIT config data notification between two forms. In
 * the versioned form, ConfigDataNotificationMessage wraps a nested ConfigDataNotification object,
 * and the unversioned form is flat. Going to the unversioned form, each field is read through the
 * nested object. Going back, the whole unversioned object is handed to the nested member. A map
 * for that member's type fills it, such as the unversioned-to-versioned map registered last.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SIINIT;
using UnversionedMessage = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ConfigDataNotification;
using VersionedMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SIINIT.ConfigDataNotification;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.SIINIT
{
    /// <summary>
    /// Holds no state; its only work is adding maps to a configuration expression passed in by the
    /// caller.
    /// </summary>
    public static class ConfigDataNotificationMessageMapping
    {
        /// <summary>
        /// Call this on the expression before it is built into a MapperConfiguration. In the two
        /// maps toward versioned types, ParentContainer and Ep2Extensions are excluded, so
        /// AutoMapper leaves them unset instead of filling them. Every other destination member is
        /// matched by name unless a ForMember gives its source.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // versioned to unversioned message
            // ConfigDataNotificationMessage to ConfigDataNotification
            mapperCfg
                .CreateMap<ConfigDataNotificationMessage, UnversionedMessage>()
                .ForMember(dst => dst.AcquirerConfigData, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerConfigData))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.CardProfileTableData, opt => opt.MapFrom(src => src.ConfigDataNotification.CardProfileTableData))
                .ForMember(dst => dst.CertificationAuthData, opt => opt.MapFrom(src => src.ConfigDataNotification.CertificationAuthData))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))

                .ForMember(dst => dst.TerminalApplicationConfigData, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalApplicationConfigData))
                .ForMember(dst => dst.TerminalApplicationConfigDataECommerce, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalApplicationConfigDataECommerce))
                .ForMember(dst => dst.TerminalContactlessApplicationConfigData, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalContactlessApplicationConfigData));



            // unversioned to versioned message
            // ConfigDataNotification to ConfigDataNotificationMessage
            mapperCfg
                .CreateMap<UnversionedMessage, ConfigDataNotificationMessage>()

                 .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())

                 .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())

                 .ForMember(dst => dst.ConfigDataNotification, opt => opt.MapFrom(src => src));

            // ConfigDataNotification to ConfigDataNotification
            mapperCfg
                .CreateMap<UnversionedMessage, VersionedMessage>()

                 .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())

                 .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
