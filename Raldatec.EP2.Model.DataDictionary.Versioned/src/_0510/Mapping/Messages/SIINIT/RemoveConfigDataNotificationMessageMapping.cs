using AutoMapper;
using AutoMapper.Configuration;
using Unversioned=Raldatec.EP2.Model.DataDictionary.Unversioned;
using Versioned=Raldatec.EP2.Model.DataDictionary.Versioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.SIINIT
{
    /// <summary>
    /// Provides a AutoMapper configuration for the class RemoveConfigDataNotificationMessage
    /// </summary>
    public static class RemoveConfigDataNotificationMessageMapping
    {
        // mapping for RemoveConfigDataNotificationMessage message element
        /// <summary>
      /// Configures the mapping for the class RemoveConfigDataNotificationMessage
        /// </summary>
        /// <param name="mapperCfg">the expression on which the mapping configuration is applied on.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Same flattening as the acknowledgement, plus the removed configuration data itself.
            mapperCfg.CreateMap<Versioned._0510.Messages.SIINIT.RemoveConfigDataNotificationMessage, Unversioned.Messages.SIINIT.RemoveConfigDataNotification>()
                // acquirer id mapping
                .ForMember(dst => dst.AcquirerId, opt =>
                {
                    opt.MapFrom(src => src.RemoveConfigDataNotification.AcquirerId);
                })
                // remove config data mapping
                .ForMember(dst => dst.RemoveConfigData, opt =>
                {
                    // Carries the removed configuration data across; AutoMapper needs a map for
                    // its element type if it differs between the two models.
                    opt.MapFrom(src => src.RemoveConfigDataNotification.RemoveConfigData);
                })
                // terminal id mapping
                .ForMember(dst => dst.TerminalId, opt =>
                {
                    opt.MapFrom(src => src.RemoveConfigDataNotification.TerminalId);
                })
                // message number mapping
                .ForMember(dst => dst.MessageNumber, opt =>
                {
                    opt.MapFrom(src => src.RemoveConfigDataNotification.MessageNumber);
                });

            // Rebuilds the outer versioned notification around an inner element built from the
            // same flat object.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.RemoveConfigDataNotification, Versioned._0510.Messages.SIINIT.RemoveConfigDataNotificationMessage>()
                // Ep2Container mapping
                .ForMember(dst => dst.ParentContainer, opt =>
                {
                    // The container is a back link to the enclosing wire structure, which the
                    // model does not hold.
                    opt.Ignore(); // Do not map EP2Container
                })
                .ForMember(dst => dst.Ep2Extensions, opt =>
                {
                    opt.Ignore();
                })
                // RemoveConfigDataNotification mapping
                .ForMember(dst => dst.RemoveConfigDataNotification, opt =>
                {
                    // Passing the source itself delegates to the inner-element map configured
                    // below; without that map this member cannot be built.
                    opt.MapFrom(src => src);
                });

            // Fields of the inner element map by matching names, including the removed
            // configuration data.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.RemoveConfigDataNotification, Versioned._0510.Messages.SIINIT.RemoveConfigDataNotification>()
                .ForMember(dst => dst.ParentContainer, opt =>
                {
                    // The link and the extensions stay unset on the inner element, matching the
                    // outer message.
                    opt.Ignore();
                })
                .ForMember(dst => dst.Ep2Extensions, opt =>
                {
                    opt.Ignore();
                });
        }
    }
}
