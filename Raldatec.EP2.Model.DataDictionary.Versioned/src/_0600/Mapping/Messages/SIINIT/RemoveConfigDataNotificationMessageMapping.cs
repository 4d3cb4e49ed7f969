
/*
 * Registers AutoMapper maps that convert the 0600 remove-config-data notification both ways. One
 * side is the flat unversioned form; the other is the versioned message, whose fields sit in a
 * nested RemoveConfigDataNotification. A third map covers that nested type, so the write direction
 * can fill it.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.SIINIT
{
    public static class RemoveConfigDataNotificationMessageMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // Reading lifts the identifiers, message number and the RemoveConfigData payload out
            // of the nested notification.
            mapperCfg.CreateMap<_0600.Messages.SIINIT.RemoveConfigDataNotificationMessage, Unversioned.Messages.SIINIT.RemoveConfigDataNotification>()
                .ForMember(dst => dst.AcquirerId, opt => { opt.MapFrom(src => src.RemoveConfigDataNotification.AcquirerId); })
                .ForMember(dst => dst.RemoveConfigData, opt => { opt.MapFrom(src => src.RemoveConfigDataNotification.RemoveConfigData); })
                .ForMember(dst => dst.TerminalId, opt => { opt.MapFrom(src => src.RemoveConfigDataNotification.TerminalId); })
                .ForMember(dst => dst.MessageNumber, opt => { opt.MapFrom(src => src.RemoveConfigDataNotification.MessageNumber); });
            // The whole flat object becomes the nested notification through the map registered
            // below; extensions and parent container are not set.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.RemoveConfigDataNotification, Versioned._0600.Messages.SIINIT.RemoveConfigDataNotificationMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.RemoveConfigDataNotification, opt => opt.MapFrom(src => src));
            // Other members of the nested type are matched by name from the flat source.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.RemoveConfigDataNotification, _0600.Messages.SIINIT.RemoveConfigDataNotification>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
