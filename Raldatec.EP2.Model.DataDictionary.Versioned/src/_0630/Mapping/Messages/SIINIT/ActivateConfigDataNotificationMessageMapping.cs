/*
 * Registers AutoMapper maps between the 0630 versioned SIINIT activate-config-data notification
 * message and the unversioned ActivateConfigDataNotification, in both directions. Reading flattens
 * the message, taking AcquirerId, TerminalId and MessageNumber from its nested notification.
 * Writing puts the whole unversioned object into that nested member, which relies on the third
 * map.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using AutoMapper;
using AutoMapper.Configuration;
using VersionedMessages = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SIINIT;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.SIINIT
{
    public static class ActivateConfigDataNotificationMessageMapping
    {
        #region Methods

        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg
                .CreateMap<VersionedMessages.ActivateConfigDataNotificationMessage, ActivateConfigDataNotification>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.MessageNumber));

            // ParentContainer and Ep2Extensions are ignored, so AutoMapper leaves them unset
            // instead of trying to match them.
            mapperCfg
                .CreateMap<ActivateConfigDataNotification, VersionedMessages.ActivateConfigDataNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ActivateConfigDataNotification, opt => opt.MapFrom(src => src));

            // Converts the unversioned notification into the nested versioned type. Its other
            // members are matched by name.
            mapperCfg
                .CreateMap<ActivateConfigDataNotification, VersionedMessages.ActivateConfigDataNotification>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }

        #endregion
    }
}
