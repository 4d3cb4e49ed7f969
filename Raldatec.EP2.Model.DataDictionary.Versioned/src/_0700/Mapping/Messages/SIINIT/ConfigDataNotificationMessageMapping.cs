
/*
 * Registers AutoMapper maps that convert config data notifications between the versioned 0700
 * message model and the unversioned model. The versioned message holds its data in a nested
 * ConfigDataNotification object. The first map lifts those nested members onto the unversioned
 * object. The second map goes back by placing the whole unversioned object into that nested
 * member. ParentContainer and Ep2Extensions are ignored on both versioned targets, so mapping
 * leaves them unset.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.SIINIT
    {
    public static class ConfigDataNotificationMessageMapping
        {
        /// <summary>
        /// Adds the three maps to the given configuration, so call it before the mapper is built
        /// from that configuration.
        /// </summary>
        public static void CreateMap (AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
            {
                // Each unversioned member is read one level down, from the message's nested
                // ConfigDataNotification rather than from the message itself.
                mapperCfg.CreateMap<ConfigDataNotificationMessage, Unversioned.Messages.SIINIT.ConfigDataNotification> ()
                .ForMember (dst => dst.AcquirerConfigData, opt => opt.MapFrom (src => src.ConfigDataNotification.AcquirerConfigData))
                .ForMember (dst => dst.AcquirerId, opt => opt.MapFrom (src => src.ConfigDataNotification.AcquirerId))
                .ForMember (dst => dst.CardProfileTableData, opt => opt.MapFrom (src => src.ConfigDataNotification.CardProfileTableData))
                .ForMember (dst => dst.CertificationAuthData, opt => opt.MapFrom (src => src.ConfigDataNotification.CertificationAuthData))
                .ForMember (dst => dst.MessageNumber, opt => opt.MapFrom (src => src.ConfigDataNotification.MessageNumber))
                .ForMember (dst => dst.TerminalApplicationConfigData, opt => opt.MapFrom (src => src.ConfigDataNotification.TerminalApplicationConfigData))
                .ForMember (dst => dst.TerminalApplicationConfigDataECommerce, opt => opt.MapFrom (src => src.ConfigDataNotification.TerminalApplicationConfigDataECommerce))
                .ForMember (dst => dst.TerminalContactlessApplicationConfigData, opt => opt.MapFrom (src => src.ConfigDataNotification.TerminalContactlessApplicationConfigData))
                .ForMember (dst => dst.TerminalId, opt => opt.MapFrom (src => src.ConfigDataNotification.TerminalId));

                // The nested ConfigDataNotification is built from the entire unversioned source,
                // reversing the unwrapping of the first map.
                mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ConfigDataNotification, ConfigDataNotificationMessage> ()
                .ForMember (dst => dst.ParentContainer, opt => opt.Ignore ())
                .ForMember (dst => dst.Ep2Extensions, opt => opt.Ignore ())
                .ForMember (dst => dst.ConfigDataNotification, opt => opt.MapFrom (src => src));

                // Only the two container members are ignored; every other member is left to
                // AutoMapper's matching by name.
                mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ConfigDataNotification, Versioned._0700.Messages.SIINIT.ConfigDataNotification> ()
                .ForMember (dst => dst.ParentContainer, opt => opt.Ignore ())
                .ForMember (dst => dst.Ep2Extensions, opt => opt.Ignore ());

                }
            }
        }
