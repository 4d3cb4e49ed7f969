/*
 * Registers three AutoMapper maps for the SIINIT activate-config-data notification: unwrapping a
 * 0520 message into the unversioned notification, wrapping an unversioned notification into a 0520
 * message, and copying it into the 0520 notification type. The wrapping map sets its inner
 * notification from the whole source object, so it depends on the third map to convert that
 * object.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT;
using AutoMapper;
using AutoMapper.Configuration;
using ActivateConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataNotification;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.SIINIT
{
    public static class ActivateConfigDataNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The three identifiers are read through the message's inner notification; without
            // these rules AutoMapper would look for them on the wrapper itself.
            mapperCfg.CreateMap<ActivateConfigDataNotificationMessage, ActivateConfigDataNotification>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.AcquirerId))
                // Acquirer is not versioned, so it does not need any specific mapping

                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.TerminalId))
                // TerminalId is not versioned, so it does not need any specific mapping

                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.MessageNumber));
                // MessageNumber is not versioned, so it does not need any specific mapping

            mapperCfg.CreateMap<ActivateConfigDataNotification, ActivateConfigDataNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())                                                                    
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ActivateConfigDataNotification, opt => opt.MapFrom(src => src));

            // The two 0520-only members have no source and are ignored so configuration validation
            // passes; other members match by name.
            mapperCfg.CreateMap<ActivateConfigDataNotification, 
                                        _0520.Messages.SIINIT.ActivateConfigDataNotification>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
