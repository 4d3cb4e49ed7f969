/*
 * Registers AutoMapper maps between the versioned 0720 activate-config-data notification message,
 * its nested container and the unversioned ActivateConfigDataNotification. Reading flattens three
 * identifiers out of the container. Writing hands the whole unversioned object to the container
 * map, so all three maps belong on one configuration.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.SIINIT
{
    public static class ActivateConfigDataNotificationMessageMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            #region Message

            // Takes AcquirerId, TerminalId and MessageNumber from the nested container rather than
            // from the message wrapper itself.
            mapperCfg
                .CreateMap<DataDictionary.Versioned._0720.Messages.SIINIT.ActivateConfigDataNotificationMessage, DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataNotification>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.MessageNumber));

            // Mapping src onto the nested member makes AutoMapper apply the
            // unversioned-to-container map below. ParentContainer and Ep2Extensions are ignored,
            // so they stay unset and configuration validation does not report them as unmapped.
            mapperCfg
                .CreateMap<DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataNotification, DataDictionary.Versioned._0720.Messages.SIINIT.ActivateConfigDataNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ActivateConfigDataNotification, opt => opt.MapFrom(src => src));
            #endregion

            #region Container

            // The container gets its fields by AutoMapper's name matching, with the same two
            // members left unset.
            mapperCfg
                .CreateMap<DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataNotification, DataDictionary.Versioned._0720.Messages.SIINIT.ActivateConfigDataNotification>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
            #endregion
        }
    }
}
