/*
 * Registers AutoMapper maps in both directions between the 0730 versioned SICONFIG
 * activate-config-data message wrappers and their unversioned counterparts, for both the
 * acknowledgement and the notification. Reading a versioned message flattens SCId, TerminalId and
 * MessageNumber from its nested payload onto the unversioned object. Writing one builds the
 * wrapper, then fills its nested payload from the same unversioned object through the third map of
 * each group.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.SICONFIG
{
    using AutoMapper;
    using AutoMapper.Configuration;

    using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
    using Versioned = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SICONFIG;

    public static class ActivateConfigDataAckMessageMapping
    {
        /// <summary>
        /// Adds three maps to mapperCfg; the second needs the third to convert the payload, so all
        /// three must be registered on the same configuration.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Inbound direction: each destination field is read from the wrapper's nested
            // ActivateConfigDataAck payload, not from the wrapper itself.
            mapperCfg.CreateMap<Versioned.ActivateConfigDataAckMessage, Unversioned.ActivateConfigDataAck>()
                .ForMember(
                    dest => dest.SCId,
                    opt => opt.MapFrom(src => src.ActivateConfigDataAck.SCId))
                .ForMember(
                    dest => dest.TerminalId,
                    opt => opt.MapFrom(src => src.ActivateConfigDataAck.TerminalId))
                .ForMember(
                    dest => dest.MessageNumber,
                    opt => opt.MapFrom(src => src.ActivateConfigDataAck.MessageNumber));

            // Outbound direction: the whole unversioned source becomes the source of the nested
            // payload, which AutoMapper converts with the map registered next; extensions and
            // parent container are left out of mapping.
            mapperCfg.CreateMap<Unversioned.ActivateConfigDataAck, Versioned.ActivateConfigDataAckMessage>()
                .ForMember(
                    dst => dst.Ep2Extensions,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.ParentContainer,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.ActivateConfigDataAck,
                    opt => opt.MapFrom(src => src));

            // Remaining payload members are matched by name from the unversioned ack.
            mapperCfg.CreateMap<Unversioned.ActivateConfigDataAck, Versioned.ActivateConfigDataAck>()
                .ForPath(
                    dst => dst.Ep2Extensions,
                    opt => opt.Ignore())
                .ForPath(
                    dst => dst.ParentContainer,
                    opt => opt.Ignore());
        }
    }

    public static class ActivateConfigDataNotificationMessageMapping
    {
        /// <summary>
        /// Follows the same three-map pattern as the acknowledgement, for the notification types.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned.ActivateConfigDataNotificationMessage, Unversioned.ActivateConfigDataNotification>()
                .ForMember(
                    dst => dst.SCId,
                    opt => opt.MapFrom(src => src.ActivateConfigDataNotification.SCId))
                .ForMember(
                    dst => dst.TerminalId,
                    opt => opt.MapFrom(src => src.ActivateConfigDataNotification.TerminalId))
                .ForMember(
                    dst => dst.MessageNumber,
                    opt => opt.MapFrom(src => src.ActivateConfigDataNotification.MessageNumber));

            // The payload is produced from the whole source by the map below.
            mapperCfg.CreateMap<Unversioned.ActivateConfigDataNotification, Versioned.ActivateConfigDataNotificationMessage>()
                .ForMember(
                    dest => dest.ParentContainer,
                    opt => opt.Ignore())
                .ForMember(
                    dest => dest.Ep2Extensions,
                    opt => opt.Ignore())
                .ForMember(
                    dest => dest.ActivateConfigDataNotification,
                    opt => opt.MapFrom(src => src));

            mapperCfg.CreateMap<Unversioned.ActivateConfigDataNotification, Versioned.ActivateConfigDataNotification>()
                .ForMember(
                    dest => dest.ParentContainer,
                    opt => opt.Ignore())
                .ForMember(
                    dest => dest.Ep2Extensions,
                    opt => opt.Ignore());
        }
    }
}
