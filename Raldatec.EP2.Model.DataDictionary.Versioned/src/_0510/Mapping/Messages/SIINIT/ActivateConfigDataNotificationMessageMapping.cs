/*
 * Registers AutoMapper maps that move an SIINIT activate-config-data notification between the
 * versioned 0510 wrapper, which nests its fields in an ActivateConfigDataNotification object, and
 * the flat unversioned notification. Reading copies AcquirerId, TerminalId and MessageNumber up
 * out of the nested object. Writing creates the wrapper and fills its nested object by way of the
 * third map.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.SIINIT
{
    public static class ActivateConfigDataNotificationMessageMapping
    {
        /// <summary>
        /// Must run on the configuration before it is built, and needs all three maps together for
        /// the reverse direction to work.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SIINIT.ActivateConfigDataNotificationMessage,
                               Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataNotification>()
                     .ForMember(dst => dst.AcquirerId, opt =>
                     {
                         // The source path goes through the nested notification, so the three flat
                         // fields come from it.
                         opt.MapFrom(src => src.ActivateConfigDataNotification.AcquirerId);
                     })
                     .ForMember(dst => dst.TerminalId, opt =>
                     {
                         opt.MapFrom(src => src.ActivateConfigDataNotification.TerminalId);
                     })
                     .ForMember(dst => dst.MessageNumber, opt =>
                     {
                         opt.MapFrom(src => src.ActivateConfigDataNotification.MessageNumber);
                     });

            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataNotification,
                               Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SIINIT.ActivateConfigDataNotificationMessage>()
                     .ForMember(dst => dst.Ep2Extensions, opt =>
                     {
                         // Ep2Extensions and ParentContainer have no counterpart in the flat type
                         // and are left unset.
                         opt.Ignore();
                     })
                     .ForMember(dst => dst.ParentContainer, opt =>
                     {
                         opt.Ignore();
                     })
                     .ForMember(dst => dst.ActivateConfigDataNotification, opt =>
                     {
                         // The flat object as a whole becomes the nested notification, converted
                         // with the map below.
                         opt.MapFrom(src => src);
                     });

            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataNotification,
                               Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SIINIT.ActivateConfigDataNotification>()
                     .ForMember(dst => dst.Ep2Extensions, opt =>
                     {
                         // Other members of the nested notification are matched by name against
                         // the flat source.
                         opt.Ignore();
                     })
                     .ForMember(dst => dst.ParentContainer, opt =>
                     {
                         opt.Ignore();
                     });
        }
    }
}
